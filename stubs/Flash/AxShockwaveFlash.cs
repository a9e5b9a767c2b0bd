// Stand-in for the Shockwave Flash ActiveX control (a renderer that cannot run here). It plays no
// movie: it writes each LoadMovie, CallFunction and SetReturnValue to standard output with the
// control's Name, shows the loaded movie's file name, and stands in for the movies' clicks: each
// line read from standard input, "<controlName> <invoke name=...>...</invoke>", raises FlashCall
// on that control on the UI thread.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    public class _IShockwaveFlashEvents_FlashCallEvent
    {
        public string request;

        public _IShockwaveFlashEvents_FlashCallEvent(string request)
        {
            this.request = request;
        }
    }

    public delegate void _IShockwaveFlashEvents_FlashCallEventHandler(object sender, _IShockwaveFlashEvents_FlashCallEvent e);

    public class AxShockwaveFlash : Control, ISupportInitialize
    {
        private static readonly List<AxShockwaveFlash> controls = new List<AxShockwaveFlash>();
        private static Thread reader;
        private string movie = "";

        public event _IShockwaveFlashEvents_FlashCallEventHandler FlashCall;

        public AxHost.State OcxState { get; set; }
        public string FlashVars { get; set; }

        public AxShockwaveFlash()
        {
            lock (controls)
            {
                controls.Add(this);
                if (reader == null)
                {
                    reader = new Thread(ReadCalls) { IsBackground = true, Name = "FlashStandInInput" };
                    reader.Start();
                }
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Loads and plays nothing, unlike the Flash control, which loads the movie at url into the
        /// given layer; here only the file name is kept for painting.
        /// </summary>
        public void LoadMovie(int layer, string url)
        {
            movie = Path.GetFileName(url.Replace('\\', '/'));
            Write("LoadMovie " + url + (string.IsNullOrEmpty(FlashVars) ? "" : " FlashVars=" + FlashVars));
            Invalidate();
        }

        /// <summary>
        /// Always returns &lt;null/&gt; without reaching any movie, whereas the real control calls
        /// the ExternalInterface callback the movie registered and returns its XML result.
        /// </summary>
        public string CallFunction(string request)
        {
            Write("CallFunction " + request);
            return "<null/>";
        }

        public void SetReturnValue(string returnValue)
        {
            Write("SetReturnValue " + returnValue);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, movie, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        private void Write(string line)
        {
            Console.WriteLine(Name + " " + line);
        }

        private static void ReadCalls()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                int space = line.IndexOf(' ');
                if (space < 0)
                    continue;
                string name = line.Substring(0, space);
                string request = line.Substring(space + 1);
                AxShockwaveFlash target;
                lock (controls)
                    target = controls.Find(c => c.Name == name && c.IsHandleCreated);
                if (target == null)
                    Console.Error.WriteLine("Flash stand-in: no control named " + name);
                else
                    target.BeginInvoke((MethodInvoker)delegate
                    {
                        target.FlashCall?.Invoke(target, new _IShockwaveFlashEvents_FlashCallEvent(request));
                    });
            }
        }
    }
}
