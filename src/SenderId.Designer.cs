namespace ExcelSms_2007Plugin
{
    partial class SenderId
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
            this.listCDMAId = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.listGsmID = new System.Windows.Forms.ListView();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listCDMAId
            // 
            this.listCDMAId.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.listCDMAId.Location = new System.Drawing.Point(278, 15);
            this.listCDMAId.Name = "listCDMAId";
            this.listCDMAId.Size = new System.Drawing.Size(112, 121);
            this.listCDMAId.TabIndex = 7;
            this.listCDMAId.UseCompatibleStateImageBehavior = false;
            this.listCDMAId.View = System.Windows.Forms.View.Details;
            this.listCDMAId.Visible = false;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "CDMASenderId";
            this.columnHeader2.Width = 163;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "GsmSenderId";
            this.columnHeader1.Width = 163;
            // 
            // listGsmID
            // 
            this.listGsmID.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listGsmID.Location = new System.Drawing.Point(59, 15);
            this.listGsmID.Name = "listGsmID";
            this.listGsmID.Size = new System.Drawing.Size(268, 121);
            this.listGsmID.TabIndex = 6;
            this.listGsmID.UseCompatibleStateImageBehavior = false;
            this.listGsmID.View = System.Windows.Forms.View.Details;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(154, 152);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 5;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // SenderId
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(406, 211);
            this.Controls.Add(this.listCDMAId);
            this.Controls.Add(this.listGsmID);
            this.Controls.Add(this.btnRefresh);
            this.Name = "SenderId";
            this.Text = "SenderId";
            this.Load += new System.EventHandler(this.SenderId_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listCDMAId;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ListView listGsmID;
        private System.Windows.Forms.Button btnRefresh;
    }
}
