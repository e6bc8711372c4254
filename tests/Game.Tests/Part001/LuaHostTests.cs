/*
 * Tests the Lua host as the game start wires it up. Start resets the engine, points the streaming
 * and persistent data paths beside the test binaries, adds Main to a new GameObject and ticks one
 * frame, then returns the located Lua environment. The constructor sends console output into a
 * StringWriter and Dispose restores the earlier writers, so each test can search the log for Lua
 * prints and error messages. The tests check launcher order, per-frame RealTime, module loading
 * into context tables, CS access to project types, rapidjson round trips and GC reporting.
 */
using System;
using System.IO;
using System.Threading;
using Game.Startup;
using UnityEngine;
using XLua;
using XPEngine.Lua;
using XPEngine.ProfilerMonitor;
using Xunit;

namespace Game.Tests.Part001
{
    /// <summary>The Lua host as the start joins it: Main on a GameObject, frames through Engine.Tick.</summary>
    public class LuaHostTests : IDisposable
    {
        /// <summary>
        /// Receives everything written to Console.Out and Console.Error during the test; the
        /// assertions search it with IndexOf and Contains.
        /// </summary>
        readonly StringWriter log = new StringWriter();
        /// <summary>
        /// The writers in place before construction, kept so Dispose can restore them; otherwise
        /// later tests in the process would keep writing into this instance's log.
        /// </summary>
        readonly TextWriter stdout = Console.Out, stderr = Console.Error;

        public LuaHostTests()
        {
            Console.SetOut(log);
            Console.SetError(log);
        }

        public void Dispose()
        {
            Console.SetOut(stdout);
            Console.SetError(stderr);
        }

        /// <summary>Starts the game as the example does (the build lays its bundles and hotfix files beside the tests).</summary>
        internal static ILuaEnv Start()
        {
            // Reset comes first so GameObjects and Lua state from an earlier test do not carry
            // into this start.
            Engine.Reset();
            Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
            Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");
            new GameObject("Main").AddComponent<Main>();
            // One 0.02 s tick lets Main's per-frame work run; after it LuaLocate.Lua holds the
            // environment.
            Engine.Tick(0.02f);
            return LuaLocate.Lua;
        }

        [Fact]
        public void MainRunsTheLauncherWhichStartsTheGameThenLuaUpdatesEachFrameWithTheRealTime()
        {
            var lua = Start();
            string text = log.ToString();
            // The range from 0 to the index of "LUA: StartGame" requires the Startup line to be
            // present, since a missing line gives -1, and to come no later than StartGame.
            Assert.InRange(text.IndexOf("LUA: LuaLauncher.Startup"), 0, text.IndexOf("LUA: StartGame"));
            Engine.Tick(0.02f);
            float first = lua.LuaEnv.Global.Get<float>("RealTime");
            // Sleeping 20 ms of wall time between the ticks makes RealTime grow by at least 0.02,
            // and it may not pass Time.realtimeSinceStartup.
            Thread.Sleep(20);
            Engine.Tick(0.02f);
            float second = lua.LuaEnv.Global.Get<float>("RealTime");
            Assert.InRange(second, first + 0.02f, Time.realtimeSinceStartup);
        }

        [Fact]
        public void XluaEnvRunsTextAndFillsContextTablesAndLogsWhatIsMissing()
        {
            var lua = Start();
            // A missing module returns null instead of throwing, and the not-found message goes to
            // the captured log.
            Assert.Null(lua.Require("LuaCode/NoSuchModule"));
            Assert.Contains("module 'LuaCode/NoSuchModule' not found", log.ToString());
            // The null-conditional means a failed load compares null with true, so the assertion
            // fails instead of throwing.
            Assert.Equal(true, lua.Require("LuaCode/LuaFramework/Main")?[0]);

            var tbl = (LuaTable)lua.DoString("return {}")[0];
            // DoLuaContext returns the very table it was given, and the module's definitions such
            // as Update end up in it.
            Assert.Same(tbl, lua.DoLuaContext(tbl, "LuaCode/LuaFramework/Main"));
            Assert.NotNull(tbl.Get<LuaFunction>("Update"));
            lua.DoStringLuaContext(tbl, "level", "level = 7");
            Assert.Equal(7, tbl.Get<int>("level"));
            // The chunk ran inside tbl, so level exists there but not in the global table.
            Assert.False(lua.LuaEnv.Global.ContainsKey("level"));

            // A missing module and an empty string are only logged; neither clears what the table
            // already holds, so level is still 7.
            lua.DoLuaContext(tbl, "LuaCode/None");
            lua.DoStringLuaContext(tbl, "empty", "");
            Assert.Contains("LuaCode/None", log.ToString());
            Assert.Contains("DoStringLuaContext为空：empty", log.ToString());
            Assert.Equal(7, tbl.Get<int>("level"));
        }

        [Fact]
        public void LuaReachesProjectClassesThroughCS()
        {
            // None of these types has a generated wrapper.
            object[] results = Start().DoString(@"
                local loader = CS.LanreRa.BundleLoader()
                loader:InitLoader('Launcher')
                local effects = CS.SyntaxParser.ParseEffect('fx#Ind,fx2')
                return loader:LoadString('LuaLauncher'), effects.Count, effects:get_Item(1).name");
            // LoadString returns the text of the LuaLauncher asset from the 'Launcher' bundle, the
            // script whose Startup message the first test looks for.
            Assert.Contains("function LuaLauncher.Startup(callback)", (string)results[0]);
            // Lua integers come back as long, so Count is compared with 2L; get_Item(1) is the
            // second entry parsed from 'fx#Ind,fx2', whose name is "fx2".
            Assert.Equal(new object[] { 2L, "fx2" }, results[1..]);
        }

        [Fact]
        public void RapidjsonEncodesATableAndDecodesTheTextBack()
        {
            object[] results = Start().DoString(@"
                local json = require 'rapidjson'
                local text = json.encode({1, 'a', {x = 2.5, ok = true}})
                local t = json.decode(text)
                return #text, t[2], t[3].x, t[3].ok");
            // 27 is the length of the compact text [1,"a",{"x":2.5,"ok":true}] with no spaces (key
            // order does not change it); 2.5 returns as a double and true as a bool.
            Assert.Equal(new object[] { 27L, "a", 2.5, true }, results);
        }

        [Fact]
        public void GCCollectFreesLuaMemoryAndTheProfilerLineReportsIt()
        {
            var lua = Start();
            // Builds 100,000 empty tables and then drops the only reference, so a full collection
            // can free them all.
            lua.DoString("garbage = {} for i = 1, 100000 do garbage[i] = {} end garbage = nil");
            int before = lua.LuaEnv.Memroy;
            lua.GCCollect();
            // After GCCollect, Memroy must be more than 1000 below the reading taken before it.
            Assert.InRange(lua.LuaEnv.Memroy, 0, before - 1000);
            Assert.Contains("LuaGC：", ProfilerReporter.reporter());
            // The profiler line must contain Memroy / 1024 with an "M" suffix, formatted by
            // FormatContent with true; integer division turns 3500 into "3M".
            Assert.Contains(ProfilerReporter.FormatContent(lua.LuaEnv.Memroy / 1024 + "M", true), ProfilerReporter.reporter());
        }
    }
}
