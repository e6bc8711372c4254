/*
 * Tests three mediators created through ThreadManager: one parses a break-resume record, one
 * compares the local and server version lists, and one unzips packages. Each test sets inputs and
 * callbacks, then ticks frames until the callbacks report, because results come back during frames
 * on the ticking thread. The mediators created with true are removed through ThreadManager.Remove
 * at the end of their tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuasaRo;
using XPEngine;
using Xunit;

namespace Game.Tests.Part002
{
    public class ThreadMediatorTests
    {
        [Fact]
        public void ABreakResumeRecordIsParsedOnAWorkerAndHandedBackOnTheMainThread()
        {
            Files.Setup();
            string path = Path.Combine(AppConst.SandboxDir, "BreakResume");
            // Each line is key|value. A repeated key keeps its last value, so a becomes 3, and the
            // line with no separator is left out.
            File.WriteAllText(path, "a|1\nb|2\na|3\nbad\n");
            var mediator = ThreadManager.Create<ThreadLoadBreakResumeMediator>(true);
            Dictionary<string, string> record = null, missing = new Dictionary<string, string>();
            var threads = new List<int>();
            mediator.SetActionCallBack(path, parsed => { record = parsed; threads.Add(Environment.CurrentManagedThreadId); });
            // A path with no file gives a null dictionary; missing starts non-null so the
            // assertion shows the callback really set it.
            mediator.SetActionCallBack(path + ".none", parsed => { missing = parsed; threads.Add(Environment.CurrentManagedThreadId); });
            Files.RunUntil(() => threads.Count == 2);
            ThreadManager.Remove<ThreadLoadBreakResumeMediator>();
            Assert.Equal(new Dictionary<string, string> { { "a", "3" }, { "b", "2" } }, record);
            Assert.Null(missing);
            // Both callbacks ran on the test's own thread, the one ticking frames.
            Assert.All(threads, id => Assert.Equal(Environment.CurrentManagedThreadId, id));
        }

        [Fact]
        public void VersionContrastListsTheFilesToDownloadOnce()
        {
            Files.Setup();
            // The local list writes sizes and flags as strings, while the server list mixes
            // numbers and strings, so both forms must parse.
            Files.Write(Path.Combine(AppConst.SandboxDir, AppConst.HotfixFile), System.Text.Encoding.UTF8.GetBytes(
                "{\"Res\":[[\"a\",\"m1\",\"10\",\"0\"],[\"b\",\"m2\",\"20\",\"0\"]]}"));
            Files.Write(Path.Combine(AppConst.DownDir, AppConst.HotfixFile), System.Text.Encoding.UTF8.GetBytes(
                "{\"Ver\":2,\"Res\":[[\"a\",\"m1\",10,0],[\"b\",\"m2x\",\"20\",\"0\"],[\"c\",\"m3\",30,0],[\"d\",\"m4\",40,1],[\"e\",\"m5\",50,0]]}"));
            var mediator = ThreadManager.Create<ThreadContrastVerMediator>(false);
            // a is in the sandbox and unchanged, b's hash differs, c is in the break-resume record
            // with the server's hash, d has flag 1, and e is new.
            mediator.SandBoxRes = new List<HashSet<string>> { new HashSet<string> { "a" } };
            mediator.DicBreakResume = new Dictionary<string, string> { { "c", "m3" } };
            mediator.CanParseLocal = mediator.CanParseSvr = mediator.CanParseBreakResume = true;
            long bytes = 0;
            var need = new List<List<DownloadData>>();
            Dictionary<int, List<DownloadData>> later = null;
            mediator.SetNeedDownloadCallBack((total, list) => { bytes = total; need.Add(list); });
            mediator.SetSurpCallBack((surp, all) => later = surp);
            mediator.Start();
            Files.RunUntil(() => need.Count > 0);
            // The extra frames show that the need-download callback comes only once.
            Files.Frames(5);
            // b and e download now, 20 + 50 = 70 bytes; c is skipped because its record matches,
            // and d, with flag 1, goes to the later list under key 1.
            Assert.Equal(new[] { "b", "e" }, Assert.Single(need).Select(data => data.FileName));
            Assert.Equal(70, bytes);
            Assert.Equal("d", Assert.Single(later[1]).FileName);

            // With neither list there is nothing to download, and that result still comes.
            File.Delete(Path.Combine(AppConst.SandboxDir, AppConst.HotfixFile));
            File.Delete(Path.Combine(AppConst.DownDir, AppConst.HotfixFile));
            mediator = ThreadManager.Create<ThreadContrastVerMediator>(false);
            // An empty sandbox list; the break-resume record is left unset.
            mediator.SandBoxRes = new List<HashSet<string>>();
            mediator.CanParseLocal = mediator.CanParseSvr = mediator.CanParseBreakResume = true;
            mediator.SetNeedDownloadCallBack((total, list) => need.Add(list));
            mediator.Start();
            Files.RunUntil(() => need.Count > 1);
            Assert.Empty(need[1]);
        }

        [Fact]
        public void PackagesUnzipWithAndWithoutTheirHeaderReportingProgressAndCompletion()
        {
            Files.Setup();
            // The third entry's name climbs out of the target folder, and the test expects nothing
            // to be written outside it.
            byte[] zip = Files.Zip("a.txt", "hello", "d/b.txt", "abc", "../evil.txt", "x");
            string plain = Path.Combine(AppConst.HotfixResDir, "Plain"), headed = Path.Combine(AppConst.HotfixResDir, "Headed");
            // The header is an 8-byte long followed by a 4-byte uint, placed before the zip; with
            // true, UnzipData reads it, so totalBytes is 8.
            var withHeader = new UnzipData(BitConverter.GetBytes(8L).Concat(BitConverter.GetBytes(2u)).Concat(zip).ToArray(), headed, true);
            Assert.Equal(8, withHeader.totalBytes);
            var mediator = ThreadManager.Create<ThreadUnzipMediator>(true);
            int files = 0, archives = 0;
            long bytes = 0;
            mediator.SetCallBack((f, b) => { files = f; bytes = b; }, n => archives = n);
            mediator.AddData(new UnzipData(zip, plain));
            // Three bytes are not a zip, yet this package still counts toward the finished-archive
            // total.
            mediator.AddData(new UnzipData(new byte[] { 1, 2, 3 }, Path.Combine(AppConst.HotfixResDir, "Bad")));
            mediator.AddData(withHeader);
            // Three archives and four files: two from each good zip, with the escaping entry
            // excluded.
            Files.RunUntil(() => archives == 3 && files == 4);
            ThreadManager.Remove<ThreadUnzipMediator>();
            // 16 bytes: hello (5) + abc (3) = 8 per good zip, times two.
            Assert.Equal(16, bytes);
            Assert.Equal("hello", File.ReadAllText(Path.Combine(plain, "a.txt")));
            Assert.Equal("abc", File.ReadAllText(Path.Combine(headed, "d/b.txt")));
            Assert.False(File.Exists(Path.Combine(AppConst.HotfixResDir, "evil.txt")));
        }
    }
}
