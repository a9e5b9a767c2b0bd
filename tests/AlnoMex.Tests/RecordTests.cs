/*
 * Checks the recording flows in Main: starting a camera recording with the device and quality
 * settings, saving a finished recording as a course, and screen recording with its stop bar.
 * Device lists and settings are set on the app before each call. Each test then reads the recorder
 * movie's load line and escaped vars from the output, the dialog texts, and app.mStatus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AlnoMex.Domain;
using AlnoMex.View;
using Xunit;

namespace AlnoMex.Tests
{
    public class RecordTests
    {
        /// <summary>
        /// Each row gives camera, microphone, resolution index, expected height and warning. Index
        /// 3 gives height 720 and index 9 gives 240. With no camera a warning shows but the
        /// recorder still loads; with no microphone a warning shows and nothing loads.
        /// </summary>
        [Theory]
        [InlineData("Cam", "Mic", 3, "720", null)]
        [InlineData(null, "Mic", 9, "240", "请先安装摄像头，否则将无法录制视频课件")]
        [InlineData("Cam", null, 0, null, "请先安装麦克风，才能录制课件")]
        public void StartRecordLoadsTheRecorderWithTheSettings(string camera, string mic, int resolution, string height, string message)
        {
            App app = TestApp.Load();
            app.carmerNames = camera == null ? null : new[] { camera };
            app.micNames = mic == null ? null : new[] { mic };
            app.setting.CameraResolution = resolution;
            using (Dialogs dialogs = new Dialogs(DialogResult.OK))
            using (Main main = new Main())
            {
                app.mStatus = (int)RecordStutas.Initialized;
                TestApp.TakeOutput();
                main.btnStartRecordOnClick();
                string output = TestApp.TakeOutput();
                Assert.Equal(message == null ? new string[0] : new[] { message }, dialogs.Texts.ToArray());
                // A null height means no movie may load.
                if (height == null)
                {
                    Assert.DoesNotContain("LoadMovie", output);
                    return;
                }
                Assert.Contains("recordFlash LoadMovie " + TestApp.BaseDir + "swf\\Record.swf", output);
                // The camera size, the configured quality and a fixed 25 fps are passed in the
                // vars.
                Assert.Contains("&lt;Camera1WH&gt;" + height + "&lt;/Camera1WH&gt;&lt;Camera1Q&gt;" + app.setting.CameraQuality + "&lt;/Camera1Q&gt;&lt;Camera1FPS&gt;25&lt;/Camera1FPS&gt;", output);
                Assert.Equal((int)RecordStutas.Start, app.mStatus);

                // SaveSetting pushes the settings to the recorder, and SetRecordStatus("2") moves
                // the status from Start to Record.
                main.SaveSetting();
                Assert.Contains("recordFlash CallFunction <invoke name=\"SetSetting\"", TestApp.TakeOutput());
                main.SetRecordStatus("2");
                Assert.Equal((int)RecordStutas.Record, app.mStatus);
            }
        }

        [Fact]
        public void SaveCourseMakesACourseOrSaysItFailed()
        {
            App app = TestApp.Load();
            app.setting.CoursePath = Path.Combine(Path.GetTempPath(), "alnomex-courses-" + Guid.NewGuid());
            string stream = "s" + Guid.NewGuid().ToString("N");
            // The stream's video is written as 2048 zero bytes under Tools/vs2/media/video/alnomex
            // in the base dir, where the video save finds it.
            string video = Path.Combine(TestApp.BaseDir, "Tools/vs2/media/video/alnomex/" + stream + ".flv");
            Directory.CreateDirectory(Path.GetDirectoryName(video));
            File.WriteAllBytes(video, new byte[2048]);
            string lesson = Path.Combine(Path.GetTempPath(), "lesson-" + Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(lesson, "data"));
            File.WriteAllText(Path.Combine(lesson, "data/presentation.xml"), "<Presentation />");

            using (Dialogs dialogs = new Dialogs(DialogResult.OK))
            using (Main main = new Main())
            {
                try
                {
                    // There are four saves: a video as video|stream|seconds, a lesson as
                    // imk|folder, then the same two kinds naming nothing that exists. Each save
                    // returns the status to Initialized and shows its result, in order.
                    foreach (string saved in new[] { "video|" + stream + "|60", "imk|" + lesson, "video|missing" + stream + "|60", "imk|" + lesson + "-missing" })
                    {
                        app.mStatus = (int)RecordStutas.Record;
                        main.SaveCourse(saved);
                        Assert.True(TestApp.WaitFor(() => app.mStatus == (int)RecordStutas.Initialized), saved);
                    }
                    Assert.Equal(new[] { "生成课件完成", "生成课件完成", "生成课件失败", "生成课件失败" }, dialogs.Texts.ToArray());
                }
                finally
                {
                    TestApp.Unload(main);
                }
            }
            // The video course is named by its file and stored in a folder named by the stream;
            // the lesson keeps its own folder name.
            Assert.Equal("视频", app.sqlite.QueryOne("course", "name", stream + ".flv")["type"]);
            Assert.True(File.Exists(Path.Combine(app.setting.CoursePath, stream, stream + ".flv")));
            Assert.Equal("录制", app.sqlite.QueryOne("course", "fullName", Path.Combine(app.setting.CoursePath, Path.GetFileName(lesson)))["type"]);
            Assert.True(File.Exists(Path.Combine(app.setting.CoursePath, Path.GetFileName(lesson), "data/presentation.xml")));
            // The missing video made no course row.
            Assert.Null(app.sqlite.QueryOne("course", "name", "missing" + stream + ".flv"));
        }

        [Fact]
        public void ScreenRecordHidesTheWindowUntilTheRecorderSaves()
        {
            App app = TestApp.Load();
            app.ISUScreenCapture = true;
            using (Dialogs dialogs = new Dialogs(DialogResult.OK))
            using (Main main = new Main())
            {
                // Reading Handle creates the window handle before recording starts.
                IntPtr handle = main.Handle;
                TestApp.TakeOutput();
                main.btnRecordScreenOnClick();
                EndScreenForm bar = null;
                // The test waits until the endScreenForm field is set and the bar is visible.
                Assert.True(TestApp.WaitFor(() => (bar = TestApp.Field<EndScreenForm>(main, "endScreenForm")) != null && bar.Visible));
                string output = TestApp.TakeOutput();
                Assert.Contains("recordFlash LoadMovie " + TestApp.BaseDir + "swf\\ScreenRecord.swf", output);
                // The vars carry the screen fps and an rtmp address on the local machine at the
                // configured VS2 port.
                Assert.Contains("&lt;ScreenFPS&gt;" + app.setting.ScreenCaptureFps + "&lt;/ScreenFPS&gt;&lt;Vs2Url&gt;rtmp://127.0.0.1:" + app.config.VS2Port + "/", output);
                Assert.False(main.Visible);
                Assert.True(bar.TopMost);
                // The bar sits centred at the top edge: x = (screen width - bar width) / 2, so a
                // 1920-wide screen and a 400-wide bar give 760.
                Assert.Equal(new Point((Screen.PrimaryScreen.Bounds.Width - bar.Width) / 2, 0), bar.Location);

                // Stop calls StopRecord on the recorder and closes the bar.
                TestApp.Field<Button>(bar, "btnStop").PerformClick();
                Assert.Contains("recordFlash CallFunction <invoke name=\"StopRecord\"", TestApp.TakeOutput());
                Assert.True(bar.IsDisposed);

                // A failure shows its message, enables Main again and returns the status to
                // Initialized.
                main.RecordFailed("录制失败");
                Assert.Equal(new[] { "录制失败" }, dialogs.Texts.ToArray());
                Assert.True(main.Enabled);
                Assert.Equal((int)RecordStutas.Initialized, app.mStatus);
                TestApp.Unload(main);
            }
        }
    }
}
