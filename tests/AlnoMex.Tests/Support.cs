using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace AlnoMex.Tests
{
    /// <summary>
    /// Loads the program's files once (fresh database, the shipped AppConfig.xml and Setting.xml)
    /// and captures standard output, where the Flash stand-in writes what the movies are sent.
    /// </summary>
    public static class TestApp
    {
        public static readonly string BaseDir;
        private static readonly StringWriter output = new StringWriter();

        static TestApp()
        {
            // The program joins paths to BaseDirectory, which ends with a separator when it
            // starts; xunit's test domain gives it without one.
            AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetMethod("getSetup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(AppDomain.CurrentDomain, null);
            setup.ApplicationBase = setup.ApplicationBase.TrimEnd('/') + "/";
            BaseDir = AppDomain.CurrentDomain.BaseDirectory;
            string data = Path.Combine(BaseDir, "../../../../../002_AlnoMex/data");
            foreach (string name in new[] { "AppConfig.xml", "Setting.xml" })
                File.Copy(Path.Combine(data, name), Path.Combine(BaseDir, name), true);
            File.Delete(Path.Combine(BaseDir, "AlnoMex.db"));
            log4net.Config.XmlConfigurator.Configure();
            Program.LoadApp();
            Console.SetOut(TextWriter.Synchronized(output));
            ServicePointManager.Expect100Continue = false;
        }

        public static App Load()
        {
            return App.instance;
        }

        /// <summary>What was written since the last call.</summary>
        public static string TakeOutput()
        {
            lock (output)
            {
                string text = output.ToString();
                output.GetStringBuilder().Clear();
                return text;
            }
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Ends what Main_Load started, if it ran: waits for the update check to set the version
        /// label, then stops the tray timer and vs2.
        /// </summary>
        public static void Unload(Main main)
        {
            System.Timers.Timer taskBarTimer = Field<System.Timers.Timer>(main, "taskBarTimer");
            if (!taskBarTimer.Enabled)
                return;
            WaitFor(() => Field<Label>(main, "lblVersion").Text.EndsWith("1.0.0.0"), 10000);
            taskBarTimer.Stop();
            Field<AlnoMex.Controls.MainControl>(main, "mainControl").vs2help.StopVs2();
        }

        /// <summary>Pumps the UI messages until the condition holds or the time is up.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }

    /// <summary>
    /// The courseware service as the test sees it: set as the HTTP proxy, it records each request
    /// ("METHOD url" and body) and answers with Answer(url). A CONNECT is recorded too and the
    /// tunnel answered over TLS with a certificate of its own, which this test process trusts.
    /// </summary>
    public class FakeService : IDisposable
    {
        private static readonly X509Certificate2 certificate = Certificate();
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly List<KeyValuePair<string, string>> Requests = new List<KeyValuePair<string, string>>();
        public Func<string, string> Answer = url => "<root><result>ok</result></root>";

        public FakeService()
        {
            listener.Start();
            ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, errors) => cert.GetCertHashString() == certificate.GetCertHashString();
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private static X509Certificate2 Certificate()
        {
            string dir = Path.Combine(Path.GetTempPath(), "alnomex-tls-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Process.Start("openssl", "req -x509 -newkey rsa:2048 -nodes -subj /CN=www.courseware.example -keyout " + dir + "/key.pem -out " + dir + "/cert.pem").WaitForExit();
            Process.Start("openssl", "pkcs12 -export -passout pass: -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -inkey " + dir + "/key.pem -in " + dir + "/cert.pem -out " + dir + "/cert.pfx").WaitForExit();
            return new X509Certificate2(dir + "/cert.pfx", "");
        }

        public KeyValuePair<string, string> WaitForRequest(string path)
        {
            KeyValuePair<string, string> found = default(KeyValuePair<string, string>);
            TestApp.WaitFor(() =>
            {
                lock (Requests)
                    found = Requests.Find(r => r.Key.Contains(path));
                return found.Key != null;
            });
            return found;
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Handle(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // stopped
            }
        }

        private void Handle(TcpClient client)
        {
            using (client)
            {
                Stream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                string[] requestLine = reader.ReadLine().Split(' ');
                if (requestLine[0] == "CONNECT")
                {
                    while (reader.ReadLine() != "")
                    {
                    }
                    lock (Requests)
                        Requests.Add(new KeyValuePair<string, string>("CONNECT " + requestLine[1], ""));
                    byte[] established = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                    stream.Write(established, 0, established.Length);
                    SslStream tls = new SslStream(stream);
                    tls.AuthenticateAsServer(certificate);
                    stream = tls;
                    reader = new StreamReader(stream, Encoding.UTF8);
                    requestLine = reader.ReadLine().Split(' ');
                }
                int length = 0;
                string header;
                while ((header = reader.ReadLine()) != "")
                {
                    if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                        length = int.Parse(header.Substring(15).Trim());
                }
                char[] body = new char[length];
                reader.ReadBlock(body, 0, length);
                lock (Requests)
                    Requests.Add(new KeyValuePair<string, string>(requestLine[0] + " " + requestLine[1], new string(body)));
                byte[] answer = Encoding.UTF8.GetBytes(Answer(requestLine[1]));
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(answer, 0, answer.Length);
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}

namespace AlnoMex.Tests
{
    /// <summary>
    /// Answers the message boxes the program shows meanwhile, on whatever thread they run: each
    /// text is recorded and the box closed with the given result. A file dialog gets FileName
    /// typed in and opened.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        private readonly List<string> texts = new List<string>();
        private readonly System.Threading.Timer timer;

        public string FileName;

        public Dialogs(DialogResult answer)
        {
            timer = new System.Threading.Timer(state =>
            {
                Form[] forms;
                try
                {
                    forms = new Form[Application.OpenForms.Count];
                    ((System.Collections.ICollection)Application.OpenForms).CopyTo(forms, 0);
                }
                catch (Exception)
                {
                    return;
                }
                foreach (Form form in forms)
                {
                    // A dialog is answered on the tick after the one that first sees it shown,
                    // so that its modal loop runs by then.
                    if (form == null || form.Tag is DialogResult || !form.IsHandleCreated || !form.Visible)
                        continue;
                    if (form.Tag == null)
                    {
                        form.Tag = "seen";
                        continue;
                    }
                    if (form.GetType().Name == "DialogForm" && FileName != null)
                    {
                        form.Tag = answer;
                        form.BeginInvoke((MethodInvoker)delegate { OpenFile(form); });
                    }
                    if (form.GetType().Name != "MessageBoxForm")
                        continue;
                    form.Tag = answer;
                    lock (texts)
                        texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    form.BeginInvoke((MethodInvoker)delegate { form.DialogResult = answer; });
                }
            }, null, 100, 100);
        }

        private void OpenFile(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control.GetType() == typeof(ComboBox) && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
                    control.Text = FileName;
                OpenFile(control);
            }
            foreach (Control control in parent.Controls)
                if (control is Button && control.Text == "Open")
                    ((Button)control).PerformClick();
        }

        public List<string> Texts
        {
            get { lock (texts) return new List<string>(texts); }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
