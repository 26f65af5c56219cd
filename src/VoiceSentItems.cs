/*
 * Shows a user's voice sent items and, on a row click, the delivery report for that item, both
 * fetched from a web API on a site read from the registry. On load and on Search, credentials are
 * read from the registry, checked with a balance request, then used to fetch sent items for a date
 * range whose bounds sit in the from and to fields. The hidden fourth grid column holds each
 * item's id, which a cell click passes to getDlr. Every request goes through apicall, which
 * returns the body text or "error", and the list methods split that text into rows of
 * "***"-separated fields.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.Globalization;
using System.IO;
using System.Net;
using System.Collections;
using System.Web.UI;
using Microsoft.Win32;
using System.Threading;

namespace ExcelSms_2007Plugin
{
	/// <summary>
	/// Screen for showing Voic sent items
	/// </summary>
    public partial class VoiceSentItems : Form
    {
        public int UserId;
        public delegate void updatelistview();
        /// <summary>
        /// Shared XOR key for EncryptDecrypt; changing it means stored passwords no longer come
        /// back as the same text.
        /// </summary>
        public static int key = 129;
        /// <summary>
        /// The account values are filled from the registry by the load and Search handlers, and
        /// every request URL is built from them, so they must be set before any API method is
        /// called.
        /// </summary>
        public string myusername;
        public string mypassword;
        public string mysite;
        public DateTime fromDate;
        public DateTime toDate;

        /// <summary>
        /// The date bounds are sent as text to the SentItems request; connThread fills them from
        /// the previous day's window and btnSearch from the date pickers.
        /// </summary>
        public string from;
        public string to;

        //initializes the compoent.
        public VoiceSentItems()
        {
            InitializeComponent();
        }

        //reterieve password fro application.
        public static string EncryptDecrypt(string textToEncrypt)
        {
            // XORs each character with key, so the same call both scrambles and restores text. For
            // example 'A' (65) ^ 129 gives 192, and 192 ^ 129 gives 65 back.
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
        //Loads the sent items of the last day into the grid on the UI thread.
        public void connThread()
        {
            // Run from a worker thread, the method calls itself again through the UI thread with
            // Invoke. Its whole body, network calls included, then runs on the UI thread, which is
            // needed because it touches the grids and label.
            if (dGvSentItems.InvokeRequired)
            {
                updatelistview d = connThread;
                this.Invoke(d);
            }
            else
            {

                System.Windows.Forms.Application.DoEvents();
                // "Now" is the UTC time plus 5.5 hours. The window runs from one day before that
                // to that moment.
                DateTime CurrDate = System.DateTime.UtcNow.AddHours(5.5);
                System.Globalization.DateTimeFormatInfo d = new System.Globalization.DateTimeFormatInfo();
                d.ShortDatePattern = "dd/MM/yyyy";
                fromDate = Convert.ToDateTime(CurrDate.AddDays(-1),d);
                toDate = Convert.ToDateTime(CurrDate,d);
                // These use the DateTime's default ToString with the current culture, not the
                // dd/MM/yyyy pattern set on d.
                from = fromDate.ToString();
                to = toDate.ToString();
                DataTable dt = new DataTable();
                DataColumn col;
                col = new DataColumn("Count", Type.GetType("System.String"));
                dt.Columns.Add(col);
                col = new DataColumn("FileName", Type.GetType("System.String"));
                dt.Columns.Add(col);
                col = new DataColumn("TimeStamp", Type.GetType("System.String"));
                dt.Columns.Add(col);
                // The Id column must stay at index 3, because it is hidden below and read back by
                // index in the cell click handler.
                col = new DataColumn("Id", Type.GetType("System.String"));
                dt.Columns.Add(col);
                ArrayList al = getSentItems();
                if (al.Count > 0)
                {
                    foreach (string[] m in al)
                    {
                        DataRow row = dt.NewRow();
                        row[0] = m[0].ToString();
                        row[1] = m[1].ToString();
                        row[2] = m[2].ToString();
                        row[3] = m[3].ToString();
                        dt.Rows.Add(row);
                    }
                }
                dGvSentItems.DataSource = dt;
                // Hiding the id column keeps it in the bound table, so a clicked row's id is still
                // readable.
                dGvSentItems.Columns[3].Visible = false;
                lblwait.Visible = false;
                dGvSentItems.Visible = true;
            }     
        }
        //Load the screen front end to account setting
        private void VoiceSentItems_Load(object sender, EventArgs e)
        {
            Microsoft.Win32.RegistryKey k;
            k = Microsoft.Win32.Registry.CurrentUser;
            // CreateSubKey makes sure the subkey exists, so the OpenSubKey that follows gets a key
            // rather than null. An empty key, meaning no saved values, closes the form.
            k = k.OpenSubKey("Software", true);
            k.CreateSubKey("SendSMSPlugInVoice");
            k = k.OpenSubKey("SendSMSPlugInVoice", true);
            if (k.ValueCount != 0)
            {
                myusername = k.GetValue("Username").ToString();
                // The stored password is XOR-scrambled and is restored here with EncryptDecrypt.
                mypassword = EncryptDecrypt(k.GetValue("Password", "").ToString());
                mysite = k.GetValue("SiteName", "").ToString();
                if (isvalid())
                {
                    dGvSentItems.Visible = false;
                    lblwait.Visible = true;
                    dGvSentItems.Width = 500;
                    dGvSentItems.Height = 150;
                    // The grid is hidden and the wait label is shown while the thread starts.
                    // connThread switches them back once it has bound the results.
                    Thread myThread = new Thread(new ThreadStart(connThread));
                    myThread.Start();
                }
                else
                {
                    MessageBox.Show("Please enter correct information in Account Settings");
                    this.Close();
                }
            }
            else
            {
                MessageBox.Show("Please fill Account Settings");
                this.Close();
            }
        }
        //Resize the fucntion on change size event.
        private void VoiceSentItems_SizeChanged(object sender, EventArgs e)
        {
            // The report grid is only resized once it has rows. For example, a form 699 wide gives
            // the grids a width of 549.
            if (dGvDlr.Rows.Count != 0)
            {
                dGvDlr.Width = this.Width - 150;
                dGvDlr.Height = this.Height - 400;
            }
            dGvSentItems.Width = this.Width - 150;
            dGvSentItems.Height = 150;
        }
        //invokes the API call for the report
        public ArrayList getDlr(int id)
        {
            #region Overview
            //User         : username is registered user name on site
            //Password     : password is current password of user for login
            //RequestType  : Use getDlr as requesttype for running this option.
            //Id           : Is id of sent item.
            //Output       : 
            //                 Tosentid     ***   :id of the sent entry.
            //                 Number       ***   :number to which message is sent
            //                 Time         ***   :scheduled time of the message
            //                 Status       ***   :Status of the message whether it is delevered or not or have error in it.
            //                 Credits      ***   :Credits used by the message.

            #endregion
            string[] st = { "***" };
            ArrayList rows = new ArrayList();
            string url;
            // The id comes from the clicked sent item's hidden column, and the credentials are
            // URL-encoded before being put in the query string.
            url = "http://" + mysite + "/excelapi.aspx?username=" + HttpUtility.UrlEncode(myusername) + "&password=" + HttpUtility.UrlEncode(mypassword) + "&requesttype=getDlr&id=" + id;
            string response = apicall(url);
            if (response != "error" && response != "")
            {

                string[] lines = response.Split('\n');
                // The loop stops one short of the split result, so the piece after the final
                // newline is dropped. For example "a***b\nc***d\n" splits into three pieces and
                // gives two rows.
                for (int i = 0; i < lines.Length - 1; i++)
                {
                    string[] item = lines[i].Split(st, StringSplitOptions.None);
                    rows.Add(item);
                }
            }
            return rows;
        }
        //On cell click detailed infomration is shown.
        private void dGvSentItems_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Skips the header row (-1) and the grid's last row, which under the default add-row
            // setting is the empty new-row.
            if (!(e.RowIndex == -1 || e.RowIndex == dGvSentItems.Rows.Count - 1))
            {
                DataTable dt = new DataTable();
                DataColumn col;
                col = new DataColumn("Tosentid", Type.GetType("System.String"));
                dt.Columns.Add(col);
                col = new DataColumn("Number", Type.GetType("System.String"));
                dt.Columns.Add(col);
                col = new DataColumn("Time", Type.GetType("System.String"));
                dt.Columns.Add(col);
                col = new DataColumn("Status", Type.GetType("System.String"));
                dt.Columns.Add(col);
                col = new DataColumn("Credits", Type.GetType("System.String"));
                dt.Columns.Add(col);
                dGvDlr.Width = dGvSentItems.Width;
                dGvDlr.Height = dGvSentItems.Height;
                // Reads the item id from the hidden column 3 that the sent-items loaders fill.
                int ids = Convert.ToInt32(dGvSentItems.Rows[e.RowIndex].Cells[3].Value);
                ArrayList al = getDlr(ids);
                if (al.Count > 0)
                {
                    // Each report line must have at least five fields, in the order Tosentid,
                    // Number, Time, Status, Credits.
                    foreach (string[] m in al)
                    {
                        DataRow row = dt.NewRow();
                        row[0] = m[0].ToString();
                        row[1] = m[1].ToString();
                        // A time with exactly this text is shown as an empty cell.
                        if (m[2].ToString() == "1/1/1753 12:00:00 AM")
                            row[2] = "";
                        else
                            row[2] = m[2].ToString();
                        row[3] = m[3].ToString();
                        row[4] = m[4].ToString();
                        dt.Rows.Add(row);
                    }
                }
                dGvDlr.DataSource = dt;
                // Grows the form so the report grid fits. For example a height of 462 with a
                // 150-high grid is below 560, so the form becomes 612 high.
                if((this.Height<410+dGvDlr.Height))
                    this.Height =this.Height+ dGvDlr.Height;
            }
        }
        //Helper function to call the API.
        public string apicall(string url)
        {
            // When a proxy server is configured, it is set as the process-wide default proxy, so
            // later requests also use it until it is replaced.
            if (Account_Settings.proxyserver != "")
            {
                WebProxy pr = new WebProxy(Account_Settings.proxyserver + ":" + Account_Settings.proxyport);
                pr.Credentials = new NetworkCredential(Account_Settings.proxyusername ?? "", Account_Settings.proxypassword ?? "");
                WebRequest.DefaultWebProxy = pr;
            }
            // Any failure in the request or the read returns the text "error". Callers test for
            // that text and for an empty body instead of catching exceptions.
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
            try
            {
                using HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                using StreamReader sr = new StreamReader(webResponse.GetResponseStream());
                string response = sr.ReadToEnd();
                sr.Close();
                return response;
            }
            catch
            {
                return "error";
            }
        }
        //Invokes the API call for sent item.
        public ArrayList getSentItems()
        {
            #region Overview
            //User         : username is registered user name on site
            //Password     : password is current password of user for login
            //RequestType  : Use SentItems as requesttype.
            //FromDate     : Is the start time of Sent Items which usally represent the recent time interval
            //ToDate       : Is the end time of Sent Items which usaly represent the current time.
            //Output       : 
            //               Count       ***  :The Message count of the message.
            //               FileName    ***  :The file name for the operation .
            //               TimeStamp   ***  :The date and time of the message sent.
            //               Id          ***  :The unique delivery id which is used in report API to identfy the message.
            //               Status      ***  :Status of the message that is sent.
            #endregion
            ArrayList rows = new ArrayList();
            string url;

            // The from and to strings go into the URL without encoding, in whatever text form
            // their setter produced.
            url = "http://" + mysite + "/excelapi.aspx?username=" + HttpUtility.UrlEncode(myusername) + "&password=" + HttpUtility.UrlEncode(mypassword) + "&requesttype=SentItems&fromdate=" + from + "&todate=" + to;
            string response = apicall(url);
            if (response != "error" && response != "")
            {
                string[] st = { "***" };
                string[] lines = response.Split('\n');
                // Same parsing as getDlr: the piece after the last newline is dropped. Each row
                // should carry Count, FileName, TimeStamp and Id as its first four fields.
                for (int i = 0; i < lines.Length - 1; i++)
                {
                    string[] item = lines[i].Split(st, StringSplitOptions.None);
                    rows.Add(item);
                }
            }
            return rows;
        }
        //Check the request to API is valid or not.
        public bool isvalid()
        {
            try
            {
                string response;
                string url;
                // The balance request is used as the credential check: a numeric reply of zero or
                // more counts as valid. For example "25" gives true, while "-1", "error" or any
                // text that is not a number gives false through the parse or the catch.
                url = "http://" + mysite + "/excelapi.aspx?requesttype=balance&username=" + HttpUtility.UrlEncode(myusername) + "&password=" + HttpUtility.UrlEncode(mypassword);
                response = apicall(url);
                return Convert.ToInt32(response) > -1;
            }
            catch
            {
                return false;
            }
        }
        //search button on the page
        private void btnSearch_Click(object sender, EventArgs e)
        {
            Microsoft.Win32.RegistryKey k;
            k = Registry.CurrentUser;
            k = k.OpenSubKey("Software", true);
            k.CreateSubKey("SendSMSPlugInVoice");
            k = k.OpenSubKey("SendSMSPlugInVoice", true);
            if (k.ValueCount != 0)
            {
                myusername = k.GetValue("Username").ToString();
                mypassword = EncryptDecrypt(k.GetValue("Password", "").ToString());
                mysite = k.GetValue("SiteName", "").ToString();
                dGvDlr.Width = 0;
                dGvDlr.Height = 0;
                dGvSentItems.Width = 500;
                dGvSentItems.Height = 150;
                // The date bounds come from the pickers' displayed text, which overrides the
                // one-day window set at load.
                from = dtpFrom.Text;
                to = dtpTo.Text;
                // The table is built before the check, so a failed check still leaves an empty
                // table with these columns to bind.
                DataTable dt = new DataTable();
                DataColumn col;
                col = new DataColumn("Count", Type.GetType("System.String"));
                dt.Columns.Add(col);
                col = new DataColumn("FileName", Type.GetType("System.String"));
                dt.Columns.Add(col);
                col = new DataColumn("TimeStamp", Type.GetType("System.String"));
                dt.Columns.Add(col);
                col = new DataColumn("Id", Type.GetType("System.String"));
                dt.Columns.Add(col);
                if (isvalid())
                {
                    ArrayList al = getSentItems();
                    if (al.Count > 0)
                    {
                        foreach (string[] m in al)
                        {
                            DataRow row = dt.NewRow();
                            row[0] = m[0].ToString();
                            row[1] = m[1].ToString();
                            row[2] = m[2].ToString();
                            row[3] = m[3].ToString();
                            dt.Rows.Add(row);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("please fill correct informtaion in account settings");
                    this.Close();
                }
                // Column 3, the Id column, is hidden again after each rebind, since binding a new
                // table restores it.
                dGvSentItems.DataSource = dt;
                dGvSentItems.Columns[3].Visible = false;
            }
            else
            {
                MessageBox.Show("Please Fill Account information in Account Settings");
                this.Close();
            }
        }
    }
}
