/*
 * Runs on a worker thread to decide which files need downloading, by comparing the server's hotfix
 * list with the local one. OnUpdate waits for the mediator's CanParseLocal, CanParseSvr and
 * CanParseBreakResume flags and loads each source once. When all three are loaded it calls
 * Contrast a single time. Contrast filters the server entries by sandbox membership, later
 * packages, resume records and local MD5s. It then hands the later-package groups, the server list
 * and the download list with its byte total back to the mediator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using XPEngine;

namespace QuasaRo
{
    public class ThreadContrastVerEvent : BaseThreadEvent
    {
        /// <summary>
        /// Set at the start of Contrast, so the result is produced once and later updates return at
        /// once.
        /// </summary>
        private bool isComp = false;

        //解析本地资源完成标识
        private bool compLocal = false;

        //先解析服务器资源完成标识
        private bool compSvr = false;

        //解析断点续传完成标识
        private bool compBreakResume = false;


        //-------------------------------------------------
        // 本地
        //-------------------------------------------------
        private Dictionary<string, DownloadData> localData = null;

        // 本地该首包的资源
        private Dictionary<int, List<DownloadData>> localSurp = null;

        // 本地该首包的资源（就是StreamAsset里面的）
        private Dictionary<string, DownloadData> localPackage = null;

        // 断点续传文件
        private Dictionary<string, string> dicBreakResume = null;

        //-------------------------------------------------
        // 服务器
        //-------------------------------------------------
        private Dictionary<string, DownloadData> svrData = null;

        // 服务器该首包的资源
        private Dictionary<int, List<DownloadData>> svrSurp = new Dictionary<int, List<DownloadData>>();



        /// <summary>
        /// Supplies the parse gates, the sandbox lists, the current package index and the resume
        /// records, and receives the result.
        /// </summary>
        private ThreadContrastVerMediator mediator = null;

        public override void Reset()
        {
            base.Reset();
        }

        public override void SetMediator(IThreadMediator mediator)
        {
            this.mediator = mediator as ThreadContrastVerMediator;
        }

        public override void OnUpdate()
        {
            if (this.isComp)
            {
                return;
            }

            if (this.compLocal == false && this.mediator.CanParseLocal)
            {
                this.ParseLocal();
            }

            if (this.compSvr == false && this.mediator.CanParseSvr)
            {
                this.ParseSvr();
            }

            if (this.compBreakResume == false && this.mediator.CanParseBreakResume)
            {
                this.ParseBreakResume();
            }

            if (this.compLocal && this.compSvr && this.compBreakResume)
            {
                this.Contrast();
            }
        }

        /// <summary>
        /// Returns null for a missing file. If parsing throws part way it returns the entries read
        /// so far, or null when no dictionary was created yet. Otherwise it returns one entry per
        /// file name, keeping the first of any duplicates.
        /// </summary>
        private Dictionary<string, DownloadData> ParseHotfix(string pHotfixPath)
        {
            // 不存在，就按照一个空json来处理.
            if (!File.Exists(pHotfixPath))
            {
                return null;
            }

            Dictionary<string, DownloadData> retVal = null;

            try
            {
                Dictionary<string, object> json = JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(pHotfixPath, System.Text.Encoding.UTF8));
                retVal = new Dictionary<string, DownloadData>();
                // Res is a JSON array of string arrays ordered as name, MD5, size and package
                // index, e.g. a row whose last two items are "2048" and "1" gives TotalBytes 2048
                // and PackageIndex 1.
                List<string[]> resList = JsonConvert.DeserializeObject<List<string[]>>(json["Res"].ToString());
                int resCount = resList.Count;
                for (int i = 0; i < resCount; i++)
                {
                    DownloadData data = new DownloadData();

                    var arr = resList[i];
                    data.FileName = arr[0];
                    data.MD5 = arr[1];
                    data.TotalBytes = long.Parse(arr[2]);
                    data.PackageIndex = int.Parse(arr[3]);

                    if (!retVal.ContainsKey(data.FileName))
                    {
                        retVal.Add(data.FileName, data);
                    }
                }
            }
            catch (Exception e)
            {
                ThreadUpdater.LogError("解析Hotfix.json报错" + e.ToString());
            }

            return retVal;
        }

        // 解析本地文件.
        private void ParseLocal()
        {
            // Marked done before parsing, so a failed parse is not retried on every update.
            compLocal = true;

            string hotfixPath = Path.Combine(AppConst.SandboxDir, AppConst.HotfixFile);
            this.localData = this.ParseHotfix(hotfixPath);
        }

        // 解析服务器文件.
        private void ParseSvr()
        {
            compSvr = true;

            string hotfixPath = Path.Combine(AppConst.DownDir, AppConst.HotfixFile);
            // The server's list is read from the download directory, the local one from the
            // sandbox directory.
            this.svrData = this.ParseHotfix(hotfixPath);
        }

        // 解析BreakResume.
        private void ParseBreakResume()
        {
            compBreakResume = true;
            // Keeps the mediator's dictionary itself, not a copy made here.
            this.dicBreakResume = this.mediator.DicBreakResume;
        }

        /// <summary>
        /// Flattens every sandbox list from the mediator into one set, so Contrast can look names
        /// up quickly.
        /// </summary>
        private HashSet<string> GetAllSandboxRes()
        {
            var listSandboxRes = this.mediator.SandBoxRes;

            List<string> allSandboxRes = new List<string>();
            foreach (var item in listSandboxRes)
            {
                allSandboxRes.AddRange(item);
            }

            return new HashSet<string>(allSandboxRes);
        }

        /// <summary>
        /// Files from a package after the current one are grouped by package index in svrSurp and
        /// reported as true, e.g. with current index 1, a package-3 file goes into svrSurp[3].
        /// </summary>
        private bool CheckSurp(DownloadData pDownloadData, int pCurPackageIndex)
        {
            if (pDownloadData.PackageIndex > pCurPackageIndex)
            {
                if (this.svrSurp.ContainsKey(pDownloadData.PackageIndex) == false)
                {
                    this.svrSurp.Add(pDownloadData.PackageIndex, new List<DownloadData>());
                }
                this.svrSurp[pDownloadData.PackageIndex].Add(pDownloadData);
            }
            return pDownloadData.PackageIndex > pCurPackageIndex;
        }

        //--------------------------------------------------------------
        // 解析对比.
        // 1、是新的就加入
        // 2、不在沙盒中且属于后续分包的就不要加入
        // 3、在断点续传或本地中的就看MD5对比
        //--------------------------------------------------------------
        private void Contrast()
        {
            isComp = true;

            // 两个文件都不存在时，按照空json来处理.
            if (this.svrData == null)
            {
                // A missing server list falls back to the local one, so every MD5 matches and
                // nothing is queued. With both lists missing, the list is empty.
                this.svrData = this.localData ?? new Dictionary<string, DownloadData>();
            }

            List<DownloadData> datas = new List<DownloadData>();

            long totalBytes = 0;

            var curPackageIndex = this.mediator.CurResPackageIndex;

            // 收集所有的沙盒资源
            var sandBoxRes = GetAllSandboxRes();

            Dictionary<string, DownloadData>.Enumerator iterator = this.svrData.GetEnumerator();

            while (iterator.MoveNext())
            {
                KeyValuePair<string, DownloadData> keyValue = iterator.Current;
                DownloadData svrHotfixData = keyValue.Value;

                string fileName = svrHotfixData.FileName;
                // The sandbox test comes first, so CheckSurp only records later-package files that
                // are not in the sandbox. Sandboxed files of later packages are compared like any
                // other file.
                if (!sandBoxRes.Contains(fileName) && this.CheckSurp(svrHotfixData, curPackageIndex))
                {
                    // 不在沙盒中的后续分包资源就跳过
                    continue;
                }

                // A file whose resume record carries the server's MD5 has already been downloaded
                // in full.
                var breakResumeMD5 = this.dicBreakResume != null && this.dicBreakResume.ContainsKey(fileName) ? this.dicBreakResume[fileName] : string.Empty;
                if (breakResumeMD5.Equals(svrHotfixData.MD5))
                {
                    // 如果断点续传中的看MD5值 一样就表示不需要再次下载了.
                    continue;
                }
                
                // The same MD5 in the local list means the local copy is current.
                if (this.localData != null && this.localData.ContainsKey(fileName) && localData[fileName].MD5.Equals(svrHotfixData.MD5))
                {
                    continue;
                }

                // Whatever passes every filter is queued, and its size goes into the total that is
                // reported.
                datas.Add(svrHotfixData);
                totalBytes += svrHotfixData.TotalBytes;
            }

            iterator.Dispose();

            // The later-package groups and the full server list are handed over before the
            // download list.
            this.mediator.SetSurp(this.svrSurp, this.svrData);

            // 最后返回消息
            mediator.SetNeedDownload(totalBytes, datas);
        }
    }
}
