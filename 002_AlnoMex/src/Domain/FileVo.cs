/*
 * Data holders for the upload queue: a FileVo is one course with its path, size and status, and it
 * holds an UpFiles entry for each file to upload.
 */
using System.Collections.Generic;

namespace AlnoMex.Domain
{
    /// <summary>
    /// 上传队列中的课件
    /// </summary>
    public class FileVo
    {
        public int Id;
        public bool Status;
        public string Path;
        public double Size;
        public List<UpFiles> Files;
    }

    /// <summary>
    /// 课件中要上传的文件
    /// </summary>
    public class UpFiles
    {
        public string Name;
        public string Sign;
        public bool Status;
        public string FullName;
        public string Type;
    }
}
