/*
 * Shows the user's GSM and CDMA sender IDs in two list views. On load it reads them from per-user
 * XML cache files under the roaming application-data folder; on Refresh it fetches them from the
 * configured site's HTTP API and rewrites those caches. Account details come from the HKCU
 * Software\SendSMSPlugIn registry key, with the password XOR-decoded by EncryptDecrypt. They are
 * held in the myusername, mypassword and mysite fields, which the request URLs and cache paths
 * read. Refresh passes through IsValid, a balance check, before getApiSenderIds is called. The
 * designer creates the CDMA list hidden.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections;
using System.Xml;
using System.Web;
using System.Net;
using System.IO;

namespace ExcelSms_2007Plugin
{
    public partial class SenderId : Form
    {
        /// <summary>
        /// Delegate types matching updatelistviewGsm and updatelistviewCdma, so those methods can
        /// re-run themselves on the UI thread through Invoke.
        /// </summary>
        public delegate void updatelistview(string gsmSenderId);
        public delegate void updatelistviewcdma(string cdmaSenderId);
        /// <summary>
        /// XOR key for EncryptDecrypt. Methods below that declare a local RegistryKey named key
        /// shadow this field, so inside them key means the registry key; the static EncryptDecrypt
        /// always sees this field.
        /// </summary>
        public static int key = 129;

        /// <summary>
        /// Set from the registry by SenderId_Load and btnRefresh_Click; myusername is also part of
        /// each cache file name, so cached IDs are kept per user.
        /// </summary>
        public string myusername;
        public string mypassword;
        public string mysite;
        public int siteid;
        public int shouldishow;
        public int isvaliduser;
        public int myuserid;


        public SenderId()
        {
            InitializeComponent();
        }

        /// <summary>
        /// XORs every character with key, so one call encodes and a second decodes: 'A' (65) XOR
        /// 129 gives 192, and 192 XOR 129 gives 65 again.
        /// </summary>
        public static string EncryptDecrypt(string textToEncrypt)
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
        /// Type 1 reads the GSM cache file, type 2 the CDMA one, and any other value returns an
        /// empty list. A missing file makes the FileStream constructor throw, which SenderId_Load
        /// catches.
        /// </summary>
        public ArrayList getSenderId(int type)
        {

            ArrayList senderIds = new ArrayList();
            if (type == 1)
            {
                string gsmFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\\\Excel_Application\\\\GsmSenderid_" + myusername + ".xml";
                using FileStream fs = new FileStream(gsmFile, FileMode.Open);
                XmlTextReader reader = new XmlTextReader(fs);
                // A null resolver keeps the reader from fetching external DTDs or entities named
                // in the file.
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.Name == "GsmLog")
                        {
                            // Steps past the root start tag; for a self-closing root this reaches
                            // end of input, where NodeType is None, and the walk is skipped.
                            reader.Read();
                            if (reader.NodeType != XmlNodeType.None)
                            {
                                // Walks the root's children up to its end tag, collecting the text
                                // of each GsmId: <GsmLog><GsmId>A</GsmId><GsmId>B</GsmId></GsmLog>
                                // yields A then B, the layout btnRefresh_Click writes.
                                while (reader.NodeType != XmlNodeType.EndElement)
                                {
                                    if (reader.Name == "GsmId")
                                    {
                                        while (reader.NodeType != XmlNodeType.EndElement)
                                        {
                                            reader.Read();
                                            if (reader.NodeType == XmlNodeType.Text)
                                            {
                                                senderIds.Add(reader.Value);
                                            }
                                        }
                                    }
                                    // Moves past the GsmId end tag, or any other child node, so
                                    // the loop reaches the next sibling or the root end tag.
                                    reader.Read();
                                }
                            }
                        }
                    }
                }
                reader.Close();
                fs.Close();
            }
            if (type == 2)
            {
                string cdmaFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\\\Excel_Application\\\\CDMASenderid_" + myusername + ".xml";
                using FileStream fs = new FileStream(cdmaFile, FileMode.Open);
                XmlTextReader reader = new XmlTextReader(fs);
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.Name == "CDMALog")
                        {
                            reader.Read();
                            if (reader.NodeType != XmlNodeType.None)
                            {
                                while (reader.NodeType != XmlNodeType.EndElement)
                                {
                                    // Same walk as the GSM branch, over CDMALog and CDMAId
                                    // elements.
                                    if (reader.Name == "CDMAId")
                                    {
                                        while (reader.NodeType != XmlNodeType.EndElement)
                                        {
                                            reader.Read();
                                            if (reader.NodeType == XmlNodeType.Text)
                                            {
                                                senderIds.Add(reader.Value);
                                            }
                                        }
                                    }
                                    reader.Read();
                                }
                            }
                        }
                    }
                }
                reader.Close();
                fs.Close();
            }
            return senderIds;
        }

        /// <summary>
        /// Adds one GSM ID and scrolls it into view. Off the UI thread, InvokeRequired is true, and
        /// the call is replayed synchronously on the UI thread through Invoke with the same
        /// argument.
        /// </summary>
        public void updatelistviewGsm(string gsmSenderId)
        {
            if (listGsmID.InvokeRequired)
            {
              updatelistview d = new updatelistview(updatelistviewGsm);
              this.Invoke(d, new object[] { gsmSenderId });
            }
            else {
                ListViewItem item = new ListViewItem(gsmSenderId, 0);
                item.SubItems.Add(gsmSenderId);
                listGsmID.EnsureVisible(listGsmID.Items.Add(item).Index);
            }
        }

        /// <summary>
        /// CDMA counterpart of updatelistviewGsm, filling the hidden listCDMAId.
        /// </summary>
        public void updatelistviewCdma(string cdmaSenderId)
        {
            if (listCDMAId.InvokeRequired)
            {
                updatelistviewcdma d = new updatelistviewcdma(updatelistviewCdma);
                this.Invoke(d, new object[] { cdmaSenderId });
            }
            else {
                ListViewItem item = new ListViewItem(cdmaSenderId, 0);
                item.SubItems.Add(cdmaSenderId);
                listCDMAId.EnsureVisible(listCDMAId.Items.Add(item).Index);
            }
        }

        /// <summary>
        /// Ensures the SendSMSPlugIn key exists. If it holds any values, the account is read and
        /// both lists are filled from the caches; an empty key means no account is set, so the form
        /// tells the user and closes.
        /// </summary>
        private void SenderId_Load(object sender, EventArgs e)
        {
            RegistryKey key = Registry.CurrentUser;
            key = key.OpenSubKey("Software", true);
            // CreateSubKey opens the key when present and makes it when absent, so the OpenSubKey
            // after it finds the key.
            key.CreateSubKey("SendSMSPlugIn");
            key = key.OpenSubKey("SendSMSPlugIn", true);
            if (key.ValueCount != 0)
            {
                myusername = key.GetValue("Username").ToString();
                mypassword = EncryptDecrypt(key.GetValue("Password", "").ToString());
                mysite = key.GetValue("SiteName", "").ToString();
                // A missing or malformed GSM cache also skips the CDMA one. The catch keeps any
                // IDs already added and leaves the form open.
                try
                {
                    ArrayList gsmIds = getSenderId(1);
                    for (int i = 0; i < gsmIds.Count; i++)
                    {
                        updatelistviewGsm(gsmIds[i].ToString());
                    }
                    ArrayList cdmaIds = getSenderId(2);
                    for (int i = 0; i < cdmaIds.Count; i++)
                    {
                        updatelistviewCdma(cdmaIds[i].ToString());
                    }
                }
                catch
                {
                    // no cache yet, or an empty one: Refresh fetches the sender IDs
                }
            }
            else {
                MessageBox.Show("Please set Correct Information in Account Settings", "Excel Plug-In");
                this.Close();
            }
        }

        /// <summary>
        /// Returns true only when the balance endpoint's reply begins with "Your balance is". Any
        /// other text, apicall's "0" for a failed request, an exception or an empty registry key
        /// gives false. The parameters shadow the fields of the same names.
        /// </summary>
        public bool IsValid(string myusername, string mypassword, string mysite)
        {
            RegistryKey key = Registry.CurrentUser;
            key = key.OpenSubKey("Software", true);
            key.CreateSubKey("SendSMSPlugIn");
            key = key.OpenSubKey("SendSMSPlugIn", true);
            if (key.ValueCount != 0)
            {
                try
                {
                    // URL-encoding keeps characters such as & and spaces in the credentials inside
                    // their query values.
                    string url = "http://" + mysite + "/balancecheck.php?username=" + HttpUtility.UrlEncode(myusername) + "&password=" + HttpUtility.UrlEncode(mypassword);
                    string result = apicall(url);
                    if (result.StartsWith("Your balance is")) return true;
                    if (result.StartsWith("Wrong username or password")) return false;
                    return false;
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
        /// Issues a GET and returns the body as text, or "0" when the request or response fails. A
        /// configured proxy is installed as WebRequest.DefaultWebProxy, which affects later
        /// requests process-wide. A malformed url throws from Create, outside the try, so callers'
        /// own catch blocks handle it.
        /// </summary>
        public string apicall(string url)
        {
            if (Account_Settings.proxyserver != "")
            {
                //Create the proxy and the network credential
                WebProxy p = new WebProxy(Account_Settings.proxyserver + ":" + Account_Settings.proxyport);
                p.Credentials = new NetworkCredential(Account_Settings.proxyusername ?? "", Account_Settings.proxypassword ?? "");
                // Set the client proxy
                WebRequest.DefaultWebProxy = p;
            }

            HttpWebRequest req = (HttpWebRequest)System.Net.WebRequest.Create(url);
            try
            {
                using HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
                using StreamReader sr = new StreamReader(resp.GetResponseStream());
                string results = sr.ReadToEnd();
                sr.Close();
                return results;
            }
            catch
            {
                return "0";
            }
        }



        /// <summary>
        /// Returns the raw list that btnRefresh_Click parses: GSM IDs and CDMA IDs separated by
        /// '#', each group comma-separated. "error" comes back only if apicall throws.
        /// </summary>
        public string getApiSenderIds()
        {
            try
            {
                string url = "http://" + mysite + "/apis/getsenderids2.php?username=" + HttpUtility.UrlEncode(myusername) + "&password=" + HttpUtility.UrlEncode(mypassword);
                string result = apicall(url);
                return result;
            }
            catch
            {
                return "error";
            }
        }

        /// <summary>
        /// Clears both lists and re-reads the account from the registry. Only when IsValid succeeds
        /// does it fetch, display and cache the IDs; otherwise the lists stay empty.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            listCDMAId.Items.Clear();
            listGsmID.Items.Clear();

            RegistryKey key = Registry.CurrentUser;
            key = key.OpenSubKey("Software", true);
            key.CreateSubKey("SendSMSPlugIn");
            key = key.OpenSubKey("SendSMSPlugIn", true);
            myusername = key.GetValue("Username").ToString();
            mypassword = EncryptDecrypt(key.GetValue("Password", "").ToString());
            mysite = key.GetValue("SiteName", "").ToString();

            if (IsValid(myusername, mypassword, mysite))
            {
                try
                {
                    string s = getApiSenderIds();
                    // For "G1,G2#C1" this gives gsmIdsList {G1,G2} and cdmaIdList {C1}. A reply
                    // without '#', such as apicall's "0", leaves data with one element, so data[1]
                    // throws and the catch shows the failure message.
                    string[] data = s.Split('#');
                    string[] gsmIdsList = data[0].Split(',');
                    string[] cdmaIdList = data[1].Split(',');
                    if (s != "")
                    {
                        for (int a = 0; a < gsmIdsList.Length; a++)
                        {
                            // Empty entries, such as the one after a trailing comma in "G1,", are
                            // neither shown nor written. Each pass recreates the cache file with
                            // FileMode.Create, truncating it, and writes all non-empty IDs. The
                            // file therefore ends with the full list in the GsmLog/GsmId layout
                            // that getSenderId reads.
                            if (gsmIdsList[a] != "") updatelistviewGsm(gsmIdsList[a]);
                            string gsmFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\\\Excel_Application\\\\GsmSenderid_" + myusername + ".xml";
                            FileStream fs = new FileStream(gsmFile, FileMode.Create);
                            XmlTextWriter writer = new XmlTextWriter(fs, null);
                            writer.WriteStartElement("GsmLog");
                            for (int i = 0; i < gsmIdsList.Length; i++)
                            {
                                if (gsmIdsList[i] != "")
                                {
                                    writer.WriteStartElement("GsmId");
                                    writer.WriteString(gsmIdsList[i]);
                                    writer.WriteEndElement();
                                }
                            }
                            writer.WriteEndElement();
                            // Closing the writer flushes it and also closes fs.
                            writer.Close();
                        }
                        for (int a = 0; a < cdmaIdList.Length; a++)
                        {
                            // Same display and cache steps for CDMA IDs, written as
                            // CDMALog/CDMAId.
                            if (cdmaIdList[a] != "") updatelistviewCdma(cdmaIdList[a]);
                            string cdmaFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\\\Excel_Application\\\\CDMASenderid_" + myusername + ".xml";
                            FileStream fs = new FileStream(cdmaFile, FileMode.Create);
                            XmlTextWriter writer = new XmlTextWriter(fs, null);
                            writer.WriteStartElement("CDMALog");
                            for (int i = 0; i < cdmaIdList.Length; i++)
                            {
                                if (cdmaIdList[i] != "")
                                {
                                    writer.WriteStartElement("CDMAId");
                                    writer.WriteString(cdmaIdList[i]);
                                    writer.WriteEndElement();
                                }
                            }
                            writer.WriteEndElement();
                            writer.Close();
                            fs.Close();
                        }
                    }
                }
                catch
                {
                    MessageBox.Show("Failed to select Sender IDs from database: ");
                }
            }
        }
    }
}
