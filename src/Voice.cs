/*
 * Talks to an HTTP API at "/excelapi.aspx" on a caller-given site to check balances, validate
 * logins, list voice files and start voice or text calls, and uploads an audio file over FTP.
 * Phone numbers come either from a caller-built ArrayList or from Globals.ThisAddIn.getNumbers.
 * Each number is checked against a ten-digit pattern and joined with commas before sending.
 * Requests go through apicall (GET) or ApiPost (POST), and both install the Account_Settings proxy
 * as the process-wide default when one is set. The call methods turn the server's reply text into
 * integer codes: 1 accepted, 2 sent for approval, 0 no credits or bad input, -1 error, 3 nothing
 * to send.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System.Web;

namespace ExcelSms_2007Plugin
{


    internal class Voice
    {
        public string myusername;
        public int UserId;
        /// <summary>
        /// Read only by checkNeedCredits, so it must be set before that call; type 0 counts it in
        /// blocks of 30, type 1 in blocks of 500.
        /// </summary>
        public int duration;
        FtpWebRequest ftpRequest;
        FtpWebResponse ftpResponse;
        public string guid;

        /// <summary>
        /// Rounds duration up to whole blocks and multiplies by the number of recipients. For
        /// example, type 0 with duration 65 gives 65/30 = 2 plus 1 for the remainder 5, so 3; with
        /// 4 recipients that is 12. Type 1 with duration 1200 gives 2 plus 1 = 3 per recipient. A
        /// duration of 0 costs 0, and any other type returns 0.
        /// </summary>
        public long checkNeedCredits(ArrayList ar, int type)
        {
            int calculatedDuration;

            if (type == 0)
            { 
                    calculatedDuration = duration / 30;
                    if (duration % 30 != 0)
                        calculatedDuration++;



                    return (calculatedDuration * ar.Count);
                
            }
            else
            {
               if (type == 1)
                {
                        calculatedDuration = duration/500;
                        if (duration % 500 != 0)
                            calculatedDuration++;
                        return (calculatedDuration * ar.Count);
                    

                }
                else
                return 0;
            }
        }


        /// <summary>
        /// Returns the balance text parsed as a number. "Error" or "error", which apicall also
        /// returns on any failure, gives 0. Any other non-numeric reply makes Convert.ToInt64
        /// throw, and this method does not catch it.
        /// </summary>
        public long UserCredits(string username, string password, string site)
        {
            string credits = apicall("http://" + site + "/excelapi.aspx?username=" + HttpUtility.UrlEncode(username) + "&password=" + HttpUtility.UrlEncode(password) + "&requesttype=balance");
            if ((credits != "Error") && (credits != "error"))
                return Convert.ToInt64(credits);
            else return 0;

        }

        /// <summary>
        /// Reads the whole file into memory, then sends it in one FTP upload under newfilename.
        /// Returns the server's status description, or the full WebException text, so callers get a
        /// string either way. File errors such as a missing path are not WebExceptions and
        /// propagate.
        /// </summary>
        public string FileUpload(string file, string newfilename)
        {
           
            try
            {
                ftpRequest = (FtpWebRequest)WebRequest.Create(new Uri("ftp://uploads.example/voice/" + newfilename));
                ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
                ftpRequest.Proxy = null;

                // Binary mode sends the audio bytes unchanged.
                ftpRequest.UseBinary = true;
                ftpRequest.Credentials = new NetworkCredential("FTP_USERNAME", "FTP_PASSWORD");
                
                FileInfo ff = new FileInfo(file);
                byte[] fileContents = new byte[ff.Length];

                using (FileStream fr = ff.OpenRead())
                {
                    fr.Read(fileContents, 0, Convert.ToInt32(ff.Length));
                }

                using (System.IO.Stream writer = ftpRequest.GetRequestStream())
                {
                    writer.Write(fileContents, 0, fileContents.Length);
                }

                using (ftpResponse = (FtpWebResponse)ftpRequest.GetResponse())
                    return ftpResponse.StatusDescription;
                
            }

            catch (WebException ex)
            {
                return ex.ToString();
            }





        }

        /// <summary>
        /// Validates every entry of ar and sends all numbers in one GET. Any empty entry or bad
        /// number shows a message box and returns 0 before any request is made. guid and filename
        /// are put into the query as given, without URL encoding.
        /// </summary>
        public int makeCall(string guid, string filepath, string username, string password, string filename, string sitename, int startIndex, int endIndex, int receipcol, ArrayList ar, string site)
        {
            
            try
            {
                StringBuilder sb = new StringBuilder();


                int jj = 0;
                while (jj < ar.Count)
                {
                    if (ar[jj] != "")
                    {
                        // Needs exactly ten digits, with the first from 7 to 9. "9000000000"
                        // passes; "6000000000", a nine-digit string or one with a leading "+"
                        // fails.
                        if (!System.Text.RegularExpressions.Regex.Match(ar[jj].ToString(), "^([7-9]{1})([0123456789]{1})([0-9]{8})$").Success)
                        {
                            MessageBox.Show("Invalid phone number");
                            return 0;
                        }

                        sb.Append(ar[jj].ToString() + ",");
                    }
                    else
                    {
                        MessageBox.Show("No recipient Numbers available");
                        return 0;
                    }

                    jj++;
                }

                // Since an empty entry returns early, sb is empty only when ar has no entries,
                // which gives code 3.
                if (sb.Length > 0)
                {
                    // Drops the trailing comma, so "a,b," becomes "a,b".
                    sb = sb.Remove(sb.Length - 1, 1);
                    
                    string result = apicall("http://" + site + "/excelapi.aspx?username=" + HttpUtility.UrlEncode(username) + "&password=" + HttpUtility.UrlEncode(password) + "&requesttype=callupload&fileid=" + guid + "&filename=" + filename + "&number=" + sb.ToString());


                    // Replies are compared exactly, so case matters; this path expects lowercase
                    // "sentforapproval".
                    if (result == "NoCredits")
                        return 0;
                    else if ((result == "error")||(result=="Error"))
                        return -1;
                    else if (result == "true")
                        return 1;
                    else if (result == "sentforapproval")
                        return 2;
                    else return -1;




                }
                else
                    return 3;

            }
            catch
            {
                // Any exception during validation or the request becomes -1.
                return -1;
            }

        }

        /// <summary>
        /// Same validation as makeCall, but the numbers come from getNumbers using the given index
        /// range and column. The text is URL-encoded, sent as the fileid field, and posted through
        /// ApiPost instead of placed in the URL.
        /// </summary>
        public int makeTextCall(string text,int startIndex,int endIndex, int receipcol,string username,string password,string sitename)
        {
            ArrayList ar = Globals.ThisAddIn.getNumbers(startIndex, endIndex, receipcol);

            StringBuilder sb = new StringBuilder();

            int jj = 0;
            while (jj < ar.Count)
            {
                if (ar[jj] != "")
                {
                    if (!System.Text.RegularExpressions.Regex.Match(ar[jj].ToString(), "^([7-9]{1})([0123456789]{1})([0-9]{8})$").Success)
                    {
                        MessageBox.Show("Invalid phone number");
                        return 0;
                    }

                    sb.Append(ar[jj].ToString() + ",");
                }
                else
                {
                    MessageBox.Show("No recipient Numbers available");
                    return 0;
                }

                jj++;
            }

            if (sb.Length > 0)
            {
                sb = sb.Remove(sb.Length - 1, 1);

                try
                {
                    // The trailing "?" stays on the URL, but all parameters travel in the POST
                    // body.
                    string url = "http://" + sitename + "/excelapi.aspx?";
                    string strPost = "username=" + HttpUtility.UrlEncode(username) + "&password=" + HttpUtility.UrlEncode(password) + "&requesttype=calltext&fileid=" + HttpUtility.UrlEncode(text) + "&number=" + sb.ToString();

                    string result = ApiPost(url, strPost);
                    // Here the approval reply must be "SentForApproval" exactly. "false" from
                    // ApiPost and any other unknown reply fall through to -1.
                    if (result == "true")
                        return 1;
                    if (result == "NoCredits")
                        return 0;
                    else if ((result == "Error")||(result=="error"))
                        return -1;
                    else if (result == "SentForApproval")
                        return 2;
                    else return -1;

                }

                catch
                {
                    return -1;
                }



            }
            else
                return 3;
            
        }

        /// <summary>
        /// Returns the response body. If writing the body fails it returns that exception's
        /// message, and any other failure returns "false". A non-success HTTP status makes
        /// GetResponse throw, so it also yields "false".
        /// </summary>
        public string ApiPost(string url, string strPost)
        {
            string sResult = "";
            try
            {

                HttpWebRequest req;

                StreamWriter writer = null;
                if (Account_Settings.proxyserver != "")
                {
                    WebProxy proxy = new WebProxy(Account_Settings.proxyserver + ":" + Account_Settings.proxyport);
                    proxy.Credentials = new NetworkCredential(Account_Settings.proxyusername ?? "", Account_Settings.proxypassword ?? "");

                    // Changes the default proxy for every later WebRequest in the process. When
                    // proxyserver is empty the existing default is left as it is.
                    WebRequest.DefaultWebProxy = proxy;
                }
                req = (HttpWebRequest)WebRequest.Create(url);

                req.Method = "POST";
                // The length is a character count. It matches the byte count only while the body
                // is all ASCII, which the encoded fields and regex-checked digits are.
                req.ContentLength = strPost.Length;
                req.ContentType = "application/x-www-form-urlencoded";

                // POST
                try
                {
                    writer = new StreamWriter(req.GetRequestStream());
                    writer.Write(strPost);
                }
                catch (Exception e)
                {
                    return e.Message;
                }
                finally
                {
                    // Closing the writer flushes and ends the request body, and this must happen
                    // before GetResponse is called.
                    if (writer != null)
                        writer.Close();
                }

                // Get response
                HttpWebResponse webresponse = (HttpWebResponse)req.GetResponse();
                StreamReader reader = new StreamReader(webresponse.GetResponseStream());
                using (reader)
                {
                    sResult = reader.ReadToEnd();
                    reader.Close();
                }
                return sResult;
            }
            catch
            {
                return "false";
            }
        }

        /// <summary>
        /// Unlike makeCall and makeTextCall, empty entries are skipped instead of aborting, so 3
        /// means the range held no non-empty numbers. Success accepts "true" or "True", and there
        /// is no approval code here.
        /// </summary>
        public int makeCallFile(string fileid, int start, int end, int recptcol,string username,string password,string sitename)
        {
            ArrayList ar = Globals.ThisAddIn.getNumbers(start, end, recptcol);
            StringBuilder sb = new StringBuilder();



            int jj = 0;
            while (jj < ar.Count)
            {
                if (ar[jj] != "")
                {
                    if (!System.Text.RegularExpressions.Regex.Match(ar[jj].ToString(), "^([7-9]{1})([0123456789]{1})([0-9]{8})$").Success)
                    {
                        MessageBox.Show("Invalid phone number");
                        return 0;
                    }

                    sb.Append(ar[jj].ToString() + ",");
                }

                jj++;
            }

            if (sb.Length > 0)
            {
                sb = sb.Remove(sb.Length - 1, 1);
                try
                {
                    string url = "http://" + sitename + "/excelapi.aspx?";

                    // fileid goes into the body without URL encoding.
                    string strPost = "username=" + HttpUtility.UrlEncode(username) + "&password=" + HttpUtility.UrlEncode(password) + "&requesttype=voicecallbulk&voiceid=" + fileid + "&number=" + sb.ToString();

                    string result = ApiPost(url, strPost);
                    if ((result == "true") || (result == "True"))
                        return 1;
                    else if ((result == "Error")||(result=="error"))
                        return -1;

                    if (result == "NoCredits")
                        return 0;
                    return -1;
                }
                catch
                {
                    return -1;
                }
            }
            else
                return 3;
        }

        /// <summary>
        /// Treats any numeric balance of 0 or more as a valid login. A reply that is not an
        /// integer, including apicall's "error", throws inside the try and gives false.
        /// </summary>
        public bool isvalid(string myusername, string mypassword, string mysite)
        {

                try
                {
                    string balance = apicall("http://" + mysite + "/excelapi.aspx?requesttype=balance&username=" + HttpUtility.UrlEncode(myusername) + "&password=" + HttpUtility.UrlEncode(mypassword));
                    if (Convert.ToInt32(balance) > -1)
                        return true;
                    else return false;
                }
                catch
                {
                    return false;
                }
        }

        /// <summary>
        /// Each line of the reply becomes a string array of its comma-separated fields. The piece
        /// after the last '\n' is dropped, so "a,b\nc,d\n" yields two arrays. A failed call returns
        /// "error" with no newline, which gives an empty list.
        /// </summary>
        public ArrayList getvoicefiles(string username,string password,string sitename)
        {
            ArrayList ar = new ArrayList();

            string data = apicall("http://" + sitename + "/excelapi.aspx?username=" + HttpUtility.UrlEncode(username) + "&password=" + HttpUtility.UrlEncode(password) + "&requesttype=voicefiles");

            string[] lines = data.Split('\n');
            for (int i = 0; i < lines.Length - 1; i++)
            {
                string[] fields = lines[i].Split(',');
                ar.Add(fields);
            }

            return ar;            

        }

        /// <summary>
        /// Sends a GET and returns the whole body, or "error" on any failure inside the try.
        /// WebRequest.Create runs outside the try, so a malformed URL throws to the caller.
        /// </summary>
        public string apicall(string url)
        {
            if (Account_Settings.proxyserver != "")
            {
                WebProxy proxy = new WebProxy(Account_Settings.proxyserver + ":" + Account_Settings.proxyport);
                proxy.Credentials = new NetworkCredential(Account_Settings.proxyusername ?? "", Account_Settings.proxypassword ?? "");

                WebRequest.DefaultWebProxy = proxy;
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            try
            {
                using HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                using StreamReader reader = new StreamReader(response.GetResponseStream());
                string output = reader.ReadToEnd();
                reader.Close();
                return output;
            }
            catch
            {
                return "error";
            }
        }
    }
}
