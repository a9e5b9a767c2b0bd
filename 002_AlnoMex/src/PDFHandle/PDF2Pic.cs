/*
 * Renders each page of a PDF to an image file with the Ghostscript executable at ExePath. Export
 * builds the command line for the chosen ImgType, runs the program hidden and waits up to pTimeout
 * milliseconds, killing it if it is still running. Output files are named by page number, 1.png,
 * 2.png and so on, inside pOutPut. A true result means only that the process finished in time,
 * because its exit code is not read.
 */
using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;

namespace PDFHandle
{
    public static class PDF2Pic
    {
        /// <summary>
        /// Ghost工具路径，默认位于程序目录下的Tools文件夹中
        /// </summary>
        public static string ExePath = System.AppDomain.CurrentDomain.BaseDirectory + @"Tools\gswin32.exe";

        /// <summary>
        /// 图片类型
        /// </summary>
        public enum ImgType
        {
            Png24 = 0,
            PngGray = 1,
            Png8 = 2,
            Png4 = 3,
            PngMono = 4,
            Jpg = 5
        }

        /// <summary>
        /// 以多重方式导出图片
        /// </summary>
        /// <param name="pInPut">要用来进行转换的PDF文件路径</param>
        /// <param name="pOutPut">导出的图片保存路径</param>
        /// <param name="pTimeout">转换超时时间</param>
        /// <param name="pDpi">分辨率</param>
        /// <param name="pType">图片类型，详见ImgType</param>
        /// <returns>true 表示转化成功,false 表示转换失败</returns>
        public static bool Export(string pInPut, string pOutPut, int pTimeout, int pDpi, ImgType pType)
        {
            try
            {
                //如果输入文件不存在，则返回false
                if (!File.Exists(pInPut)) return false;

                //如果输出目录不存在，则创建
                if (!Directory.Exists(pOutPut)) Directory.CreateDirectory(pOutPut);

                // The trailing backslash puts the %d file pattern inside the folder, so C:\out
                // becomes C:\out\. An empty or null pOutPut already fails in CreateDirectory and
                // returns false.
                if (pOutPut.Substring(pOutPut.Length - 1, 1) != @"\") pOutPut += @"\";

                string _MyString = string.Empty;

                // Only the device name and file extension differ between cases. For Png24 at pDpi
                // 150, the arguments are -dNOPAUSE -sDEVICE=png16m -r150 -o "C:\out\%d.png"
                // followed by the quoted PDF path. A value outside the enum leaves the arguments
                // empty.
                switch (pType)
                {
                    case ImgType.Png24:
                        _MyString = "-dNOPAUSE -sDEVICE=png16m -r" + pDpi + " -o \"" + pOutPut + "%d.png\" \"" + pInPut + "\"";
                        break;
                    case ImgType.PngGray:
                        _MyString = "-dNOPAUSE -sDEVICE=pnggray -r" + pDpi + " -o \"" + pOutPut + "%d.png\" \"" + pInPut + "\"";
                        break;
                    case ImgType.Png8:
                        _MyString = "-dNOPAUSE -sDEVICE=png256 -r" + pDpi + " -o \"" + pOutPut + "%d.png\" \"" + pInPut + "\"";
                        break;
                    case ImgType.Png4:
                        _MyString = "-dNOPAUSE -sDEVICE=png16 -r" + pDpi + " -o \"" + pOutPut + "%d.png\" \"" + pInPut + "\"";
                        break;
                    case ImgType.PngMono:
                        _MyString = "-dNOPAUSE -sDEVICE=pngmono -r" + pDpi + " -o \"" + pOutPut + "%d.png\" \"" + pInPut + "\"";
                        break;
                    case ImgType.Jpg:
                        _MyString = "-dNOPAUSE -sDEVICE=jpeg -r" + pDpi + " -o \"" + pOutPut + "%d.jpg\" \"" + pInPut + "\"";
                        break;
                }
                Console.WriteLine("PDF2Pic.Export==>>[" + _MyString + "]");
                Process _mProcess = new Process();
                _mProcess.StartInfo.FileName = ExePath;
                _mProcess.StartInfo.Arguments = _MyString;
                _mProcess.StartInfo.CreateNoWindow = true;
                _mProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                _mProcess.Start();
                // The timeout is in milliseconds, and -1 waits without limit. Pages written before
                // a kill stay in the folder.
                _mProcess.WaitForExit(pTimeout);
                if (!_mProcess.HasExited)
                {
                    Console.WriteLine("PDF2Pic.Export==>>转换超时");
                    _mProcess.Kill();
                    _mProcess.Close();
                    return false;
                }
                _mProcess.Close();
            }
            catch (Exception _Exception)
            {
                Console.WriteLine(_Exception);
                return false;
            }
            return true;
        }
    }
}
