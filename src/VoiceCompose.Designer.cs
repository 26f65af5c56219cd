namespace ExcelSms_2007Plugin
{
    partial class VoiceCompose
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbText = new System.Windows.Forms.RadioButton();
            this.txt_text = new System.Windows.Forms.TextBox();
            this.rbNewFile = new System.Windows.Forms.RadioButton();
            this.txt_file = new System.Windows.Forms.TextBox();
            this.btn_browse = new System.Windows.Forms.Button();
            this.rbUploadedFile = new System.Windows.Forms.RadioButton();
            this.cmb_voicefiles = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbl_recipients = new System.Windows.Forms.Label();
            this.cmb_recipcols = new System.Windows.Forms.ComboBox();
            this.lbl_range = new System.Windows.Forms.Label();
            this.txt_start = new System.Windows.Forms.TextBox();
            this.lbl_totext = new System.Windows.Forms.Label();
            this.txt_end = new System.Windows.Forms.TextBox();
            this.btn_send = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbText);
            this.groupBox1.Controls.Add(this.txt_text);
            this.groupBox1.Controls.Add(this.rbNewFile);
            this.groupBox1.Controls.Add(this.txt_file);
            this.groupBox1.Controls.Add(this.btn_browse);
            this.groupBox1.Controls.Add(this.rbUploadedFile);
            this.groupBox1.Controls.Add(this.cmb_voicefiles);
            this.groupBox1.Location = new System.Drawing.Point(5, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(329, 200);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "Voice Message";
            this.groupBox1.TabStop = false;
            // 
            // rbText
            // 
            this.rbText.AutoSize = true;
            this.rbText.Checked = true;
            this.rbText.Location = new System.Drawing.Point(10, 20);
            this.rbText.Name = "rbText";
            this.rbText.Size = new System.Drawing.Size(120, 17);
            this.rbText.TabIndex = 1;
            this.rbText.TabStop = true;
            this.rbText.Text = "Text";
            this.rbText.UseVisualStyleBackColor = true;
            // 
            // txt_text
            // 
            this.txt_text.Location = new System.Drawing.Point(30, 42);
            this.txt_text.Name = "txt_text";
            this.txt_text.Size = new System.Drawing.Size(290, 50);
            this.txt_text.TabIndex = 2;
            this.txt_text.Multiline = true;
            // 
            // rbNewFile
            // 
            this.rbNewFile.AutoSize = true;
            this.rbNewFile.Location = new System.Drawing.Point(10, 98);
            this.rbNewFile.Name = "rbNewFile";
            this.rbNewFile.Size = new System.Drawing.Size(120, 17);
            this.rbNewFile.TabIndex = 3;
            this.rbNewFile.Text = "New voice file";
            this.rbNewFile.UseVisualStyleBackColor = true;
            // 
            // txt_file
            // 
            this.txt_file.Location = new System.Drawing.Point(30, 120);
            this.txt_file.Name = "txt_file";
            this.txt_file.Size = new System.Drawing.Size(205, 20);
            this.txt_file.TabIndex = 4;
            // 
            // btn_browse
            // 
            this.btn_browse.Location = new System.Drawing.Point(240, 118);
            this.btn_browse.Name = "btn_browse";
            this.btn_browse.Size = new System.Drawing.Size(80, 24);
            this.btn_browse.TabIndex = 5;
            this.btn_browse.Text = "Browse...";
            this.btn_browse.UseVisualStyleBackColor = true;
            this.btn_browse.Click += new System.EventHandler(this.btn_browse_Click);
            // 
            // rbUploadedFile
            // 
            this.rbUploadedFile.AutoSize = true;
            this.rbUploadedFile.Location = new System.Drawing.Point(10, 148);
            this.rbUploadedFile.Name = "rbUploadedFile";
            this.rbUploadedFile.Size = new System.Drawing.Size(150, 17);
            this.rbUploadedFile.TabIndex = 6;
            this.rbUploadedFile.Text = "Uploaded voice file";
            this.rbUploadedFile.UseVisualStyleBackColor = true;
            // 
            // cmb_voicefiles
            // 
            this.cmb_voicefiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_voicefiles.Location = new System.Drawing.Point(30, 170);
            this.cmb_voicefiles.Name = "cmb_voicefiles";
            this.cmb_voicefiles.Size = new System.Drawing.Size(290, 21);
            this.cmb_voicefiles.TabIndex = 7;
            this.cmb_voicefiles.FormattingEnabled = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbl_recipients);
            this.groupBox2.Controls.Add(this.cmb_recipcols);
            this.groupBox2.Controls.Add(this.lbl_range);
            this.groupBox2.Controls.Add(this.txt_start);
            this.groupBox2.Controls.Add(this.lbl_totext);
            this.groupBox2.Controls.Add(this.txt_end);
            this.groupBox2.Controls.Add(this.btn_send);
            this.groupBox2.Controls.Add(this.btn_cancel);
            this.groupBox2.Location = new System.Drawing.Point(5, 208);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(329, 132);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            // 
            // lbl_recipients
            // 
            this.lbl_recipients.AutoSize = true;
            this.lbl_recipients.Location = new System.Drawing.Point(6, 20);
            this.lbl_recipients.Name = "lbl_recipients";
            this.lbl_recipients.Size = new System.Drawing.Size(136, 16);
            this.lbl_recipients.TabIndex = 9;
            this.lbl_recipients.Text = "Recipient Numbers in";
            // 
            // cmb_recipcols
            // 
            this.cmb_recipcols.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_recipcols.Location = new System.Drawing.Point(150, 17);
            this.cmb_recipcols.Name = "cmb_recipcols";
            this.cmb_recipcols.Size = new System.Drawing.Size(155, 21);
            this.cmb_recipcols.TabIndex = 10;
            this.cmb_recipcols.FormattingEnabled = true;
            // 
            // lbl_range
            // 
            this.lbl_range.AutoSize = true;
            this.lbl_range.Location = new System.Drawing.Point(6, 52);
            this.lbl_range.Name = "lbl_range";
            this.lbl_range.Size = new System.Drawing.Size(129, 16);
            this.lbl_range.TabIndex = 11;
            this.lbl_range.Text = "Range of Content as";
            // 
            // txt_start
            // 
            this.txt_start.Location = new System.Drawing.Point(9, 74);
            this.txt_start.Name = "txt_start";
            this.txt_start.Size = new System.Drawing.Size(107, 20);
            this.txt_start.TabIndex = 12;
            // 
            // lbl_totext
            // 
            this.lbl_totext.AutoSize = true;
            this.lbl_totext.Location = new System.Drawing.Point(123, 77);
            this.lbl_totext.Name = "lbl_totext";
            this.lbl_totext.Size = new System.Drawing.Size(19, 16);
            this.lbl_totext.TabIndex = 13;
            this.lbl_totext.Text = "to";
            // 
            // txt_end
            // 
            this.txt_end.Location = new System.Drawing.Point(153, 74);
            this.txt_end.Name = "txt_end";
            this.txt_end.Size = new System.Drawing.Size(109, 20);
            this.txt_end.TabIndex = 14;
            // 
            // btn_send
            // 
            this.btn_send.Location = new System.Drawing.Point(96, 102);
            this.btn_send.Name = "btn_send";
            this.btn_send.Size = new System.Drawing.Size(116, 24);
            this.btn_send.TabIndex = 15;
            this.btn_send.Text = "Call";
            this.btn_send.UseVisualStyleBackColor = true;
            this.btn_send.Click += new System.EventHandler(this.btn_send_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(215, 102);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(79, 24);
            this.btn_cancel.TabIndex = 16;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // VoiceCompose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 346);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.Name = "VoiceCompose";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Voice Call";
            this.Load += new System.EventHandler(this.VoiceCompose_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbText;
        private System.Windows.Forms.TextBox txt_text;
        private System.Windows.Forms.RadioButton rbNewFile;
        private System.Windows.Forms.TextBox txt_file;
        private System.Windows.Forms.Button btn_browse;
        private System.Windows.Forms.RadioButton rbUploadedFile;
        private System.Windows.Forms.ComboBox cmb_voicefiles;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lbl_recipients;
        private System.Windows.Forms.ComboBox cmb_recipcols;
        private System.Windows.Forms.Label lbl_range;
        private System.Windows.Forms.TextBox txt_start;
        private System.Windows.Forms.Label lbl_totext;
        private System.Windows.Forms.TextBox txt_end;
        private System.Windows.Forms.Button btn_send;
        private System.Windows.Forms.Button btn_cancel;
    }
}
