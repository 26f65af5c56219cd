/*
 * Sends SMS messages from an Excel add-in. sendMessageApi reads mobile numbers from one column of
 * the active sheet over a row range and checks each against a ten-digit pattern. It builds either
 * one shared message or one message per row with #field placeholders filled in, and asks the user
 * to confirm. It then passes an 18-item ArrayList, in a fixed order, to SendMessageByAPI on a new
 * thread, which posts each entry to the gateway's pushexcel.php through HttpPost. Each HTTP helper
 * first copies the Account_Settings proxy, if one is set, into WebRequest.DefaultWebProxy.
 * Progress and outcomes go back to the caller as plain status strings through the two delegates.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Microsoft.Office.Core;
using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using System.Collections;
using System.Net;
using System.Data.OleDb;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.IO;
using System.Threading;
using System.Web;


namespace ExcelSms_2007Plugin
{ 
    /// <summary>
    /// Receives every status string from sending: per-entry lines such as "Sent to: ...", and
    /// keywords like "novalidnumbers", "nobalance", "messagesent" and "messagescheduled".
    /// </summary>
    public delegate void ResultDelegate(string msg);
    /// <summary>
    /// Called once before the worker thread starts, with the number of entries that will be posted.
    /// </summary>
    public delegate void ProgressStart(int maximumValue);

    public partial class ThisAddIn
    {
         Microsoft.Office.Core.CommandBar cb = null;
         Microsoft.Office.Core.CommandBarButton buttoneRight = null;
         /// <summary>
         /// String flags, "0" or "1", reset by SendMessageByAPI at the start of each run; they
         /// choose the final status keyword.
         /// </summary>
         public string MsgDisplay = "0";
         public string MsgSchedule = "0";
        System.Windows.Forms.Label lblSentWarning = null;
        
        public ArrayList ar = new ArrayList();
        public int  mycheckval;
        public string samplemessage = string.Empty;
        /// <summary>
        /// Shared with getNumbers and GetDynamicDet, which each overwrite these with the active
        /// sheet and the last cell read.
        /// </summary>
        public Excel.Worksheet mysheet = null;
        public Excel.Range myrange = null;
        public int countval = 0;
        /// <summary>
        /// Reset on each sendMessageApi call; in the plain-message path it counts the numbers that
        /// pass validation.
        /// </summary>
        private int Validcount =0;
     
       private object missing = Type.Missing;


        #region Internal startup code

        /// <summary>
        /// Runs when the add-in's Startup event fires, which InternalStartup hooks up.
        /// </summary>
        void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            // the folder of the sender-ID cache files that Compose and SenderId read and write
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Excel_Application"));
            // Loads the proxy values that the HTTP helpers below read before each request.
            Account_Settings.LoadProxy();
        }

        /// <summary>
        /// Makes the context-menu button visible only when the right-clicked sheet is the active
        /// one.
        /// </summary>
        private void app_SheetBeforeRightClick(object Sh, Excel.Range Target, ref bool Cancel)
        {
            Excel.Worksheet sheet = Application.ActiveSheet as Excel.Worksheet;

            // Check if the selected sheet is the one we want to act upon
            if (sheet == Sh)
            {
                // Show the button in the context menu
                buttoneRight.Visible = true;
            }

         }

        void button_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault) {

            var objSel = Globals.ThisAddIn.Application.Selection;
            MessageBox.Show("Jordan test");
        }
        static int GetNumRows(ref Microsoft.Office.Tools.Excel.Worksheet worksheet)
        {
            int iRowCount = worksheet.Rows.CurrentRegion.Count; // This returns the row count properly as type int
            return iRowCount; 
        }
      

        void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
        }


        #region connect database
        public void connectDB()
        {
        }
        #endregion
        #region Send SMS
        /// <summary>
        /// recipcols is a zero-based column index and rangestart..rangeend are inclusive sheet
        /// rows. isSchedule is 0 for immediate or 1 for scheduled, and option "1" or "2" asks for
        /// unicode or flash. The method may return without any callback, for example when the range
        /// is too large or no non-blank numbers are found.
        /// </summary>
        public void sendMessageApi(string message, int recipcols, int rangestart, int rangeend, string sender, string cdmasender, string username, string password, string sitename, int isSchedule, string timestamp, string route, string option, ResultDelegate _resultCallBack, ProgressStart _setInitialProgress)
        {


            int i;
            
            int iInvalidNo = 0;
          
            Validcount = 0;

            // Maps the column index to its letter: 0 gives 'A', 2 gives 'C'. Only indexes 0 to 25
            // give a letter from A to Z.
            char recip = (char)(recipcols + 65);

            StringBuilder sb = new StringBuilder();
            StringBuilder strInvalidNumber= new StringBuilder();
            string sNverify = string.Empty;
            DialogResult dr = DialogResult.None;
            string mobile = "";
            ArrayList arrayMobile = new ArrayList();
            ArrayList arrayMobileInValid = new ArrayList();
            ArrayList arrayMessage = new ArrayList();
            ArrayList parameters = new ArrayList();
            // Row span used by the size limit below; rows 1 to 100001 give 100000, which is still
            // allowed.
            int datap= rangeend-rangestart;

            // A message with "#field" is treated as per-row. Each row gets its own text and its
            // own request, while a plain message goes to all numbers in one request.
            bool isdyn = message.Contains("#field");
            if (isdyn == false)
            {
                // getNumbers has already dropped blank cells, so the blank check below is a second
                // guard.
                ArrayList numbers = getNumbers(rangestart, rangeend, recipcols);
                iInvalidNo = 0;
                for (int x = 0; x < numbers.Count; x++)
                {
                    if (numbers[x].ToString() != "")
                    {
                        // Accepts exactly ten digits with the first from 7 to 9. For example,
                        // "9876543210" passes and is stored as "919876543210", while "98765" or
                        // "6876543210" go to the invalid list.
                        if (Regex.Match(@numbers[x].ToString(), @"^([7-9]{1})([0123456789]{1})([0-9]{8})$").Success == false)
                        {
                            strInvalidNumber.Append(numbers[x].ToString() + ",");
                            iInvalidNo++;
                        }
                        else
                        {
                            sb.Append("91");
                            sb.Append(numbers[x].ToString() + ",");
                            Validcount++;
                        }
                    }
                }
                if (sb.Length > 0)
                {
                    // Drops the trailing comma, so three valid numbers become one "91a,91b,91c"
                    // string.
                    sb = sb.Remove(sb.Length - 1, 1);
                }

                // Only a non-empty list is added, so arrayMobile holds at most one entry here and
                // SendMessageByAPI makes at most one request.
                if (strInvalidNumber.ToString().Trim() != "")
                    arrayMobileInValid.Add(strInvalidNumber);

                if (sb.ToString().Trim() != "")
                    arrayMobile.Add(sb);

                // The order of the items added below is the contract with SendMessageByAPI, which
                // reads them by index. Index 15 is the valid count, 16 the invalid count, and 17
                // says whether the message is per-row.
                arrayMessage.Add(message);
                parameters.Add(arrayMobile);
                parameters.Add(arrayMessage);
                parameters.Add(arrayMobileInValid);
                parameters.Add(route);
                parameters.Add(isSchedule);
                parameters.Add(option);
                parameters.Add(sNverify);
                parameters.Add(sitename);
                parameters.Add(username);
                parameters.Add(password);
                parameters.Add(sender);
                parameters.Add(cdmasender);
                parameters.Add(timestamp);
                parameters.Add(_resultCallBack);
                parameters.Add(_setInitialProgress);
                parameters.Add(Validcount);
                parameters.Add(iInvalidNo);
                parameters.Add(false);
            }
            else
            {
                Validcount = 0;
                for (i = rangestart; i <= rangeend; i++)
                {
                    // Each row is read from whatever sheet is active at that moment, through the
                    // shared mysheet and myrange fields.
                    mysheet = (Excel.Worksheet)Globals.ThisAddIn.Application.ActiveSheet;
                    myrange = mysheet.get_Range(recip + i.ToString(), recip + i.ToString());
                    mobile = myrange.Text.ToString();
                    string msg = message;
                    if (mobile != "")
                    {
                        if (Regex.Match(@mobile, @"^([7-9]{1})([0123456789]{1})([0-9]{8})$").Success == false)
                        {
                            arrayMobileInValid.Add(mobile);
                            strInvalidNumber.Append(mobile + ",");
                        }
                        else
                        {
                            // Replaces placeholders #fieldA# through #fieldZ# (char codes 65 to
                            // 90) with the displayed text of that column in the same row. For
                            // example, "Hi #fieldB#" on row 4 takes the text of cell B4.
                            int column = 65;
                            while (column < 91)
                            {
                                msg = msg.Replace("#field" + (char)column + "#", mysheet.get_Range("" + (char)column + i, "" + (char)column + i).Text.ToString());
                                column++;
                            }
                            // arrayMessage and arrayMobile grow together, one entry per valid row,
                            // so the same index pairs a number with its own message.
                            arrayMessage.Add(msg);
                            mobile = "91" + mobile;
                            sb.Append("91");
                            sb.Append(mobile + ",");
                            arrayMobile.Add(mobile);
                        }

                    }

                }

                // In the per-row path the valid count is simply the number of collected entries.
                Validcount = arrayMobile.Count;
                parameters.Add(arrayMobile);
                parameters.Add(arrayMessage);
                parameters.Add(arrayMobileInValid);
                parameters.Add(route);
                parameters.Add(isSchedule);
                parameters.Add(option);
                parameters.Add(sNverify);
                parameters.Add(sitename);
                parameters.Add(username);
                parameters.Add(password);
                parameters.Add(sender);
                parameters.Add(cdmasender);
                parameters.Add(timestamp);
                parameters.Add(_resultCallBack);
                parameters.Add(_setInitialProgress);
                parameters.Add(arrayMobile.Count);
                parameters.Add(arrayMobileInValid.Count);
                parameters.Add(true);

            }

            // The size limit is checked after the cells have been read, and exceeding it ends the
            // call with no callback.
            if (datap > 100000)
            {
                if (MessageBox.Show("Not to allow greater than 100000 numbers", "Warning ", MessageBoxButtons.OK) == DialogResult.OK)
                {
                    return;
                }
            }
            // With only valid numbers, the user confirms with OK or Cancel after seeing the first
            // message. Cancel reports "novalidnumbers".
            if ((int)parameters[15] > 0 && (int)parameters[16] == 0)
            {
                dr = MessageBox.Show("Sample Message : " + arrayMessage[0].ToString() + "\n\nDo you want to continue? \n\n", "Warning ", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {

                    // Sizes the progress display before the thread starts, so the count matches
                    // the number of requests the worker will make.
                    _setInitialProgress.Invoke(arrayMobile.Count);
                    ParameterizedThreadStart method = new ParameterizedThreadStart(SendMessageByAPI);
                    Thread objThread = new Thread(method);
                    objThread.Start(parameters);
                }
                else
                {
                    _resultCallBack.Invoke("novalidnumbers");
                    return;
                }
            }
            // When some numbers are invalid, the prompt shows both counts. With no valid numbers
            // only an OK box appears, so dr is never Yes and "novalidnumbers" is reported. If
            // there are neither valid nor invalid numbers, neither branch runs.
            if ((int)parameters[16] > 0)
            {
                if ((int)parameters[15] > 0)
                    dr = MessageBox.Show("Sample Message : " + arrayMessage[0].ToString() + "\n\nNo.Of Valid Numbers : " + (int)parameters[15] + "\nNo  Of Invalid Numbers : " + (int)parameters[16] + "\n\n\nDo u want to continue?", "Warning ", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                else
                    dr = MessageBox.Show("There are no valid numbers to send", "Warning ", MessageBoxButtons.OK, MessageBoxIcon.Information);

                if (dr == DialogResult.Yes)
                {
                    _setInitialProgress.Invoke(arrayMobile.Count);
                    ParameterizedThreadStart method = new ParameterizedThreadStart(SendMessageByAPI);
                    Thread objThread = new Thread(method);
                    objThread.Start(parameters);
                }
                else
                {
                    _resultCallBack.Invoke("novalidnumbers");
                }
            }

        }



        #region API SEND

        /// <summary>
        /// Runs on the worker thread started by sendMessageApi, with the ArrayList built there. It
        /// makes one POST per arrayMobile entry and reports each outcome, then a final keyword,
        /// through the delegate at index 13.
        /// </summary>
        public void SendMessageByAPI(object objParameterArray)
        {

            ArrayList pam = (ArrayList)objParameterArray;
            ArrayList arrayMobile = (ArrayList)pam[0];
            ArrayList arrayMessage = (ArrayList)pam[1];
            ArrayList arrayMobileInValid = (ArrayList)pam[2];

            string priority = (string)pam[3];
            int isSchedule = (int)pam[4];
            string option = (string)pam[5];
            string sitename = (string)pam[7];
            string username = (string)pam[8];
            string password = (string)pam[9];
            string sendername = (string)pam[10];

            string sendercdma = (string)pam[11];
            // Index 12 is the timestamp from sendMessageApi; it is sent only for scheduled
            // messages.
            string sendvalue = (string)pam[12];
            ResultDelegate _resultCallBack4Thread = (ResultDelegate)pam[13];

            string msgsend = "";
            MsgDisplay = "0";
            MsgSchedule = "0";
            try
            {
                for (int i = 0; i <= arrayMobile.Count - 1; i++)
                {
                    string to = arrayMobile[i].ToString();
                    string message = arrayMessage[i].ToString();
                    string url = "http://" + sitename + "/pushexcel.php";

                    // Username, password and message are URL-encoded. The sender fields and the
                    // number list go into the form body as they are.
                    StringBuilder strAPI = new StringBuilder("username=" + HttpUtility.UrlEncode(username) + "&password=" + HttpUtility.UrlEncode(password) + "&sender=" + sendername + "&cdmasender=" + sendercdma + "&to=" + to + "&message=" + HttpUtility.UrlEncode(message));

                    strAPI = strAPI.Append("&priority=" + priority);
                    // The unicode and flash options only apply to immediate sends. A scheduled
                    // send adds shtime instead and ignores option.
                    if (isSchedule == 0)
                    {
                        if (option == "0")
                        {
                        }
                        else if (option == "1")
                            strAPI = strAPI.Append("&unicode=1");
                        else if (option == "2")
                            strAPI = strAPI.Append("&flash=1");
                    }
                    else
                    {
                        strAPI = strAPI.Append("&shtime=" + sendvalue);
                    }

                    // HttpPost returns "0" after a request or response error, which does not start
                    // with "Trackid" and so ends the loop through the branch below.
                    string sresult = HttpPost(url, strAPI.ToString());

                    // The response text is compared exactly; a match stops all remaining entries
                    // and reports "nobalance".
                    if (sresult == "Please add more credits to your account.")
                    {
                        _resultCallBack4Thread.Invoke("nobalance");
                        return;
                    }
                    else if (!sresult.StartsWith("Trackid"))
                    {
                        MessageBox.Show(sresult);
                        lblSentWarning.Text = "";
                        return;
                    }

                    if (sresult != "0")
                    {
                        // In the plain-message path the joined number list is replaced by the
                        // count, so the status reads "Sent to: 25 numbers ..." rather than the
                        // whole list.
                        if ((bool)pam[17] == false)
                            to = pam[15].ToString() + " numbers";

                        switch (isSchedule)
                        {
                            case 0:
                                msgsend = "Sent to: " + to + " Message: " + message;
                                MsgDisplay = "1";
                                break;
                            case 1:
                                msgsend = "Scheduled to: " + to + " Message: " + message;
                                MsgSchedule = "1";
                                break;
                        }


                    }
                    else
                    {


                        switch (isSchedule)
                        {
                            case 0:
                                msgsend = "Not to sent";
                                MsgDisplay = "0";
                                break;
                            case 1:
                                msgsend = "Not to schedule";
                                MsgSchedule = "0";
                                break;
                        }
                    }
                    _resultCallBack4Thread.Invoke(msgsend);
                }

                // Immediate takes precedence over scheduled. If neither flag was set, because the
                // list was empty or no entry succeeded, the final keyword is "nobalance".
                if (MsgDisplay == "1")
                {
                    msgsend = "messagesent";
                }
                else if (MsgSchedule == "1")
                {
                    msgsend = "messagescheduled";
                }
                else
                {
                    msgsend = "nobalance";
                }
                if (_resultCallBack4Thread != null)
                {
                    _resultCallBack4Thread.Invoke(msgsend);
                }
            }
            catch (Exception ex)
            {
                // Any exception in the loop, including a failing callback, is turned into one
                // "failed to send SMS" status carrying the exception text.
                _resultCallBack4Thread.Invoke("failed to send SMS " + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Posts strPost as a form body and returns the raw response. It returns the exception
        /// message if writing the body fails, and "false" for any other failure.
        /// </summary>
        public string ApiPost(string url, string strPost)
        {
            string strOutput = "";
            try
            {
                StreamWriter myWriter = null;
                // use the configured proxy, if any, for all web requests
                if (Account_Settings.proxyserver != "")
                {
                    WebProxy proxy = new WebProxy(Account_Settings.proxyserver + ":" + Account_Settings.proxyport);
                    proxy.Credentials = new NetworkCredential(Account_Settings.proxyusername ?? "", Account_Settings.proxypassword ?? "");
                    // Sets the process-wide default proxy, so it also applies to requests made
                    // elsewhere after this call.
                    WebRequest.DefaultWebProxy = proxy;
                }

                HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(url);
                objRequest.Method = "POST";
                objRequest.ContentLength = strPost.Length;
                objRequest.ContentType = "application/x-www-form-urlencoded";
                try
                {
                    myWriter = new StreamWriter(objRequest.GetRequestStream());
                    myWriter.Write(strPost);
                }
                catch (Exception e)
                {
                    return e.Message;
                }
                finally
                {
                    if (myWriter != null)
                        myWriter.Close();
                }

                HttpWebResponse objResponse = (HttpWebResponse)objRequest.GetResponse();

                using (StreamReader sr = new StreamReader(objResponse.GetResponseStream()))
                {
                    strOutput = sr.ReadToEnd();
                    // Close and clean up the StreamReader
                    sr.Close();
                }
                return strOutput;
            }
            catch
            {
                return "false";
            }
        }
        public void Post()
        {
        }
        #region httppost
        /// <summary>
        /// Posts an already-encoded name=value&amp;... body as ASCII and returns the trimmed
        /// response text. On a WebException it shows a message box and returns "0", which callers
        /// treat as failure.
        /// </summary>
        private string HttpPost(string uri, string parameters)
        {
            // parameters: name1=value1&name2=value2	

            if (Account_Settings.proxyserver != "")
            {
                WebProxy proxy = new WebProxy(Account_Settings.proxyserver + ":" + Account_Settings.proxyport);
                proxy.Credentials = new NetworkCredential(Account_Settings.proxyusername ?? "", Account_Settings.proxypassword ?? "");
                WebRequest.DefaultWebProxy = proxy;
            }
            WebRequest webRequest = WebRequest.Create(uri);

            webRequest.ContentType = "application/x-www-form-urlencoded";

            webRequest.Method = "POST";
            // ContentLength is set from this byte array, so it matches what is written even when
            // the string holds multi-byte characters.
            byte[] bytes = Encoding.ASCII.GetBytes(parameters);

            Stream os = null;
            try
            { // send the Post

                webRequest.ContentLength = bytes.Length;   //Count bytes to send
                os = webRequest.GetRequestStream();
                os.Write(bytes, 0, bytes.Length);         //Send it
            }
            catch (WebException ex)
            {
                MessageBox.Show(ex.Message, "HttpPost: Request error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return "0";
            }
            finally
            {
                if (os != null)
                {
                    os.Close();
                }
            }

            try
            {
                // get the response
                using WebResponse webResponse = webRequest.GetResponse();
                if (webResponse == null)
                { return null; }
                using StreamReader sr = new StreamReader(webResponse.GetResponseStream());
                string sreturn = sr.ReadToEnd().Trim();
                sr.Close();
                return sreturn;
            }
            catch (WebException ex)
            {
                MessageBox.Show(ex.Message, "HttpPost: Response error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return "0";
            }
        }
        #endregion
        #region apicall

        /// <summary>
        /// Sends a GET to url and returns the raw body, or "0" on any exception. It uses the same
        /// proxy setup as the POST helpers.
        /// </summary>
        public string apicall(string url)
        {
            if (Account_Settings.proxyserver != "")
            {
                WebProxy proxy = new WebProxy(Account_Settings.proxyserver + ":" + Account_Settings.proxyport);
                proxy.Credentials = new NetworkCredential(Account_Settings.proxyusername ?? "", Account_Settings.proxypassword ?? "");
                WebRequest.DefaultWebProxy = proxy;
            }

            HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(url);
            try
            {
                HttpWebResponse objResponse = (HttpWebResponse)objRequest.GetResponse();
                StreamReader sr = new StreamReader(objResponse.GetResponseStream());
                string result = sr.ReadToEnd();
                // Close and clean up the StreamReader
                sr.Close();
                return result;
            }
            catch
            {
                return "0";
            }
        }

        #endregion

        public void preview(string message)
        {

        }
        /// <summary>
        /// Returns the displayed text of each non-blank cell in the column from start to end
        /// inclusive, in row order. The values are not validated, and the result is empty if every
        /// cell is blank.
        /// </summary>
        public ArrayList getNumbers(int start, int end, int recipcols)
        {
            int i;
            ArrayList sndnumbers = new ArrayList();
            char recip = (char)(recipcols + 65);
            for (i = start; i <= end; i++)
            {
                mysheet = (Excel.Worksheet)Globals.ThisAddIn.Application.ActiveSheet;
                myrange = mysheet.get_Range(recip + i.ToString(), recip + i.ToString());
                string send_num=myrange.Text.ToString ();
                if (myrange.Text.ToString() != "")
                    sndnumbers.Add(send_num);
            }
            return sndnumbers;
        }

        /// <summary>
        /// Builds preview tables with the same validation and #fieldA#..#fieldZ# substitution as
        /// the per-row send path. Valid numbers get the "91" prefix, invalid ones are kept as
        /// typed, both with their filled-in message, and blank cells are skipped.
        /// </summary>
        public void GetDynamicDet(int rangestart, int rangeend, int recipcols, string message, out DataTable dtValid,out DataTable dtInValid)
        {
            int i;
            string s="";
            dtValid = new DataTable();
            dtValid.Columns.Add(new DataColumn("MobileNumber", typeof(System.String)));
            dtValid.Columns.Add(new DataColumn("Message", typeof(System.String)));

            dtInValid = new DataTable();
            dtInValid.Columns.Add(new DataColumn("MobileNumber", typeof(System.String)));
            dtInValid.Columns.Add(new DataColumn("Message", typeof(System.String)));
            char recip = (char)(recipcols + 65);
            for (i = rangestart; i <= rangeend; i++)
            {
                mysheet = (Excel.Worksheet)Globals.ThisAddIn.Application.ActiveSheet;
                myrange = mysheet.get_Range(recip + i.ToString(), recip + i.ToString());
                s = myrange.Text.ToString();
                string msg = message;
                if (s != "")
                {
                    if (Regex.Match(@s, @"^([7-9]{1})([0123456789]{1})([0-9]{8})$").Success == false)
                    {
                        DataRow drin = dtInValid.NewRow();
                        drin[0] = s;
                        int column = 65;
                            while (column < 91)
                            {
                                msg = msg.Replace("#field" + (char)column + "#", mysheet.get_Range("" + (char)column + i, "" + (char)column + i).Text.ToString());
                                column++;
                            }
                        drin[1] = msg;
                        dtInValid.Rows.Add(drin);
                    }
                    else
                    {
                        DataRow dr = dtValid.NewRow();
                        int column = 65;
                        while (column < 91)
                        {
                            msg = msg.Replace("#field" + (char)column + "#", mysheet.get_Range("" + (char)column + i, "" + (char)column + i).Text.ToString());
                            column++;
                        }
                        dr[1] = msg;

                        s = "91" + s;
                        dr[0] = s;
                        dtValid.Rows.Add(dr);
                    }
                }

            }


        }
        #endregion

        #region VSTO generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            // Called from FinishInitialization before OnStartup, so both handlers are attached
            // before the Startup event is raised.
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }
        
        #endregion
    
        #endregion
    }

 }
