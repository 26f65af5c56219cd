/*
 * Builds a two-grid preview of SMS messages from settings held in static fields of Compose. On
 * load, a message without the "#field" placeholder gets the mobile numbers for the configured row
 * range and column, and each number is validated. The numbers are then collapsed into one valid
 * row and one invalid row, each carrying the shared message. A message with the placeholder is
 * handed to the add-in's GetDynamicDet, which fills both tables itself. Either way, the resulting
 * tables are bound to the valid and invalid grids.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Text.RegularExpressions;
using System.Text;

namespace ExcelSms_2007Plugin
{
    /// <summary>
    ///  Form Previewing SMS Messages
    /// </summary>
    public partial class PreviewSMS : Form
    {
        public Worksheet mysheet;
        public Range myrange;

        public PreviewSMS()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The PreviewSMS_Load Event Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreviewSMS_Load(object sender, EventArgs e)
        {

            // Start row, end row and recipient column arrive as strings and go through
            // Convert.ToInt32 below, so they must hold integer text or the load throws.
            string strStartRow = Compose.strStartValue;

            string strEndRow = Compose.strEndValue;

            string strMessage = Compose.strMessage;

            string strMobileField = Compose.recipcols;

            int iCountValidRecords = 0, iCountInvalidRecords = 0;
            StringBuilder strInvalidMobileNos = new StringBuilder();
            StringBuilder strValidMobileNos = new StringBuilder();

            DataTable dtValidMessages = new DataTable();
            dtValidMessages.Columns.Add(new DataColumn("MobileNumber", typeof(string)));
            dtValidMessages.Columns.Add(new DataColumn("Message", typeof(string)));

            DataTable dtInvalidMessages = new DataTable();
            dtInvalidMessages.Columns.Add(new DataColumn("MobileNumber", typeof(string)));
            dtInvalidMessages.Columns.Add(new DataColumn("Message", typeof(string)));

            DataTable dtValidDynamicMessages = null;
            DataTable dtInValidDynamicMessages = null;

            // A message with "#field" is built per row by GetDynamicDet, while a plain message is
            // the same text for every number.
            if (!strMessage.Contains("#field"))
            {
                //collect numbers
                ArrayList arrMobileNumbers = Globals.ThisAddIn.getNumbers(Convert.ToInt32(strStartRow), Convert.ToInt32(strEndRow), Convert.ToInt32(strMobileField));

                for (int Counter = 0; Counter < arrMobileNumbers.Count; Counter++)
                {
                    // Empty cells are skipped and counted in neither list.
                    if (arrMobileNumbers[Counter].ToString() != "")
                    {
                        //verify value is good
                        if (!Regex.Match(arrMobileNumbers[Counter].ToString(), "^([7-9]{1})([0123456789]{1})([0-9]{8})$").Success)
                        {
                            // The pattern demands exactly ten digits starting with 7, 8 or 9, so
                            // 9876543210 passes while 6123456789 or 98765 land here, joined by ",
                            // " with a trailing separator.
                            strInvalidMobileNos.Append(arrMobileNumbers[Counter].ToString() + ", ");
                            iCountInvalidRecords++;

                        }
                        else
                        {
                            // Every valid ten-digit number gets the 91 prefix, so 9876543210 becomes
                            // 919876543210 and 9123456789 becomes 919123456789.
                            strValidMobileNos.Append("91");

                            // Valid numbers are joined by "," with no space, leaving a trailing
                            // comma, e.g. "919876543210,919123456789,".
                            strValidMobileNos.Append(arrMobileNumbers[Counter].ToString() + ",");
                            iCountValidRecords++;
                        }
                    }
                }
                // Each table gets at most one row holding the whole joined number list plus the
                // message, and index 0 is the row just added.
                if (strValidMobileNos.ToString().Trim() != "")
                {
                    dtValidMessages.Rows.Add(dtValidMessages.NewRow());
                    dtValidMessages.Rows[0][0] = strValidMobileNos.ToString();
                    dtValidMessages.Rows[0][1] = strMessage;
                }
                if (strInvalidMobileNos.ToString().Trim() != "")
                {
                    dtInvalidMessages.Rows.Add(dtInvalidMessages.NewRow());
                    dtInvalidMessages.Rows[0][0] = strInvalidMobileNos.ToString();
                    dtInvalidMessages.Rows[0][1] = strMessage;
                }
            }
            else
            {
                Globals.ThisAddIn.GetDynamicDet(Convert.ToInt32(strStartRow), Convert.ToInt32(strEndRow), Convert.ToInt32(strMobileField), strMessage, out dtValidDynamicMessages, out dtInValidDynamicMessages);
            }


            // The same placeholder test as above picks which pair of tables to bind, so the
            // branches stay matched.
            if (!strMessage.Contains("#field"))
            {
                dgvInvalidMessages.DataSource = dtInvalidMessages;
                dgvValidMessages.DataSource = dtValidMessages;
            }
            else
            {
                dgvInvalidMessages.DataSource = dtInValidDynamicMessages;
                dgvValidMessages.DataSource = dtValidDynamicMessages;
            }
        }
    }
}
