/*
 * Checks the in-game resource update against a private copy of the server resources. One test lets
 * the update run and compares the downloaded Lua file and version list with the server's. The
 * other removes the Lua file so the download fails, restores it, and expects the app to restart
 * and then update cleanly.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace ElmeTia.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// Copies every file under Prefabs.ResRoot/ServerRes into a fresh GUID-named temp folder,
        /// keeping subfolders, so a test may change its copy without touching the shared tree.
        /// </summary>
        private static string ServerRes()
        {
            string dir = Path.Combine(Path.GetTempPath(), "elmetia-srv-" + Guid.NewGuid().ToString("N"));
            string from = Path.Combine(Prefabs.ResRoot, "ServerRes");
            foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string dest = Path.Combine(dir, Path.GetRelativePath(from, f));
                Directory.CreateDirectory(Path.GetDirectoryName(dest));
                File.Copy(f, dest);
            }
            return dir;
        }

        [Fact]
        public void ANewerServerVersionDownloadsTheChangedFileAndReplacesTheList()
        {
            string res = ServerRes();
            using (var servers = GameSession.StartServers(s => s.ResDir = res))
            using (GameSession game = new GameSession(servers))
            {
                Assert.True(game.UntilShown("发现新版本"), game.Show());
                game.Do("click BtnOK");
                Assert.True(game.UntilShown("[UILoginPage]"), game.Show());
                string persistent = Path.Combine(game.Dir, "persistent");
                // The persistent copy drops the ABs folder level, so ABs/Lua/GameMain.lua on the
                // server lands at Lua/GameMain.lua.
                Assert.Equal(File.ReadAllText(Path.Combine(res, "ABs", "Lua", "GameMain.lua")), File.ReadAllText(Path.Combine(persistent, "Lua", "GameMain.lua")));
                Assert.Equal(File.ReadAllText(Path.Combine(res, "ABs", "ABsVer.info")), File.ReadAllText(Path.Combine(persistent, "ABsVer.info")));
            }
        }

        [Fact]
        public void AFailedDownloadShowsTheBoxAndRestartsTheApp()
        {
            string res = ServerRes();
            string lua = Path.Combine(res, "ABs", "Lua", "GameMain.lua");
            string kept = File.ReadAllText(lua);
            // Deleted before the servers start, so the first download of this file fails.
            File.Delete(lua);
            using (var servers = GameSession.StartServers(s => s.ResDir = res))
            using (GameSession game = new GameSession(servers))
            {
                Assert.True(game.UntilShown("发现新版本"), game.Show());
                game.Do("click BtnOK");
                Assert.True(game.UntilShown("下载资源文件失败"), game.Show());
                // Restored before BtnOK, so the retry after the restart finds the file.
                File.WriteAllText(lua, kept);
                game.Do("click BtnOK");
                Assert.True(game.UntilShown("[UIGameLaunchPage]"), game.Show());
                Assert.True(game.UntilShown("发现新版本"), game.Show());
                game.Do("click BtnOK");
                Assert.True(game.UntilShown("[UILoginPage]"), game.Show());
            }
        }
    }
}
