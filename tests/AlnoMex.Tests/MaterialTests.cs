/*
 * Checks the material list behind DocsManageForm. Files are added to the document table through
 * MaterialControl, then converted in the background into an OutPut folder per id, deleted along
 * with their files, or sent to the recorder. Add inserts rows the way btnAddDocs does and reads
 * each new id back as the table's max id, so ids follow insertion order. The tests then compare
 * each row's status text and the output folders with what went in.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using AlnoMex.Controller;
using AlnoMex.Domain;
using AlnoMex.View;
using Xunit;

namespace AlnoMex.Tests
{
    public class MaterialTests
    {
        /// <summary>
        /// One temp folder per run is shared by every test in the class; the GUID keeps runs apart.
        /// </summary>
        private static readonly string dir = Path.Combine(Path.GetTempPath(), "alnomex-materials-" + Guid.NewGuid());

        /// <summary>Adds the files as btnAddDocs does and returns their ids.</summary>
        private static List<long> Add(params string[] files)
        {
            App app = TestApp.Load();
            // The controller is fetched from InstanceBase by its type name.
            MaterialControl materials = InstanceBase.GetInstance("MaterialControl") as MaterialControl;
            List<long> ids = new List<long>();
            foreach (string file in files)
            {
                FileInfo info = new FileInfo(file);
                // Size is megabytes with two decimals, so a 3-byte file gives 0.00. Pages start at
                // 0 and status at 未转换, the state checkNeedConvert picks up.
                materials.Insert(new Dictionary<string, object> { { "name", info.Name }, { "type", info.Extension }, { "path", info.FullName }, { "size", (info.Length / 1048576.0).ToString("f2") }, { "pages", 0 }, { "status", "未转换" } });
                // The new id is read as max(id) right after each insert, so ids[i] belongs to
                // files[i].
                ids.Add((long)app.sqlite.ExecuteRow("select max(id) as id from document", null, null).ConvertAll(r => ((Dictionary<string, object>)r)["id"])[0]);
            }
            return ids;
        }

        private static string Status(long id)
        {
            return (string)App.instance.sqlite.QueryOne("document", "id", id)["status"];
        }

        /// <summary>
        /// Writes text under the shared folder, creating it first. The method is named File, so
        /// inside this class System.IO.File must be written out in full.
        /// </summary>
        private static string File(string name, string content)
        {
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            System.IO.File.WriteAllText(path, content);
            return path;
        }

        [Fact]
        public void WaitingFilesAreConvertedAndClosingWaits()
        {
            App app = TestApp.Load();
            // Output goes to DocumentPath/OutPut/<id>.
            app.setting.DocumentPath = Path.Combine(dir, "Documents");
            string pdf = Path.Combine(dir, "two.pdf");
            Directory.CreateDirectory(dir);
            // Two showpage operators give a two-page PDF, hence 1.jpg and 2.jpg below.
            Process.Start("gs", "-q -sDEVICE=pdfwrite -o " + pdf + " -c showpage showpage").WaitForExit();
            // Three waiting rows are added: a valid pdf, a png, and a text file named as a pdf.
            List<long> ids = Add(pdf, File("photo.png", "png"), File("broken.pdf", "not a pdf"));

            using (Dialogs dialogs = new Dialogs(DialogResult.OK))
            using (DocsManageForm form = new DocsManageForm())
            {
                form.Show();
                // The polling timer reaches the controls and the message only through the UI thread.
                Control.CheckForIllegalCrossThreadCalls = true;
                try
                {
                    // Starting conversion disables adding. Closing mid-batch shows 正在转换，请稍候 and
                    // keeps the form open; when the batch is done, 转换完成 follows and adding is
                    // enabled again.
                    form.checkNeedConvert();
                    Assert.False(TestApp.Field<Button>(form, "btnAddDocs").Enabled);
                    form.Close();
                    Assert.False(form.IsDisposed);
                    // This wait allows up to 20000 ms, since Ghostscript must render the pages.
                    Assert.True(TestApp.WaitFor(() => dialogs.Texts.Contains("转换完成"), 20000));
                    Assert.Equal(new[] { "正在转换，请稍候", "转换完成" }, dialogs.Texts.ToArray());
                    Assert.True(TestApp.WaitFor(() => TestApp.Field<Button>(form, "btnAddDocs").Enabled));
                }
                finally
                {
                    // Cross-thread checks are switched off again in finally, so other tests run as
                    // before.
                    Control.CheckForIllegalCrossThreadCalls = false;
                }
            }
            string output = app.setting.DocumentPath + "/OutPut/";
            Assert.Equal("转换成功", Status(ids[0]));
            Assert.Equal(new[] { "1.jpg", "2.jpg" }, Array.ConvertAll(Directory.GetFiles(output + ids[0]), Path.GetFileName));
            // A converted pdf's path column is replaced by its output folder. Backslashes are
            // turned into slashes before comparing.
            Assert.Equal(output + ids[0], App.instance.sqlite.QueryOne("document", "id", ids[0])["path"].ToString().Replace('\\', '/'));
            Assert.Equal("转换成功", Status(ids[1]));
            // A png is copied unchanged into its output folder.
            Assert.True(System.IO.File.Exists(output + ids[1] + "/photo.png"));
            // A file that fails gets 转换失败 and leaves no folder.
            Assert.Equal("转换失败", Status(ids[2]));
            Assert.False(Directory.Exists(output + ids[2]));
        }

        [Fact]
        public void AnExistingOutputFolderEndsTheBatch()
        {
            App app = TestApp.Load();
            app.setting.DocumentPath = Path.Combine(dir, "Documents");
            List<long> ids = Add(File("a.png", "a"), File("b.png", "b"));
            // Creating the first id's output folder in advance makes that row 已存在同名课件. The batch
            // stops there, so the second row stays 未转換, yet 转换完成 is still shown.
            Directory.CreateDirectory(app.setting.DocumentPath + "/OutPut/" + ids[0]);
            using (Dialogs dialogs = new Dialogs(DialogResult.OK))
            using (DocsManageForm form = new DocsManageForm())
            {
                form.Show();
                form.checkNeedConvert();
                Assert.True(TestApp.WaitFor(() => dialogs.Texts.Contains("转换完成")));
            }
            Assert.Equal("已存在同名课件", Status(ids[0]));
            Assert.Equal("未转换", Status(ids[1]));
            // Every row from the first id up is removed, so the leftover 未转换 row is not picked up
            // by later conversions.
            App.instance.sqlite.Delete("document", "id>=@id", new System.Data.SQLite.SQLiteParameter("id", ids[0]));
        }

        [Fact]
        public void CheckedRowsAreDeletedWithTheirOutput()
        {
            App app = TestApp.Load();
            // The row's path is this file, so deleting the row removes the file too.
            string output = File("out.png", "x");
            long id = Add(output)[0];
            using (Dialogs dialogs = new Dialogs(DialogResult.OK))
            using (DocsManageForm form = new DocsManageForm())
            {
                form.Show();
                DataGridView grid = TestApp.Field<DataGridView>(form, "dataGridViewX1");
                // Column 1 holds the id; column 0 is the check box that delete acts on.
                foreach (DataGridViewRow row in grid.Rows)
                    if (row.Cells[1].Value.ToString() == id.ToString())
                        row.Cells[0].Value = true;
                TestApp.Field<Button>(form, "btnDelete").PerformClick();
                Assert.Equal(new[] { "确定删除课件？" }, dialogs.Texts.ToArray());
            }
            // Both the row and the file it pointed to are gone.
            Assert.Null(app.sqlite.QueryOne("document", "id", id));
            Assert.False(System.IO.File.Exists(output));
        }

        [Fact]
        public void OpenSendsTheMaterialToTheRecorderOnlyInRecorderModes()
        {
            App app = TestApp.Load();
            string path = File("slide.png", "x");
            Add(path);
            using (Main main = new Main())
            {
                // At Initialized the open button is hidden; at Start it is shown.
                app.mStatus = (int)RecordStutas.Initialized;
                using (DocsManageForm form = new DocsManageForm { Owner = main })
                {
                    form.Show();
                    Assert.False(TestApp.Field<Button>(form, "btnOpen").Visible);
                }

                app.mStatus = (int)RecordStutas.Start;
                using (DocsManageForm form = new DocsManageForm { Owner = main })
                {
                    form.Show();
                    DataGridView grid = TestApp.Field<DataGridView>(form, "dataGridViewX1");
                    // The grid allows only one selected row, so a single material goes to the
                    // recorder.
                    Assert.False(grid.MultiSelect);
                    Assert.True(TestApp.Field<Button>(form, "btnOpen").Visible);
                    grid.Rows[grid.Rows.Count - 1].Selected = true;
                    TestApp.TakeOutput();
                    TestApp.Field<Button>(form, "btnOpen").PerformClick();
                    // Open calls SetDocs on the record flash with the row's path and closes the
                    // form.
                    Assert.Contains("recordFlash CallFunction <invoke name=\"SetDocs\" returntype=\"xml\"><arguments><string>" + path + "</string>", TestApp.TakeOutput());
                    Assert.True(form.IsDisposed);
                }
            }
        }
    }
}
