/*
 * Turns source files into course folders under the configured course path and records each one as
 * a row of the course table. Video, PDF and image sources go through CoursePath, which refuses a
 * name whose folder already exists. Recorded lesson folders are instead copied file by file. Each
 * of the three output methods ends in Insert once its files are in place. Conversion is handed to
 * the shared ConvertControl, and a failed conversion removes the partly written folder before
 * rethrowing. GetAll loads every row into the public list.
 */
using AlnoMex.Controls;
using AlnoMex.Domain;
using AlnoMex.View;
using Helper;
using log4net;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;

namespace AlnoMex.Controller
{
    /// <summary>
    /// 生成课件（课件目录在 CoursePath 下）并在 course 表中记录
    /// </summary>
    public class CourseControl
    {
        private App app;
        private static ILog log;
        private ConvertControl convertControl;
        private string tableName = "course";
        public List<object> list;

        public CourseControl()
        {
            app = App.instance;
            log = LogManager.GetLogger(GetType());
            // The ConvertControl comes from InstanceBase, so this class and DToC share the same
            // instance.
            convertControl = InstanceBase.GetInstance("ConvertControl") as ConvertControl;
        }

        public void GetAll()
        {
            try
            {
                // Each row comes back as a Dictionary<string, object> keyed by column name. On any
                // failure the list is set empty rather than left null, and the error is only
                // logged.
                list = app.sqlite.ExecuteRow("select * from " + tableName, null, null);
            }
            catch (Exception ex)
            {
                list = new List<object>();
                log.Error("GetAll Course 失败" + ex.Message);
            }
        }

        public void Delete(int id)
        {
            // The id travels as the @id parameter; an id with no row deletes nothing and raises no
            // error.
            app.sqlite.Delete(tableName, "id=@id", new SQLiteParameter("id", id));
        }

        /// <summary>
        /// 视频生成视频课件：视频复制到 CoursePath\视频名
        /// </summary>
        public void OutPutVideoCouese(FileInfo video)
        {
            // Checked first so no course folder is created for a missing file; CoursePath then
            // throws if a folder with the file's base name exists.
            if (!video.Exists)
                throw new FileNotFoundException(video.FullName);
            string savePath = CoursePath(video);
            Directory.CreateDirectory(savePath);
            video.CopyTo(Path.Combine(savePath, video.Name), true);
            Insert(video.Name, "视频", savePath);
        }

        /// <summary>
        /// 录制的课件目录复制到 CoursePath 下
        /// </summary>
        public void OutPutIMKCouese(string lessonFolder)
        {
            DirectoryInfo lesson = new DirectoryInfo(lessonFolder);
            // This path does not use CoursePath, so an existing folder of the same name is written
            // into and its files are overwritten.
            string savePath = Path.Combine(app.setting.CoursePath, lesson.Name);
            foreach (FileInfo file in lesson.GetFiles("*", SearchOption.AllDirectories))
            {
                // Rebuilds each path relative to the lesson folder: for lesson C:\rec\L1 and file
                // C:\rec\L1\img\a.jpg, the text after "C:\rec\L1\" is img\a.jpg, giving
                // savePath\img\a.jpg.
                string target = Path.Combine(savePath, file.FullName.Substring(lesson.FullName.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                file.CopyTo(target, true);
            }
            Insert(lesson.Name, "录制", savePath);
        }

        /// <summary>
        /// PDF 生成文档课件（每页一张图片），图片生成图片课件
        /// </summary>
        public void OutPutDocCouese(FileInfo file)
        {
            string savePath = CoursePath(file);
            try
            {
                convertControl.FileToImage(file.FullName, file.Name, file.Extension, savePath);
            }
            catch (Exception)
            {
                // Removing the partial folder keeps a later retry from being refused by
                // CoursePath's existing-folder check; the original exception is then rethrown.
                if (Directory.Exists(savePath))
                    Directory.Delete(savePath, true);
                throw;
            }
            // Code 0 is PDF, typed 文档. Only images otherwise get past FileToImage, so every other
            // row here is typed 图片.
            Insert(file.Name, convertControl.CheckFilesType(file.Extension) == 0 ? "文档" : "图片", savePath);
        }

        /// <summary>
        /// 把上传完成的文件提交到网站生成课程
        /// </summary>
        public void CreateCoueseWeb(List<UpFiles> files)
        {
            // Builds one form body: token once, then a sign, name and type triple per file, all
            // escaped, e.g. token=t&sign=a&name=x&type=y&sign=b&... The response is only logged.
            string data = "token=" + Uri.EscapeDataString(app.user.Token);
            foreach (UpFiles file in files)
            {
                data += "&sign=" + Uri.EscapeDataString(file.Sign) + "&name=" + Uri.EscapeDataString(file.Name) + "&type=" + Uri.EscapeDataString(file.Type);
            }
            string result = new HttpService().PostData(data, WebServiceProxy.GetPath(WebServiceProxy.CreateCourse), "", "");
            log.Info("CreateCoueseWeb:" + result);
        }

        /// <summary>
        /// 课件目录 CoursePath\文件名；已存在同名课件时不生成
        /// </summary>
        private string CoursePath(FileInfo file)
        {
            // The name is taken without its extension, so a.pdf and a.mp4 map to the same folder
            // and the second is refused.
            string savePath = Path.Combine(app.setting.CoursePath, Path.GetFileNameWithoutExtension(file.Name));
            if (Directory.Exists(savePath))
                throw new IOException("已存在同名课件：" + savePath);
            return savePath;
        }

        private void Insert(string name, string type, string savePath)
        {
            Dictionary<string, object> course = new Dictionary<string, object>();
            course.Add("name", name);
            // The folder size from CourseForm.GetFilesSize is divided by 1048576 and written with
            // two decimals, e.g. 3145728 gives 3.00.
            course.Add("size", (CourseForm.GetFilesSize(savePath) / Convert.ToDouble(1048576)).ToString("f2"));
            course.Add("type", type);
            // New rows start as 未上传, with the creation time stored as local-time text.
            course.Add("status", "未上传");
            course.Add("creationTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            course.Add("fullName", savePath);
            app.sqlite.Save(tableName, course);
        }
    }
}
