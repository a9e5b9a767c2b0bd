/*
 * Lists material files from a MaterialControl store in a grid, lets the user add, tick and delete
 * them, and converts newly added PDF and image files on a background thread. Adding files inserts
 * records with StatusReady; checkNeedConvert then gathers those records into waitConvertList and
 * starts convertT together with a 100 ms timer. The conversion thread writes each status change
 * back through materialControl.Update and reloads the grid through loadData, which binds on the UI
 * thread with Invoke. When the timer sees the thread has ended, it re-enables the controls,
 * reports completion and reloads, and closing the form is refused while the thread runs.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using AlnoMex.Controller;
using AlnoMex.Controls;
using AlnoMex.Domain;
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;

namespace AlnoMex.View
{
    public partial class DocsManageForm : OfficeForm
    {
        private static ILog log;//添加日志
        private App app;
        private DataSet dataSet;
        private DataTable dataTable;
        /// <summary>
        /// Table column names, in the same order as the grid columns' DataPropertyName values;
        /// loadData fills each row by these names.
        /// </summary>
        private String[] Columns = { "select", "id", "name", "size", "status", "fullName" };
        private ConvertControl convertSourceFile;
        /// <summary>
        /// Built on the UI thread by checkNeedConvert and then read by the conversion thread. Each
        /// entry is the same dictionary object held in materialControl.list, so status changes made
        /// during conversion land on those records.
        /// </summary>
        public List<Dictionary<string, object>> waitConvertList;
        /// <summary>
        /// Stays null until the first conversion starts; FormClosing checks for null, while the
        /// timer handler reads it only after checkNeedConvert has assigned it.
        /// </summary>
        private Thread convertT;
        private MaterialControl materialControl;
        /// <summary>
        /// These labels are stored in each record's "status" entry and compared as plain strings;
        /// StatusReady marks a record as waiting for conversion.
        /// </summary>
        public readonly String StatusReady = "未转换";
        public readonly String StatusIng = "正在转换";
        public readonly String StatusSucceed = "转换成功";
        public readonly String StatusError = "转换失败";
        public readonly String StatusSameName = "已存在同名课件";
        public readonly String StatusUpload = "正在上传";
        public readonly String StatusDownLoad = "正在下载";
        /// <summary>
        /// Elapsed fires on a thread-pool thread, so its handler goes through Invoke for any UI
        /// work.
        /// </summary>
        private System.Timers.Timer timer=new System.Timers.Timer(100);//定时器

        public DocsManageForm()
        {
            InitializeComponent();
        }

        private void DocsManageForm_Load(object sender, EventArgs e)
        {
            log = LogManager.GetLogger(this.GetType());//获取当前类名
            app = App.instance;
            convertSourceFile = InstanceBase.GetInstance("ConvertControl") as ConvertControl;
            materialControl = InstanceBase.GetInstance("MaterialControl") as MaterialControl;
            // loadData replaces this DataSet and table straight away with freshly built ones.
            dataSet = new DataSet();
            dataTable = new DataTable("DataTable");
            foreach (String str in Columns)
            {
                dataTable.Columns.Add(str);
            }
            dataSet.Tables.Add(dataTable);
            loadData();
            // In modes 1 and 2 the form acts as a picker: the Open button appears, and opening
            // hands a path to the owner form (see openDocs).
            if (app.mStatus == 1 || app.mStatus == 2)
            {
                this.dataGridViewX1.MultiSelect = false;
                this.btnOpen.Visible = true;
            }
            // Subscribed once per load; only checkNeedConvert starts the timer.
            timer.Elapsed += new ElapsedEventHandler(timerTheout);
        }

        private void timerTheout(object sender, ElapsedEventArgs e)
        {
            // This runs only after checkNeedConvert started the timer, so convertT is set by then.
            // Once the thread has finished, polling stops, controls are re-enabled and the message
            // shown on the UI thread (the timer runs on a pool thread), and the grid is reloaded.
            if (!convertT.IsAlive)
            {
                timer.Stop();
                this.Invoke(new MyInvokeDelegate2(Message));
                loadData();
            }
        }


        private void btnAddDocs_Click(object sender, EventArgs e)
        {
            OpenFileDialog of = new OpenFileDialog();
            of.Multiselect = true;
            // Both config values are joined into one filter entry with ";", so files of either
            // kind are listed together.
            of.Filter = "文件|" + app.config.PDF + ";" + app.config.Image;
            if (of.ShowDialog() == DialogResult.OK)
            {
                foreach (String getpath in of.FileNames)
                {
                    FileInfo info = new FileInfo(getpath);
                    Dictionary<String, object> item = new Dictionary<string, object>();
                    item.Add("name", info.Name);
                    item.Add("type", info.Extension);
                    item.Add("path", info.FullName);
                    // Size is kept in megabytes as text with two decimals, e.g. 3,145,728 bytes /
                    // 1,048,576 = "3.00".
                    item.Add("size", (info.Length / Convert.ToDouble(1048576)).ToString("f2"));
                    item.Add("pages", 0);
                    item.Add("status", StatusReady);
                    // Each file becomes a new record with status StatusReady, which is the status
                    // checkNeedConvert looks for.
                    materialControl.Insert(item);
                }
                // loadData calls materialControl.GetAll, which refreshes materialControl.list so
                // the scan in checkNeedConvert sees the records just inserted.
                loadData();
                checkNeedConvert();
            }
        }

        /// <summary>
        /// Collects every record in materialControl.list whose status is StatusReady, so records
        /// left ready by an earlier pass are picked up again. If at least one is found, it locks
        /// the controls and starts a conversion; with nothing to convert, no thread or timer
        /// starts.
        /// </summary>
        public void checkNeedConvert()
        {
            waitConvertList = new List<Dictionary<string, object>>();
            for (int i = 0; i < materialControl.list.Count; i++)
            {
                var docs = (Dictionary<string, object>)materialControl.list[i];
                if (docs["status"].ToString() == StatusReady)
                {
                    waitConvertList.Add(docs);
                }
            }
            if (waitConvertList.Count > 0)
            {
                SetEnable(false);
                convertT = new Thread(new ParameterizedThreadStart(convert));
                convertT.Name = "DocFormConvertThread";
                convertT.IsBackground = true;
                convertT.Start();
                // The timer starts only after the thread, so timerTheout always finds convertT
                // assigned.
                timer.Start();
            }
        }

        /// <summary>
        /// Locks the grid and buttons during conversion and unlocks them afterwards. It touches
        /// controls, so other threads reach it through Invoke.
        /// </summary>
        private void SetEnable(bool status)
        {
            dataGridViewX1.Enabled = status;
            btnAddDocs.Enabled = status;
            btnDelete.Enabled = status;
            btnOpen.Enabled = status;
        }

        private void DocsManageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (convertT != null)
            {
                if (convertT.IsAlive)
                {
                    // Closing is refused while convertT runs; once it has ended, the form closes
                    // normally.
                    e.Cancel = true;
                    MessageBox.Show("正在转换，请稍候", "提示");
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The row selection only gates the confirmation. What gets deleted is every row whose
            // check cell (column 0) is true, as toggled by dataGridViewX1_CellClick_1.
            if (dataGridViewX1.SelectedRows.Count > 0)
            {
                DialogResult dr = MessageBox.Show("确定删除课件？", "提示", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    try
                    {
                        for (int i = 0; i < this.dataGridViewX1.Rows.Count; i++)
                        {
                            if (Convert.ToBoolean(this.dataGridViewX1.Rows[i].Cells[0].Value))
                            {
                                // Cells 1 and 5 are the hidden id and fullName columns. fullName
                                // holds the record's path, which after a PDF conversion is an
                                // output folder rather than a file, so both kinds are tried.
                                int id = Convert.ToInt32(this.dataGridViewX1.Rows[i].Cells[1].Value.ToString());
                                String fullName = this.dataGridViewX1.Rows[i].Cells[5].Value.ToString();

                                if (Directory.Exists(fullName))
                                {
                                    Directory.Delete(fullName, true);
                                }
                                if (File.Exists(fullName))
                                {
                                    File.Delete(fullName);
                                }
                                // A record is deleted only after its file or folder has been
                                // removed. An exception ends the loop and leaves later ticked rows
                                // in place; the grid is reloaded either way.
                                materialControl.Delete(id);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        MessageBox.Show("删除失败");
                    }
                    loadData();
                }
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            openDocs();
        }
        private void dataGridViewX1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            openDocs();
        }

        /// <summary>
        /// Acts only in modes 1 and 2: it passes the path of the first selected row to the owning
        /// Main form through SetDocs and then closes. The form closes even when no row is selected;
        /// in other modes nothing happens.
        /// </summary>
        private void openDocs()
        {
            if (app.mStatus == 1 || app.mStatus == 2)
            {
                if (this.dataGridViewX1.SelectedRows.Count > 0)
                {
                    Main parent = (Main)this.Owner;
                    string fullName = this.dataGridViewX1.SelectedRows[0].Cells[5].Value.ToString();
                    parent.SetDocs(fullName);
                }
                this.Close();
            }
        }

        /**
         * 表格绑定方法
         * */
        private void loadData()
        {
            try
            {
                // Builds a fresh DataSet and table on each call and then binds through Invoke, so
                // it can be called from the conversion thread as well as from event handlers. Any
                // failure, such as a record missing a key, is logged and the grid keeps its
                // previous data.
                this.dataSet = new DataSet();
                this.dataTable = new DataTable("DataTable");
                foreach (String str in Columns)
                {
                    dataTable.Columns.Add(str);
                }
                // Refreshes materialControl.list from the store; the rows below are built from
                // that list.
                materialControl.GetAll();
                foreach (Dictionary<string, object> item in materialControl.list)
                {
                    DataRow dr = dataTable.NewRow();
                    // The check column starts unticked on every reload, so ticks do not carry over
                    // a reload.
                    dr["select"] = false;
                    dr["id"] = item["id"];
                    dr["name"] = item["name"];
                    dr["size"] = item["size"];
                    dr["status"] = item["status"];
                    // The record's "path" becomes the hidden fullName column, which delete and
                    // open both read.
                    dr["fullName"] = item["path"];
                    dataTable.Rows.Add(dr);
                }
                dataSet.Tables.Add(dataTable);
                this.Invoke(new UpdateDataGridView(OpcClientUIView), new object[] { dataSet });
            }
            catch (Exception)
            {
                log.Error("加载数据失败");
            }
        }
        /**
         * 表格绑定方法
         * */
        public void TloadData(object o)
        {
            // Same work as loadData, with a public object-parameter signature that fits a thread
            // start; o is ignored.
            try
            {
                this.dataSet = new DataSet();
                this.dataTable = new DataTable("DataTable");
                foreach (String str in Columns)
                {
                    dataTable.Columns.Add(str);
                }
                materialControl.GetAll();
                foreach (Dictionary<string, object> item in materialControl.list)
                {
                    DataRow dr = dataTable.NewRow();
                    dr["select"] = false;
                    dr["id"] = item["id"];
                    dr["name"] = item["name"];
                    dr["size"] = item["size"];
                    dr["status"] = item["status"];
                    dr["fullName"] = item["path"];
                    dataTable.Rows.Add(dr);
                }
                dataSet.Tables.Add(dataTable);
                this.Invoke(new UpdateDataGridView(OpcClientUIView), new object[] { dataSet });
            }
            catch (Exception)
            {
                log.Error("加载数据失败");
            }
        }

        private void OpcClientUIView(DataSet ds)
        {
            // Binds to the first table of the dataSet field.
            dataGridViewX1.DataSource = dataSet.Tables[0];
            dataGridViewX1.Refresh();
        }

        private void convert(object o)
        {
            try
            {
                // Converts the items one by one in list order; each conversion method saves the
                // record and reloads the grid before and after its work.
                foreach (Dictionary<string, object> item in waitConvertList)
                {
                    FileInfo file = new FileInfo(item["path"].ToString());
                    // Output goes to a folder named after the record id, e.g. id 12 gives
                    // DocumentPath\OutPut\12.
                    string savePath = app.setting.DocumentPath + "\\OutPut\\" + item["id"].ToString();

                    if (Directory.Exists(savePath))
                    {
                        // An existing output folder marks the item StatusSameName and ends the
                        // whole pass. Later items keep StatusReady, and the timer then reports
                        // completion.
                        item["status"] = StatusSameName;
                        materialControl.Update(item);
                        loadData();
                        return;
                    }
                    // Code 0 takes the PDF route and code 3 the image route; any other code leaves
                    // the item at StatusReady.
                    switch (convertSourceFile.CheckFilesType(item["type"].ToString()))
                    {
                        case 0:
                            OutPutPdfMaterial(item, savePath);
                            break;
                        case 3:
                            OutPutImageMaterial(item, savePath);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // The timer is stopped before timerTheout can see the thread end, so no completion
                // message appears. The controls are re-enabled on the UI thread, and CloseThear
                // clears leftover folders.
                timer.Stop();
                this.Invoke(new MyInvokeDelegate2(delegate { SetEnable(true); }));
                CloseThear();
                log.Error("convert"+e.Message);
            }
        }

        private void OutPutImageMaterial(Dictionary<string, object> item, string savePath)
        {
            // The status moves to StatusIng and then to StatusSucceed or StatusError, each saved
            // and shown by a reload. A failure is recorded here, and the loop in convert goes on
            // to the next item.
            item["status"] = StatusIng;
            materialControl.Update(item);
            loadData();
            try
            {
                // For images, the record's path is replaced by whatever
                // materialControl.OutPutImageMaterial returns.
                item["path"] = materialControl.OutPutImageMaterial(item, savePath);
                item["status"] = StatusSucceed;
                materialControl.Update(item);
                loadData();

            }
            catch (Exception)
            {
                item["status"] = StatusError;
                materialControl.Update(item);
                loadData();
            }
        }

        private void OutPutPdfMaterial(Dictionary<string, object> item, string savePath)
        {
            item["status"] = StatusIng;
            materialControl.Update(item);
            loadData();
            try
            {
                materialControl.OutPutPDFMaterial(item, savePath);
                // For PDFs, the record's path becomes the output folder itself, which is why
                // delete handles directories.
                item["path"] = savePath;
                item["status"] = StatusSucceed;
                materialControl.Update(item);
                loadData();
            }
            catch (Exception)
            {
                item["status"] = StatusError;
                materialControl.Update(item);
                loadData();
            }
        }

        /// <summary>
        /// Checks the Office installation with OfficeControl before exporting, and reports grid row
        /// i as StatusIng and then StatusSucceed through ChangeStatus. If the check fails, a
        /// message box is shown and nothing is exported.
        /// </summary>
        private void OutPutOfficeMaterial(int i, FileInfo file, string savePath, string type)
        {
            var officeControl = new OfficeControl();
            if (officeControl.Check(file))
            {
                ChangeStatus(StatusIng, i);
                materialControl.OutPutOfficeMaterial(file, savePath, type);
                ChangeStatus(StatusSucceed, i);
            }
            else
            {
                MessageBox.Show("请正确安装Office 2007及以上版本");
            }
        }
        /// <summary>
        /// Recursively removes savePath only when cell 3 of row i equals StatusError and the folder
        /// exists; any error is logged and swallowed.
        /// </summary>
        private void DeleteFailureMaterial(int i, string savePath)
        {
            try
            {
                string status = this.dataGridViewX1.Rows[i].Cells[3].Value.ToString();
                if (status == StatusError && Directory.Exists(savePath))
                {
                    Directory.Delete(savePath, true);
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
            }
        }
        private void CloseThear()
        {
            // On the conversion thread itself there is nothing to abort: the thread ends after the
            // cleanup below.
            if (convertT != null && convertT.IsAlive && convertT != Thread.CurrentThread)
            {
                convertT.Abort();
            }
            // For rows whose cell 3 equals a ready, in-progress or failed status, it builds a
            // folder under CoursePath from the file name in cell 4 minus its last extension and
            // deletes that folder, e.g. "a.b.pdf" gives CoursePath\a.b.
            for (int i = 0; i < dataGridViewX1.Rows.Count; i++)
            {
                string status = this.dataGridViewX1.Rows[i].Cells[3].Value.ToString();
                if (status == StatusIng || status == StatusError || status == StatusReady)
                {
                    try
                    {
                        FileInfo file = new FileInfo(this.dataGridViewX1.Rows[i].Cells[4].Value.ToString());
                        // For a name with no dot, LastIndexOf returns -1 and Substring throws; the
                        // empty catch skips that row.
                        string savePath = app.setting.CoursePath + "\\" + file.Name.Substring(0, file.Name.LastIndexOf('.'));
                        if (Directory.Exists(savePath))
                        {
                            Directory.Delete(savePath, true);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Reached through Invoke from timerTheout, so it runs on the UI thread; the controls are
        /// re-enabled before the modal notice.
        /// </summary>
        public void Message()
        {
            SetEnable(true);
            DialogResult dr = MessageBox.Show("转换完成", "提示");
        }

        public void ChangeStatus(string status, int index)
        {
            // Lets the worker thread update a cell by running ChangeStatusD on the UI thread;
            // Invoke waits for it to finish.
            this.Invoke(new MyInvokeDelegate(ChangeStatusD), new object[] { status, index });
        }

        public void ChangeStatusD(string status, int index)
        {
            this.dataGridViewX1.Rows[index].Cells[3].Value = status;
        }

        private delegate void MyInvokeDelegate(string status, int index);
        private delegate void MyInvokeDelegate2();//定义无参数、无返回值的委托
        public class DirectoryLastTimeComparer : IComparer<DirectoryInfo>
        {
            public int Compare(DirectoryInfo x, DirectoryInfo y)
            {
                // The arguments are swapped, so newer write times sort first: a folder written
                // later compares as smaller.
                return y.LastWriteTime.CompareTo(x.LastWriteTime);
            }
        }

        private void dataGridViewX1_CellClick_1(object sender, DataGridViewCellEventArgs e)
        {
            int index = e.RowIndex;
            // RowIndex is -1 for the header row, which is ignored.
            if (index != -1)
            {
                // The select column is read-only, so ticking happens here: a click on any cell of
                // a row flips its check value. The false put in by loadData reads as unticked.
                if (!Convert.ToBoolean(dataGridViewX1.Rows[index].Cells[0].Value))
                {
                    dataGridViewX1.Rows[index].Cells[0].Value = true;
                }
                else
                {
                    dataGridViewX1.Rows[index].Cells[0].Value = false;
                }
            }
        }

        /// <summary>
        /// Signature used with Invoke in loadData and TloadData.
        /// </summary>
        private delegate void UpdateDataGridView(DataSet ds);
    }
}
