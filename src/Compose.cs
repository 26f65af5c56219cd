/*
 * Windows Forms dialog for an Excel add-in that collects an SMS message, sender IDs, route,
 * recipient column, row range, message type and an optional schedule, then passes them to
 * Globals.ThisAddIn.sendMessageApi. Compose_Load reads the saved username, XOR-decoded password
 * and site from the current user's registry. It then starts a background thread that checks those
 * credentials against balancecheck.php, loads sender IDs from per-user XML files under AppData,
 * fills the column pickers and fetches routes over HTTP. SendSMS joins that thread before reading
 * isvaliduser, so Compose_Load must have run before any send. Progress comes back through
 * ResultCallBack and SetInitialProgress, and the small helper methods use Invoke to move control
 * updates onto the form's thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using Microsoft.Office.Tools.Ribbon;
using System.Xml;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Net;
using System.Data;
using System.Globalization;

namespace ExcelSms_2007Plugin
{
    public class Compose : Form
    {
        public string myusername,mypassword,mysite;
        public int siteid;
        /// <summary>
        /// When this equals 1, SendSMS shows a site-settings message and hides the form instead of
        /// sending.
        /// </summary>
        public int shouldishow=0;
        /// <summary>
        /// Written by IsValid on the background thread; SendSMS reads it only after
        /// threadvalid.Join(), so it sees the final result of the check.
        /// </summary>
        public int isvaliduser = 0;
        /// <summary>
        /// Created and started in Compose_Load; SendSMS calls Join on it, so a send before the form
        /// has loaded has no thread to wait for.
        /// </summary>
        private Thread threadvalid;
        public int myuserid;
        /// <summary>
        /// Set to 1 when the schedule checkbox is ticked at send time, otherwise 0, and passed on
        /// to sendMessageApi.
        /// </summary>
        public int isSchedule;
        /// <summary>
        /// These static fields are written by btnPreview_Click just before PreviewSMS opens; being
        /// static, they keep the last previewed values across Compose instances.
        /// </summary>
        public static string strStartValue = "";
        public static string strEndValue = "";
        public static string strMessage = "";
        public static string recipcols = "";
        /// <summary>
        /// XOR key applied to every character by EncryptDecrypt.
        /// </summary>
        public static int key = 129;

        #region Dispose Member

        /// <summary>
        /// Releases the designer component container, when there is one, before the base Form
        /// cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        /// <summary>
        /// XORs each UTF-16 character with key and returns the result. XOR is its own inverse, so
        /// the same call both encodes and decodes. Compose_Load uses it to decode the stored
        /// Password value. An empty string returns an empty string. The caller passes ToString() of
        /// a registry value with an empty default, so it never passes null.
        /// </summary>
        public static string EncryptDecrypt(string textToEncrypt)
        {
            StringBuilder inSb = new StringBuilder(textToEncrypt);
            StringBuilder outSb = new StringBuilder(textToEncrypt.Length);
            char c;
            for (int i = 0; i < textToEncrypt.Length; i++)
            {
                c = inSb[i];

                // Worked example: 'A' is 65, 65 ^ 129 gives 192, and 192 ^ 129 gives back 65.
                c = (char)(c ^ key);
                outSb.Append(c);
            }
            return outSb.ToString();
        }

        /// <summary>
        /// Designer-built layout, called by the constructor; it must run before any control is
        /// used. The hour and minute combos start with only the strings "00" to "09", and
        /// Compose_Load appends the remaining values.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbl_cdmasender = new System.Windows.Forms.Label();
            this.cmb_cdmasender = new System.Windows.Forms.ComboBox();
            this.lblSelectRoute = new System.Windows.Forms.Label();
            this.cmb_route = new System.Windows.Forms.ComboBox();
            this.lbl_sender = new System.Windows.Forms.Label();
            this.cmb_sender = new System.Windows.Forms.ComboBox();
            this.btn_send = new System.Windows.Forms.Button();
            this.lbl_example = new System.Windows.Forms.Label();
            this.lb_hh = new System.Windows.Forms.Label();
            this.txt_end = new System.Windows.Forms.TextBox();
            this.lbl_totext = new System.Windows.Forms.Label();
            this.txt_start = new System.Windows.Forms.TextBox();
            this.lbl_range = new System.Windows.Forms.Label();
            this.btn_insfield = new System.Windows.Forms.Button();
            this.cmb_inserts = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmb_recipcols = new System.Windows.Forms.ComboBox();
            this.lbl_recipients = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dtp_compose = new System.Windows.Forms.DateTimePicker();
            this.cb_minutes = new System.Windows.Forms.ComboBox();
            this.cb_hours = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbFlash = new System.Windows.Forms.RadioButton();
            this.rbUnicode = new System.Windows.Forms.RadioButton();
            this.rbText = new System.Windows.Forms.RadioButton();
            this.txt_chars = new System.Windows.Forms.TextBox();
            this.lbl_chars = new System.Windows.Forms.Label();
            this.lbl_message = new System.Windows.Forms.Label();
            this.txt_message = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnPreview = new System.Windows.Forms.Button();
            this.lbl_insfield = new System.Windows.Forms.Label();
            this.progressBarSendSMS = new System.Windows.Forms.ProgressBar();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lstDetailedMessage = new System.Windows.Forms.ListBox();
            this.lblProgressMessage = new System.Windows.Forms.Label();
            this.lblSentWarning = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(9, 333);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(15, 14);
            this.checkBox1.TabIndex = 21;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(215, 374);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(79, 24);
            this.btn_cancel.TabIndex = 20;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbl_cdmasender);
            this.groupBox1.Controls.Add(this.cmb_cdmasender);
            this.groupBox1.Controls.Add(this.lblSelectRoute);
            this.groupBox1.Controls.Add(this.cmb_route);
            this.groupBox1.Controls.Add(this.lbl_sender);
            this.groupBox1.Controls.Add(this.cmb_sender);
            this.groupBox1.Location = new System.Drawing.Point(5, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(329, 118);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            // 
            // lbl_cdmasender
            // 
            this.lbl_cdmasender.AutoSize = true;
            this.lbl_cdmasender.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cdmasender.Location = new System.Drawing.Point(6, 89);
            this.lbl_cdmasender.Name = "lbl_cdmasender";
            this.lbl_cdmasender.Size = new System.Drawing.Size(110, 16);
            this.lbl_cdmasender.TabIndex = 10;
            this.lbl_cdmasender.Text = "CDMA Sender ID";
            this.lbl_cdmasender.Visible = false;
            // 
            // cmb_cdmasender
            // 
            this.cmb_cdmasender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_cdmasender.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_cdmasender.FormattingEnabled = true;
            this.cmb_cdmasender.Location = new System.Drawing.Point(135, 86);
            this.cmb_cdmasender.Name = "cmb_cdmasender";
            this.cmb_cdmasender.Size = new System.Drawing.Size(184, 24);
            this.cmb_cdmasender.TabIndex = 9;
            this.cmb_cdmasender.Visible = false;
            // 
            // lblSelectRoute
            // 
            this.lblSelectRoute.AutoSize = true;
            this.lblSelectRoute.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectRoute.Location = new System.Drawing.Point(6, 59);
            this.lblSelectRoute.Name = "lblSelectRoute";
            this.lblSelectRoute.Size = new System.Drawing.Size(85, 16);
            this.lblSelectRoute.TabIndex = 8;
            this.lblSelectRoute.Text = "Select Route";
            // 
            // cmb_route
            // 
            this.cmb_route.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_route.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_route.FormattingEnabled = true;
            this.cmb_route.Location = new System.Drawing.Point(135, 56);
            this.cmb_route.Name = "cmb_route";
            this.cmb_route.Size = new System.Drawing.Size(184, 24);
            this.cmb_route.TabIndex = 6;
            // 
            // lbl_sender
            // 
            this.lbl_sender.AutoSize = true;
            this.lbl_sender.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_sender.Location = new System.Drawing.Point(6, 31);
            this.lbl_sender.Name = "lbl_sender";
            this.lbl_sender.Size = new System.Drawing.Size(68, 16);
            this.lbl_sender.TabIndex = 5;
            this.lbl_sender.Text = "Sender ID";
            // 
            // cmb_sender
            // 
            this.cmb_sender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_sender.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_sender.FormattingEnabled = true;
            this.cmb_sender.Location = new System.Drawing.Point(135, 26);
            this.cmb_sender.Name = "cmb_sender";
            this.cmb_sender.Size = new System.Drawing.Size(184, 24);
            this.cmb_sender.TabIndex = 4;
            // 
            // btn_send
            // 
            this.btn_send.Location = new System.Drawing.Point(96, 374);
            this.btn_send.Name = "btn_send";
            this.btn_send.Size = new System.Drawing.Size(116, 24);
            this.btn_send.TabIndex = 19;
            this.btn_send.Text = "Send Messages";
            this.btn_send.UseVisualStyleBackColor = true;
            this.btn_send.Click += new System.EventHandler(this.btn_send_Click);
            // 
            // lbl_example
            // 
            this.lbl_example.AutoSize = true;
            this.lbl_example.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_example.Location = new System.Drawing.Point(6, 204);
            this.lbl_example.Name = "lbl_example";
            this.lbl_example.Size = new System.Drawing.Size(252, 112);
            this.lbl_example.TabIndex = 18;
            this.lbl_example.Text = "Example:\r\n\r\nUse 1 to 100 for sending messages \r\nto the first 100 numbers.Similar" +
                "ly use \r\n17 to 57 to send to that specific number\r\nselection. To send to 1 number" +
                ", use 1 to 1\r\nor 15 to 15 or likewise.";
            // 
            // lb_hh
            // 
            this.lb_hh.AutoSize = true;
            this.lb_hh.BackColor = System.Drawing.Color.Transparent;
            this.lb_hh.Font = new System.Drawing.Font("Arial", 9F);
            this.lb_hh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lb_hh.Location = new System.Drawing.Point(106, 10);
            this.lb_hh.Name = "lb_hh";
            this.lb_hh.Size = new System.Drawing.Size(28, 15);
            this.lb_hh.TabIndex = 45;
            this.lb_hh.Text = "HH:";
            // 
            // txt_end
            // 
            this.txt_end.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_end.Location = new System.Drawing.Point(153, 168);
            this.txt_end.Name = "txt_end";
            this.txt_end.Size = new System.Drawing.Size(109, 22);
            this.txt_end.TabIndex = 17;
            this.txt_end.TextChanged += new System.EventHandler(this.txt_end_TextChanged);
            // 
            // lbl_totext
            // 
            this.lbl_totext.AutoSize = true;
            this.lbl_totext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_totext.Location = new System.Drawing.Point(123, 171);
            this.lbl_totext.Name = "lbl_totext";
            this.lbl_totext.Size = new System.Drawing.Size(19, 16);
            this.lbl_totext.TabIndex = 16;
            this.lbl_totext.Text = "to";
            // 
            // txt_start
            // 
            this.txt_start.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_start.Location = new System.Drawing.Point(9, 168);
            this.txt_start.Name = "txt_start";
            this.txt_start.Size = new System.Drawing.Size(107, 22);
            this.txt_start.TabIndex = 15;
            // 
            // lbl_range
            // 
            this.lbl_range.AutoSize = true;
            this.lbl_range.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_range.Location = new System.Drawing.Point(6, 143);
            this.lbl_range.Name = "lbl_range";
            this.lbl_range.Size = new System.Drawing.Size(129, 16);
            this.lbl_range.TabIndex = 12;
            this.lbl_range.Text = "Range of Content as";
            // 
            // btn_insfield
            // 
            this.btn_insfield.Location = new System.Drawing.Point(170, 46);
            this.btn_insfield.Name = "btn_insfield";
            this.btn_insfield.Size = new System.Drawing.Size(92, 24);
            this.btn_insfield.TabIndex = 8;
            this.btn_insfield.Text = "Insert Field";
            this.btn_insfield.UseVisualStyleBackColor = true;
            this.btn_insfield.Click += new System.EventHandler(this.btn_insfield_Click);
            // 
            // cmb_inserts
            // 
            this.cmb_inserts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_inserts.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_inserts.FormattingEnabled = true;
            this.cmb_inserts.Location = new System.Drawing.Point(9, 46);
            this.cmb_inserts.Name = "cmb_inserts";
            this.cmb_inserts.Size = new System.Drawing.Size(155, 24);
            this.cmb_inserts.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 9F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label1.Location = new System.Drawing.Point(188, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 15);
            this.label1.TabIndex = 46;
            this.label1.Text = "MM:";
            // 
            // cmb_recipcols
            // 
            this.cmb_recipcols.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_recipcols.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_recipcols.FormattingEnabled = true;
            this.cmb_recipcols.Location = new System.Drawing.Point(9, 106);
            this.cmb_recipcols.Name = "cmb_recipcols";
            this.cmb_recipcols.Size = new System.Drawing.Size(155, 24);
            this.cmb_recipcols.TabIndex = 10;
            // 
            // lbl_recipients
            // 
            this.lbl_recipients.AutoSize = true;
            this.lbl_recipients.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_recipients.Location = new System.Drawing.Point(6, 84);
            this.lbl_recipients.Name = "lbl_recipients";
            this.lbl_recipients.Size = new System.Drawing.Size(136, 16);
            this.lbl_recipients.TabIndex = 9;
            this.lbl_recipients.Text = "Recipient Numbers in";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lb_hh);
            this.panel1.Controls.Add(this.dtp_compose);
            this.panel1.Controls.Add(this.cb_minutes);
            this.panel1.Controls.Add(this.cb_hours);
            this.panel1.Location = new System.Drawing.Point(30, 324);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(264, 36);
            this.panel1.TabIndex = 22;
            this.panel1.Visible = false;
            // 
            // dtp_compose
            // 
            this.dtp_compose.CalendarMonthBackground = System.Drawing.SystemColors.ActiveCaptionText;
            this.dtp_compose.CalendarTitleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(187)))), ((int)(((byte)(222)))));
            this.dtp_compose.CalendarTitleForeColor = System.Drawing.Color.White;
            this.dtp_compose.CustomFormat = "dd-MM-yyyy";
            this.dtp_compose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtp_compose.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_compose.Location = new System.Drawing.Point(4, 6);
            this.dtp_compose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dtp_compose.Name = "dtp_compose";
            this.dtp_compose.Size = new System.Drawing.Size(96, 22);
            this.dtp_compose.TabIndex = 9;
            // 
            // cb_minutes
            // 
            this.cb_minutes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_minutes.FormattingEnabled = true;
            this.cb_minutes.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09"});
            this.cb_minutes.Location = new System.Drawing.Point(220, 7);
            this.cb_minutes.Name = "cb_minutes";
            this.cb_minutes.Size = new System.Drawing.Size(41, 21);
            this.cb_minutes.TabIndex = 2;
            // 
            // cb_hours
            // 
            this.cb_hours.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_hours.FormattingEnabled = true;
            this.cb_hours.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09"});
            this.cb_hours.Location = new System.Drawing.Point(140, 6);
            this.cb_hours.Name = "cb_hours";
            this.cb_hours.Size = new System.Drawing.Size(42, 21);
            this.cb_hours.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbFlash);
            this.groupBox2.Controls.Add(this.rbUnicode);
            this.groupBox2.Controls.Add(this.rbText);
            this.groupBox2.Controls.Add(this.txt_chars);
            this.groupBox2.Controls.Add(this.lbl_chars);
            this.groupBox2.Controls.Add(this.lbl_message);
            this.groupBox2.Controls.Add(this.txt_message);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox2.Location = new System.Drawing.Point(5, 128);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(329, 287);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            // 
            // rbFlash
            // 
            this.rbFlash.AutoSize = true;
            this.rbFlash.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbFlash.Location = new System.Drawing.Point(256, 15);
            this.rbFlash.Name = "rbFlash";
            this.rbFlash.Size = new System.Drawing.Size(59, 20);
            this.rbFlash.TabIndex = 18;
            this.rbFlash.TabStop = true;
            this.rbFlash.Text = "Flash";
            this.rbFlash.UseVisualStyleBackColor = true;
            // 
            // rbUnicode
            // 
            this.rbUnicode.AutoSize = true;
            this.rbUnicode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbUnicode.Location = new System.Drawing.Point(168, 14);
            this.rbUnicode.Name = "rbUnicode";
            this.rbUnicode.Size = new System.Drawing.Size(77, 20);
            this.rbUnicode.TabIndex = 17;
            this.rbUnicode.TabStop = true;
            this.rbUnicode.Text = "Unicode";
            this.rbUnicode.UseVisualStyleBackColor = true;
            // 
            // rbText
            // 
            this.rbText.AutoSize = true;
            this.rbText.Checked = true;
            this.rbText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbText.Location = new System.Drawing.Point(105, 14);
            this.rbText.Name = "rbText";
            this.rbText.Size = new System.Drawing.Size(52, 20);
            this.rbText.TabIndex = 16;
            this.rbText.TabStop = true;
            this.rbText.Text = "Text";
            this.rbText.UseVisualStyleBackColor = true;
            // 
            // txt_chars
            // 
            this.txt_chars.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_chars.Location = new System.Drawing.Point(198, 251);
            this.txt_chars.Name = "txt_chars";
            this.txt_chars.Size = new System.Drawing.Size(118, 22);
            this.txt_chars.TabIndex = 13;
            // 
            // lbl_chars
            // 
            this.lbl_chars.AutoSize = true;
            this.lbl_chars.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_chars.Location = new System.Drawing.Point(45, 254);
            this.lbl_chars.Name = "lbl_chars";
            this.lbl_chars.Size = new System.Drawing.Size(147, 16);
            this.lbl_chars.TabIndex = 12;
            this.lbl_chars.Text = "Characters / Messages";
            // 
            // lbl_message
            // 
            this.lbl_message.AutoSize = true;
            this.lbl_message.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_message.Location = new System.Drawing.Point(5, 16);
            this.lbl_message.Name = "lbl_message";
            this.lbl_message.Size = new System.Drawing.Size(65, 16);
            this.lbl_message.TabIndex = 11;
            this.lbl_message.Text = "Message";
            // 
            // txt_message
            // 
            this.txt_message.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_message.Location = new System.Drawing.Point(8, 46);
            this.txt_message.Multiline = true;
            this.txt_message.Name = "txt_message";
            this.txt_message.Size = new System.Drawing.Size(311, 182);
            this.txt_message.TabIndex = 10;
            this.txt_message.TextChanged += new System.EventHandler(this.txt_message_TextChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnPreview);
            this.groupBox3.Controls.Add(this.panel1);
            this.groupBox3.Controls.Add(this.checkBox1);
            this.groupBox3.Controls.Add(this.btn_cancel);
            this.groupBox3.Controls.Add(this.btn_send);
            this.groupBox3.Controls.Add(this.lbl_example);
            this.groupBox3.Controls.Add(this.txt_end);
            this.groupBox3.Controls.Add(this.lbl_totext);
            this.groupBox3.Controls.Add(this.txt_start);
            this.groupBox3.Controls.Add(this.lbl_range);
            this.groupBox3.Controls.Add(this.cmb_recipcols);
            this.groupBox3.Controls.Add(this.lbl_recipients);
            this.groupBox3.Controls.Add(this.btn_insfield);
            this.groupBox3.Controls.Add(this.cmb_inserts);
            this.groupBox3.Controls.Add(this.lbl_insfield);
            this.groupBox3.Location = new System.Drawing.Point(340, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(300, 411);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(9, 374);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(81, 24);
            this.btnPreview.TabIndex = 23;
            this.btnPreview.Text = "Preview";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // lbl_insfield
            // 
            this.lbl_insfield.AutoSize = true;
            this.lbl_insfield.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_insfield.Location = new System.Drawing.Point(6, 22);
            this.lbl_insfield.Name = "lbl_insfield";
            this.lbl_insfield.Size = new System.Drawing.Size(135, 16);
            this.lbl_insfield.TabIndex = 6;
            this.lbl_insfield.Text = "Insert Field Content of";
            // 
            // progressBarSendSMS
            // 
            this.progressBarSendSMS.Location = new System.Drawing.Point(646, 335);
            this.progressBarSendSMS.Name = "progressBarSendSMS";
            this.progressBarSendSMS.Size = new System.Drawing.Size(248, 23);
            this.progressBarSendSMS.TabIndex = 13;
            this.progressBarSendSMS.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lstDetailedMessage);
            this.panel2.Location = new System.Drawing.Point(646, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(248, 296);
            this.panel2.TabIndex = 15;
            // 
            // lstDetailedMessage
            // 
            this.lstDetailedMessage.FormattingEnabled = true;
            this.lstDetailedMessage.HorizontalScrollbar = true;
            this.lstDetailedMessage.Location = new System.Drawing.Point(0, 0);
            this.lstDetailedMessage.Name = "lstDetailedMessage";
            this.lstDetailedMessage.Size = new System.Drawing.Size(248, 290);
            this.lstDetailedMessage.TabIndex = 0;
            // 
            // lblProgressMessage
            // 
            this.lblProgressMessage.AutoSize = true;
            this.lblProgressMessage.Location = new System.Drawing.Point(701, 317);
            this.lblProgressMessage.Name = "lblProgressMessage";
            this.lblProgressMessage.Size = new System.Drawing.Size(0, 13);
            this.lblProgressMessage.TabIndex = 16;
            // 
            // lblSentWarning
            // 
            this.lblSentWarning.AutoSize = true;
            this.lblSentWarning.ForeColor = System.Drawing.Color.Brown;
            this.lblSentWarning.Location = new System.Drawing.Point(649, 366);
            this.lblSentWarning.Name = "lblSentWarning";
            this.lblSentWarning.Size = new System.Drawing.Size(0, 13);
            this.lblSentWarning.TabIndex = 17;
            // 
            // Compose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(898, 420);
            this.Controls.Add(this.lblSentWarning);
            this.Controls.Add(this.lblProgressMessage);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.progressBarSendSMS);
            this.Controls.Add(this.groupBox3);
            this.MaximizeBox = false;
            this.Name = "Compose";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Compose SMS";
            this.Load += new System.EventHandler(this.Compose_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Private Declaration

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblSelectRoute;
        private System.Windows.Forms.Label lbl_sender;
        private System.Windows.Forms.ComboBox cmb_sender;
        private System.Windows.Forms.Button btn_send;
        private System.Windows.Forms.Label lbl_example;
        private System.Windows.Forms.Label lb_hh;
        private System.Windows.Forms.TextBox txt_end;
        private System.Windows.Forms.Label lbl_totext;
        private System.Windows.Forms.TextBox txt_start;
        private System.Windows.Forms.Label lbl_range;
        private System.Windows.Forms.Button btn_insfield;
        private System.Windows.Forms.ComboBox cmb_inserts;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmb_recipcols;
        private System.Windows.Forms.Label lbl_recipients;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DateTimePicker dtp_compose;
        private System.Windows.Forms.ComboBox cb_minutes;
        private System.Windows.Forms.ComboBox cb_hours;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txt_chars;
        private System.Windows.Forms.Label lbl_chars;
        private System.Windows.Forms.Label lbl_message;
        private System.Windows.Forms.TextBox txt_message;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lbl_insfield;
        private System.Windows.Forms.RadioButton rbFlash;
        private System.Windows.Forms.RadioButton rbUnicode;
        private System.Windows.Forms.RadioButton rbText;
        private System.Windows.Forms.ProgressBar progressBarSendSMS;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ListBox lstDetailedMessage;
        private System.Windows.Forms.Label lblProgressMessage;
        private System.Windows.Forms.Label lblSentWarning;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.ComboBox cmb_route;
        private System.Windows.Forms.Label lbl_cdmasender;
        private System.Windows.Forms.ComboBox cmb_cdmasender;

        #endregion

        #region Constructor

        public Compose()
        {
            InitializeComponent();

        }
        #endregion

        #region Event Handler

        /// <summary>
        /// Counts 160-character parts for display. Any length up to 160, including empty, gives 1
        /// part; 320 gives exactly 2; 161 gives 161/160 = 1 with a remainder, so 2. The box shows
        /// "length / parts", for example "161 / 2".
        /// </summary>
        private void txt_message_TextChanged(object sender, EventArgs e)
        {
            int counter;

            if (txt_message.Text.Length > 160)
            {
                if (txt_message.Text.Length % 160 == 0)
                    counter = (txt_message.Text.Length / 160);
                else
                    counter = (txt_message.Text.Length / 160) + 1;
            }
            else
                counter = 1;
            txt_chars.Text = txt_message.Text.Length.ToString() + " / " + counter.ToString();
        }

        /// <summary>
        /// Sends a GET to url and returns the whole response body. If the request or the read
        /// fails, it returns "0". WebRequest.Create sits outside the try, so a malformed URL throws
        /// to the caller instead.
        /// </summary>
        public string apicall(string url)
        {
            WebProxy wp;
            // When a proxy server is configured in Account_Settings, this replaces the
            // process-wide WebRequest.DefaultWebProxy, which also affects every later request.
            if (Account_Settings.proxyserver != "")
            {
                wp = new WebProxy(Account_Settings.proxyserver + ":" + Account_Settings.proxyport);
                wp.Credentials = new NetworkCredential(Account_Settings.proxyusername ?? "", Account_Settings.proxypassword ?? "");
                WebRequest.DefaultWebProxy = wp;
            }
            HttpWebRequest wr = (HttpWebRequest)WebRequest.Create(url);
            try
            {
                using HttpWebResponse wResp = (HttpWebResponse)wr.GetResponse();
                using StreamReader sr = new StreamReader(wResp.GetResponseStream());
                string apicallresult = sr.ReadToEnd();
                sr.Close();
                return apicallresult;
            }
            catch
            {

                return "0";
            }
        }

        /// <summary>
        /// Runs on threadvalid. It opens or creates HKCU\Software\SendSMSPlugIn and, only if that
        /// key holds at least one value, asks the site for the balance with the saved credentials.
        /// A reply starting with "Your balance is" sets isvaliduser to 1. Any error is swallowed
        /// and leaves it at 0.
        /// </summary>
        public void IsValid()
        {
            RegistryKey regKeyAppRoot3 = Registry.CurrentUser;
            regKeyAppRoot3 = regKeyAppRoot3.OpenSubKey("Software", true);
            regKeyAppRoot3.CreateSubKey("SendSMSPlugIn");
            regKeyAppRoot3 = regKeyAppRoot3.OpenSubKey("SendSMSPlugIn", true);
            // No stored values means no saved settings, so no network call is made and the user
            // stays invalid.
            if (regKeyAppRoot3.ValueCount != 0)
            {
                string isLoggedIn;
                try
                {
                    isLoggedIn = apicall("http://" + mysite + "/balancecheck.php?username=" + HttpUtility.UrlEncode(myusername) + "&password=" + HttpUtility.UrlEncode(mypassword));
                    if (isLoggedIn.StartsWith("Your balance is"))
                        isvaliduser = 1;
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Order matters here. Credentials must be read before the validation thread starts and
        /// before the sender files are opened, because their paths include the username. Routes
        /// load last, using mysite.
        /// </summary>
        private void Compose_Load(object sender, EventArgs e)
        {
            try
            {
                    Application.EnableVisualStyles();

                    panel1.Visible = false;
                    // Appends boxed ints 10–59 after the designer's "00"–"09" strings. SendSMS
                    // uses Convert.ToString, so both kinds of item become two-digit text.
                    for (int i = 10; i < 60; i++)
                    {
                        cb_minutes.Items.Add(i);
                    }
                    for (int i = 10; i < 24; i++)
                    {
                        cb_hours.Items.Add(i);
                    }
                    checkBox1.Text = "Schedule your message";
                    RegistryKey regKeyAppRoot3 = Registry.CurrentUser;
                    regKeyAppRoot3 = regKeyAppRoot3.OpenSubKey("Software", true);
                    regKeyAppRoot3.CreateSubKey("SendSMSPlugIn");
                    regKeyAppRoot3 = regKeyAppRoot3.OpenSubKey("SendSMSPlugIn", true);
                    // GetValue with an empty default means a missing value becomes "" rather than
                    // null, so ToString and EncryptDecrypt do not throw.
                    myusername = regKeyAppRoot3.GetValue("Username", "").ToString();
                    mypassword = EncryptDecrypt(regKeyAppRoot3.GetValue("Password", "").ToString());
                    mysite = regKeyAppRoot3.GetValue("SiteName", "").ToString();
                    threadvalid = new Thread(IsValid);
                    threadvalid.Start(); 
            }
            catch (Exception ex)
            {
                // Any failure while reading the registry or starting the thread is rethrown from
                // the Load handler, and the lookups below do not run.
                throw ex;

            }
            try     
            {
                cmb_sender.Items.Clear();
                // Path is AppData\Excel_Application\GsmSenderid_<username>.xml.
                // FileMode.OpenOrCreate creates the file if it is missing, and any read error is
                // swallowed by the catch, leaving the list empty.
                string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "\\" + "Excel_Application\\" + "\\" + "GsmSenderid_" + myusername + ".xml";
                using FileStream fs1 = new FileStream(path, FileMode.OpenOrCreate);
                XmlTextReader reader1 = new XmlTextReader(fs1);
                reader1.XmlResolver = null;
                // Expects the shape <GsmLog><GsmId>text</GsmId>…</GsmLog>. Inside each GsmLog it
                // walks the children up to the closing tag and, for each GsmId, adds that
                // element's text nodes as sender entries.
                while (reader1.Read())
                {
                    if (reader1.NodeType == XmlNodeType.Element)
                    {
                        if (reader1.Name == "GsmLog")
                        {
                            reader1.Read();
                            if (reader1.NodeType != XmlNodeType.None)
                            {
                                while (reader1.NodeType != XmlNodeType.EndElement)
                                {
                                    if (reader1.Name == "GsmId")
                                    {
                                        while (reader1.NodeType != XmlNodeType.EndElement)
                                        {
                                            reader1.Read();
                                            if (reader1.NodeType == XmlNodeType.Text)
                                                cmb_sender.Items.Add(reader1.Value);

                                        }
                                    }
                                    reader1.Read();
                                }
                            }
                        }
                    }

                }
                reader1.Close();
                fs1.Close();
                // Preselects the first sender so SendSMS gets a value when the list is not empty.
                if (cmb_sender.Items.Count > 0)
                    cmb_sender.SelectedIndex = 0;

                cmb_cdmasender.Items.Clear();
            }
            catch
            {

            }

            try
            {
                // Same walk as the GSM file, over CDMASenderid_<username>.xml, collecting CDMAId
                // texts under CDMALog into the hidden CDMA sender combo.
                string cdmaingpath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "\\" + "Excel_Application\\" + "\\" + "CDMASenderid_" + myusername + ".xml";
                using FileStream cdmafs = new FileStream(cdmaingpath, FileMode.OpenOrCreate);
                XmlTextReader cdmareader = new XmlTextReader(cdmafs);
                cdmareader.XmlResolver = null;
                while (cdmareader.Read())
                {
                    if (cdmareader.NodeType == XmlNodeType.Element)
                    {
                        if (cdmareader.Name == "CDMALog")
                        {
                            cdmareader.Read();
                            if (cdmareader.NodeType != XmlNodeType.None)
                            {
                                while (cdmareader.NodeType != XmlNodeType.EndElement)
                                {
                                    if (cdmareader.Name == "CDMAId")
                                    {
                                        while (cdmareader.NodeType != XmlNodeType.EndElement)
                                        {
                                            cdmareader.Read();
                                            if (cdmareader.NodeType == XmlNodeType.Text)
                                                cmb_cdmasender.Items.Add(cdmareader.Value);


                                        }
                                    }
                                    cdmareader.Read();
                                }
                            }
                        }
                    }

                }
                cdmareader.Close();
                cdmafs.Close();
                if (cmb_cdmasender.Items.Count > 0)
                    cmb_cdmasender.SelectedIndex = 0;
            }
            catch
            {

            }
            try
            {
                // Character codes 65–90 give "Column A" to "Column Z", so index 0 is A.
                // btn_insfield_Click adds 65 back to the index to get the letter, and the
                // recipient index is passed on as-is.
                for (int i = 65; i < 91; i++)
                    cmb_inserts.Items.Add("Column " + (char)i);
                cmb_inserts.SelectedIndex = 0;

                for (int i = 65; i < 91; i++)
                    cmb_recipcols.Items.Add("Column " + (char)i);
                cmb_recipcols.SelectedIndex = 0;
            }
            catch
            {

            }
            LoadRoutes();
        }

        /// <summary>
        /// Expects a reply of the form "name,value#name,value". For example, "Alpha,1#Beta,2"
        /// becomes the rows (Alpha,1) and (Beta,2), and cmb_route.SelectedValue then yields the
        /// Value. The table is bound only after every row parses, so one bad entry leaves the combo
        /// unbound.
        /// </summary>
        internal void LoadRoutes()
        {
            try
            {
                string resp = apicall("http://" + mysite + "/apis/getroute.php");
                string[] strDelim = { "#" };
                string[] strDelim1 = { "," };
                // If apicall fails it returns "0". That splits into one entry with no comma, so
                // mydbview[1] throws, the catch swallows it, and no routes are loaded.
                string[] myroutearray = resp.Split(strDelim, StringSplitOptions.RemoveEmptyEntries);
                if (myroutearray.Length > 0)
                {
                    DataTable dt = new DataTable();
                    DataColumn dc = new DataColumn("Name", System.Type.GetType("System.String"));
                    dt.Columns.Add(dc);
                    dc = new DataColumn("Value", System.Type.GetType("System.Int32"));
                    dt.Columns.Add(dc);
                    foreach (string routval in myroutearray)
                    {

                        string[] mydbview = routval.Split(strDelim1, StringSplitOptions.None);
                        DataRow dr = dt.NewRow();
                        dr["Name"] = mydbview[0];
                        // Assigning a non-numeric value to the Int32 column throws, which also
                        // ends the load through the catch.
                        dr["Value"] = mydbview[1];
                        dt.Rows.Add(dr);
                    }
                    cmb_route.DisplayMember = "Name";
                    cmb_route.ValueMember = "Value";
                    cmb_route.DataSource = dt;
                    cmb_route.SelectedIndex = 0;
                }
            }
            catch { }
            if (cmb_route.Items.Count > 0)
            {
                cmb_route.SelectedIndex = 0;


            }
        }

        /// <summary>
        /// Appends a placeholder built from the chosen column letter; for example, index 2 appends
        /// "#fieldC#".
        /// </summary>
        private void btn_insfield_Click(object sender, EventArgs e)
        {
            txt_message.Text = txt_message.Text + "#field" + (char)(cmb_inserts.SelectedIndex + 65) + "#";
        }

        /// <summary>
        /// Returns the MD5 of the ASCII bytes of Value as 32 lowercase hex characters. Characters
        /// outside ASCII are encoded as '?' before hashing.
        /// </summary>
        private string HashString(string Value)
        {
            MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();
            byte[] data = System.Text.Encoding.ASCII.GetBytes(Value);
            data = x.ComputeHash(data);
            string ret = "";
            for (int i = 0; i < data.Length; i++)
                ret += data[i].ToString("x2").ToLower();
            return ret;
        }

        /// <summary>
        /// Subtracts 1970-01-01 00:00:00 from time as given, with no time-zone conversion. The
        /// seconds are rounded up, so 1.2 seconds past the epoch becomes "2".
        /// </summary>
        public string ConvertToUnix(DateTime time)
        {
            // Unix timestamp is seconds past epoch
            TimeSpan diff = time - new System.DateTime(1970, 1, 1, 0, 0, 0);
            double totalsec = diff.TotalSeconds;
            totalsec = Math.Ceiling(totalsec);

            string timestamp = totalsec.ToString();

            return timestamp;
        }

        /// <summary>
        /// Disables Send and shows the wait notice before SendSMS runs. The button is enabled again
        /// on the early-exit paths inside SendSMS, through EnableSend from ResultCallBack, or here
        /// if an exception escapes, which is then rethrown.
        /// </summary>
        private void btn_send_Click(object sender, EventArgs e)
        {
            try
            {
                btn_send.Enabled = false;
                lstDetailedMessage.Items.Clear();
                lstDetailedMessage.HorizontalScrollbar = true;
                SetWarningMessage();

                SendSMS();
            }
            catch (Exception)
            {
                btn_send.Enabled = true;
                throw;
            }
        }

        /// <summary>
        /// Checks the route, then the balance, the message text, the credential result and the site
        /// flag, in that order, before building the arguments for sendMessageApi.
        /// </summary>
        private void SendSMS()
        {
            string balance = "0";
            string priority = "";
            try
            {
                // SelectedValue is null when no routes were bound, so ToString throws and the
                // route message is shown instead.
                priority = cmb_route.SelectedValue.ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("Incorrect route. Please check your account settings");
                btn_send.Enabled = true;
                return;
            }

            try
            {
                // A route value of "0" is treated as no route chosen.
                if (priority != "0")
                {
                    balance = apicall("http://" + mysite + "/balancecheck.php?username=" + HttpUtility.UrlEncode(myusername) + "&password=" + HttpUtility.UrlEncode(mypassword) + "&priority=" + priority + "");
                    // Only these three exact zero-balance replies stop the send. Any other reply,
                    // including the "0" that apicall returns on failure, lets sending continue.
                    if (!(balance.ToLower().Trim() == "your balance is 0" || balance.ToLower().Trim() == "your priority balance is 0" || balance.ToLower().Trim() == "your marketing balance is 0"))
                    {
                    }
                    else
                    {
                        MessageBox.Show("\nPlease check your balance\t\t\t\t\t\n\n\n", "Warning", MessageBoxButtons.OK);
                        btn_send.Enabled = true;
                        lblSentWarning.Text = "";
                        return;
                    }

                }
                else
                {
                    MessageBox.Show("Please select route", "Warning", MessageBoxButtons.OK);
                    btn_send.Enabled = true;
                    return;

                }
            }
            catch (Exception)
            {

            }
            isSchedule = 0;
            DateTimeFormatInfo dateinfo = new DateTimeFormatInfo();
            dateinfo.ShortDatePattern = "dd/MM/yyyy";
            string schdate = string.Empty;
            string schhour = string.Empty;
            string schmins = string.Empty;
            string mydate = string.Empty;

            if (txt_message.Text != "")
            {
                // Waits for IsValid to finish so that isvaliduser holds its final value.
                threadvalid.Join();
                if (isvaliduser != 1)
                {
                    MessageBox.Show("Please set Correct Information in Account Settings", "Excel Plug-In");
                    this.Hide();
                }
                else
                {
                    if (shouldishow == 1)
                    {
                        MessageBox.Show("Please set Site Information in Account Settings", "Excel Plug-In");
                        this.Hide();
                    }
                    else
                    {

                        // The form is hidden while the arguments are gathered and shown again by
                        // base.Show() after the call or the range error.
                        this.Hide();
                        string sentfrom = string.Empty;
                        string From = string.Empty;

                        // When no sender is selected, this fixed number is used as the sender
                        // value.
                        if (cmb_cdmasender.SelectedItem == null)
                        {
                            sentfrom = "5550100000";
                        }
                        else
                            sentfrom = cmb_cdmasender.SelectedItem.ToString();
                        if (cmb_sender.SelectedItem == null)
                        {
                            From = "5550100000";
                        }
                        else
                            From = cmb_sender.SelectedItem.ToString();

                        if (checkBox1.Checked)
                        {
                            isSchedule = 1;
                            // The picker's custom format makes mydate read "dd-MM-yyyy-HH-mm". An
                            // unselected hour or minute converts to an empty string in that slot.
                            schdate = dtp_compose.Text;
                            schhour = Convert.ToString(cb_hours.SelectedItem);
                            schmins = Convert.ToString(cb_minutes.SelectedItem);
                            mydate = schdate + "-" + schhour + "-" + schmins;
                        }
                        else
                            isSchedule = 0;

                        string routeurl = priority;
                        if (routeurl == "0")
                        {
                            MessageBox.Show("Select route");
                        }
                        string msgtype = string.Empty;
                        // Message type codes: Text is "0", Unicode "1" and Flash "2". Text is
                        // checked by default in the designer.
                        if (rbText.Checked) msgtype = "0";
                        else if (rbUnicode.Checked) msgtype = "1";
                        else if (rbFlash.Checked) msgtype = "2";
                        else
                            MessageBox.Show("Select Message Type");

                        string startrow = txt_start.Text;
                        string endrow = txt_end.Text;

                        int count = 0, count1 = 0;
                        // Both bounds must parse as integers and end must be at least start. For
                        // example, 17 to 57 sends rows 17 through 57, while 5 to 3 is rejected.
                        if (Int32.TryParse(startrow, out count) && Int32.TryParse(endrow, out count1))
                        {
                            if ((startrow != "" && endrow != "") && Convert.ToInt32(endrow) >= Convert.ToInt32(startrow))
                                Globals.ThisAddIn.sendMessageApi(

                                    txt_message.Text,
                                    cmb_recipcols.SelectedIndex,
                                    Convert.ToInt32(startrow),
                                    Convert.ToInt32(endrow),
                                    From,
                                    sentfrom,
                                    myusername,
                                    mypassword,
                                    mysite,
                                    isSchedule,
                                    mydate,
                                    routeurl, msgtype
                                  , new ResultDelegate(ResultCallBack), new ProgressStart(SetInitialProgress));
                            else
                            {
                                MessageBox.Show("Select the range of numbers");
                                btn_send.Enabled = true;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Select the range of numbers");
                            btn_send.Enabled = true;
                        }
                        // Shows the form again so that progress and the result log stay visible
                        // while sending.
                        base.Show();
                    }

                }
            }
            else
            {
                // An empty message stops the send here and hides the form.
                MessageBox.Show("Please Enter the Text", "Excel Plug-In");
                this.Hide();
            }
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Ticking the box shows the date, hour and minute panel and clears the checkbox caption;
        /// unticking restores both.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                checkBox1.Text = "";
                panel1.Visible = true;
            }
            else
            {
                checkBox1.Text = "Schedule your message";
                panel1.Visible = false;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void txt_end_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// "novalidnumbers" only re-enables Send. Every other message first advances the progress
        /// bar one step and refreshes the percentage. The three terminal messages are logged, then
        /// after a one-second pause on the calling thread the bar is reset and Send is enabled
        /// again. Any other text is logged as a per-message status line.
        /// </summary>
        public void ResultCallBack(string msg)
        {
            if (msg == "novalidnumbers")
            {
                EnableSend();
                return;
            }
            UpdateStatus();
            UpdatePercentageMessage();
            if (msg == "messagesent")
            {
                SetInfo("Message sent successfully completed.");
                Thread.Sleep(1000);
                Reset();
                EnableSend();
            }
            else if (msg == "messagescheduled")
            {
                SetInfo("Message scheduled successfully completed.");
                Thread.Sleep(1000);
                Reset();
                EnableSend();
            }
            else if (msg == "nobalance")
            {
                SetInfo("Please check Your Account Information and Credit Balance.");
                Thread.Sleep(1000);
                Reset();
                EnableSend();
            }
            else
                SetInfo(msg);
        }

        /// <summary>
        /// Moves the call onto the form's thread when needed, then advances the bar by Step, which
        /// is 1.
        /// </summary>
        private void UpdateStatus()
        {
            if (this.progressBarSendSMS.InvokeRequired)
            {
                SetStatusCallback d = new SetStatusCallback(UpdateStatus);
                this.Invoke(d, new object[] { });
            }
            else
            {
                progressBarSendSMS.PerformStep();
            }
        }

        /// <summary>
        /// Sets Maximum to the number of steps to expect, one per ResultCallBack. It touches the
        /// bar without an InvokeRequired check, so it must be called on the form's thread.
        /// </summary>
        public void SetInitialProgress(int maximumValue)
        {
            progressBarSendSMS.Visible = true;
            progressBarSendSMS.Minimum = 0;
            progressBarSendSMS.Maximum = maximumValue;
            progressBarSendSMS.Value = 0;
            progressBarSendSMS.Step = 1;
        }

        /// <summary>
        /// Its a delegate function for updating progress message in the form
        /// </summary>
        /// <param name="text"></param>
        private void SetInfo(string text)
        {
            // InvokeRequired required compares the thread ID of the 
            // calling thread to the thread ID of the creating thread. 
            // If these threads are different, it returns true. 
            if (this.lstDetailedMessage.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetInfo);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                // Each call adds one line to the detailed log; the list is cleared only when Send
                // is clicked.
                this.lstDetailedMessage.Items.Add(text);
            }
        }
        /// <summary>
        /// Its a delegate function to reset the progress message in the form
        /// </summary>
        private void Reset()
        {
            // InvokeRequired required compares the thread ID of the 
            // calling thread to the thread ID of the creating thread. 
            // If these threads are different, it returns true. 
            if (this.progressBarSendSMS.InvokeRequired)
            {
                ResetProgress d = new ResetProgress(Reset);
                this.Invoke(d, new object[] { });
            }
            else
            {
                progressBarSendSMS.Value = 0;
                progressBarSendSMS.Visible = false;
            }
        }

        /// <summary>
        /// Marshals to the form's thread if needed, then re-enables the Send button.
        /// </summary>
        private void EnableSend()
        {
            if (this.btn_send.InvokeRequired)
            {
                EnableButton d = new EnableButton(EnableSend);
                this.Invoke(d, new object[] { });
            }
            else
            {
                btn_send.Enabled = true;
            }
        }
        /// <summary>
        /// Its a delegate function to set sent warning message
        /// </summary>
        private void SetWarningMessage()
        {
            // InvokeRequired required compares the thread ID of the 
            // calling thread to the thread ID of the creating thread. 
            // If these threads are different, it returns true. 
            if (this.lblSentWarning.InvokeRequired)
            {
                SentWarning d = new SentWarning(SetWarningMessage);
                this.Invoke(d, new object[] { });
            }
            else
            {
                lblSentWarning.Text = "Please wait while submitting the sms. \nTime depends on the number of sms and \nyour internet connection speed";
            }
        }
        /// <summary>
        /// Its a delegate function to reset the warning message
        /// </summary>
        private void ReSetWarningMessage()
        {
            // InvokeRequired required compares the thread ID of the 
            // calling thread to the thread ID of the creating thread. 
            // If these threads are different, it returns true. 
            if (this.lblSentWarning.InvokeRequired)
            {
                SentWarning d = new SentWarning(ReSetWarningMessage);
                this.Invoke(d, new object[] { });
            }
            else
            {
                lblSentWarning.Text = "";
            }
        }

        /// <summary>
        /// Its a delegate function to get the send progress percentage and its displayed in the form
        /// </summary>
        private void UpdatePercentageMessage()
        {
            // Shows the wait notice again on every progress update, so it stays visible until the
            // run reaches 100%.
            SetWarningMessage();
            // InvokeRequired required compares the thread ID of the 
            // calling thread to the thread ID of the creating thread. 
            // If these threads are different, it returns true. 
            if (this.lblProgressMessage.InvokeRequired)
            {
                ProgressPercentage d = new ProgressPercentage(UpdatePercentageMessage);
                this.Invoke(d, new object[] { });
            }
            else
            {
                // The fraction is rounded to two decimals; for example, Value 25 with Maximum 50
                // gives 0.5, shown as "50% Completed".
                double percentage = Math.Round(Convert.ToDouble(progressBarSendSMS.Value) / progressBarSendSMS.Maximum, 2);
                lblProgressMessage.Text = (percentage * 100).ToString() + "% Completed";

            }
            // This check runs on the calling thread after any Invoke has returned, so it sees the
            // updated text and clears the notice once Value reaches Maximum.
            if (lblProgressMessage.Text == "100% Completed")
            {
                ReSetWarningMessage();
            }

        }

        /// <summary>
        /// Checks the range with the same rules as SendSMS, copies the inputs into the static
        /// fields and opens PreviewSMS without blocking this form.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            string startrow = txt_start.Text;
            string endrow = txt_end.Text;

            int count = 0, count1 = 0;

            if (Int32.TryParse(startrow, out count) && Int32.TryParse(endrow, out count1))
            {
                if ((startrow != "" && endrow != "") && Convert.ToInt32(endrow) >= Convert.ToInt32(startrow))
                {
                    strStartValue = startrow;
                    strEndValue = endrow;
                    strMessage = txt_message.Text;
                    // Stores the zero-based index of the recipient column as text; for example,
                    // Column C is stored as "2".
                    recipcols = cmb_recipcols.SelectedIndex.ToString();
                    PreviewSMS previewsms = new PreviewSMS();
                    previewsms.Show();
                }
                else
                {
                    MessageBox.Show("Select the range of numbers");
                }
            }
            else
            {
                MessageBox.Show("Select the range of numbers");
            }
        }

        #endregion

        #region Inner Class

        /// <summary>
        /// These delegate types match the signatures of the marshalling helpers so that each helper
        /// can pass itself to Invoke.
        /// </summary>
        public delegate void SetStatusCallback();
        public delegate void SetTextCallback(string text);
        public delegate void ResetProgress();
        public delegate void SentWarning();
        public delegate void ProgressPercentage();
        public delegate void EnableButton();

        #endregion


    }
}
