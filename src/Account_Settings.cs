/*
 * Lets the user edit an SMS account, a voice account and proxy settings, which are stored as
 * values under the current user's registry keys Software\SendSMSPlugIn and
 * Software\SendSMSPlugInVoice. On load the form copies the stored values into its text boxes. On
 * Save it writes them back, then rereads the proxy into the static fields that other code reads.
 * Passwords pass through Compose.EncryptDecrypt on both the write path and the read path.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ExcelSms_2007Plugin
{
    /// <summary>
    ///  Form for the SMS account, the voice account and the proxy
    /// </summary>
    public partial class Account_Settings : Form
    {
        // the saved proxy, used by every web call; "" when none is saved
        public static string proxyserver = "";
        public static string proxyport = "";
        public static string proxyusername = "";
        public static string proxypassword = "";

        public Account_Settings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Refreshes the static proxy fields from the SMS account key. CreateSubKey opens the key
        /// or creates it, so on a first run every field becomes "" instead of failing.
        /// </summary>
        public static void LoadProxy()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\SendSMSPlugIn");
            proxyserver = key.GetValue("ProxyServer", "").ToString();
            proxyport = key.GetValue("ProxyPort", "").ToString();
            proxyusername = key.GetValue("ProxyUsername", "").ToString();
            proxypassword = Compose.EncryptDecrypt(key.GetValue("ProxyPassword", "").ToString());
        }

        /// <summary>
        /// Fills one account's three text boxes from the given key, using "" for any value that is
        /// missing.
        /// </summary>
        private static void ShowAccount(string keyName, TextBox username, TextBox password, TextBox site)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\" + keyName);
            username.Text = key.GetValue("Username", "").ToString();
            password.Text = Compose.EncryptDecrypt(key.GetValue("Password", "").ToString());
            site.Text = key.GetValue("SiteName", "").ToString();
        }

        /// <summary>
        /// Writes one account's fields and returns the still-open key so the caller can add more
        /// values to it.
        /// </summary>
        private static RegistryKey SaveAccount(string keyName, TextBox username, TextBox password, TextBox site)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\" + keyName);
            key.SetValue("Username", username.Text);
            key.SetValue("Password", Compose.EncryptDecrypt(password.Text));
            key.SetValue("SiteName", site.Text);
            return key;
        }

        private void Account_Settings_Load(object sender, EventArgs e)
        {
            ShowAccount("SendSMSPlugIn", txt_username, txt_password, txt_site);
            ShowAccount("SendSMSPlugInVoice", txt_voiceusername, txt_voicepassword, txt_voicesite);
            LoadProxy();
            txt_proxyserver.Text = proxyserver;
            txt_proxyport.Text = proxyport;
            txt_proxyusername.Text = proxyusername;
            txt_proxypassword.Text = proxypassword;
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            // The proxy values go into the SMS account key, the same key LoadProxy reads.
            RegistryKey key = SaveAccount("SendSMSPlugIn", txt_username, txt_password, txt_site);
            key.SetValue("ProxyServer", txt_proxyserver.Text);
            key.SetValue("ProxyPort", txt_proxyport.Text);
            key.SetValue("ProxyUsername", txt_proxyusername.Text);
            key.SetValue("ProxyPassword", Compose.EncryptDecrypt(txt_proxypassword.Text));
            SaveAccount("SendSMSPlugInVoice", txt_voiceusername, txt_voicepassword, txt_voicesite);
            // Rereads the proxy so the static fields match what was just saved before the form
            // closes.
            LoadProxy();
            this.Close();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Closes without writing, so the registry and the static fields keep their previous
            // values.
            this.Close();
        }
    }
}
