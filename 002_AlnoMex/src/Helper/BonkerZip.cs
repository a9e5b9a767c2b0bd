/*
 * Collects folder paths and writes them all into one new zip archive. Each folder's files are
 * placed under an entry prefix of that folder's own name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Helper
{
    /// <summary>
    /// 把课件目录压缩成 zip
    /// </summary>
    public class BonkerZip
    {
        public string errorMsg = "";
        private readonly List<string> paths = new List<string>();

        /// <summary>
        /// 加入一个目录（含子目录）
        /// </summary>
        public void AddFile(string path)
        {
            paths.Add(path);
        }

        public bool CompressionZip(string zipPath)
        {
            try
            {
                // FileMode.Create replaces an existing zip. On any error the message is kept in
                // errorMsg and false is returned.
                using (ZipArchive zip = new ZipArchive(new FileStream(zipPath, FileMode.Create), ZipArchiveMode.Create))
                {
                    foreach (string path in paths)
                    {
                        DirectoryInfo dir = new DirectoryInfo(path);
                        foreach (FileInfo file in dir.GetFiles("*", SearchOption.AllDirectories))
                        {
                            // Entry names keep the subfolder structure with forward slashes:
                            // folder C:\c\L1 and file C:\c\L1\img\a.jpg give L1/img/a.jpg.
                            zip.CreateEntryFromFile(file.FullName, dir.Name + "/" + file.FullName.Substring(dir.FullName.Length + 1).Replace('\\', '/'));
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                errorMsg = e.Message;
                return false;
            }
        }
    }
}
