/*
 * Tests start-up. They cover LoadApp reading AppConfig.xml, Setting.xml and the strings and
 * creating the SQLite tables, and Main's load moving vs2 off a taken port and reporting the
 * install. They also cover how an errcode answer to the install check and error reports reach the
 * courseware service through FakeService, which becomes the default proxy. Parallel runs are
 * disabled for the assembly because every test shares App.instance, the captured console output
 * and the global proxy and certificate callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using AlnoMex.Controls;
using AlnoMex.Domain;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlnoMex.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoadAppReadsTheFilesAndCreatesTheTablesOnce()
        {
            App app = TestApp.Load();
            Assert.Equal("*.pdf", app.config.PDF);
            Assert.Equal(10, app.setting.ScreenCaptureFps);
            Assert.Equal("AlnoMex 课件录制", app.dicString["AppName"]);
            foreach (string table in new[] { "user", "document", "course" })
                Assert.True(app.sqlite.TableExists(table), table);

            // A uniquely named row saved before a second LoadApp is still found afterwards, so
            // loading again does not recreate the tables empty.
            string name = Guid.NewGuid().ToString();
            app.sqlite.Save("course", new Dictionary<string, object> { { "name", name } });
            Program.LoadApp();
            Assert.NotNull(App.instance.sqlite.QueryOne("course", "name", name));
        }

        [Fact]
        public void MainLoadMovesVs2ToAFreePortThatTheRecorderUses()
        {
            App app = TestApp.Load();
            // Init false makes the load run the install report, and the empty CoursePath lets the
            // load fill in a default that is checked below.
            app.config.Init = false;
            app.setting.CoursePath = "";
            // Port 0 lets the system pick a free loopback port, and the listener keeps it occupied
            // so that it must be refused when given as VS2Port.
            TcpListener holder = new TcpListener(IPAddress.Loopback, 0);
            holder.Start();
            int port = app.config.VS2Port = ((IPEndPoint)holder.LocalEndpoint).Port;
            using (FakeService service = new FakeService())
            using (Main main = new Main())
            {
                try
                {
                    main.Show();
                    int vs2Port = app.config.VS2Port;
                    Assert.NotEqual(port, vs2Port);
                    Assert.Contains("VS2_PORT=" + vs2Port, File.ReadAllText(Path.Combine(TestApp.BaseDir, "Tools/vs2/conf/vs2.ini")));
                    Assert.True(TestApp.WaitFor(() => Listens(vs2Port)), "vs2 listens");
                    Assert.Contains("mainFlash CallFunction <invoke name=\"SetValue\"", TestApp.TakeOutput());

                    // The install report body carries a pc= field. Init turning true afterwards is
                    // the sign that the config was saved.
                    Assert.Contains("pc=", service.WaitForRequest("/robot/collect/install").Value);
                    Assert.True(TestApp.WaitFor(() => app.config.Init), "install saved");
                    Assert.True(Directory.Exists(app.setting.DocumentPath + "\\OutPut"));
                    Assert.NotEqual("", app.setting.CoursePath);
                    string sol = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Macromedia/Flash Player/macromedia.com/support/flashplayer/sys/#local/settings.sol");
                    Assert.True(TestApp.WaitFor(() => File.Exists(sol)), "settings.sol copied");

                    // Camera and microphone are passed as a query-style string before recording
                    // starts. The stream URL printed for the recorder must use the moved port.
                    main.GetCameraAudio("c=Cam&m=Mic&s=true");
                    main.btnStartRecordOnClick();
                    Assert.Contains("rtmp://127.0.0.1:" + vs2Port + "/video/alnomex", TestApp.TakeOutput());
                }
                finally
                {
                    // Runs even when an assertion fails, so the timer and vs2 are stopped and the
                    // held port is released before the next test.
                    TestApp.Unload(main);
                    holder.Stop();
                }
            }
        }

        [Fact]
        public void InstallAnsweredWithAnErrcodeLeavesInitFalse()
        {
            App app = TestApp.Load();
            app.config.Init = false;
            string appConfig = Path.Combine(TestApp.BaseDir, "AppConfig.xml");
            DateTime before = File.GetLastWriteTimeUtc(appConfig);
            using (FakeService service = new FakeService { Answer = url => "<root><errcode>1</errcode></root>" })
            {
                (InstanceBase.GetInstance("MainControl") as MainControl).CheckInstall();
                // Waits for the file's write time to advance rather than assuming the check has
                // finished when the call returns. The config is saved even though Init stays
                // false.
                Assert.True(TestApp.WaitFor(() => File.GetLastWriteTimeUtc(appConfig) > before), "AppConfig.xml saved");
            }
            Assert.False(app.config.Init);
            Assert.Contains("<Init>false</Init>", File.ReadAllText(appConfig));
        }

        [Fact]
        public void ErrorMessagesGoToTheBugReport()
        {
            using (FakeService service = new FakeService())
            {
                ErrorMessage.SendMessage("视频服务启动失败 & more");
                // The message is sent form-encoded as msg=, with the space, the & and the
                // non-ASCII text percent-escaped.
                Assert.Equal("msg=" + Uri.EscapeDataString("视频服务启动失败 & more"), service.WaitForRequest("/robot/collect/bug").Value);
            }
        }

        /// <summary>
        /// Attempts a connection and disposes the client straight away. A SocketException means
        /// nothing accepts on that port.
        /// </summary>
        private static bool Listens(int port)
        {
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", port))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
