/*
 * Classifies files by extension against the patterns in AppConfig and converts them for course
 * building. PDFs are exported page by page to JPEG images, and images are copied unchanged. Word
 * and PowerPoint files are exported to PDF through Office automation. FileToPdf remembers its
 * SourceFile so that DeletePDFDir can later remove that intermediate folder; a second FileToPdf
 * call replaces what is remembered.
 */
using AlnoMex.Domain;
using PDFHandle;
using System;
using System.IO;
using System.Text.RegularExpressions;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;

namespace AlnoMex.Controls
{
    /// <summary>
    /// 文件类型判断与格式转换（PDF 转图片，Office 转 PDF）
    /// </summary>
    public class ConvertControl
    {
        private App app;
        private SourceFile sourceFile;

        public ConvertControl()
        {
            app = App.instance;
        }

        /// <summary>
        /// 按 AppConfig 的扩展名匹配：0 PDF，1 Word，2 PowerPoint，3 图片，4 视频，-1 其他
        /// </summary>
        public int CheckFilesType(string extension)
        {
            // The order of this array fixes the returned codes, which CourseControl and DToC
            // compare against (0 PDF, 3 image, 4 video).
            string[] patterns = { app.config.PDF, app.config.Word, app.config.PPT, app.config.Image, app.config.Video };
            for (int i = 0; i < patterns.Length; i++)
            {
                // The extension becomes a regex searched in the pattern text: .pdf gives \*.pdf,
                // found in a pattern such as *.pdf;*.PDF. With no end anchor, .doc also matches
                // inside *.docx. An empty extension matches the first pattern containing an
                // asterisk.
                if (Regex.IsMatch(patterns[i], "\\*" + extension, RegexOptions.IgnoreCase))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// PDF 每页导出为图片，图片直接复制到 savePath
        /// </summary>
        public void FileToImage(string path, string name, string type, string savePath)
        {
            switch (CheckFilesType(type))
            {
                case 0:
                    // Success needs both a true result from Export and at least one file in
                    // savePath. Otherwise a plain Exception is thrown, and OutPutDocCouese answers
                    // it by deleting the folder.
                    if (!PDF2Pic.Export(path, savePath, app.config.TimeOutForSwf, 96, PDF2Pic.ImgType.Jpg)
                        || Directory.GetFiles(savePath).Length == 0)
                        throw new Exception("PDF转换失败:" + path);
                    break;
                case 3:
                    // For images the folder is created here, and the file keeps its original name
                    // inside it.
                    Directory.CreateDirectory(savePath);
                    File.Copy(path, Path.Combine(savePath, name), true);
                    break;
                default:
                    // Word, PowerPoint, video and unknown types are refused here with
                    // NotSupportedException.
                    throw new NotSupportedException(type);
            }
        }

        /// <summary>
        /// Word、PowerPoint 转为 PDF，返回 PDF 路径
        /// </summary>
        public string FileToPdf(FileInfo file)
        {
            sourceFile = new SourceFile(file);
            Directory.CreateDirectory(sourceFile.TempSavePath);
            // Only code 1 takes the Word path; every other extension, including non-Office ones,
            // is opened with PowerPoint.
            if (CheckFilesType(file.Extension) == 1)
            {
                Word.Application word = new Word.ApplicationClass();
                Word.Document doc = word.Documents.Open(file.FullName);
                doc.ExportAsFixedFormat(sourceFile.TempOutPut, Word.WdExportFormat.wdExportFormatPDF);
                doc.Close();
                word.Quit();
            }
            else
            {
                PowerPoint.ApplicationClass ppt = new PowerPoint.ApplicationClass();
                PowerPoint.Presentation presentation = ppt.Presentations.Open(file.FullName);
                presentation.ExportAsFixedFormat(sourceFile.TempOutPut, PowerPoint.PpFixedFormatType.ppFixedFormatTypePDF);
                presentation.Close();
                ppt.Quit();
            }
            return sourceFile.TempOutPut;
        }

        /// <summary>
        /// 删除 PDF 中间文件目录
        /// </summary>
        public void DeletePDFDir()
        {
            if (sourceFile != null && Directory.Exists(sourceFile.TempSavePath))
                Directory.Delete(sourceFile.TempSavePath, true);
        }
    }
}
