/*
 * Describes one courseware source file queued for conversion: the constructor copies path data
 * from a FileInfo, and computed properties derive where an intermediate PDF and the final output
 * go. NewSaveName drives both TempSaveName and SavePath, so changing it after construction
 * redirects both outputs. SavePath chooses its directory through IsTask, which here yields false.
 */
using System;
using System.IO;

namespace AlnoMex.Domain
{
    /// <summary>
    /// 课件原文件信息
    /// </summary>
    [Serializable]
    public class SourceFile
    {
        // 文件名
        private string _name;
        // 目录名
        private string _directoryName;
        // 扩展名
        private string _extension;
        // 文件内容
        private string _content;
        // 源文件路径
        private string _fullName;
        // 上级流程通信客户端连接编号
        private int _returnValue;
        private string _taskCallback;
        private string _taskSavePath;
        // 新文件名
        private string _newSaveName;

        /// <summary>
        /// pInfo must be non-null; NewSaveName starts equal to Name with its extension, so a file
        /// named a.docx yields TempSaveName a.docx.pdf unless renamed.
        /// </summary>
        public SourceFile(FileInfo pInfo)
        {
            this.DirectoryName = pInfo.DirectoryName;
            this.Name = pInfo.Name;
            this.Extension = pInfo.Extension;
            this.NewSaveName = this.Name;
            this.FullName = pInfo.FullName;
        }
        public string Name { get => _name; set => _name = value; }
        public string DirectoryName { get => _directoryName; set => _directoryName = value; }
        public string Extension { get => _extension; set => _extension = value; }
        public string Content { get => _content; set => _content = value; }
        public string FullName { get => _fullName; set => _fullName = value; }

        // 中间文件目录
        public string TempSavePath
        {
            get
            {
                // Recomputed on each read; the relative part is appended straight to the base
                // directory with no separator inserted here.
                return AppDomain.CurrentDomain.BaseDirectory + @"Documents\PDF";
            }
        }
        // 中间文件名
        public string TempSaveName
        {
            get
            {
                // The .pdf suffix is appended, not substituted, so any extension already in
                // NewSaveName stays.
                return NewSaveName + ".pdf";
            }
        }
        // 中间文件全路径
        public string TempOutPut
        {
            get
            {
                return TempSavePath + "\\" + TempSaveName;
            }
        }

        // 目标文件目录
        public string SavePath
        {
            get
            {
                // With IsTask false, the result is the base directory plus Documents\OutPut, a
                // backslash, then NewSaveName; TaskSavePath is not consulted.
                return (IsTask ? TaskSavePath : AppDomain.CurrentDomain.BaseDirectory + @"Documents\OutPut") + "\\" + NewSaveName;
            }
        }
        // 上级流程通信客户端连接编号
        public int ReturnValue { get => _returnValue; set => _returnValue = value; }
        // 是否子任务
        public bool IsTask
        {
            get
            {
                return false;
            }
        }
        // 子任务回调地址
        public string TaskCallback { get => _taskCallback; set => _taskCallback = value; }
        // 子任务目标文件目录
        public string TaskSavePath { get => _taskSavePath; set => _taskSavePath = value; }
        // 目标文件名
        public string NewSaveName { get => _newSaveName; set => _newSaveName = value; }
    }
}
