/*
 * Checks how Main answers calls from the main flash movie and how it keeps state: sign-in
 * surviving a restart, the update link, and the recording guards on the tray icon and on closing.
 * Calls are built as the flash sends them: XML from Function.BuildXml, wrapped in a FlashCall
 * event and handed to AddFlashCall. Replies are read from the captured output.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AlnoMex.Domain;
using AxShockwaveFlashObjects;
using Helper;
using Xunit;

namespace AlnoMex.Tests
{
    public class MainTests
    {
        /// <summary>
        /// One shared flash object named mainFlash is the sender of every call in these tests.
        /// </summary>
        private static readonly AxShockwaveFlash flash = new AxShockwaveFlash { Name = "mainFlash" };

        private static void Call(Main main, string name, params string[] args)
        {
            main.AddFlashCall(flash, new _IShockwaveFlashEvents_FlashCallEvent(Function.BuildXml(name, args)));
        }

        [Fact]
        public void FlashCallsReachOnlyTheCallableMethods()
        {
            App app = TestApp.Load();
            using (Main main = new Main())
            {
                TestApp.TakeOutput();
                // closeWindow is refused just like a name with no method. Splitting the output on
                // the 不存在的方法 reply line yields three parts, i.e. two replies.
                Call(main, "NoSuchMethod");
                Call(main, "closeWindow");
                Assert.Equal(2, TestApp.TakeOutput().Split(new[] { "mainFlash SetReturnValue <string>不存在的方法</string>" }, StringSplitOptions.None).Length - 1);

                Call(main, "flashMessage", "hello");
                // The login button call asks the main flash to show the login.
                Call(main, "btnLoginOnClick", "");
                string output = TestApp.TakeOutput();
                Assert.Contains("hello", output);
                Assert.Contains("mainFlash CallFunction <invoke name=\"ShowLogin\"", output);

                // The argument is read like a query: c=A,B gives two cameras split on the comma,
                // an empty m leaves micNames null, and s=true turns screen capture on.
                Call(main, "GetCameraAudio", "c=A,B&m=&s=true");
                Assert.Equal(new[] { "A", "B" }, app.carmerNames);
                Assert.Null(app.micNames);
                Assert.True(app.ISUScreenCapture);

                // From Play, the create button returns the status to Initialized and loads the
                // recorder movie.
                app.mStatus = (int)RecordStutas.Play;
                Call(main, "btnCreaterOnClick");
                Assert.Equal((int)RecordStutas.Initialized, app.mStatus);
                Assert.Contains("recordFlash LoadMovie", TestApp.TakeOutput());
            }
        }

        [Fact]
        public void SignInComesBackAtTheNextStartAndLogOutClearsIt()
        {
            // Deleting the database and reloading starts from a fresh store, so the user row
            // checked later is the one this sign-in writes.
            File.Delete(Path.Combine(TestApp.BaseDir, "AlnoMex.db"));
            Program.LoadApp();
            App app = TestApp.Load();
            using (Main main = new Main())
                Call(main, "LoginSuccess", "<token>T1</token><realName>张三</realName><remember>true</remember><name>zhang</name><pwd>secret</pwd>");

            // The second LoadApp stands for the next start. The guide swf then receives the saved
            // token, real name, password, login name and remember flag, XML-escaped inside its
            // vars.
            Program.LoadApp();
            using (Main next = new Main())
            {
                TestApp.TakeOutput();
                next.LoadGuideSwf();
                Assert.Contains("&lt;Token&gt;T1&lt;/Token&gt;&lt;UserName&gt;张三&lt;/UserName&gt;&lt;Pwd&gt;secret&lt;/Pwd&gt;&lt;Name&gt;zhang&lt;/Name&gt;&lt;Rem&gt;true", TestApp.TakeOutput());

                // LogOut empties the token and sets loginstatus to false in user row 1.
                Call(next, "LogOut");
                var row = app.sqlite.QueryOne("user", "id", 1);
                Assert.Equal("", row["token"]);
                Assert.Equal(false, row["loginstatus"]);
            }
        }

        [Theory]
        [InlineData("1.0.0.1", "", true)]
        [InlineData("1.0.0.0", "", false)]
        [InlineData("1.0.0.0", "<file name=\"Extra.dll\" lastver=\"1.0.0.0\" />", true)]
        public void UpdateLinkShowsForANewerOrAnExtraRemoteFile(string version, string extra, bool shown)
        {
            App app = TestApp.Load();
            // The remote list is read from a file here: XmlDocument.Load takes a path as well as a URL.
            string list = Path.Combine(Path.GetTempPath(), "alnomex-update-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(list, "<updateFiles><file name=\"AlnoMex.exe\" lastver=\"" + version + "\" />" + extra + "</updateFiles>");
            // AutoUpdater.xml in the base dir is pointed at the temp list and restored in finally,
            // so later tests see it unchanged.
            string config = Path.Combine(TestApp.BaseDir, "AutoUpdater.xml");
            string original = File.ReadAllText(config);
            File.WriteAllText(config, original.Replace("http://www.courseware.example/update/UpdateList.xml", list));
            try
            {
                using (Main main = new Main())
                {
                    // Reading Handle creates the window handle before CheckNewVersion runs.
                    IntPtr handle = main.Handle;
                    main.CheckNewVersion(null);
                    Assert.Equal(app.dicString["lblVersion"] + "1.0.0.0", TestApp.Field<Label>(main, "lblVersion").Text);
                    Assert.Equal(shown, TestApp.Field<LinkLabel>(main, "linkCheckUpdate").Text == app.dicString["findNewVersion"]);
                }
            }
            finally
            {
                File.WriteAllText(config, original);
            }
        }

        [Fact]
        public void WhileRecordingTheTrayIconBlinksAndClosingAsksFirst()
        {
            App app = TestApp.Load();
            using (FakeService service = new FakeService())
            using (Main main = new Main())
            {
                try
                {
                    main.Show();
                    // Record starts the icon alternating; the test waits for mIcoNum to reach 2.
                    app.mStatus = (int)RecordStutas.Record;
                    Assert.True(TestApp.WaitFor(() => TestApp.Field<int>(main, "mIcoNum") >= 2), "icon alternates");
                    // Answering No to the 课件录制中 question keeps the window open and visible.
                    using (Dialogs dialogs = new Dialogs(DialogResult.No))
                    {
                        main.Close();
                        Assert.StartsWith("课件录制中", Assert.Single(dialogs.Texts));
                        Assert.False(main.IsDisposed);
                        Assert.True(main.Visible);
                    }
                    app.mStatus = (int)RecordStutas.Initialized;
                    // Back at Initialized, the counter returns to 0.
                    Assert.True(TestApp.WaitFor(() => TestApp.Field<int>(main, "mIcoNum") == 0), "blinking stops");
                }
                finally
                {
                    TestApp.Unload(main);
                }
            }
        }
    }
}
