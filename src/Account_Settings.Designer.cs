namespace ExcelSms_2007Plugin
{
    partial class Account_Settings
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
            this.lbl_username = new System.Windows.Forms.Label();
            this.txt_username = new System.Windows.Forms.TextBox();
            this.lbl_password = new System.Windows.Forms.Label();
            this.txt_password = new System.Windows.Forms.TextBox();
            this.lbl_site = new System.Windows.Forms.Label();
            this.txt_site = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbl_voiceusername = new System.Windows.Forms.Label();
            this.txt_voiceusername = new System.Windows.Forms.TextBox();
            this.lbl_voicepassword = new System.Windows.Forms.Label();
            this.txt_voicepassword = new System.Windows.Forms.TextBox();
            this.lbl_voicesite = new System.Windows.Forms.Label();
            this.txt_voicesite = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lbl_proxyserver = new System.Windows.Forms.Label();
            this.txt_proxyserver = new System.Windows.Forms.TextBox();
            this.lbl_proxyport = new System.Windows.Forms.Label();
            this.txt_proxyport = new System.Windows.Forms.TextBox();
            this.lbl_proxyusername = new System.Windows.Forms.Label();
            this.txt_proxyusername = new System.Windows.Forms.TextBox();
            this.lbl_proxypassword = new System.Windows.Forms.Label();
            this.txt_proxypassword = new System.Windows.Forms.TextBox();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbl_username);
            this.groupBox1.Controls.Add(this.txt_username);
            this.groupBox1.Controls.Add(this.lbl_password);
            this.groupBox1.Controls.Add(this.txt_password);
            this.groupBox1.Controls.Add(this.lbl_site);
            this.groupBox1.Controls.Add(this.txt_site);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 112);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "SMS Account";
            // 
            // lbl_username
            // 
            this.lbl_username.AutoSize = true;
            this.lbl_username.Location = new System.Drawing.Point(10, 25);
            this.lbl_username.Name = "lbl_username";
            this.lbl_username.Size = new System.Drawing.Size(55, 13);
            this.lbl_username.TabIndex = 1;
            this.lbl_username.Text = "Username";
            // 
            // txt_username
            // 
            this.txt_username.Location = new System.Drawing.Point(100, 22);
            this.txt_username.Name = "txt_username";
            this.txt_username.Size = new System.Drawing.Size(185, 20);
            this.txt_username.TabIndex = 2;
            // 
            // lbl_password
            // 
            this.lbl_password.AutoSize = true;
            this.lbl_password.Location = new System.Drawing.Point(10, 55);
            this.lbl_password.Name = "lbl_password";
            this.lbl_password.Size = new System.Drawing.Size(55, 13);
            this.lbl_password.TabIndex = 3;
            this.lbl_password.Text = "Password";
            // 
            // txt_password
            // 
            this.txt_password.Location = new System.Drawing.Point(100, 52);
            this.txt_password.Name = "txt_password";
            this.txt_password.PasswordChar = '*';
            this.txt_password.Size = new System.Drawing.Size(185, 20);
            this.txt_password.TabIndex = 4;
            // 
            // lbl_site
            // 
            this.lbl_site.AutoSize = true;
            this.lbl_site.Location = new System.Drawing.Point(10, 85);
            this.lbl_site.Name = "lbl_site";
            this.lbl_site.Size = new System.Drawing.Size(55, 13);
            this.lbl_site.TabIndex = 5;
            this.lbl_site.Text = "Site";
            // 
            // txt_site
            // 
            this.txt_site.Location = new System.Drawing.Point(100, 82);
            this.txt_site.Name = "txt_site";
            this.txt_site.Size = new System.Drawing.Size(185, 20);
            this.txt_site.TabIndex = 6;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbl_voiceusername);
            this.groupBox2.Controls.Add(this.txt_voiceusername);
            this.groupBox2.Controls.Add(this.lbl_voicepassword);
            this.groupBox2.Controls.Add(this.txt_voicepassword);
            this.groupBox2.Controls.Add(this.lbl_voicesite);
            this.groupBox2.Controls.Add(this.txt_voicesite);
            this.groupBox2.Location = new System.Drawing.Point(12, 124);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(300, 112);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Voice Account";
            // 
            // lbl_voiceusername
            // 
            this.lbl_voiceusername.AutoSize = true;
            this.lbl_voiceusername.Location = new System.Drawing.Point(10, 25);
            this.lbl_voiceusername.Name = "lbl_voiceusername";
            this.lbl_voiceusername.Size = new System.Drawing.Size(55, 13);
            this.lbl_voiceusername.TabIndex = 8;
            this.lbl_voiceusername.Text = "Username";
            // 
            // txt_voiceusername
            // 
            this.txt_voiceusername.Location = new System.Drawing.Point(100, 22);
            this.txt_voiceusername.Name = "txt_voiceusername";
            this.txt_voiceusername.Size = new System.Drawing.Size(185, 20);
            this.txt_voiceusername.TabIndex = 9;
            // 
            // lbl_voicepassword
            // 
            this.lbl_voicepassword.AutoSize = true;
            this.lbl_voicepassword.Location = new System.Drawing.Point(10, 55);
            this.lbl_voicepassword.Name = "lbl_voicepassword";
            this.lbl_voicepassword.Size = new System.Drawing.Size(55, 13);
            this.lbl_voicepassword.TabIndex = 10;
            this.lbl_voicepassword.Text = "Password";
            // 
            // txt_voicepassword
            // 
            this.txt_voicepassword.Location = new System.Drawing.Point(100, 52);
            this.txt_voicepassword.Name = "txt_voicepassword";
            this.txt_voicepassword.PasswordChar = '*';
            this.txt_voicepassword.Size = new System.Drawing.Size(185, 20);
            this.txt_voicepassword.TabIndex = 11;
            // 
            // lbl_voicesite
            // 
            this.lbl_voicesite.AutoSize = true;
            this.lbl_voicesite.Location = new System.Drawing.Point(10, 85);
            this.lbl_voicesite.Name = "lbl_voicesite";
            this.lbl_voicesite.Size = new System.Drawing.Size(55, 13);
            this.lbl_voicesite.TabIndex = 12;
            this.lbl_voicesite.Text = "Site";
            // 
            // txt_voicesite
            // 
            this.txt_voicesite.Location = new System.Drawing.Point(100, 82);
            this.txt_voicesite.Name = "txt_voicesite";
            this.txt_voicesite.Size = new System.Drawing.Size(185, 20);
            this.txt_voicesite.TabIndex = 13;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lbl_proxyserver);
            this.groupBox3.Controls.Add(this.txt_proxyserver);
            this.groupBox3.Controls.Add(this.lbl_proxyport);
            this.groupBox3.Controls.Add(this.txt_proxyport);
            this.groupBox3.Controls.Add(this.lbl_proxyusername);
            this.groupBox3.Controls.Add(this.txt_proxyusername);
            this.groupBox3.Controls.Add(this.lbl_proxypassword);
            this.groupBox3.Controls.Add(this.txt_proxypassword);
            this.groupBox3.Location = new System.Drawing.Point(12, 236);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(300, 142);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Proxy";
            // 
            // lbl_proxyserver
            // 
            this.lbl_proxyserver.AutoSize = true;
            this.lbl_proxyserver.Location = new System.Drawing.Point(10, 25);
            this.lbl_proxyserver.Name = "lbl_proxyserver";
            this.lbl_proxyserver.Size = new System.Drawing.Size(55, 13);
            this.lbl_proxyserver.TabIndex = 15;
            this.lbl_proxyserver.Text = "Server";
            // 
            // txt_proxyserver
            // 
            this.txt_proxyserver.Location = new System.Drawing.Point(100, 22);
            this.txt_proxyserver.Name = "txt_proxyserver";
            this.txt_proxyserver.Size = new System.Drawing.Size(185, 20);
            this.txt_proxyserver.TabIndex = 16;
            // 
            // lbl_proxyport
            // 
            this.lbl_proxyport.AutoSize = true;
            this.lbl_proxyport.Location = new System.Drawing.Point(10, 55);
            this.lbl_proxyport.Name = "lbl_proxyport";
            this.lbl_proxyport.Size = new System.Drawing.Size(55, 13);
            this.lbl_proxyport.TabIndex = 17;
            this.lbl_proxyport.Text = "Port";
            // 
            // txt_proxyport
            // 
            this.txt_proxyport.Location = new System.Drawing.Point(100, 52);
            this.txt_proxyport.Name = "txt_proxyport";
            this.txt_proxyport.Size = new System.Drawing.Size(185, 20);
            this.txt_proxyport.TabIndex = 18;
            // 
            // lbl_proxyusername
            // 
            this.lbl_proxyusername.AutoSize = true;
            this.lbl_proxyusername.Location = new System.Drawing.Point(10, 85);
            this.lbl_proxyusername.Name = "lbl_proxyusername";
            this.lbl_proxyusername.Size = new System.Drawing.Size(55, 13);
            this.lbl_proxyusername.TabIndex = 19;
            this.lbl_proxyusername.Text = "Username";
            // 
            // txt_proxyusername
            // 
            this.txt_proxyusername.Location = new System.Drawing.Point(100, 82);
            this.txt_proxyusername.Name = "txt_proxyusername";
            this.txt_proxyusername.Size = new System.Drawing.Size(185, 20);
            this.txt_proxyusername.TabIndex = 20;
            // 
            // lbl_proxypassword
            // 
            this.lbl_proxypassword.AutoSize = true;
            this.lbl_proxypassword.Location = new System.Drawing.Point(10, 115);
            this.lbl_proxypassword.Name = "lbl_proxypassword";
            this.lbl_proxypassword.Size = new System.Drawing.Size(55, 13);
            this.lbl_proxypassword.TabIndex = 21;
            this.lbl_proxypassword.Text = "Password";
            // 
            // txt_proxypassword
            // 
            this.txt_proxypassword.Location = new System.Drawing.Point(100, 112);
            this.txt_proxypassword.Name = "txt_proxypassword";
            this.txt_proxypassword.PasswordChar = '*';
            this.txt_proxypassword.Size = new System.Drawing.Size(185, 20);
            this.txt_proxypassword.TabIndex = 22;
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(156, 384);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(75, 23);
            this.btn_save.TabIndex = 23;
            this.btn_save.Text = "Save";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(237, 384);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 24;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // Account_Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 419);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.Name = "Account_Settings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Account Settings";
            this.Load += new System.EventHandler(this.Account_Settings_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lbl_username;
        private System.Windows.Forms.TextBox txt_username;
        private System.Windows.Forms.Label lbl_password;
        private System.Windows.Forms.TextBox txt_password;
        private System.Windows.Forms.Label lbl_site;
        private System.Windows.Forms.TextBox txt_site;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lbl_voiceusername;
        private System.Windows.Forms.TextBox txt_voiceusername;
        private System.Windows.Forms.Label lbl_voicepassword;
        private System.Windows.Forms.TextBox txt_voicepassword;
        private System.Windows.Forms.Label lbl_voicesite;
        private System.Windows.Forms.TextBox txt_voicesite;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lbl_proxyserver;
        private System.Windows.Forms.TextBox txt_proxyserver;
        private System.Windows.Forms.Label lbl_proxyport;
        private System.Windows.Forms.TextBox txt_proxyport;
        private System.Windows.Forms.Label lbl_proxyusername;
        private System.Windows.Forms.TextBox txt_proxyusername;
        private System.Windows.Forms.Label lbl_proxypassword;
        private System.Windows.Forms.TextBox txt_proxypassword;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Button btn_cancel;
    }
}
