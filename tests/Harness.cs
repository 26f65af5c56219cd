/*
 * Starts, once per test collection, an SMS gateway process, a Python FTP server and an ExcelWindow
 * that loads the add-in on a UI thread of its own, and gives tests helpers to drive that window
 * from the test thread. Calls into the UI go through Invoke on a hidden control made on that
 * thread, while clicks go through BeginInvoke so that a dialog they open does not block the test.
 * The static error field carries what the UI thread throws to WaitFor, which rethrows it on the
 * test thread. The static clicking counter keeps clicks and closes in order. ExcelCollection makes
 * xUnit share one instance among every class in the Excel collection.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office;
using Xunit;

namespace ExcelSms.Tests
{
    // Excel's stand-in with the add-in, started once for all tests on a UI thread of its own, with
    // the gateway stand-in and the FTP server beside it.
    public sealed class Excel : IDisposable
    {
        public readonly string Site, FtpRoot;
        public ExcelWindow Window;
        private readonly Process gateway, ftp;
        private Control ui;
        /// <summary>
        /// Written by the ThreadException handler and by Click's catch, and read and cleared by
        /// WaitFor.
        /// </summary>
        private static Exception error;
        /// <summary>
        /// Number of clicks queued on the UI thread and not yet finished.
        /// </summary>
        private static int clicking;
        /// <summary>
        /// The message box answered last, so Answer does not take the same box twice while it is
        /// still closing.
        /// </summary>
        private Form answered;

        public Excel()
        {
            // Walks up from the build folder until it reaches the one holding "stubs", where the
            // gateway build and its accounts file live.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs")))
                root = Path.GetDirectoryName(root);
            FtpRoot = Path.Combine(Path.GetTempPath(), "ftproot-" + Guid.NewGuid());
            Directory.CreateDirectory(Path.Combine(FtpRoot, "voice"));
            // Binding port 0 lets the OS pick a free port; the listener is stopped at once so the
            // gateway can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Site = "127.0.0.1:" + port;
            // The gateway gets its port, the accounts file and the FTP root as arguments.
            gateway = Process.Start(new ProcessStartInfo("mono", string.Join(" ", Path.Combine(root, "stubs/SmsGateway/bin/Debug/net48/SmsGateway.exe"), port, Path.Combine(root, "stubs/SmsGateway/accounts.txt"), FtpRoot)) { UseShellExecute = false });
            // The FTP server listens on the fixed port 21 with write access (-w) to FtpRoot.
            ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p 21 -w -d " + FtpRoot + " -u FTP_USERNAME -P FTP_PASSWORD") { UseShellExecute = false, RedirectStandardError = true });
            // Reading stderr asynchronously with an empty handler keeps its pipe drained, so the
            // server does not stall on a full pipe.
            ftp.ErrorDataReceived += delegate { };
            ftp.BeginErrorReadLine();
            // Blocks until both ports accept connections, or fails after 30 seconds.
            WaitFor(() => Listening(port) && Listening(21));
            // If another server already holds port 21, Listening(21) succeeds while this process
            // has exited, hence this check.
            if (ftp.HasExited)
                throw new InvalidOperationException("the FTP server did not start: is port 21 taken?");

            // The empty sheet.csv is the workbook path that ExcelWindow is given below.
            File.WriteAllText(Path.Combine(FtpRoot, "sheet.csv"), "");
            // a user who has not run the add-in before: no sender-ID cache folder
            string cache = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Excel_Application");
            // Deleted recursively so that StartTests can see the add-in create the folder again at
            // startup.
            if (Directory.Exists(cache))
                Directory.Delete(cache, true);
            // Set once Window exists, so the constructor never returns while Window is still null.
            ManualResetEvent started = new ManualResetEvent(false);
            // What the UI thread throws fails the test.
            Application.ThreadException += (sender, e) => error = e.Exception;
            Thread thread = new Thread(() =>
            {
                // CreateControl forces the handle onto this thread; Invoke and BeginInvoke need
                // that handle to marshal calls here.
                ui = new Control();
                ui.CreateControl();
                Window = new ExcelWindow(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExcelSms_2007Plugin.dll"), Path.Combine(FtpRoot, "sheet.csv"));
                Window.Show();
                started.Set();
                // Run with no form keeps the message loop going after Window closes; the thread
                // ends only with the process.
                Application.Run();
            });
            // WinForms and COM need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the test process alive, even though its loop never
            // returns.
            thread.IsBackground = true;
            thread.Start();
            started.WaitOne();
        }

        /// <summary>
        /// True when a TCP connection to the port succeeds; a refused connection gives false.
        /// </summary>
        private static bool Listening(int port)
        {
            try
            {
                new TcpClient("127.0.0.1", port).Close();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Polls every 100 ms until the condition holds. On each failed poll it rethrows anything
        /// the UI thread threw, then fails after 30 seconds. A condition that is already true
        /// returns at once without looking at error.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                // Exchange takes and clears the error in one step, so it is reported only once.
                Exception thrown = Interlocked.Exchange(ref error, null);
                if (thrown != null)
                    throw new Exception("the UI thread threw", thrown);
                Assert.True(watch.Elapsed.TotalSeconds < 30, "timed out");
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Runs f on the UI thread and waits for its result; Invoke rethrows what f throws on the
        /// calling thread.
        /// </summary>
        public T Ui<T>(Func<T> f)
        {
            return (T)ui.Invoke(f);
        }

        public void Ui(Action a)
        {
            ui.Invoke(a);
        }

        // Clicks a button once the clicks before are done, and without waiting, since it may open
        // a dialog; what it throws fails the test.
        public void Click(Control parent, string name)
        {
            // A click that opens a modal dialog stays counted until that dialog closes, so the
            // next click waits for it to be answered.
            WaitFor(() => clicking == 0);
            Interlocked.Increment(ref clicking);
            // BeginInvoke returns at once, so the test can go on to answer a dialog the click
            // opens.
            ui.BeginInvoke((Action)(() =>
            {
                try
                {
                    ((Button)Find(parent, name)).PerformClick();
                }
                catch (Exception e)
                {
                    // Wrapped with the button name; the next WaitFor on the test thread throws it.
                    error = new Exception(name, e);
                }
                finally
                {
                    // Runs even when the click fails, so later clicks do not wait forever.
                    Interlocked.Decrement(ref clicking);
                }
            }));
        }

        /// <summary>
        /// Depth-first search that returns the first control whose Name matches, or an unnamed
        /// Button whose caption matches; null when none matches.
        /// </summary>
        public static Control Find(Control parent, string name)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.Name == name || (c is Button && c.Text == name && c.Name == ""))
                    return c;
                Control inner = Find(c, name);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        // Clicks a ribbon button, and waits for the screen it opens.
        public F Open<F>(string ribbonButton) where F : Form
        {
            Click(Window, ribbonButton);
            return WaitForm<F>();
        }

        /// <summary>
        /// Polls the UI thread until a visible open form of type F exists.
        /// </summary>
        public F WaitForm<F>() where F : Form
        {
            F form = null;
            WaitFor(() => (form = Ui(() => OpenForm(typeof(F)) as F)) != null);
            return form;
        }

        private static Form OpenForm(Type type)
        {
            // Returns the first visible form of the type in OpenForms order; hidden forms are
            // skipped.
            Form[] forms = new Form[Application.OpenForms.Count];
            ((System.Collections.ICollection)Application.OpenForms).CopyTo(forms, 0);
            foreach (Form f in forms)
                if (type.IsInstanceOfType(f) && f.Visible)
                    return f;
            return null;
        }

        // Waits for a message box, answers it with the button of that text and returns its message.
        public string Answer(string button)
        {
            Form box = null;
            // MessageBoxForm is non-public in MessageBox and is reached by reflection; box !=
            // answered waits out the previous box, which can stay open until its click is
            // processed.
            WaitFor(() => (box = Ui(() => OpenForm(typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)))) != null && box != answered);
            answered = box;
            return Ui(() =>
            {
                // The text comes from the private field msgbox_text. Every button whose caption
                // equals button is clicked; if none matches, the box stays open and the text is
                // still returned.
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                foreach (Control c in box.Controls)
                    if (c.Text == button)
                        ((Button)c).PerformClick();
                return text;
            });
        }

        public void Type(Control parent, string name, string text)
        {
            // A name that Find does not match gives a NullReferenceException, rethrown on the test
            // thread.
            Ui(() => Find(parent, name).Text = text);
        }

        // Closes a screen once the clicks on it are done.
        public void Close(Form form)
        {
            // Waiting first keeps a queued click on the form from running after the form has
            // closed.
            WaitFor(() => clicking == 0);
            Ui(() => form.Close());
        }

        // The sheet's cells: a line of comma-separated values for each row, from row 1.
        public void Fill(params string[] rows)
        {
            Ui(() =>
            {
                // The active sheet's Cells is a DataTable here; it is refilled from scratch on
                // each call.
                DataTable cells = ((Microsoft.Office.Interop.Excel.Worksheet)((Microsoft.Office.Interop.Excel.Application)Window.GetService(typeof(Microsoft.Office.Interop.Excel.Application))).ActiveSheet).Cells;
                cells.Rows.Clear();
                // Each string is split on commas into one row, so ",Blank,Cell" leaves the first
                // cell empty.
                foreach (string row in rows)
                    cells.Rows.Add(row.Split(','));
            });
        }

        // Saves both accounts and the proxy through the Account Settings screen.
        public void SaveAccounts(string username, string password, string site, string proxy = "", string proxyPort = "")
        {
            Form settings = Open<ExcelSms_2007Plugin.Account_Settings>("Account Settings");
            // The SMS fields ("txt_") and the voice fields ("txt_voice") get the same values.
            foreach (string prefix in new[] { "txt_", "txt_voice" })
            {
                Type(settings, prefix + "username", username);
                Type(settings, prefix + "password", password);
                Type(settings, prefix + "site", site);
            }
            Type(settings, "txt_proxyserver", proxy);
            Type(settings, "txt_proxyport", proxyPort);
            Click(settings, "btn_save");
            // Saving closes the screen; waiting for disposal makes sure the settings are stored
            // before the test goes on.
            WaitFor(() => Ui(() => settings.IsDisposed));
        }

        // Asks the gateway stand-in directly, as a check from outside the add-in.
        public string Gateway(string path)
        {
            using (WebClient client = new WebClient())
            {
                // With no proxy, the check goes straight to the gateway even when the add-in is
                // set to use one.
                client.Proxy = null;
                return client.DownloadString("http://" + Site + path);
            }
        }

        /// <summary>
        /// Kills both processes and closes the window on the UI thread.
        /// </summary>
        public void Dispose()
        {
            gateway.Kill();
            ftp.Kill();
            Ui(() => Window.Close());
        }
    }

    [CollectionDefinition("Excel")]
    public class ExcelCollection : ICollectionFixture<Excel>
    {
    }
}
