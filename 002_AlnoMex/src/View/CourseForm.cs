/*
 * Shows the locally stored lessons in a grid and lets the user check rows, filter by type, play,
 * delete, zip to a folder, or upload them. loadData gets the course list from the CourseControl,
 * filters it by selectType and binds it through Invoke. Upload works as a queue. StrartUploadTimer
 * checks each ticked lesson with checkFile and queues it. A one-second System.Timers.Timer then
 * starts one thread per lesson. StateChange callbacks from the Connect object collect finished
 * file signs in completeList until every file of the head lesson is confirmed. Row status text is
 * written through ChangeStatus, which marshals to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Xml;
using OMFUClient;
using Helper;
using System.Configuration;
using System.Timers;
using AlnoMex.Domain;
using AlnoMex.Controller;
using System.Web;

namespace AlnoMex.View
{
    public partial class CourseForm : OfficeForm
    {
        /// <summary>
        /// Static, yet assigned in the constructor, so each new form replaces the shared logger.
        /// </summary>
        static log4net.ILog log;
        /// <summary>
        /// 全局App实体
        /// </summary>
        private App app;
        /// <summary>
        /// 课件table实体
        /// </summary>
        private DataSet dataSet;
        /// <summary>
        /// dataSet and dataTable are rebuilt from scratch on every loadData call, and the grid is
        /// bound to the table inside dataSet.
        /// </summary>
        private DataTable dataTable;

        /// <summary>
        /// True from the moment an upload thread starts for the head lesson until that lesson is
        /// fully confirmed, cancelled or failed. While it is set, later ticks of UploadTimerOut
        /// only poll for completions and do not start a second thread.
        /// </summary>
        private bool uploadLock = false;
        private delegate void UpdateDataGridView(DataSet ds);
        /// <summary>
        /// 字段属性数组
        /// </summary>
        private string[] Columns = new string[]{"select",
                                                "id",
                                                "name",
                                                "size",
                                                "type",
                                                "status",
                                                "creationTime",
                                                "fullName",
                                                "downLoad"
                                                };
        private Main main;
        /// <summary>
        /// Current filter text. "全部" keeps every row; any other value keeps only courses whose type
        /// string equals it exactly.
        /// </summary>
        private string selectType = "全部";
        /// <summary>
        /// Kept so that btnCancel_Click can abort an upload that is still running.
        /// </summary>
        private Thread uploadT;
        private Connect conn;
        /// <summary>
        /// Raises Elapsed on a thread pool thread once started, so UploadTimerOut must Invoke for
        /// any control access.
        /// </summary>
        private System.Timers.Timer UploadTimer;
        /// <summary>
        /// Queue of checked lessons; only index 0 is worked on, and it is removed once all its
        /// files are confirmed.
        /// </summary>
        private List<FileVo> uploadList;
        /// <summary>
        /// Signs that StateChange reported as finished for the current lesson; a new list is made
        /// each time an upload thread starts.
        /// </summary>
        private List<string> completeList;

        private CourseControl courseControl;
        /// <summary>
        /// Last folder chosen in the download dialog; an empty string means none has been chosen
        /// yet.
        /// </summary>
        public string defaultfilePath="";
        public CourseForm()
        {
            InitializeComponent();
            log = log4net.LogManager.GetLogger(GetType());
            app = App.instance;
            // Looked up by string key; the as cast yields null if the registered object is not a
            // CourseControl.
            courseControl = InstanceBase.GetInstance("CourseControl") as CourseControl;
        }

        private void CourseForm_Load(object sender, EventArgs e)
        {
            // The form must be owned by a Main: this handler and the play, upload and download
            // handlers all cast Owner to Main.
            this.main = (Main)this.Owner;
            this.Text = app.dicString["CourseFormName"];
            this.btnCancel.Text = app.dicString["CFBtnCancelUpload"];
            this.btnUpload.Text = app.dicString["CFBtnUpload"];
            this.btnDelete.Text = app.dicString["CFBtnDelete"];
            // Moving the index from -1 to 0 raises SelectedIndexChanged, and that is what performs
            // the first loadData.
            this.cbbSelectType.SelectedIndex = 0;

            // Created stopped; only StrartUploadTimer starts it.
            UploadTimer = new System.Timers.Timer(1000);//实例化Timer类，设置间隔时间为1000毫秒；   
            UploadTimer.Elapsed += UploadTimerOut;
            // The form is not shown again once closed, so the timer is released then.
            this.FormClosed += delegate { UploadTimer.Dispose(); };
        }


        /// <summary>
        /// 上传课件
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            // Without a login, the owner's login handler is called and the form closes, so no
            // upload starts.
            if (app.user.LoginStatus == true)
            {
                // A selected row only gates the action; the queue is built from checked rows
                // (column 0), which may be different rows.
                if (dg.SelectedRows.Count > 0)
                {
                    // In DIR mode the owner is switched with gotoMain before the lessons are
                    // queued.
                    if (app.mStatus == (int)AppliactionMode.DIR)
                    {
                        Main f1 = (Main)this.Owner;
                        f1.gotoMain();
                    }
                    StrartUploadTimer();
                }
            }
            else
            {
                Main f = (Main)this.Owner;
                f.btnLoginOnClick(null);
                this.Close();
            }

        }

        /// <summary>
        /// 播放课件
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            // Play uses only the first selected row and ignores the check boxes.
            if (dg.SelectedRows.Count > 0)
            {
                if (app.mStatus == (int)AppliactionMode.REC)
                {
                    MessageBox.Show("请先结束录制");
                    return;
                }
                Main f = (Main)this.Owner;
                // By the designer's column order, Cells[7] is the hidden fullName column (the
                // lesson folder) and Cells[4] is the type. Example: folder C:\c\L1 gives basePath
                // C:\c\L1\.
                string basePath = dg.SelectedRows[0].Cells[7].Value.ToString() + "\\";
                string type = dg.SelectedRows[0].Cells[4].Value.ToString();
                string  playPath = "";
                switch (type)
                {
                    // Player executables come from app settings, resolved against the application
                    // base directory. 录制 and 文档 pass the folder; 图片 and 视频 append the file name
                    // from Cells[2].
                    case "录制"://iMKPlayer
                        playPath = AppDomain.CurrentDomain.BaseDirectory + ConfigurationManager.AppSettings["IMKPlayer"];
                        f.Play(playPath, basePath, type);
                        break;
                    case "图片":
                        playPath = AppDomain.CurrentDomain.BaseDirectory + ConfigurationManager.AppSettings["DocPlayer"];
                        f.PlayDoc(playPath, basePath + dg.SelectedRows[0].Cells[2].Value.ToString());
                        break;
                    case "文档":
                        playPath = AppDomain.CurrentDomain.BaseDirectory + ConfigurationManager.AppSettings["DocPlayer"];
                        f.PlayDoc(playPath, basePath);
                        break;
                    case "视频":
                        playPath = AppDomain.CurrentDomain.BaseDirectory + ConfigurationManager.AppSettings["VideoPlayer"];
                        f.PlayVideo(playPath, basePath + dg.SelectedRows[0].Cells[2].Value.ToString());
                        break;
                    // An unknown type plays nothing, but the form still closes below.
                    default:
                        break;
                }
                
                this.Close();
            }
        }


        /// <summary>
        /// 删除课件
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The selection only gates the prompt; every checked row is deleted, whether or not it
            // is selected.
            if (dg.SelectedRows.Count > 0)
            {
                DialogResult dr = MessageBox.Show("确定删除课件？", "提示", MessageBoxButtons.OKCancel);
                if (dr == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        for (int i = 0; i < dg.Rows.Count; i++)
                        {
                            if (Convert.ToBoolean(dg.Rows[i].Cells[0].Value))
                            {
                                // Any exception ends the loop, so later checked rows stay as they
                                // are; the user is told, and the list is still reloaded afterwards.
                                int id = Convert.ToInt32(dg.Rows[i].Cells[1].Value.ToString());
                                string dePath = dg.Rows[i].Cells[7].Value.ToString();
                                // The record is removed before its folder, so if the folder delete
                                // throws, the record is already gone and the folder stays on disk.
                                courseControl.Delete(id);

                                if (Directory.Exists(dePath))
                                {
                                    Directory.Delete(dePath, true);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        MessageBox.Show("删除失败");
                    }
                    // Runs after success and failure alike, so the grid shows whatever records
                    // remain.
                    loadData();
                }
            }
        }


        /// <summary>
        /// Ends the batch: restores the controls, stops the timer, clears the lock, aborts a live
        /// upload thread and replaces both lists with empty ones. Exceptions are swallowed, so
        /// cancel shows no error.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {

            try
            {
                SetEnable(true);
                UploadTimer.Stop();
                uploadLock = false;
                if (uploadT != null)
                {
                    if (uploadT.IsAlive) uploadT.Abort();
                }
                uploadList = new List<FileVo>();
                completeList = new List<string>();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The cancel button is visible exactly when the other buttons and the grid are disabled.
        /// </summary>
        private void SetEnable(bool status)
        {
            btnCancel.Visible = !status;
            btnPlay.Enabled = status;
            btnUpload.Enabled = status;
            btnDelete.Enabled = status;
            dg.Enabled = status;
        }


        /// <summary>
        /// 选择文档
        /// </summary>
        private void dataGridViewX1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int rowindex = e.RowIndex;
            // Clicks on the header row give -1 and are ignored.
            if (rowindex != -1)
            {
                // Column 8 is the download button column. Any other cell toggles the check box in
                // column 0, which is read-only, so this is how rows get checked. Example: clicking
                // the name of an unchecked row sets it to true, and a second click sets it back to
                // false.
                if (e.ColumnIndex != 8)
                {
                    if (!Convert.ToBoolean(dg.Rows[rowindex].Cells[0].Value))
                        dg.Rows[rowindex].Cells[0].Value = true;
                    else
                        dg.Rows[rowindex].Cells[0].Value = false;
                }
                else
                {
                    btnDownload_Click(null, null);
                }
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void loadData()
        {
            try
            {
                dataSet = new DataSet();
                // One string column per name in Columns; the designer's grid columns bind to them
                // by DataPropertyName.
                dataTable = new DataTable("DataTable");
                foreach (string item in Columns)
                    dataTable.Columns.Add(item);


                // GetAll refreshes courseControl.list, which is read next.
                courseControl.GetAll();
                int len = courseControl.list.Count;
                // Walks the list from the end, so rows appear in reverse list order. Example:
                // courses a, b, c show as c, b, a.
                for (; len > 0; len--)
                {
                    // A missing dictionary key throws here; the catch only logs it, and the grid
                    // keeps its old data.
                    Dictionary<string, object> course = (Dictionary<string, object>)courseControl.list[len - 1];
                    DataRow dr = dataTable.NewRow();
                    dr["select"] = false;
                    dr["id"] = course["id"].ToString();
                    dr["name"] = course["name"].ToString();
                    dr["size"] = course["size"].ToString();
                    dr["status"] = course["status"].ToString();
                    dr["creationTime"] = course["creationTime"].ToString();
                    dr["fullName"] = course["fullName"].ToString();
                    dr["type"] = course["type"].ToString();
                    dr["downLoad"] = "下载";
                    if (selectType=="全部")
                        dataTable.Rows.Add(dr);
                    else
                    {
                        if (course["type"].ToString()== selectType)
                        {
                            dataTable.Rows.Add(dr);
                        }
                    }
                }
                dataSet.Tables.Add(dataTable);
                // Binding goes through Invoke, which also runs directly when loadData is already
                // on the UI thread.
                this.Invoke(new UpdateDataGridView(OpcClientUIView), dataSet);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }

        }
        public void TloadData(object o)
        {
        }

        /// <summary>
        /// 过滤规则
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string getType(string type)
        {
            // Maps short type codes to the grid's categories: image and ppt both become 文档, and
            // any other code becomes 未知.
            switch (type)
            {
                case "imk":
                    return "录制";
                case "doc":
                    return "文档";
                case "image":
                    return "文档";
                case "ppt":
                    return "文档";
                case "video":
                    return "视频";
                default:
                    return "未知";
            }
        }
        /// <summary>
        /// 课件列表更新
        /// </summary>
        /// <param name="ds"></param>
        private void OpcClientUIView(DataSet ds)
        {

            // Binds the first table of the dataSet field, which loadData has just built; when
            // called from loadData, ds is that same object.
            dg.DataSource = dataSet.Tables[0];
            dg.Refresh();
        }
        /// <summary>
        /// 获取文件大小
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static long GetFilesSize(string path)
        {
            // Sums file lengths recursively. Example: two files of 100 and 50 bytes plus a
            // subfolder holding 30 bytes give 180. A missing path throws.
            DirectoryInfo dir = new DirectoryInfo(path);
            long length = 0;

            foreach (FileSystemInfo fsi in dir.GetFileSystemInfos())
            {
                if (fsi is FileInfo)
                    length += (fsi as FileInfo).Length;
                else
                    length += GetFilesSize(fsi.FullName);
            }
            return length;
        }
        public class DirectoryLastTimeComparer : IComparer<DirectoryInfo>
        {

            public int Compare(DirectoryInfo x, DirectoryInfo y)
            {
                // The arguments are swapped so that newer folders sort first. Example: x written
                // yesterday and y today give a positive result, so y comes before x.
                return y.LastWriteTime.CompareTo(x.LastWriteTime);
            }

        }

        /// <summary>
        /// 过滤课件
        /// </summary>
        private void cbbSelectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The string form of the selected ComboItem becomes the value loadData compares
            // against each course type.
            selectType = cbbSelectType.SelectedItem.ToString();
            loadData();
        }

        /// <summary>
        /// 启动任务队列
        /// </summary>
        private void StrartUploadTimer()
        {
            try
            {
                // Controls are disabled first, and every exit below enables them again except the
                // path that starts the timer.
                SetEnable(false);
                uploadList = new List<FileVo>();

                for (int i = 0; i < dg.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dg.Rows[i].Cells[0].Value))
                    {
                        FileVo vo = new FileVo();
                        // Id is the grid row index that ChangeStatus uses to address the status
                        // cell; the grid stays disabled during the upload.
                        vo.Id = i;
                        vo.Status = false;
                        vo.Path = dg.Rows[i].Cells["fullName"].Value.ToString();
                        vo.Size = Convert.ToDouble(dg.Rows[i].Cells["size"].Value);

                        ChangeStatus("准备上传", vo.Id);
                        // checkFile returns null when any required lesson file is missing or the
                        // manifest cannot be read.
                        vo.Files = checkFile(vo);
                        // One lesson that fails the file check ends the whole batch. The timer is
                        // never started, so lessons already queued are not uploaded, and the
                        // controls are enabled again.
                        if (vo.Files == null)
                        {
                            ChangeStatus("课件损坏", vo.Id);
                            uploadLock = false;
                            SetEnable(true);
                            return;
                        }
                        uploadList.Add(vo);
                    }
                }
                // Starts only after every checked lesson has passed. With nothing checked, the
                // queue is empty, so ticks do nothing and the controls stay disabled until Cancel
                // is pressed.
                UploadTimer.Start();

            }
            catch (Exception ex)
            {
                SetEnable(true);
                log.Error(ex.Message);
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 定时器方式上传
        /// </summary>
        public void UploadTimerOut(System.Object source, ElapsedEventArgs e)
        {
            try
            {
                // Each tick handles only the head of the queue.
                if (uploadList.Count > 0)
                {
                    FileVo vo = uploadList[0];

                    // Only the first tick for a lesson starts a thread; later ticks skip this
                    // block and poll for completions.
                    if (!uploadLock)
                    {
                        ChangeStatus("正在上传", vo.Id);
                        completeList = new List<string>();
                        uploadLock = true;
                        uploadT = new Thread(new ParameterizedThreadStart(Upload));
                        uploadT.Name = "uploadThread";
                        uploadT.IsBackground = true;

                        uploadT.Start(vo);
                        // Join blocks this tick until Upload has handed every file to Connect and
                        // stored its sign. Completion reports may arrive later through
                        // StateChange, which is why later ticks keep polling.
                        uploadT.Join();
                    }

                    // Uses the same lock as StateChange, so reading and adding never overlap.
                    lock (completeList)
                    {
                        foreach (string sign in completeList)
                        {
                            foreach (UpFiles file in vo.Files)
                                if (sign == file.Sign)
                                    file.Status = true;
                        }
                    }


                    // vo.Status ends true only if every file is confirmed. Example: 3 files with 2
                    // signs reported leave it false, and the next tick checks again.
                    foreach (var item in vo.Files)
                    {
                        vo.Status = true;
                        if (!item.Status)
                        {
                            vo.Status = false;
                            break;
                        }
                    }
                    if (vo.Status)
                    {
                        vo.Status = false;
                        ChangeStatus("上传完成", vo.Id);
                        // Runs only once all files are confirmed. The lesson then leaves the queue
                        // and the lock clears, so the next tick starts the next lesson.
                        courseControl.CreateCoueseWeb(vo.Files);
                        uploadList.Remove(vo);
                        uploadLock = false;
                        if (uploadList.Count == 0)
                        {
                            // Invoke is needed because the tick does not run on the UI thread.
                            this.Invoke(new SetEnableDelegate(SetEnable), true);
                            UploadTimer.Stop();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The batch ends here, as a cancel would end it, so no tick retries it.
                UploadTimer.Stop();
                uploadLock = false;
                this.Invoke(new SetEnableDelegate(SetEnable), true);
                log.Error(ex.Message);
            }
        }


        public void Upload(object o)
        {
            try
            {
                // A new Connect is made for each lesson, with StateChange registered as its
                // progress callback.
                conn = new Connect("UPLOAD_ACCOUNT_PLACEHOLDER", 10011, "upload.example", new delegateStateChange(StateChange));
                FileVo vo = o as FileVo;
                //开始上传
                foreach (UpFiles file in vo.Files)
                {
                    string wfnReturn = "";
                    // The returned sign is the key that StateChange later reports and that
                    // UploadTimerOut matches against. The token comes from the logged-in user.
                    file.Sign = conn.UpLoad(file.FullName, file.Name, app.user.Token, WebServiceProxy.GetPath(WebServiceProxy.UploadImkByOMS), ref wfnReturn);
                }
            }
            catch (Exception ex)
            {
                // A failed lesson can never complete, so the batch ends here and the user is told.
                UploadTimer.Stop();
                uploadLock = false;
                ChangeStatus("上传失败", (o as FileVo).Id);
                this.Invoke(new SetEnableDelegate(SetEnable), true);
                log.Error(ex.Message);
            }
        }


        public void StateChange(string pSign, bool pState, string pDescription)
        {
            // Every state change is logged, not only completions.
            Program.Log("pSign:" + pSign + "  pState:" + pState + " pDescription:" + pDescription);
            // Only this exact description counts as finished; other states are only logged.
            if (pDescription == "任务完成")
            {
                lock (completeList)
                    completeList.Add(pSign);
            }
        }

        /// <summary>
        /// 启动委托
        /// </summary>
        ///<param name="status">状态</param>
        ///<param name="index">当前行数</param>
        public void ChangeStatus(string status, int index)
        {
          // Marshals the cell write to the UI thread and waits for it; index is the grid row
          // index.
          this.Invoke(new MyInvokeDelegate(ChangeStatusD), new object[] { status, index });
        }
        private delegate void MyInvokeDelegate(string status, int index);
        private delegate void SetEnableDelegate(bool status);


        /// <summary>
        /// 更新状态
        /// </summary>
        ///<param name="status">状态</param>
        ///<param name="index">当前行数</param>
        public void ChangeStatusD(string status, int index)
        {
            dg.Rows[index].Cells["status"].Value = status;
        }

        /// <summary>
        /// 遍历课件格式
        /// </summary>
        ///<param name="vo">课件基本信息</param>
        public List<UpFiles> checkFile(FileVo vo)
        {
            try
            {

                log.Debug("开始检查文件");
                List<UpFiles> list = new List<UpFiles>();

                XmlDocument xmldoc = new XmlDocument();
                // The lesson folder must contain data\presentation.xml. A missing file or node
                // throws, and the catch turns that into null.
                xmldoc.Load(Path.Combine(vo.Path, @"data\presentation.xml"));

                //添加asset项
                XmlNode nodeBackground = xmldoc.SelectSingleNode("Presentation/BuiltinProperties/PresenterPhoto");
                string attach = nodeBackground.InnerText;
                // Example: vo.Path C:\c\L1 with photo p.jpg gives C:\c\L1\attach\p.jpg. This
                // presenter photo is required.
                string imagePath = Path.Combine(vo.Path, @"attach\" + attach);

                string type;

                if (System.IO.File.Exists(imagePath))
                {
                    log.Debug("imagePath" + imagePath);
                    type = "attach";
                    AddUpListFiles(list, imagePath, type);
                }
                else
                {
                    return null;
                }

                //添加media视频
                XmlNode nodeVideo = xmldoc.SelectSingleNode("Presentation/Video");
                // A video named v maps to media\v.flv. Empty Video text means there is no video,
                // and this step is skipped.
                string mediaPath = Path.Combine(vo.Path, @"media\" + nodeVideo.InnerText + ".flv");
                if (nodeVideo.InnerText != "")
                {
                    if (System.IO.File.Exists(mediaPath))
                    {
                        type = "media";
                        AddUpListFiles(list, mediaPath, type);
                    }
                    else
                    {
                        return null;
                    }
                }
                //循环添加ppt文件
                XmlNodeList nodePPts = xmldoc.SelectNodes("Presentation/Courseware/Section");
                string pptPath;
                // Each Section's source must exist in the ppt folder; one missing file makes the
                // whole lesson fail.
                foreach (XmlNode item in nodePPts)
                {
                    pptPath = Path.Combine(vo.Path, @"ppt\" + item.SelectSingleNode("source").InnerText);
                    if (System.IO.File.Exists(pptPath))
                    {
                        type = "ppt";
                        AddUpListFiles(list, pptPath, type);
                    }
                    else
                    {
                        return null;
                    }
                }

                //添加data数据文件
                string path = Path.Combine(vo.Path, "data");
                DirectoryInfo directoryInfo = new DirectoryInfo(path);
                FileInfo[] files = directoryInfo.GetFiles("*.xml");
                if (files.Length < 1)
                {
                    return null;
                }

                type = "data";
                // The first *.xml match in the data folder is uploaded as the data entry, after
                // attach, media and ppt in that order.
                AddUpListFiles(list, files[0].FullName, type);
                return list;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a pending entry whose Sign stays empty until Upload fills it. A file named
        /// null.swf passes the existence check but is not added, so it is never uploaded.
        /// </summary>
        private static void AddUpListFiles(List<UpFiles> list, string imagePath, string type)
        {
            FileInfo fileInfo = new FileInfo(imagePath);
            UpFiles file = new UpFiles();
            file.Name = fileInfo.Name;
            file.Sign = "";
            file.Status = false;
            file.FullName = fileInfo.FullName;
            file.Type = type;

            if (file.Name != "null.swf")
                list.Add(file);
        }

        /// <summary>
        /// 下载
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            Main f = (Main)this.Owner;

            // The owner is switched with GotoMain first, even when no row is selected.
            f.GotoMain();

            if (dg.SelectedRows.Count > 0)
            {
                if (defaultfilePath != "")
                {
                    // Reopens the dialog at the last chosen folder.
                    folderBrowserDialog1.SelectedPath = defaultfilePath;
                }

                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    defaultfilePath = folderBrowserDialog1.SelectedPath;

                    //加线程池，使用异步栈显示处理方法  
                    WaitCallback call = new WaitCallback(Zip);//指定方法入单队列线程池  
                    // Zip runs on a pool thread, so the click returns at once; it reports back
                    // through ChangeStatus and message boxes.
                    ThreadPool.QueueUserWorkItem(call);
                }
            }
            else
            {
                MessageBox.Show("请选择要下载的课件");
            }
        }

        public void Zip(object o)
        {
            try
            {
                var zip = new BonkerZip();
                int index = 0;
                // Zips the folder of the first selected row, taken from the hidden fullName
                // column.
                string path = dg.SelectedRows[0].Cells[7].Value.ToString();

                // Finds that row's grid index by matching fullName; if folders repeat, the last
                // match wins.
                for (var i = 0; i < dg.Rows.Count; i++)
                {
                    if (path == dg.Rows[i].Cells[7].Value.ToString())
                        index = i;
                }
                ChangeStatus("正在下载，请稍候", index);
                zip.AddFile(path);

                // Example: folder D:\out and name Lesson1 give D:\out\Lesson1.zip.
                bool flg = zip.CompressionZip(defaultfilePath + "\\" + dg.SelectedRows[0].Cells[2].Value.ToString() + ".zip");
                if (!flg)
                {
                    // On failure the row keeps the status "正在下载，请稍候" and the zip error is shown.
                    MessageBox.Show(zip.errorMsg);
                }
                else
                {
                    ChangeStatus("下载成功", index);
                    MessageBox.Show("下载成功!");
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                MessageBox.Show(ex.Message);
            }
        }
    }
}
