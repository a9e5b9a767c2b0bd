/*
 * Decides whether the installed Microsoft Office can convert a given file. Check pairs the Word
 * and PowerPoint extension lists from app.config with component names and briefly starts and quits
 * both applications through COM. For each list naming the file's extension, it finds the program's
 * path in the registry with GetComponentPath and reads its major file version with
 * GetMajorVersion. A version at or above the Version constant returns true; otherwise the result
 * is false. The four install flags are plain get/set properties that nothing here sets or reads.
 */
using log4net;
using Microsoft.Win32;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Word = Microsoft.Office.Interop.Word;

namespace AlnoMex.Controls
{
    public class OfficeControl
    {
        public enum OfficeComponent
        {
            Word = 0,
            Excel = 1,
            PowerPoint = 2,
            Visio = 3
        }
        /// <summary>
        /// Major version threshold for Check. With 12, a component reporting 14 is accepted at once
        /// and 12 is accepted as well. A component reporting 11, or the 0 returned for an
        /// unreadable path, moves on to the next extension list.
        /// </summary>
        public const int Version = 12;
        //Office2003 =11
        //Office2007 =12
        //Office2010 =14
        //Office2013 =15
        private ILog log;
        private App app;
        private bool _wordinstall;
        private bool _powerpointinstall;
        private bool _excelinstall;
        private bool _visioinstall;

        public bool WordInstall
        {
            get { return this._wordinstall; }
            set { this._wordinstall = value; }
        }

        public bool PowerPointInstall
        {
            get { return this._powerpointinstall; }
            set { this._powerpointinstall = value; }
        }

        public bool ExcelInstall
        {
            get { return this._excelinstall; }
            set { this._excelinstall = value; }
        }

        public bool VisioInstall
        {
            get { return this._visioinstall; }
            set { this._visioinstall = value; }
        }
        public OfficeControl() {
            this.log = log4net.LogManager.GetLogger(
           System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            this.app = App.instance;
        }

        /// <summary>
        /// 检查是否适应当前OFFICE版本
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public bool Check(FileInfo file)
        {
            log.Debug("====Check()");
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // Key names here must be ones GetComponentPath knows, since an unknown name leaves
                // its program name empty.
                dic.Add("Word", app.config.Word);
                dic.Add("PowerPoint", app.config.PPT);
                // Creating these COM objects starts PowerPoint and Word; each is quit at once. If
                // either cannot be created, the outer catch logs it and Check returns false even
                // for the other component.
                PowerPoint.ApplicationClass pptApp = null;
                pptApp = new PowerPoint.ApplicationClass();
                pptApp.Quit();
                Word.Application wordApp = new Word.ApplicationClass();
                wordApp.Quit();
                foreach (KeyValuePair<string, string> kv in dic)
                {
                    // The pattern is an escaped asterisk followed by the extension, matched
                    // case-insensitively anywhere in the configured list, and the extension's dot
                    // matches any character. For file a.doc, the pattern *.doc is found in a list
                    // such as *.doc;*.docx, and also inside *.docx on its own.
                    if (Regex.IsMatch(kv.Value, "\\*" + file.Extension, RegexOptions.IgnoreCase))
                    {
                        int intOfficeVer = GetMajorVersion(GetComponentPath(kv.Key));
                        if (intOfficeVer > Version)
                        {
                            //OFFICE版本比较高的情况
                            return true;
                        }
                        else if (intOfficeVer == Version)
                        {
                            try
                            {
                                object FileFormat = Word.WdSaveFormat.wdFormatPDF;
                                return true;
                            }
                            catch (Exception err)
                            {
                                log.Error("OfficeConvertThread您需要安装SaveAsPDFandXPS(OFFICE2007插件)，否者无法完成文档转换");
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // COM start-up failures, a null config list and registry errors end here, and
                // Check returns false.
                log.Error("Check:" + e.Message);
            }
            log.Debug("====Check() End");
            return false;

        }

        /// <summary>
        /// 获取PPT/WORD组件路径
        /// </summary>
        /// <param name="_component"></param>
        /// <returns></returns>
        public string GetComponentPath(string _component)
        {
            // Reads the default value of the App Paths key for the component's program, first
            // under the current user and only if that gives nothing under the local machine. The
            // result is the program's full path or an empty string.
            string _regvalue = string.Empty;
            try
            {
                string _componentexe = string.Empty;
                switch (_component)
                {
                    case "Word":
                        _componentexe = "winword.exe";
                        break;
                    case "PowerPoint":
                        _componentexe = "powerpnt.exe";
                        break;
                    case "Excel":
                        _componentexe = "excel.exe";
                        break;
                }
                RegistryKey key = Registry.CurrentUser;
                key = key.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\" + _componentexe, false);  //用此方法只能读取自身的HKEY_CURRENT_User下面的SUbKey    
                if (key != null)
                {
                    // The empty-string default gives an empty result when the key has no default
                    // value, so the local machine is tried next.
                    _regvalue = key.GetValue(string.Empty, string.Empty).ToString();
                    key.Close();
                }
                key = Registry.LocalMachine;                //换用Registry.LocalMachine可以访问HKEY_LOCAL_MACHINE的项的值  其中Registry.ClassicRoot对应的是HKEY_CLASSES_ROOT    
                if (string.IsNullOrEmpty(_regvalue))
                {
                    try
                    {
                        key = key.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\" + _componentexe, false);
                        if (key != null)
                        {
                            // Without a default argument, a missing default value returns null and
                            // ToString throws; the empty catch below then keeps the result empty.
                            _regvalue = key.GetValue(string.Empty).ToString();
                        }
                    }
                    catch { }
                }
                if (key != null)
                    key.Close();
            }
            catch { _regvalue = ""; }
            return _regvalue;
        }

        /// <summary>
        /// 获取OFFICE主程序 版本号
        /// </summary>
        /// <param name="_path">主程序目录</param>
        /// <returns></returns>
        public int GetMajorVersion(string _path)
        {
            // Returns the FileMajorPart of the program's version resource, such as 14 for a file
            // versioned 14.0.x. An empty or null path, a file that does not exist, or unreadable
            // version data all give 0.
            int _returnversion = 0;
            if (_path == "")
                _returnversion = 0;
            else
            {
                try
                {
                    if (File.Exists(_path))
                    {
                        try
                        {
                            FileVersionInfo fv = FileVersionInfo.GetVersionInfo(_path);
                            _returnversion = fv.FileMajorPart;
                        }
                        catch { }
                    }
                }
                catch (Exception)
                {
                    _returnversion = 0;
                }
            }
            return _returnversion;
        }

    }
}
