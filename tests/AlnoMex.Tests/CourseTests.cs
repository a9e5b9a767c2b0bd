/*
 * Drives the course screens against the loaded app: DToC turns files into courses, and CourseForm
 * lists, filters, plays, deletes, zips and uploads rows from the sqlite course table. Each test
 * loads the app through TestApp.Load and builds its own folders under the temp path with unique
 * names, so runs do not collide. It then checks the visible grid cells and dialog texts as well as
 * the database rows and files left behind. AddLesson writes a folder tree and a matching course
 * row, so tests find a lesson's row by its folder name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlnoMex.Domain;
using AlnoMex.View;
using Xunit;

namespace AlnoMex.Tests
{
    public class CourseTests
    {
        /// <summary>
        /// Each call makes a fresh folder. The GUID in "N" form (32 hex digits, no dashes) keeps
        /// names apart across tests and runs, e.g. alnomex-zips-&lt;32 hex digits&gt;.
        /// </summary>
        private static string NewDir(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), "alnomex-" + name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Returns the course row whose name column matches. The refused-file checks below expect
        /// null when no such row exists.
        /// </summary>
        private static Dictionary<string, object> Course(string name)
        {
            return App.instance.sqlite.QueryOne("course", "name", name);
        }

        /// <summary>A course row whose folder holds a recorded lesson in CourseForm.checkFile's layout.</summary>
        private static string AddLesson(bool complete)
        {
            // The lesson folder's own name becomes the course name, so it is unique and Row and
            // Course can find it.
            string lesson = NewDir("lesson");
            // data, attach and ppt are the three subfolders the upload test sends from, and each
            // becomes the type of the files it holds.
            foreach (string folder in new[] { "data", "attach", "ppt" })
                Directory.CreateDirectory(Path.Combine(lesson, folder));
            // presentation.xml names the presenter photo me.jpg and one section whose source is
            // p1.swf. The upload test expects exactly these three files, and no others, to be
            // sent.
            File.WriteAllText(Path.Combine(lesson, "data/presentation.xml"), "<Presentation><BuiltinProperties><PresenterPhoto>me.jpg</PresenterPhoto></BuiltinProperties><Video></Video><Courseware><Section><source>p1.swf</source></Section></Courseware></Presentation>");
            File.WriteAllText(Path.Combine(lesson, "attach/me.jpg"), "photo");
            // With complete false, the ppt/p1.swf named in the xml is left out. That missing file
            // is what makes the upload test mark the row 课件损坏.
            if (complete)
                File.WriteAllText(Path.Combine(lesson, "ppt/p1.swf"), "slide");
            // The row is typed 录制 with status 未上传, and fullName points at the folder that play,
            // zip and upload read.
            App.instance.sqlite.Save("course", new Dictionary<string, object> { { "name", Path.GetFileName(lesson) }, { "size", "0.01" }, { "type", "录制" }, { "status", "未上传" }, { "creationTime", "2026-01-01 00:00:00" }, { "fullName", lesson } });
            return Path.GetFileName(lesson);
        }

        /// <summary>
        /// The form is shown with the given Main as its owner. Showing it matters:
        /// Button.PerformClick does nothing on a button that cannot be selected, such as one on a
        /// hidden form.
        /// </summary>
        private static CourseForm Open(Main main)
        {
            CourseForm form = new CourseForm { Owner = main };
            form.Show();
            return form;
        }

        /// <summary>
        /// Finds the row by the course name in cell 2, or returns null. Rows from other tests shift
        /// positions, so only the ordering test uses an index.
        /// </summary>
        private static DataGridViewRow Row(CourseForm form, string name)
        {
            foreach (DataGridViewRow row in TestApp.Field<DataGridView>(form, "dg").Rows)
                if (row.Cells[2].Value.ToString() == name)
                    return row;
            return null;
        }

        [Fact]
        public void FilesBecomeCoursesOfTheirKind()
        {
            App app = TestApp.Load();
            // Courses go to a fresh folder, so the folder-exists refusals below are caused only by
            // files in this test.
            app.setting.CoursePath = NewDir("courses");
            string files = NewDir("files");
            string pdf = Path.Combine(files, "book.pdf");
            // Ghostscript's pdfwrite device with a single showpage writes a valid one-page PDF,
            // which is why book.pdf yields exactly 1.jpg below.
            Process.Start("gs", "-q -sDEVICE=pdfwrite -o " + pdf + " -c showpage").WaitForExit();
            File.WriteAllText(Path.Combine(files, "photo.png"), "png");
            File.WriteAllText(Path.Combine(files, "clip.mp4"), "mp4");
            // bad.pdf is text under a pdf name, so converting it fails. photo.pdf and photo.mp4
            // share the base name photo with photo.png, so their course folder already exists.
            File.WriteAllText(Path.Combine(files, "bad.pdf"), "not a pdf");
            File.WriteAllText(Path.Combine(files, "photo.pdf"), "not a pdf");
            File.WriteAllText(Path.Combine(files, "photo.mp4"), "mp4");
            using (DToC form = new DToC())
            {
                // Order matters here. book.pdf appears twice, so the second pass meets the folder
                // made by the first, and photo.png comes before the other two photo files.
                form.ToCourse(Array.ConvertAll(new[] { "book.pdf", "photo.png", "clip.mp4", "bad.pdf", "book.pdf", "photo.pdf", "photo.mp4" }, f => Path.Combine(files, f)));
                ListBox results = TestApp.Field<ListBox>(form, "lstResult");
                // There is one result line per input, in input order: the file name, a full-width
                // colon, then the completed or failed message.
                Assert.Equal(new object[] { "book.pdf：生成课件完成", "photo.png：生成课件完成", "clip.mp4：生成课件完成", "bad.pdf：生成课件失败", "book.pdf：生成课件失败", "photo.pdf：生成课件失败", "photo.mp4：生成课件失败" }, results.Items.Cast<object>().ToArray());
            }
            // A file whose course folder exists is refused, and the earlier course stays as it was.
            Assert.Single(app.sqlite.ExecuteRow("select * from course where fullName=@f", "f", Path.Combine(app.setting.CoursePath, "book")));
            // Only photo.png is in the photo folder, so the refused photo.mp4 was not copied over
            // it.
            Assert.Equal(new[] { "photo.png" }, Directory.GetFiles(Path.Combine(app.setting.CoursePath, "photo")).Select(Path.GetFileName).ToArray());
            // Each kind gets its own type: pdf becomes 文档 with page images, png becomes 图片 and mp4
            // becomes 视频. Each is stored under a folder named by its base name.
            Assert.Equal("文档", Course("book.pdf")["type"]);
            Assert.True(File.Exists(Path.Combine(app.setting.CoursePath, "book/1.jpg")));
            Assert.Equal("图片", Course("photo.png")["type"]);
            Assert.True(File.Exists(Path.Combine(app.setting.CoursePath, "photo/photo.png")));
            Assert.Equal("视频", Course("clip.mp4")["type"]);
            Assert.True(File.Exists(Path.Combine(app.setting.CoursePath, "clip/clip.mp4")));
            // Refused files leave no row, and the failed bad.pdf leaves no folder either.
            foreach (string refused in new[] { "bad.pdf", "photo.pdf", "photo.mp4" })
                Assert.Null(Course(refused));
            Assert.False(Directory.Exists(Path.Combine(app.setting.CoursePath, "bad")));
        }

        [Fact]
        public void TheListShowsTheLastAddedFirstAndFiltersByType()
        {
            App app = TestApp.Load();
            // The lesson is added after whatever rows earlier tests left, so finding it on row 0
            // shows the newest course is listed first.
            string lesson = AddLesson(true);
            using (Main main = new Main())
            using (CourseForm form = Open(main))
            {
                DataGridView grid = TestApp.Field<DataGridView>(form, "dg");
                Assert.Equal(lesson, grid.Rows[0].Cells[2].Value);
                // Unfiltered, the grid holds every course row, including those from other tests.
                Assert.Equal(app.sqlite.ExecuteRow("select * from course", null, null).Count, grid.Rows.Count);
                ComboBox filter = TestApp.Field<ComboBox>(form, "cbbSelectType");
                // Index 1 of the type filter keeps only 录制 rows. The lesson just added guarantees
                // at least one row remains.
                filter.SelectedIndex = 1;
                Assert.NotEmpty(grid.Rows);
                foreach (DataGridViewRow row in grid.Rows)
                    Assert.Equal("录制", row.Cells[4].Value);
            }
        }

        [Fact]
        public void PlayLoadsThePlayerForTheTypeUnlessRecording()
        {
            App app = TestApp.Load();
            string lesson = AddLesson(true);
            using (Dialogs dialogs = new Dialogs(DialogResult.OK))
            using (Main main = new Main())
            {
                // While recording, play is refused with 请先结束录制 and the course form stays open.
                app.mStatus = (int)RecordStutas.Record;
                using (CourseForm form = Open(main))
                {
                    Row(form, lesson).Selected = true;
                    TestApp.Field<Button>(form, "btnPlay").PerformClick();
                    Assert.Equal(new[] { "请先结束录制" }, dialogs.Texts.ToArray());
                    Assert.False(form.IsDisposed);
                }
                // Back at Initialized, play goes ahead.
                app.mStatus = (int)RecordStutas.Initialized;
                using (CourseForm form = Open(main))
                {
                    Row(form, lesson).Selected = true;
                    // Output is taken first, so the assertion below only sees what the click
                    // produced.
                    TestApp.TakeOutput();
                    TestApp.Field<Button>(form, "btnPlay").PerformClick();
                    // A 录制 course loads IMKPlayer.swf from the base dir's swf folder into the
                    // record flash. FlashVars are auto=1 and url set to the course folder with a
                    // trailing backslash.
                    Assert.Contains("recordFlash LoadMovie " + TestApp.BaseDir + "swf\\IMKPlayer.swf FlashVars=auto=1&url=" + Course(lesson)["fullName"] + "\\", TestApp.TakeOutput());
                    // Playing closes the course form and moves the status to Play.
                    Assert.True(form.IsDisposed);
                    Assert.Equal((int)RecordStutas.Play, app.mStatus);
                }
            }
        }

        [Fact]
        public void DeleteAndDownloadActOnTheRows()
        {
            App app = TestApp.Load();
            string kept = AddLesson(true);
            string deleted = AddLesson(true);
            string zips = NewDir("zips");
            using (Dialogs dialogs = new Dialogs(DialogResult.OK))
            using (Main main = new Main())
            using (CourseForm form = Open(main))
            {
                // With no row selected, download only shows 请选择要下载的课件. The handler is private,
                // hence the reflection call with a null sender and null args.
                TestApp.Field<DataGridView>(form, "dg").ClearSelection();
                typeof(CourseForm).GetMethod("btnDownload_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
                Assert.Equal(new[] { "请选择要下载的课件" }, dialogs.Texts.ToArray());

                // The folder is read before deleting, since the row is gone afterwards.
                string folder = Course(deleted)["fullName"].ToString();
                // The row is both ticked in check column 0 and selected before the delete click.
                Row(form, deleted).Cells[0].Value = true;
                Row(form, deleted).Selected = true;
                // Answering OK to 确定删除课件？ removes both the row and its folder.
                TestApp.Field<Button>(form, "btnDelete").PerformClick();
                Assert.Null(Course(deleted));
                Assert.False(Directory.Exists(folder));

                Row(form, kept).Selected = true;
                // Zip writes into defaultfilePath. Pointing it at a fresh folder lets the archive
                // be found as <course name>.zip.
                form.defaultfilePath = zips;
                // Zip acts on the selected row. It sets that row's status cell to 下载成功 and shows
                // 下载成功!.
                form.Zip(null);
                Assert.Equal("下载成功", Row(form, kept).Cells["status"].Value);
                // Dialogs records every message in order across all three actions.
                Assert.Equal(new[] { "请选择要下载的课件", "确定删除课件？", "下载成功!" }, dialogs.Texts.ToArray());
            }
            // Entries sit under a folder named after the course, e.g. <name>/ppt/p1.swf.
            using (var zip = System.IO.Compression.ZipFile.OpenRead(Path.Combine(zips, kept + ".zip")))
                Assert.Contains(zip.Entries, e => e.FullName == kept + "/ppt/p1.swf");
        }

        [Fact]
        public void UploadSendsTheLessonFilesAndCreatesTheCourse()
        {
            App app = TestApp.Load();
            string lesson = AddLesson(true);
            string broken = AddLesson(false);
            // signs counts upload requests, so each file gets a distinct answer: sign1, sign2 and
            // sign3 in send order.
            int signs = 0;
            // Upload requests are answered with the sign text. Every other URL, createCourse
            // included, gets an ok result xml.
            using (FakeService service = new FakeService { Answer = url => url.Contains("/upload?") ? "sign" + ++signs : "<root><result>ok</result></root>" })
            using (Main main = new Main())
            {
                // Logged out, upload only asks the main flash to show the login, and the form
                // closes.
                app.user.LoginStatus = false;
                using (CourseForm form = Open(main))
                {
                    Row(form, lesson).Selected = true;
                    TestApp.TakeOutput();
                    TestApp.Field<Button>(form, "btnUpload").PerformClick();
                    Assert.Contains("mainFlash CallFunction <invoke name=\"ShowLogin\"", TestApp.TakeOutput());
                    Assert.True(form.IsDisposed);
                }

                app.user.LoginStatus = true;
                app.user.Token = "T9";
                using (CourseForm form = Open(main))
                {
                    // A ticked lesson missing ppt/p1.swf is marked 课件损坏 at once and no upload
                    // starts: cancel stays hidden and upload stays enabled.
                    Row(form, broken).Cells[0].Value = true;
                    TestApp.Field<Button>(form, "btnUpload").PerformClick();
                    Assert.Equal("课件损坏", Row(form, broken).Cells["status"].Value);
                    Assert.False(TestApp.Field<Button>(form, "btnCancel").Visible);
                    Assert.True(TestApp.Field<Button>(form, "btnUpload").Enabled);

                    // The broken row is unticked first, so only the complete lesson goes out.
                    Row(form, broken).Cells[0].Value = false;
                    Row(form, lesson).Cells[0].Value = true;
                    TestApp.Field<Button>(form, "btnUpload").PerformClick();
                    Assert.True(TestApp.WaitFor(() => "上传完成".Equals(Row(form, lesson).Cells["status"].Value)));
                    // createCourse gets the token and then, for each file, its sign, name and
                    // subfolder type, in the order attach, ppt, data. Signs 1 to 3 follow that
                    // same order.
                    Assert.Equal("token=T9&sign=sign1&name=me.jpg&type=attach&sign=sign2&name=p1.swf&type=ppt&sign=sign3&name=presentation.xml&type=data",
                        service.WaitForRequest("/proact/createCourse").Value);
                    // The token reaches the service through a TLS tunnel.
                    Assert.Contains(service.Requests, r => r.Key == "CONNECT www.courseware.example:443");
                    // The upload button comes back once the batch ends.
                    Assert.True(TestApp.WaitFor(() => TestApp.Field<Button>(form, "btnUpload").Enabled));

                    // With the service gone the upload fails, and the batch ends saying so.
                    service.Dispose();
                    // The same lesson is sent again with nothing listening.
                    TestApp.Field<Button>(form, "btnUpload").PerformClick();
                    Assert.True(TestApp.WaitFor(() => "上传失败".Equals(Row(form, lesson).Cells["status"].Value)));
                    Assert.True(TestApp.WaitFor(() => TestApp.Field<Button>(form, "btnUpload").Enabled));
                    // The stopped UploadTimer shows the batch ended rather than waiting on the
                    // failed file.
                    Assert.False(TestApp.Field<System.Timers.Timer>(form, "UploadTimer").Enabled);
                }
            }
        }
    }
}
