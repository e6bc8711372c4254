/*
 * Tracks which resource files of one module are in the sandbox, backed by a UTF-8 text file under
 * AppConst.SandboxFile with one name per line. InitData loads that file into a HashSet, or creates
 * it empty. Both Add overloads append only new names, to the file and to the set. FullPath uses
 * the set to pick the hotfix or the built-in resource directory. InitData must run first, because
 * the file path is empty until then.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using XPEngine;
using LanreRa;

namespace QuasaRo
{
    /// <summary>
    /// Sandbox中的资源
    /// 如果是下载资源的时候 并不是每个资源都会进行下载而出现在这 有运行时就已经在沙盒的资源
    /// Ps：该沙盒会保存与StreamingAssets同级的以 "沙盒模块名.txt" 方式存储
    /// </summary>
    public class SandboxData : ISandbox
    {
        // 资源项
        private HashSet<string> mResList = new HashSet<string>();

        /// <summary>
        /// Exposes the live set, so names added through it are not written to the file.
        /// </summary>
        public HashSet<string> ResList { get { return this.mResList; } }


        private string filePath = string.Empty;

        // 指定下载到沙盒目录.
        private bool assignSandboxRes = false;


        /// <summary>
        /// Passing true for assignSandboxRes makes FullPath resolve every name to the hotfix
        /// directory, whatever the list holds.
        /// </summary>
        public void InitData(string moduleName, bool assignSandboxRes = false)
        {
            this.assignSandboxRes = assignSandboxRes;
            this.filePath = Path.Combine(AppConst.SandboxFile, moduleName);
            try
            {
                if (File.Exists(filePath))
                {
                    // The trailing newline that Add writes leaves an empty last element after the
                    // split, and the loop skips it.
                    string[] arr = File.ReadAllText(filePath, System.Text.Encoding.UTF8).Split('\n');
                    if (arr != null)
                    {
                        string strPath = string.Empty;

                        int arrCount = arr.Length;// 是带有 ""
                        for (int i = 0; i < arrCount; i++)
                        {
                            strPath = arr[i];
                            if (string.IsNullOrEmpty(strPath))
                            {
                                // 空字符串 跳过
                                continue;
                            }

                            if (this.mResList.Contains(strPath))
                            {
                                // 重复资源就跳过 有时候不知道怎么会出现这种情况 因为 用HashSet会排除重复的
                                continue;
                            }

                            this.mResList.Add(strPath);
                        }
                    }
                }
                else
                {
                    // Creates an empty file, so later appends in WriteFile have a target.
                    File.WriteAllText(filePath, string.Empty, System.Text.Encoding.UTF8);
                }
            }
            catch (Exception e)
            {
                XPEngine.Debuger.LogError(string.Format("读取沙盒文件报错：{0}", e.ToString()));
            }

            XPEngine.Debuger.WriteToLogFile(string.Format("读取沙盒文件完成:{0}", this.mResList.Count), "black");
        }

        // 添加一个沙盒资源
        public void Add(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            if (this.mResList.Contains(filePath))
            {
                return;
            }

            // The file is written before the set is updated. A failed write is only logged, and
            // the name is still added to the set.
            WriteFile(string.Format("{0}\n", filePath));

            this.mResList.Add(filePath);
        }

        // 添加多个沙盒资源
        public void Add(List<string> fileList)
        {
            if (fileList == null || fileList.Count == 0)
            {
                return;
            }

            int count = fileList.Count;
            string strPath = string.Empty;

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                strPath = fileList[i];

                if (string.IsNullOrEmpty(strPath))
                {
                    // 空字符串 跳过
                    continue;
                }

                if (this.mResList.Contains(strPath))
                {
                    // 重复资源就跳过 有时候不知道怎么会出现这种情况 因为 用HashSet会排除重复的
                    continue;
                }

                // Names are collected into one buffer and written in a single append. The set is
                // updated even if that write fails.
                sb.AppendFormat("{0}\n", strPath);

                this.mResList.Add(strPath);
            }

            // With no new names, the file is not touched.
            if (string.IsNullOrEmpty(sb.ToString()))
            {
                return;
            }

            WriteFile(sb.ToString());
        }

        // 沙盒中是否存在该资源
        public bool Exists(string filePath)
        {
            return this.mResList.Contains(filePath);
        }

        // 返回沙盒中该资源的路径 如果不在沙盒中就返回Streaming
        public string FullPath(string filePath)
        {
            // Example: with assignSandboxRes false, a listed name resolves under HotfixResDir and
            // any other name under InlayResDir.
            var root = this.assignSandboxRes || Exists(filePath) ? AppConst.HotfixResDir : AppConst.InlayResDir;
            return Path.Combine(root, filePath);
        }

        // 向沙盒写文件
        private void WriteFile(string content)
        {
            try
            {
                // OpenWrite does not truncate, so moving Position to the end makes the write an
                // append.
                using (FileStream fs = File.OpenWrite(this.filePath))
                {
                    fs.Position = fs.Length;
                    byte[] bytes = Encoding.UTF8.GetBytes(content);
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Flush();
                    fs.Close();
                }
            }
            catch (Exception e)
            {
                XPEngine.Debuger.LogError(string.Format("写入沙盒文件报错：[{0}],\r\n{1}", content, e.ToString()));
            }
        }
    }

}
