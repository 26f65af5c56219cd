/*
 * Tests the plugin's voice call and voice sent-items screens by driving them through the shared
 * Excel fixture against a gateway. Each test saves account settings, works the forms with the
 * fixture's type, click and answer helpers, and then checks the result straight from the gateway
 * as the demo account: balance before and after, sent-item lines and, for files, what landed under
 * the FTP root. The constructor fills the sheet before every test, and the tests rely on that row
 * order for their ranges.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ExcelSms_2007Plugin;
using Xunit;

namespace ExcelSms.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so these tests never drive the
    /// shared Excel instance at the same time.
    /// </summary>
    [Collection("Excel")]
    public class VoiceTests
    {
        private readonly Excel excel;

        public VoiceTests(Excel excel)
        {
            this.excel = excel;
            // Rows 1–2 are the two good numbers a range of 1 to 2 sends to; row 3 holds the short
            // number the invalid-number check needs.
            excel.Fill("9876543210,Asha", "9812345678,Ravi", "12345,Wrong");
        }

        private string Voice(string request)
        {
            // Always queries as the demo account, whatever account the test has saved for the
            // plugin.
            return excel.Gateway("/excelapi.aspx?username=demo&password=demo123&requesttype=" + request);
        }

        private long Credits()
        {
            // long.Parse throws on anything but a whole number, so an error reply fails the test
            // here.
            return long.Parse(Voice("balance"));
        }

        // The demo account's calls of these days, a line "Count***FileName***TimeStamp***Id***Status" each.
        private string[] Calls()
        {
            // The window runs from yesterday to two days ahead so today's calls fall inside it. A
            // trailing newline would add an empty entry, which the before/after length comparison
            // tolerates.
            return Voice("SentItems&fromdate=" + Uri.EscapeDataString(DateTime.Today.AddDays(-1).ToString()) + "&todate=" + Uri.EscapeDataString(DateTime.Today.AddDays(2).ToString())).Split('\n');
        }

        // A WAV file of 8000 one-byte samples a second.
        private static string Wav(int seconds)
        {
            string path = Path.Combine(Path.GetTempPath(), "voice-" + Guid.NewGuid() + ".wav");
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF"));
                // RIFF size counts the 36 header bytes after this field plus the data, e.g. 45 s
                // gives 36 + 360000.
                w.Write(36 + 8000 * seconds);
                w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                w.Write(16);
                w.Write((short)1);
                w.Write((short)1);
                // Sample rate 8000, then byte rate 8000 (8000 × 1 channel × 1 byte), block align 1
                // and 8 bits per sample; the data length alone sets the duration.
                w.Write(8000);
                w.Write(8000);
                w.Write((short)1);
                w.Write((short)8);
                w.Write(Encoding.ASCII.GetBytes("data"));
                w.Write(8000 * seconds);
                w.Write(new byte[8000 * seconds]);
            }
            return path;
        }

        /// <summary>
        /// way names the radio button for the call kind, and control and value fill the matching
        /// input; start and end are the sheet row range to call.
        /// </summary>
        private string Call(string way, string control, string value, string start, string end)
        {
            VoiceCompose voice = excel.Open<VoiceCompose>("Voice Call");
            excel.Ui(() =>
            {
                ((RadioButton)Excel.Find(voice, way)).Checked = true;
                if (control == "cmb_voicefiles")
                    ((ComboBox)Excel.Find(voice, control)).SelectedItem = value;
                else
                    Excel.Find(voice, control).Text = value;
            });
            excel.Type(voice, "txt_start", start);
            excel.Type(voice, "txt_end", end);
            excel.Click(voice, "btn_send");
            // The returned answer is the message shown after sending, which each test compares
            // against the expected text.
            string answer = excel.Answer("OK");
            excel.Close(voice);
            return answer;
        }

        [Fact]
        public void CallWithATextChargesItsPulsesPerNumber()
        {
            excel.SaveAccounts("demo", "demo123", excel.Site);
            long before = Credits();
            string text = "Text call " + Guid.NewGuid();
            Assert.Equal("Call placed successfully", Call("rbText", "txt_text", text, "1", "2"));
            // Two numbers at one pulse each for a text call.
            Assert.Equal(before - 2, Credits());
            Assert.Contains(Calls(), c => c.StartsWith("2***" + text + "***"));
        }

        [Fact]
        public void CallWithANewVoiceFileUploadsItByFtp()
        {
            excel.SaveAccounts("demo", "demo123", excel.Site);
            long before = Credits();
            string wav = Wav(45);
            Assert.Equal("Call placed successfully", Call("rbNewFile", "txt_file", wav, "1", "2"));
            // A 45-second file costs 2 pulses for each of the two numbers.
            Assert.Equal(before - 2 * 2, Credits());
            Assert.Contains(Calls(), c => c.StartsWith("2***" + Path.GetFileName(wav) + "***"));
            // Each voicefiles line starts with the file id before a comma; Single fails if the
            // name matches no line or more than one.
            string id = Voice("voicefiles").Split('\n').Single(f => f.Contains(Path.GetFileName(wav))).Split(',')[0];
            // Byte equality shows the upload stored the file unchanged under its id.
            Assert.Equal(File.ReadAllBytes(wav), File.ReadAllBytes(Path.Combine(excel.FtpRoot, "voice", id + ".wav")));
        }

        [Fact]
        public void CallWithAnUploadedVoiceFile()
        {
            excel.SaveAccounts("demo", "demo123", excel.Site);
            string id = Guid.NewGuid().ToString();
            // The file is placed straight into the FTP folder and registered with callupload,
            // which also places a call to one number.
            File.Copy(Wav(61), Path.Combine(excel.FtpRoot, "voice", id + ".wav"));
            Assert.Equal("true", Voice("callupload&fileid=" + id + "&filename=greeting-" + id + ".wav&number=9876543210"));
            // The balance is read after callupload, so only the screen's call is charged against
            // it.
            long before = Credits();
            Assert.Equal("Call placed successfully", Call("rbUploadedFile", "cmb_voicefiles", "greeting-" + id + ".wav (61 s)", "1", "2"));
            Assert.Equal(before - 3 * 2, Credits());
            // One line for the callupload call and one for the screen's call to both numbers.
            Assert.Equal(2, Calls().Count(c => c.Contains("***greeting-" + id + ".wav***")));
        }

        [Fact]
        public void VoiceScreensRefuseWrongLoginUnreachableSiteTooFewCreditsAndAnInvalidNumber()
        {
            excel.SaveAccounts("demo", "wrong", excel.Site);
            excel.Click(excel.Window, "Voice Call");
            Assert.Equal("Please enter correct information in Account Settings", excel.Answer("OK"));
            excel.Click(excel.Window, "Voice Sent Items");
            Assert.Equal("Please enter correct information in Account Settings", excel.Answer("OK"));

            // Nothing answers on port 1, so the site cannot be reached.
            excel.SaveAccounts("demo", "demo123", "127.0.0.1:1");
            excel.Click(excel.Window, "Voice Call");
            Assert.Equal("Please enter correct information in Account Settings", excel.Answer("OK"));

            excel.SaveAccounts("empty", "empty123", excel.Site);
            Assert.Equal("You do not have enough credits for this call", Call("rbText", "txt_text", "Hello", "1", "2"));

            excel.SaveAccounts("demo", "demo123", excel.Site);
            int calls = Calls().Length;
            VoiceCompose voice = excel.Open<VoiceCompose>("Voice Call");
            excel.Type(voice, "txt_text", "Hello");
            excel.Type(voice, "txt_start", "1");
            // Rows 1 to 3 include the short number, which produces both messages and no call.
            excel.Type(voice, "txt_end", "3");
            excel.Click(voice, "btn_send");
            Assert.Equal("Invalid phone number", excel.Answer("OK"));
            Assert.Equal("Call not placed: no credits or an invalid number", excel.Answer("OK"));
            excel.Close(voice);
            // No sent-item line was added.
            Assert.Equal(calls, Calls().Length);
        }

        [Fact]
        public void VoiceSentItemsListsTheCallsAndShowsTheDeliveryReportOfOne()
        {
            excel.SaveAccounts("demo", "demo123", excel.Site);
            string text = "Report call " + Guid.NewGuid();
            Assert.Equal("true", Voice("calltext&fileid=" + Uri.EscapeDataString(text) + "&number=9876543210,9812345678"));

            VoiceSentItems sent = excel.Open<VoiceSentItems>("Voice Sent Items");
            // Yields -1 while the grid is unbound or the call's row is missing.
            Func<int> row = () => excel.Ui(() =>
            {
                DataTable calls = (DataTable)((DataGridView)Excel.Find(sent, "dGvSentItems")).DataSource;
                return calls == null ? -1 : calls.Rows.IndexOf(calls.Rows.Cast<DataRow>().FirstOrDefault(r => r["FileName"].ToString() == text));
            });
            // Waits for the form's first load to list the call.
            Excel.WaitFor(() => row() >= 0);
            // The grid is unbound first so the next wait passes only once the search has rebound
            // it.
            excel.Ui(() =>
            {
                ((DataGridView)Excel.Find(sent, "dGvSentItems")).DataSource = null;
                ((DateTimePicker)Excel.Find(sent, "dtpFrom")).Value = DateTime.Today.AddDays(-1);
                ((DateTimePicker)Excel.Find(sent, "dtpTo")).Value = DateTime.Today.AddDays(1);
            });
            // searched in a day-month culture, which the click takes from this thread; the call's
            // time is shown as the gateway gives it
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("en-GB");
            try
            {
                excel.Click(sent, "btnSearch");
                Excel.WaitFor(() => row() >= 0);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            // The shown time must be the gateway's third field unchanged.
            Assert.Equal(Calls().Single(c => c.Contains("***" + text + "***")).Split(new[] { "***" }, StringSplitOptions.None)[2], excel.Ui(() => ((DataTable)((DataGridView)Excel.Find(sent, "dGvSentItems")).DataSource).Rows[row()]["TimeStamp"]));

            // OnCellClick is protected, so it is called through reflection to click column 0 of
            // the call's row.
            excel.Ui(() => typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Excel.Find(sent, "dGvSentItems"), new object[] { new DataGridViewCellEventArgs(0, row()) }));
            // The delivery report lists each number with its status, in the order called.
            Assert.Equal(new[] { "9876543210 Delivered", "9812345678 Delivered" }, excel.Ui(() => ((DataTable)((DataGridView)Excel.Find(sent, "dGvDlr")).DataSource).Rows.Cast<DataRow>().Select(r => r["Number"] + " " + r["Status"]).ToArray()));
            excel.Close(sent);
        }
    }
}
