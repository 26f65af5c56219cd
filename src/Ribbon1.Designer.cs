namespace ExcelSms_2007Plugin
{
    partial class Ribbon1
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab1 = new Microsoft.Office.Tools.Ribbon.RibbonTab();
            this.group1 = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.btn_compose = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.btn_senderid = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.btn_sentitems = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.btn_voicecall = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.btn_voicesentitems = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.btn_accountsettings = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            // 
            // tab1
            // 
            this.tab1.Groups.Add(this.group1);
            this.tab1.Label = "SMS";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.btn_compose);
            this.group1.Items.Add(this.btn_senderid);
            this.group1.Items.Add(this.btn_sentitems);
            this.group1.Items.Add(this.btn_voicecall);
            this.group1.Items.Add(this.btn_voicesentitems);
            this.group1.Items.Add(this.btn_accountsettings);
            this.group1.Label = "Excel Plug-In";
            this.group1.Name = "group1";
            // 
            // btn_compose
            // 
            this.btn_compose.Label = "Compose SMS";
            this.btn_compose.Name = "btn_compose";
            this.btn_compose.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btn_compose_Click);
            // 
            // btn_senderid
            // 
            this.btn_senderid.Label = "Sender IDs";
            this.btn_senderid.Name = "btn_senderid";
            this.btn_senderid.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btn_senderid_Click);
            // 
            // btn_sentitems
            // 
            this.btn_sentitems.Label = "Sent Items";
            this.btn_sentitems.Name = "btn_sentitems";
            this.btn_sentitems.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btn_sentitems_Click);
            // 
            // btn_voicecall
            // 
            this.btn_voicecall.Label = "Voice Call";
            this.btn_voicecall.Name = "btn_voicecall";
            this.btn_voicecall.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btn_voicecall_Click);
            // 
            // btn_voicesentitems
            // 
            this.btn_voicesentitems.Label = "Voice Sent Items";
            this.btn_voicesentitems.Name = "btn_voicesentitems";
            this.btn_voicesentitems.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btn_voicesentitems_Click);
            // 
            // btn_accountsettings
            // 
            this.btn_accountsettings.Label = "Account Settings";
            this.btn_accountsettings.Name = "btn_accountsettings";
            this.btn_accountsettings.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.btn_accountsettings_Click);
            // 
            // Ribbon1
            // 
            this.Name = "Ribbon1";
            this.RibbonType = "Microsoft.Excel.Workbook";
            this.Tabs.Add(this.tab1);
        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_compose;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_senderid;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_sentitems;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_voicecall;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_voicesentitems;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btn_accountsettings;
    }
}
