/*
 * Extracts one zip archive at a time from ThreadUnzipMediator's queue into that archive's target
 * folder. OnUpdate keeps the current UnzipData in a field and fetches the next one only when the
 * field is null, so an item stays in hand until UnCompress finishes with it. UnCompress streams
 * each entry through a shared 1024-byte buffer and reports written bytes and finished entries to
 * the mediator as it goes. It calls CompOne for the archive both on success and on an exception.
 */
namespace QuasaRo
{
    using ICSharpCode.SharpZipLib.Zip;
    using System.IO;
    using XPEngine;

    public class ThreadUnzipEvent : XPEngine.BaseThreadEvent
    {
        private const int UNZIP_BUFFER_SIZE = 1024;
        /// <summary>
        /// One buffer is reused for every entry and archive; each Read fills at most its 1024
        /// bytes.
        /// </summary>
        byte[] buffer = new byte[UNZIP_BUFFER_SIZE];
        UnzipData data;
        ThreadUnzipMediator mediator;

        public override void Reset()
        {
            base.Reset();
        }

        public override void SetMediator(IThreadMediator mediator)
        {
            this.mediator = mediator as ThreadUnzipMediator;
        }

        public override void OnUpdate()
        {
            //获取数据
            if (data == null)
            {
                data = mediator.GetData();
            }

            if (data == null)
            {
                return;
            }

            //解压
            UnCompress();
        }

        public void UnCompress()
        {
            ThreadUpdater.WriteLogFile(string.Format("开始解压"));
            try
            {
                int sum = UNZIP_BUFFER_SIZE;
                using (var zipInput = new ZipInputStream(new MemoryStream(data.bytes)))
                {
                    // The MemoryStream keeps its own reference to the array, so clearing the field
                    // only drops this object's hold on it and reading still works.
                    data.bytes = null;
                    var tarPath = data.tarPath;
                    if (string.IsNullOrEmpty(tarPath))
                    {
                        // Returning here skips CompOne and the clearing below; the next update
                        // fails on the dropped bytes, and that failure counts and clears it.
                        return;
                    }

                    if (!Directory.Exists(tarPath))
                    {
                        Directory.CreateDirectory(tarPath);
                    }

                    // A trailing slash is needed because entry paths are joined below by plain
                    // string concatenation.
                    if (!tarPath.EndsWith("/"))
                    {
                        tarPath += "/";
                    }

                    ZipEntry entry;
                    while ((entry = zipInput.GetNextEntry()) != null)
                    {
                        // Entries whose resolved path leaves tarPath, such as "../x", are logged
                        // and skipped. They are not counted as completed files.
                        if (!IsInsideFolder(tarPath, tarPath + entry.Name))
                        {
                            ThreadUpdater.LogError(string.Format("解压路径不正确:{0}", entry.Name));
                            continue;
                        }

                        // A name ending in '/' has an empty file name, so for directory entries
                        // only the folder is created and no file is written.
                        var directory = Path.GetDirectoryName(entry.Name);
                        var name = Path.GetFileName(entry.Name);

                        if (!string.IsNullOrEmpty(directory))
                        {
                            Directory.CreateDirectory(tarPath + directory);
                        }

                        if (!string.IsNullOrEmpty(name))
                        {
                            using (var output = File.Create(tarPath + entry.Name))
                            {
                                for (int i = 0; i < UNZIP_BUFFER_SIZE; i++)
                                {
                                    buffer[i] = 0;
                                }

                                while (true)
                                {
                                    // Read returns 0 at the end of the current entry, not at the
                                    // end of the whole archive, which ends this inner loop per
                                    // file.
                                    sum = zipInput.Read(buffer, 0, buffer.Length);
                                    if (sum <= 0)
                                    {
                                        break;
                                    }

                                    output.Write(buffer, 0, sum);
                                    mediator.AddCompBytes(sum);
                                }
                            }
                        }

                        // Counted for every entry that passed the path check, directory entries
                        // included.
                        mediator.AddCompOneFile();
                    }
                }
                ThreadUpdater.WriteLogFile("完成一次解压");
                mediator.CompOne();
            }
            catch (System.Exception e)
            {
                ThreadUpdater.LogError(string.Format("解压报错:{0}", e.ToString()));
                // 解压失败也算处理完一个，否则完成数停住
                mediator.CompOne();
            }

            // Clearing the field lets the next OnUpdate take the next queued archive.
            data = null;
        }

        /// <summary>
        /// GetFullPath collapses ".." segments before the prefix test. For example, base
        /// "/data/res/" with entry "/data/res/../x" resolves to "/data/x", which fails the test. A
        /// separator is appended to the root so that a sibling such as "/data/res2/a" does not
        /// match root "/data/res".
        /// </summary>
        private static bool IsInsideFolder(string basePath, string entryPath)
        {
            var root = Path.GetFullPath(basePath);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) &&
                !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }

            var full = Path.GetFullPath(entryPath);
            return full.StartsWith(root, System.StringComparison.Ordinal);
        }
    }
}
