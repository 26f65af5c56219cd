namespace ExcelSms_2007Plugin
{
    partial class PreviewSMS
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
            this.gbValidMessage = new System.Windows.Forms.GroupBox();
            this.dgvValidMessages = new System.Windows.Forms.DataGridView();
            this.gbInvalidMessages = new System.Windows.Forms.GroupBox();
            this.dgvInvalidMessages = new System.Windows.Forms.DataGridView();
            this.gbValidMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvValidMessages)).BeginInit();
            this.gbInvalidMessages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInvalidMessages)).BeginInit();
            this.SuspendLayout();
            this.gbValidMessage.Controls.Add(this.dgvValidMessages);
            this.gbValidMessage.Location = new System.Drawing.Point(4, 12);
            this.gbValidMessage.Name = "gbValidMessage";
            this.gbValidMessage.Size = new System.Drawing.Size(480, 182);
            this.gbValidMessage.TabIndex = 0;
            this.gbValidMessage.TabStop = false;
            this.gbValidMessage.Text = "Valid Messages";
            this.dgvValidMessages.AllowUserToAddRows = false;
            this.dgvValidMessages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvValidMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvValidMessages.Location = new System.Drawing.Point(3, 16);
            this.dgvValidMessages.MultiSelect = false;
            this.dgvValidMessages.Name = "dgvValidMessages";
            this.dgvValidMessages.ReadOnly = true;
            this.dgvValidMessages.Size = new System.Drawing.Size(474, 163);
            this.dgvValidMessages.TabIndex = 0;
            this.gbInvalidMessages.Controls.Add(this.dgvInvalidMessages);
            this.gbInvalidMessages.Location = new System.Drawing.Point(4, 200);
            this.gbInvalidMessages.Name = "gbInvalidMessages";
            this.gbInvalidMessages.Size = new System.Drawing.Size(479, 189);
            this.gbInvalidMessages.TabIndex = 1;
            this.gbInvalidMessages.TabStop = false;
            this.gbInvalidMessages.Text = "Invalid Messages";
            this.dgvInvalidMessages.AllowUserToAddRows = false;
            this.dgvInvalidMessages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInvalidMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvInvalidMessages.Location = new System.Drawing.Point(3, 16);
            this.dgvInvalidMessages.MultiSelect = false;
            this.dgvInvalidMessages.Name = "dgvInvalidMessages";
            this.dgvInvalidMessages.ReadOnly = true;
            this.dgvInvalidMessages.Size = new System.Drawing.Size(473, 170);
            this.dgvInvalidMessages.TabIndex = 1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(487, 394);
            this.Controls.Add(this.gbInvalidMessages);
            this.Controls.Add(this.gbValidMessage);
            this.MaximizeBox = false;
            this.Name = "PreviewSMS";
            this.Text = "Preview SMS";
            this.Load += new System.EventHandler(this.PreviewSMS_Load);
            this.gbValidMessage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvValidMessages)).EndInit();
            this.gbInvalidMessages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInvalidMessages)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbValidMessage;
        private System.Windows.Forms.GroupBox gbInvalidMessages;
        private System.Windows.Forms.DataGridView dgvValidMessages;
        private System.Windows.Forms.DataGridView dgvInvalidMessages;
    }
}
