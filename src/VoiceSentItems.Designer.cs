namespace ExcelSms_2007Plugin
{
    partial class VoiceSentItems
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
            this.lblwait = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.dGvDlr = new System.Windows.Forms.DataGridView();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.dGvSentItems = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dGvDlr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGvSentItems)).BeginInit();
            this.SuspendLayout();
            // 
            // lblwait
            // 
            this.lblwait.AutoSize = true;
            this.lblwait.Location = new System.Drawing.Point(255, 106);
            this.lblwait.Name = "lblwait";
            this.lblwait.Size = new System.Drawing.Size(70, 13);
            this.lblwait.TabIndex = 15;
            this.lblwait.Text = "Please wait...";
            this.lblwait.Visible = false;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(61, 101);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 14;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dGvDlr
            // 
            this.dGvDlr.BackgroundColor = System.Drawing.Color.White;
            this.dGvDlr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGvDlr.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dGvDlr.Location = new System.Drawing.Point(41, 348);
            this.dGvDlr.Name = "dGvDlr";
            this.dGvDlr.Size = new System.Drawing.Size(500, 0);
            this.dGvDlr.TabIndex = 13;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(12, 62);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(20, 13);
            this.lblTo.TabIndex = 12;
            this.lblTo.Text = "To";
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(11, 26);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(30, 13);
            this.lblFrom.TabIndex = 11;
            this.lblFrom.Text = "From";
            // 
            // dtpTo
            // 
            this.dtpTo.Location = new System.Drawing.Point(61, 62);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(200, 20);
            this.dtpTo.TabIndex = 10;
            // 
            // dtpFrom
            // 
            this.dtpFrom.Location = new System.Drawing.Point(61, 26);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(200, 20);
            this.dtpFrom.TabIndex = 9;
            // 
            // dGvSentItems
            // 
            this.dGvSentItems.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dGvSentItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGvSentItems.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dGvSentItems.Location = new System.Drawing.Point(41, 166);
            this.dGvSentItems.Name = "dGvSentItems";
            this.dGvSentItems.Size = new System.Drawing.Size(0, 0);
            this.dGvSentItems.TabIndex = 8;
            this.dGvSentItems.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGvSentItems_CellClick);
            // 
            // VoiceSentItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(699, 462);
            this.Controls.Add(this.lblwait);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.dGvDlr);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.dGvSentItems);
            this.Name = "VoiceSentItems";
            this.Text = "VoiceSentItems";
            this.Load += new System.EventHandler(this.VoiceSentItems_Load);
            this.SizeChanged += new System.EventHandler(this.VoiceSentItems_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dGvDlr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGvSentItems)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblwait;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.DataGridView dGvDlr;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.DataGridView dGvSentItems;
    }
}
