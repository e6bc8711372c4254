/*
 * Tests the downloader against a local HTTP file server: several files downloading at once, a
 * pause and retry after a failure, and detection of a stalled transfer. Downloader binds IDownload
 * to Download and sets every callback before Execute queues the list. Frames ticked through
 * Files.RunUntil and Files.Frames then drive the work. The failure handlers hand the retry
 * delegate back to the test, which decides when the download resumes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using QuasaRo;
using XPEngine;
using Xunit;

namespace Game.Tests.Part002
{
    public class DownloadTests
    {
        /// <summary>Files over HTTP on 127.0.0.1 at a free port; a name it has no bytes for gets 404; while Open is reset, answers wait.</summary>
        sealed class FileServer : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            public readonly ConcurrentDictionary<string, byte[]> Content = new ConcurrentDictionary<string, byte[]>();
            /// <summary>
            /// Counts each request before the answer waits on Open, so a stalled request is still
            /// counted.
            /// </summary>
            public readonly ConcurrentDictionary<string, int> Hits = new ConcurrentDictionary<string, int>();
            /// <summary>
            /// Starts set; Reset makes every answer block in Answer until Set, which simulates a
            /// stalled transfer.
            /// </summary>
            public readonly ManualResetEventSlim Open = new ManualResetEventSlim(true);
            public readonly string Url;

            public FileServer()
            {
                // Binding to port 0 lets the OS choose a free port, and the probe is stopped so
                // HttpListener can take it.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
                probe.Stop();
                listener.Prefixes.Add(Url);
                listener.Start();
                new Thread(() =>
                {
                    while (listener.IsListening)
                    {
                        try
                        {
                            var context = listener.GetContext();
                            // Answering on a pool thread keeps one blocked answer from stopping
                            // the accept loop.
                            ThreadPool.QueueUserWorkItem(_ => Answer(context));
                        }
                        catch (Exception) { }
                    }
                }) { IsBackground = true }.Start();
            }

            void Answer(HttpListenerContext context)
            {
                // Content keys are URL paths without the leading slash, such as "sub/f2".
                var name = context.Request.Url.AbsolutePath.TrimStart('/');
                Hits.AddOrUpdate(name, 1, (_, n) => n + 1);
                Open.Wait();
                if (Content.TryGetValue(name, out var bytes))
                {
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes);
                }
                else context.Response.StatusCode = 404;
                context.Response.Close();
            }

            /// <summary>
            /// TotalBytes is 100 for every entry, whatever the real size.
            /// </summary>
            public List<DownloadData> List(params string[] names) => names.Select(name => new DownloadData
            {
                FileName = name, ModuleName = "Dl", UrlPath = Url + name, LocalPath = Path.Combine(AppConst.HotfixResDir, name), TotalBytes = 100
            }).ToList();

            public void Dispose()
            {
                // Releases any answer still waiting before the listener closes.
                Open.Set();
                listener.Close();
            }
        }

        static IDownload Downloader(DownloadAttri attri)
        {
            // The binding has to come before DownloadLocate.Download is read, so that the locator
            // yields a Download.
            DependencyResolver.Bind<IDownload, Download>();
            DownloadLocate.Download.DownloadAttri = attri;
            return DownloadLocate.Download;
        }

        [Fact]
        public void FilesDownloadOnTwoThreadsAndAFailurePausesUntilItsRetry()
        {
            Files.Setup();
            using var server = new FileServer();
            server.Content["f1"] = new byte[3000];
            server.Content["sub/f2"] = new byte[] { 1, 2 };
            var done = new List<string>();
            DownloadTryAgainHandler retry = null;
            int progressFiles = 0;
            bool completed = false, reportedAfterCompleted = false;
            // FailFrequency 1, with both handlers capturing the retry delegate, lets the test
            // resume a failed download itself.
            var download = Downloader(new DownloadAttri
            {
                FailFrequency = 1,
                DownloadCompletedOneFile = data => done.Add(data.FileName),
                DownloadCompleteProgress = (progress, files, bytes) => { progressFiles = Math.Max(progressFiles, files); reportedAfterCompleted |= completed; },
                DownloadMoreThanCount = again => retry = again,
                DownloadDisconnect = again => retry = again,
                DownCompleted = () => completed = true,
            });
            // "late" has no content yet, so the server answers it with 404; the second argument
            // runs the list on two threads.
            download.Execute(server.List("f1", "sub/f2", "late"), 2);

            // Waits until a failure handler has fired and both served files have completed.
            Files.RunUntil(() => retry != null && done.Count == 2);
            Files.Frames(10);
            // Takes the request count for "late" after the failure and runs 20 more frames; an
            // unchanged count shows the download stays paused until retry is called.
            int hits = server.Hits["late"];
            Files.Frames(20);
            Assert.Equal(hits, server.Hits["late"]);
            Assert.False(completed);

            // Gives "late" bytes before the retry so that the retry succeeds.
            server.Content["late"] = new byte[] { 7 };
            retry();
            Files.RunUntil(() => completed);
            Assert.Equal(new[] { "f1", "late", "sub/f2" }, done.OrderBy(name => name));
            Assert.Equal(3, progressFiles);
            // No progress report may arrive after DownCompleted.
            Assert.False(reportedAfterCompleted);
            Assert.Equal(2, File.ReadAllBytes(Path.Combine(AppConst.HotfixResDir, "sub/f2")).Length);
            // No .temp file may remain anywhere in the hotfix folder once the download has
            // finished.
            Assert.Empty(Directory.GetFiles(AppConst.HotfixResDir, "*.temp", SearchOption.AllDirectories));
            // The Dl sandbox file lines and the finished file names are compared as sets.
            Assert.Subset(File.ReadAllLines(Path.Combine(AppConst.SandboxFile, "Dl")).ToHashSet(), done.ToHashSet());
        }

        [Fact]
        public void AStalledDownloadRaisesBlockOneCheckTimeAfterItStartsAndPauses()
        {
            Files.Setup();
            using var server = new FileServer();
            server.Content["slow"] = new byte[100];
            // With Open reset, the server accepts and counts the request but sends nothing, so the
            // transfer stalls.
            server.Open.Reset();
            DownloadTryAgainHandler retry = null;
            bool completed = false;
            var download = Downloader(new DownloadAttri { BlockCheckTime = 0.5f, DownloadBlock = again => retry = again, DownCompleted = () => completed = true });
            float start = UnityEngine.Time.realtimeSinceStartup;
            download.Execute(server.List("slow"));
            Files.RunUntil(() => retry != null);
            // DownloadBlock must not fire until one check time has passed since Execute.
            Assert.True(UnityEngine.Time.realtimeSinceStartup - start >= 0.5f);
            // FailedDoNothing is expected to report the paused state while the download waits for
            // retry.
            Assert.True(download.FailedDoNothing);
            // Releases the held answer before retrying; the file then arrives with all 100 bytes.
            server.Open.Set();
            retry();
            Files.RunUntil(() => completed);
            Assert.Equal(100, new FileInfo(Path.Combine(AppConst.HotfixResDir, "slow")).Length);
        }
    }
}
