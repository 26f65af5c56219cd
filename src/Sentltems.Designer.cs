namespace ExcelSms_2007Plugin
{
    partial class Sentltems
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblwait = new System.Windows.Forms.Label();
            this.dataGvSentItems = new System.Windows.Forms.DataGridView();
            this.dataGvMessages = new System.Windows.Forms.DataGridView();
            this.dateTimeTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimeFrom = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.Search = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGvSentItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGvMessages)).BeginInit();
            this.SuspendLayout();
            // 
            // lblwait
            // 
            this.lblwait.AutoSize = true;
            this.lblwait.Location = new System.Drawing.Point(316, 110);
            this.lblwait.Name = "lblwait";
            this.lblwait.Size = new System.Drawing.Size(73, 13);
            this.lblwait.TabIndex = 18;
            this.lblwait.Text = "Please Wait...";
            this.lblwait.Visible = false;
            // 
            // dataGvSentItems
            // 
            this.dataGvSentItems.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dataGvSentItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGvSentItems.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dataGvSentItems.Location = new System.Drawing.Point(95, 340);
            this.dataGvSentItems.Name = "dataGvSentItems";
            this.dataGvSentItems.Size = new System.Drawing.Size(326, 0);
            this.dataGvSentItems.TabIndex = 17;
            // 
            // dataGvMessages
            // 
            this.dataGvMessages.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dataGvMessages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGvMessages.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dataGvMessages.Location = new System.Drawing.Point(95, 154);
            this.dataGvMessages.Name = "dataGvMessages";
            this.dataGvMessages.Size = new System.Drawing.Size(0, 0);
            this.dataGvMessages.TabIndex = 16;
            this.dataGvMessages.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGvMessages_CellClick);
            // 
            // dateTimeTo
            // 
            this.dateTimeTo.Location = new System.Drawing.Point(95, 57);
            this.dateTimeTo.Name = "dateTimeTo";
            this.dateTimeTo.Size = new System.Drawing.Size(200, 20);
            this.dateTimeTo.TabIndex = 15;
            // 
            // dateTimeFrom
            // 
            this.dateTimeFrom.Location = new System.Drawing.Point(95, 24);
            this.dateTimeFrom.Name = "dateTimeFrom";
            this.dateTimeFrom.Size = new System.Drawing.Size(200, 20);
            this.dateTimeFrom.TabIndex = 14;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(15, 64);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(20, 13);
            this.lblTo.TabIndex = 13;
            this.lblTo.Text = "To";
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(15, 28);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(30, 13);
            this.lblFrom.TabIndex = 12;
            this.lblFrom.Text = "From";
            // 
            // Search
            // 
            this.Search.Location = new System.Drawing.Point(95, 110);
            this.Search.Name = "Search";
            this.Search.Size = new System.Drawing.Size(75, 23);
            this.Search.TabIndex = 11;
            this.Search.Text = "Search";
            this.Search.UseVisualStyleBackColor = true;
            this.Search.Click += new System.EventHandler(this.Search_Click);
            // 
            // Sentltems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 376);
            this.Controls.Add(this.lblwait);
            this.Controls.Add(this.dataGvSentItems);
            this.Controls.Add(this.dataGvMessages);
            this.Controls.Add(this.dateTimeTo);
            this.Controls.Add(this.dateTimeFrom);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.Search);
            this.Name = "Sentltems";
            this.Text = "Sentltems";
            this.Load += new System.EventHandler(this.Sentltems_Load);
            this.SizeChanged += new System.EventHandler(this.Sentltems_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGvSentItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGvMessages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblwait;
        private System.Windows.Forms.DataGridView dataGvSentItems;
        private System.Windows.Forms.DataGridView dataGvMessages;
        private System.Windows.Forms.DateTimePicker dateTimeTo;
        private System.Windows.Forms.DateTimePicker dateTimeFrom;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Button Search;
    }
}
