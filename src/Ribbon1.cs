/*
 * Builds the add-in's SMS ribbon tab for Excel workbooks, with one button per window. Each handler
 * creates a new form and shows it modelessly, so Excel stays usable while the form is open. A
 * second click opens a second, separate window.
 */
using System;
using Microsoft.Office.Tools.Ribbon;

namespace ExcelSms_2007Plugin
{
    /// <summary>
    ///  The add-in's ribbon: a button for each screen
    /// </summary>
    public partial class Ribbon1 : OfficeRibbon
    {
        public Ribbon1()
        {
            InitializeComponent();
        }

        private void btn_compose_Click(object sender, RibbonControlEventArgs e)
        {
            new Compose().Show();
        }

        private void btn_senderid_Click(object sender, RibbonControlEventArgs e)
        {
            new SenderId().Show();
        }

        private void btn_sentitems_Click(object sender, RibbonControlEventArgs e)
        {
            new Sentltems().Show();
        }

        private void btn_voicecall_Click(object sender, RibbonControlEventArgs e)
        {
            new VoiceCompose().Show();
        }

        private void btn_voicesentitems_Click(object sender, RibbonControlEventArgs e)
        {
            new VoiceSentItems().Show();
        }

        private void btn_accountsettings_Click(object sender, RibbonControlEventArgs e)
        {
            // Saving in this window also refreshes the static proxy fields in Account_Settings.
            new Account_Settings().Show();
        }
    }
}
