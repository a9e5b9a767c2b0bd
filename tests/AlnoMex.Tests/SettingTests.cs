/*
 * Drives SettingForm through its private controls, read with TestApp.Field, while the form is
 * owned by a Main window and reads the shared App.instance that TestApp loads once. Each test
 * first sets App fields such as the device name lists and the stored setting values, then opens
 * the form so that its load picks them up. Dialogs records the message boxes and answers the file
 * dialog. The tests also check what is written to Setting.xml and what Program.LoadApp reads back
 * from it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlnoMex.Domain;
using AlnoMex.View;
using DevComponents.Editors;
using Xunit;

namespace AlnoMex.Tests
{
    public class SettingTests
    {
        /// <summary>
        /// This is the copy of Setting.xml that TestApp places in the base directory; the tests
        /// compare its write time and its text.
        /// </summary>
        private static readonly string settingFile = Path.Combine(TestApp.BaseDir, "Setting.xml");

        private static SettingForm Open(Main main)
        {
            SettingForm form = new SettingForm { Owner = main };
            form.Show();
            return form;
        }

        /// <summary>
        /// Fills a uniquely named temp file with size bytes of 'p'. Only its size and exact bytes
        /// are checked, so the content does not need to be a real image.
        /// </summary>
        private static string TempFile(int size)
        {
            string path = Path.Combine(Path.GetTempPath(), "alnomex-" + Guid.NewGuid().ToString("N") + ".png");
            File.WriteAllBytes(path, Enumerable.Repeat((byte)'p', size).ToArray());
            return path;
        }

        /// <summary>
        /// The video list has one extra first item ahead of the camera names, so CameraName 1 is
        /// shown at SelectedIndex 2. With micNames null, the microphone list shows only its
        /// placeholder item and is disabled. Apply starts disabled because nothing has changed yet.
        /// </summary>
        [Fact]
        public void LoadShowsTheStoredSettingsAndTheDevices()
        {
            App app = TestApp.Load();
            app.carmerNames = new[] { "CamA", "CamB" };
            app.micNames = null;
            app.setting.CameraName = 1;
            app.setting.CameraResolution = 2;
            app.setting.CameraQuality = 70;
            app.setting.MicName = 0;
            using (Main main = new Main())
            using (SettingForm form = Open(main))
            {
                Assert.Equal(app.dicString["SettingFormName"], form.Text);
                Assert.Equal(app.dicString["SFlblCamear"], TestApp.Field<Label>(form, "lblCamear").Text);
                ComboBox video = TestApp.Field<ComboBox>(form, "cbbVideo");
                Assert.Equal(new object[] { "使用头像", "CamA", "CamB" }, video.Items.Cast<object>().ToArray());
                Assert.Equal(2, video.SelectedIndex);
                Assert.Equal(2, TestApp.Field<ComboBox>(form, "cbbWH").SelectedIndex);
                Assert.Equal(70, TestApp.Field<IntegerInput>(form, "numQuality").Value);
                ComboBox mic = TestApp.Field<ComboBox>(form, "cbbMic");
                Assert.Equal("没有麦克风", mic.SelectedItem);
                Assert.False(mic.Enabled);
                Assert.False(TestApp.Field<Button>(form, "btnSumbit").Enabled);
            }
        }

        /// <summary>
        /// Cancel discards the changes, OK with no change leaves the file untouched, and Apply both
        /// pushes the setting to the recorder movie and persists it.
        /// </summary>
        [Fact]
        public void ChangesAreSavedByApplyOrOkAndComeBackAtTheNextStart()
        {
            App app = TestApp.Load();
            (InstanceBase.GetInstance("MainControl") as AlnoMex.Controls.MainControl).InitSetting();
            app.carmerNames = new[] { "CamA" };
            app.micNames = null;
            string courses = Path.Combine(Path.GetTempPath(), "alnomex-courses-" + Guid.NewGuid().ToString("N"));
            string picture = TempFile(100);
            using (Dialogs dialogs = new Dialogs(DialogResult.OK) { FileName = picture })
            using (Main main = new Main())
            {
                // The rest of the test runs with the recording status at Start; the final
                // Assert.Empty checks that no message box was raised in that state.
                app.mStatus = (int)RecordStutas.Start;
                int resolution = app.setting.CameraResolution;
                using (SettingForm form = Open(main))
                {
                    TestApp.Field<ComboBox>(form, "cbbWH").SelectedIndex = 4;
                    Assert.True(TestApp.Field<Button>(form, "btnSumbit").Enabled);
                    TestApp.Field<Button>(form, "btnCancel").PerformClick();
                    Assert.True(form.IsDisposed);
                }
                Assert.Equal(resolution, app.setting.CameraResolution);

                // The write time must stay the same after OK, which shows that the file is not
                // rewritten when nothing was changed.
                DateTime saved = File.GetLastWriteTimeUtc(settingFile);
                using (SettingForm form = Open(main))
                    TestApp.Field<Button>(form, "btnSave").PerformClick();
                Assert.Equal(saved, File.GetLastWriteTimeUtc(settingFile));

                using (SettingForm form = Open(main))
                {
                    // Index 0 is the extra first item, which is stored as CameraName -1.
                    TestApp.Field<ComboBox>(form, "cbbVideo").SelectedIndex = 0;
                    TestApp.Field<TextBox>(form, "txtPath").Text = courses;
                    TestApp.Field<Button>(form, "btnChooseImage").PerformClick();
                    Assert.Equal(picture, TestApp.Field<TextBox>(form, "txtImageUrl").Text);
                    // Clears the captured output so that the assertion below sees only what Apply
                    // wrote.
                    TestApp.TakeOutput();
                    TestApp.Field<Button>(form, "btnSumbit").PerformClick();
                    Assert.False(TestApp.Field<Button>(form, "btnSumbit").Enabled);
                    Assert.Contains("recordFlash CallFunction <invoke name=\"SetSetting\" returntype=\"xml\"><arguments><string>&lt;root&gt;&lt;Camera1Name&gt;-1&lt;/Camera1Name&gt;", TestApp.TakeOutput());
                }
                Assert.Empty(dialogs.Texts);
            }
            // After Apply, the course folder exists and the chosen picture's bytes have been
            // copied to Images/head.jpg.
            string file = File.ReadAllText(settingFile);
            Assert.Contains("<CameraName>-1</CameraName>", file);
            Assert.Contains("<MicName>-1</MicName>", file);
            Assert.True(Directory.Exists(courses));
            Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(Path.Combine(TestApp.BaseDir, "Images/head.jpg")));

            // Reloads the files into a new App.instance to show that the saved values come back.
            Program.LoadApp();
            Assert.Equal(courses, App.instance.setting.CoursePath);
            Assert.Equal(-1, App.instance.setting.CameraName);
        }

        [Fact]
        public void APictureOver2MBIsRefused()
        {
            TestApp.Load().setting.UserImagePath = Path.Combine(TestApp.BaseDir, "Images", "head.jpg");
            // 2097153 is 2 × 1048576 + 1, one byte over the limit. The refusal appears as a
            // message box, and the path text stays as it was.
            using (Dialogs dialogs = new Dialogs(DialogResult.OK) { FileName = TempFile(2097153) })
            using (Main main = new Main())
            using (SettingForm form = Open(main))
            {
                string before = TestApp.Field<TextBox>(form, "txtImageUrl").Text;
                TestApp.Field<Button>(form, "btnChooseImage").PerformClick();
                Assert.Equal(new[] { "头像大小不能大于2M" }, dialogs.Texts.ToArray());
                Assert.Equal(before, TestApp.Field<TextBox>(form, "txtImageUrl").Text);
            }
        }
    }
}
