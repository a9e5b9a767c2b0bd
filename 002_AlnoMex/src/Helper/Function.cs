/*
 * Small static helpers: one builds the XML request string for Flash ExternalInterface calls, and
 * one opens a URL through the shell.
 */
using System.Diagnostics;
using System.Security;
using System.Text;

namespace Helper
{
    public class Function
    {
        /// <summary>
        /// 生成 Flash ExternalInterface 调用的 XML
        /// </summary>
        public static string BuildXml(string name, params string[] args)
        {
            StringBuilder xml = new StringBuilder("<invoke name=\"" + SecurityElement.Escape(name) + "\" returntype=\"xml\"><arguments>");
            foreach (string arg in args)
            {
                xml.Append("<string>" + SecurityElement.Escape(arg) + "</string>");
            }
            return xml.Append("</arguments></invoke>").ToString();
        }

        /// <summary>
        /// 用默认浏览器打开网址
        /// </summary>
        public static void OpenBrowser(string url)
        {
            Process.Start(url);
        }
    }
}
