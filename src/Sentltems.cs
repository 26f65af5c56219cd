/*
 * Shows a form that lists SMS messages sent from the account saved in the registry and, for a
 * chosen message, its per-number delivery reports. On load, a background thread hands the first
 * query to the UI thread, which fills the upper grid with today's messages. Search reruns the same
 * query for a date range chosen by the user. Clicking a message row passes its raw Unix timestamp
 * to a second query that fills the lower grid. Each query first checks the saved login against the
 * balance endpoint. All of them share the credential and date-range fields below, which IsValid
 * and the click handlers set before any request is built.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows;
using System.Text;
using Microsoft.Win32;
using System.Data;
using System.Threading;
using System.Net;
using System.Web;

namespace ExcelSms_2007Plugin
{
    public partial class Sentltems : System.Windows.Forms.Form
    {
        /// <summary>
        /// XOR key shared by EncryptDecrypt; changing it makes passwords already saved in the
        /// registry unreadable.
        /// </summary>
        public static int key = 0X81;

        /// <summary>
        /// Filled by IsValid from the registry and used to build every request URL.
        /// </summary>
        public string myusername;
        public string mypassword;
        public string mysite;
        public int siteid;
        public int shouldishow;
        public int isvaliduser;
        public int myuserid;
        /// <summary>
        /// Unix-second strings, produced by ConvertToUnix, that getSentItems sends as the query
        /// range.
        /// </summary>
        public string fromDate;
        public string toDate;
        public string sentTable;
        public bool isConnectionComplete = false;

        public Sentltems()
        {
            InitializeComponent();
        }

        /// <summary>
        /// XORs each character with key, so calling it twice restores the input; for example 'A'
        /// (0x41) becomes 0xC0 and then 0x41 again. It decodes the saved password, and a null input
        /// throws on Length.
        /// </summary>
        public static String EncryptDecrypt(String textToEncrypt)
        {

            StringBuilder inSb = new StringBuilder(textToEncrypt);
            StringBuilder outSb = new StringBuilder(textToEncrypt.Length);
            char c;
            for (int i = 0; i < textToEncrypt.Length; i++)
            {
                c = inSb[i];
                c = (char)(c ^ key);
                outSb.Append(c);
            }
            return outSb.ToString();
        }

        /// <summary>
        /// Seconds from 1970-01-01, ignoring the DateTime's Kind, rounded up to a whole second; for
        /// example 1970-01-01 00:00:01.2 gives 1.2, which becomes "2".
        /// </summary>
        public string ConvertToUnix(DateTime time)
        {
            var timestamp = time - new DateTime(1970, 1, 1);
            var result = timestamp.TotalSeconds;
            result = Math.Ceiling(result);
            string stamp = result.ToString();
            return stamp;
        }

        /// <summary>
        /// The epoch here has Unspecified kind, which ToLocalTime treats as UTC, so server Unix
        /// times are shown in the machine's local time.
        /// </summary>
        public DateTime todatetime(Double unix)
        {
            DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return dtDateTime.AddSeconds(unix).ToLocalTime();
        }

        /// <summary>
        /// True only when a login is stored and the balance endpoint answers with text starting
        /// "Your balance is". A wrong password, any other text, the "error" from apicall or an
        /// exception all give false.
        /// </summary>
        public bool IsValid()
        {
            RegistryKey rk = Registry.CurrentUser;
            // Opened writable so the plugin's subkey can be created on first use. CreateSubKey
            // returns the existing key if it is already there.
            rk = rk.OpenSubKey("Software", true);
            rk.CreateSubKey("SendSMSPlugIn");
            rk = rk.OpenSubKey("SendSMSPlugIn", true);
            // An empty subkey means no account has been saved yet.
            if (rk.ValueCount != 0)
            {
                myusername = rk.GetValue("Username").ToString();
                // The password is stored XOR-encoded, and this decodes it before it is URL-encoded
                // into the request.
                mypassword = EncryptDecrypt(rk.GetValue("Password", "").ToString());
                mysite = rk.GetValue("SiteName", "").ToString();

                try
                {
                    String returnedMessage = apicall("http://" + mysite + "/balancecheck.php?username=" + HttpUtility.UrlEncode(myusername) + "&password=" + HttpUtility.UrlEncode(mypassword));

                    if (returnedMessage.StartsWith("Your balance is"))
                    {
                        return true;
                    }
                    else if (returnedMessage.StartsWith("Wrong username or password"))
                    {
                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Lets threadConn re-invoke itself on the thread that owns the grid.
        /// </summary>
        public delegate void updatelistview();

        /// <summary>
        /// When called from the load thread, InvokeRequired is true, so the whole method runs again
        /// synchronously on the UI thread through Invoke. The validation and network calls in the
        /// else branch therefore also run on the UI thread.
        /// </summary>
        public void threadConn()
        {
            if (dataGvMessages.InvokeRequired)
            {
                Sentltems.updatelistview d = new Sentltems.updatelistview(threadConn);
                this.Invoke(d);
            }
            else
            {

                Application.DoEvents();
                DataTable myDataTable = new DataTable();
                DataColumn myDataColumn = new DataColumn("Message", Type.GetType("System.String"));
                myDataTable.Columns.Add(myDataColumn);
                myDataColumn = new DataColumn("Count", Type.GetType("System.String"));
                myDataTable.Columns.Add(myDataColumn);
                myDataColumn = new DataColumn("TimeStamp", Type.GetType("System.DateTime"));
                myDataTable.Columns.Add(myDataColumn);
                // Keeps the server's raw timestamp as text so dataGvMessages_CellClick can send it
                // back unchanged to getDlr.
                myDataColumn = new DataColumn("UnixTimeStamp", Type.GetType("System.String"));
                myDataTable.Columns.Add(myDataColumn);

                if (IsValid())
                {
                    try
                    {
                        ArrayList messageIDarray = getSentItems();
                        // Each entry is {unix time, count, message}, as arranged by getSentItems.
                        // A parse failure ends the loop silently, and the rows added before it
                        // stay.
                        foreach (object[] messageID in messageIDarray)
                        {
                            DataRow dr = myDataTable.NewRow();
                            dr[0] = messageID[2].ToString();
                            dr[1] = messageID[1].ToString();
                            dr[2] = todatetime(Convert.ToDouble(messageID[0].ToString()));
                            dr[3] = messageID[0].ToString();
                            myDataTable.Rows.Add(dr);

                        }
                    }
                    catch
                    {
                    }
                    dataGvMessages.DataSource = myDataTable;
                    // Hides the raw timestamp column. It is still read by the click handler.
                    dataGvMessages.Columns[3].Visible = false;
                    dataGvMessages.Columns[2].Width = 200;
                }
                lblwait.Visible = false;
                // The grid is shown even when validation failed, in which case it has no data
                // source.
                dataGvMessages.Visible = true;
            }
        }
       

        private void Sentltems_Load(object sender, EventArgs e)
        {
            dataGvMessages.Visible = false;
            dataGvMessages.Width = 326;
            dataGvMessages.Height = 150;
            // Adds 5.5 hours to UTC and takes the date of the result, so fromDate is midnight of
            // that shifted day and toDate is the current UTC instant.
            DateTime now = DateTime.UtcNow.AddHours(5.5).Date;
            sentTable = "sent-" + now.Month.ToString() + "-" + now.Year;
            fromDate = ConvertToUnix(now);
            toDate = ConvertToUnix(System.DateTime.UtcNow);
            lblwait.Visible = true;
            Thread.MemoryBarrier();
            Thread t = new Thread(new ThreadStart(threadConn));
            // A background thread does not keep the process alive after the form closes.
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Returns the response body, or the literal "error" on any failure, which getSentItems and
        /// getDlr treat as no data. A configured proxy is set as the process-wide default, so it
        /// also applies to later requests.
        /// </summary>
        public string apicall(string url)
        {
            if (Account_Settings.proxyserver != "")
            {
                WebProxy proxyObject = new WebProxy(Account_Settings.proxyserver + ":" + Account_Settings.proxyport);
                proxyObject.Credentials = new NetworkCredential(Account_Settings.proxyusername ?? "", Account_Settings.proxypassword ?? "");
                WebRequest.DefaultWebProxy = proxyObject;
            }
            HttpWebRequest oRequest = (HttpWebRequest)HttpWebRequest.Create(url);


            try
            {
                using HttpWebResponse oResponse = (HttpWebResponse)oRequest.GetResponse();
                using System.IO.StreamReader sr = new System.IO.StreamReader(oResponse.GetResponseStream());
                string strReturned = sr.ReadToEnd();
                sr.Close();
                return strReturned;
            }
            catch
            {
                return "error";
            }
        }

        public ArrayList getSentItems()
        {
            ArrayList wholeMessage = new ArrayList();
            string ret_msg;
            ret_msg = apicall("http://" + mysite + "/apis/fetchsentexcel.php?username=" + HttpUtility.UrlEncode(myusername) +
                "&password=" + HttpUtility.UrlEncode(mypassword) +
                "&fromdate=" + fromDate + "&todate=" + toDate);
            ret_msg = ret_msg.Trim();
            if (ret_msg != "error" && ret_msg != "")
            {
                // The response was trimmed first, so a trailing newline does not produce an empty
                // last line.
                string[] strings = ret_msg.Split('\n');
                for (int x = 0; x < strings.Length; x++)
                {
                    string[] values = strings[x].Split(',');
                    // Only the first two comma fields, time and count, are fixed. Any further
                    // fields are joined back with commas so a message containing commas survives;
                    // for example "1700000000,2,hi, there" gives {"1700000000","2","hi, there"}.
                    if (values.Length > 3)
                    {
                        string[] valuesnew = { values[0], values[1], "" };
                        for (int y = 2; y < values.Length; y++)
                        {
                            valuesnew[2] += values[y] + ",";
                        }
                        // Removes only the comma appended after the last piece. A line with a
                        // trailing comma, such as "t,c,a,b,", ends with an empty field and so
                        // keeps its own comma: "a,b,".
                        if (valuesnew[2][valuesnew[2].Length - 1] == ',')
                            valuesnew[2] = valuesnew[2].Substring(0, valuesnew[2].Length - 1);
                        wholeMessage.Add(valuesnew);
                    }
                    else
                        wholeMessage.Add(values);
                }
            }
            return wholeMessage;
        }

        /// <summary>
        /// Runs validation and the query synchronously on the UI thread. The range runs from
        /// midnight of the From date to midnight of the To date.
        /// </summary>
        private void Search_Click(object sender, EventArgs e)
        {
            // Collapses the delivery-report grid until a message row is clicked.
            dataGvSentItems.Width = 0;
            dataGvSentItems.Height = 0;

            DateTime now = DateTime.UtcNow;
            sentTable = "sent-" + now.Month.ToString() + "-" + now.Year;
            DateTime selectedFromDate = dateTimeFrom.Value.Date;
            DateTime selectedToDate = dateTimeTo.Value.Date;
            fromDate = ConvertToUnix(selectedFromDate);
            toDate = ConvertToUnix(selectedToDate);
            // Both dates must fall in the current UTC month and year, otherwise the search stops
            // before any request.
            if (!(selectedFromDate.Month == now.Month && selectedFromDate.Year == now.Year && selectedToDate.Month == now.Month && selectedToDate.Year == now.Year))
            {
                MessageBox.Show("Select a date in current month and year");
                return;
            }
            DataTable myDataTable = new DataTable();
            DataColumn myDataColumn = new DataColumn("Message", Type.GetType("System.String"));
            myDataTable.Columns.Add(myDataColumn);
            myDataColumn = new DataColumn("Count", Type.GetType("System.String"));
            myDataTable.Columns.Add(myDataColumn);
            myDataColumn = new DataColumn("TimeStamp", Type.GetType("System.DateTime"));
            myDataTable.Columns.Add(myDataColumn);
            myDataColumn = new DataColumn("UnixTimeStamp", Type.GetType("System.String"));
            myDataTable.Columns.Add(myDataColumn);

            if (IsValid())
            {
                try
                {
                    ArrayList messageIDarray = getSentItems();
                    if (messageIDarray.Count > 0)
                    {
                        foreach (object[] messageID in messageIDarray)
                        {
                            DataRow dr = myDataTable.NewRow();
                            dr[0] = messageID[2].ToString();
                            dr[1] = messageID[1].ToString();
                            dr[2] = todatetime(Convert.ToDouble(messageID[0].ToString()));
                            dr[3] = messageID[0].ToString();
                            myDataTable.Rows.Add(dr);

                        }
                    }
                }
                catch
                {
                }
            }

            dataGvMessages.DataSource = myDataTable;
            dataGvMessages.Columns[3].Visible = false;
        }



        /// <summary>
        /// The delivery grid is resized only once it has rows, so it stays collapsed otherwise; for
        /// example a form 600 wide makes the grids 450 wide.
        /// </summary>
        private void Sentltems_SizeChanged(object sender, EventArgs e)
        {
            if (dataGvSentItems.Rows.Count != 0)
            {
                dataGvSentItems.Width = this.Width - 150;
                dataGvSentItems.Height = this.Height - 400;
            }
            dataGvMessages.Width = this.Width - 150;
            dataGvMessages.Height = 150;
        }

        /// <summary>
        /// Returns one string array per response line, split on every comma with no rejoining. The
        /// click handler reads fields 0 and 2.
        /// </summary>
        public ArrayList getDlr(String timestamp)
        {
            ArrayList wholeMessage = new ArrayList();
            string ret_msg;
            ret_msg = apicall("http://" + mysite + "/apis/fetchdlrexcel.php?username=" + HttpUtility.UrlEncode(myusername) +
                "&password=" + HttpUtility.UrlEncode(mypassword) +
                "&timestamp=" + timestamp);
            ret_msg = ret_msg.Trim();
            if (ret_msg != "error" && ret_msg != "")
            {
                string[] strings = ret_msg.Split('\n');
                for (int x = 0; x < strings.Length; x++)
                {
                    string[] values = strings[x].Split(',');
                    wholeMessage.Add(values);
                }
            }
            return wholeMessage;
        }

        private void dataGvMessages_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Skips the header row (-1) and the last row, which with the grid's default settings
            // is the empty new-row line.
            if (e.RowIndex != -1 && e.RowIndex != dataGvMessages.Rows.Count - 1)
            {
                dataGvSentItems.Width = dataGvMessages.Width;
                dataGvSentItems.Height = dataGvMessages.Height;
                string timestamp = dataGvMessages.Rows[e.RowIndex].Cells[3].Value.ToString();
                DataTable myDataTable = new DataTable();
                DataColumn myDataColumn = new DataColumn("Number", Type.GetType("System.String"));
                myDataTable.Columns.Add(myDataColumn);
                myDataColumn = new DataColumn("TimeStamp", Type.GetType("System.String"));
                myDataTable.Columns.Add(myDataColumn);
                myDataColumn = new DataColumn("Status", Type.GetType("System.String"));
                myDataTable.Columns.Add(myDataColumn);
                ArrayList dlrmessages = getDlr(timestamp);
                try
                {
                    if (dlrmessages.Count > 0)
                    {
                        foreach (object[] dlrmessage in dlrmessages)
                        {
                            DataRow dr = myDataTable.NewRow();
                            dr[0] = dlrmessage[0].ToString();
                            // Every report row shows the message's send time from the clicked row,
                            // not a separate time for each number.
                            dr[1] = todatetime(Convert.ToDouble(timestamp));
                            dr[2] = dlrmessage[2].ToString();

                            myDataTable.Rows.Add(dr);
                        }
                    }
                }
                catch { }

                dataGvSentItems.DataSource = myDataTable;
                dataGvSentItems.Columns[1].Width = 150;
                // Grows the form when it is too short for both grids; for example height 376 with
                // a 150-high grid gives 376 < 560, so the height becomes 526.
                if (this.Height < 410 + dataGvSentItems.Height) this.Height = this.Height + dataGvSentItems.Height;
                
            }
        }
    }
}
