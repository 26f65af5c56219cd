/*
 * Drives the Compose SMS, Sender IDs, Preview and Sent Items screens against the gateway process,
 * and checks both what the screens show and what the gateway recorded or charged. Before each test
 * the sheet gets six rows with the number in column A: four valid ten-digit numbers, the
 * five-digit 12345 and a blank. Rows 1 to 6 therefore give four valid numbers and one invalid one.
 * Each message carries a fresh Guid, so Recorded can pick out this test's message among the
 * earlier ones on the shared gateway.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using ExcelSms_2007Plugin;
using Xunit;

namespace ExcelSms.Tests
{
    [Collection("Excel")]
    public class SmsTests
    {
        private readonly Excel excel;

        /// <summary>
        /// xUnit builds a new instance for each test, so the sheet is refilled before every one.
        /// </summary>
        public SmsTests(Excel excel)
        {
            this.excel = excel;
            excel.Fill("9876543210,Asha,Pune", "9812345678,Ravi,Delhi", "12345,Wrong,Number", ",Blank,Cell", "8123456780,Meena,Goa", "9123456789,Kiran,Agra");
        }

        /// <summary>
        /// With valid true, waits for isvaliduser to become 1 before typing; tests with a bad
        /// account pass false and skip that wait.
        /// </summary>
        private Compose Compose(string message, string start, string end, bool valid = true)
        {
            Compose compose = excel.Open<Compose>("Compose SMS");
            if (valid)
                Excel.WaitFor(() => excel.Ui(() => compose.isvaliduser == 1));
            excel.Type(compose, "txt_message", message);
            excel.Type(compose, "txt_start", start);
            excel.Type(compose, "txt_end", end);
            return compose;
        }

        // Waits for the result list to end in that line, and returns the list.
        private string[] Results(Compose compose, string last)
        {
            string[] items = null;
            // Reads the ListBox items on the UI thread at each poll; the screen is closed once the
            // last line matches.
            Excel.WaitFor(() => (items = excel.Ui(() => ((ListBox)Excel.Find(compose, "lstDetailedMessage")).Items.Cast<object>().Select(i => i.ToString()).ToArray())).LastOrDefault() == last);
            excel.Close(compose);
            return items;
        }

        private long Balance(string user, string password)
        {
            // Takes the number after the reply's "Your balance is " prefix; any other reply makes
            // long.Parse throw.
            return long.Parse(excel.Gateway("/balancecheck.php?username=" + user + "&password=" + password).Substring("Your balance is ".Length));
        }

        // Each recorded message of the demo account: its text and a line "number,time,status" per number.
        private string[] Recorded(string text)
        {
            // Lists the demo account's messages from time 0 to now. Each line starts with a
            // timestamp and ends in ",text"; the first match's timestamp fetches its delivery
            // lines, and no match gives an empty array.
            foreach (string line in excel.Gateway("/apis/fetchsentexcel.php?username=demo&password=demo123&fromdate=0&todate=" + DateTimeOffset.UtcNow.ToUnixTimeSeconds()).Split('\n'))
                if (line.EndsWith("," + text))
                    return excel.Gateway("/apis/fetchdlrexcel.php?username=demo&password=demo123&timestamp=" + line.Split(',')[0]).Trim().Split('\n');
            return new string[0];
        }

        private static DataTable Grid(Form form, string name)
        {
            // Returns null while the grid has no DataSource, which the Sent Items test relies on.
            return (DataTable)((DataGridView)Excel.Find(form, name)).DataSource;
        }

        [Fact]
        public void ComposeOpensWithSenderIdsRoutesColumnsInsertFieldAndCounter()
        {
            excel.SaveAccounts("demo", "demo123", excel.Site);
            SenderId senderId = excel.Open<SenderId>("Sender IDs");
            // Refreshing fetches the account's two sender IDs, which Compose then offers in this
            // order.
            excel.Click(senderId, "btnRefresh");
            Excel.WaitFor(() => excel.Ui(() => ((ListView)Excel.Find(senderId, "listGsmID")).Items.Count) == 2);
            excel.Close(senderId);

            Compose compose = Compose("", "1", "5");
            Assert.Equal(new object[] { "DEMOSM", "ALERTS" }, excel.Ui(() => ((ComboBox)Excel.Find(compose, "cmb_sender")).Items.Cast<object>().ToArray()));
            Assert.Equal(new[] { "Promotional", "Transactional" }, excel.Ui(() => ((ComboBox)Excel.Find(compose, "cmb_route")).Items.Cast<DataRowView>().Select(r => r["Name"].ToString()).ToArray()));
            // The Compose screen offers 26 entries here.
            Assert.Equal(26, excel.Ui(() => ((ComboBox)Excel.Find(compose, "cmb_recipcols")).Items.Count));
            // Entry 1 inserts the placeholder "#fieldB#".
            excel.Ui(() => ((ComboBox)Excel.Find(compose, "cmb_inserts")).SelectedIndex = 1);
            excel.Click(compose, "btn_insfield");
            Excel.WaitFor(() => excel.Ui(() => Excel.Find(compose, "txt_message").Text) == "#fieldB#");
            // The counter reads "characters / parts": 8 characters fit one part, while 161
            // characters need two.
            Assert.Equal("8 / 1", excel.Ui(() => Excel.Find(compose, "txt_chars").Text));
            excel.Type(compose, "txt_message", new string('x', 161));
            Assert.Equal("161 / 2", excel.Ui(() => Excel.Find(compose, "txt_chars").Text));
            excel.Close(compose);
        }

        [Fact]
        public void SendOneTextToTheValidNumbersOfTheRange()
        {
            excel.SaveAccounts("demo", "demo123", excel.Site);
            long before = Balance("demo", "demo123");
            string text = "Hello " + Guid.NewGuid();
            Compose compose = Compose(text, "1", "6");
            excel.Click(compose, "btn_send");
            // Rows 1 to 6 count 4 valid numbers; 12345 is the one invalid number, and the blank
            // row is counted in neither.
            Assert.Equal("Sample Message : " + text + "\n\nNo.Of Valid Numbers : 4\nNo  Of Invalid Numbers : 1\n\n\nDo u want to continue?", excel.Answer("Yes"));
            string[] results = Results(compose, "Message sent successfully completed.");
            Assert.Contains("Sent to: 4 numbers Message: " + text, results);
            // Numbers are recorded with a 91 prefix, in sheet order.
            Assert.Equal(new[] { "919876543210", "919812345678", "918123456780", "919123456789" }, Recorded(text).Select(l => l.Split(',')[0]));
            // One credit is charged per number, so 4 numbers cost 4.
            Assert.Equal(before - 4, Balance("demo", "demo123"));
        }

        [Fact]
        public void SendPersonalisedGivesEachNumberItsRowsText()
        {
            excel.SaveAccounts("demo", "demo123", excel.Site);
            string tag = Guid.NewGuid().ToString();
            // #fieldB# and #fieldC# take columns B and C of each row, so rows 5 and 6 become two
            // separate messages.
            Compose compose = Compose("Hi #fieldB# of #fieldC# " + tag, "5", "6");
            excel.Click(compose, "btn_send");
            // The confirmation shows the text for the range's first row, row 5.
            Assert.Equal("Sample Message : Hi Meena of Goa " + tag + "\n\nDo you want to continue? \n\n", excel.Answer("OK"));
            Results(compose, "Message sent successfully completed.");
            Assert.Equal("918123456780", Recorded("Hi Meena of Goa " + tag).Single().Split(',')[0]);
            Assert.Equal("919123456789", Recorded("Hi Kiran of Agra " + tag).Single().Split(',')[0]);
        }

        [Fact]
        public void SendScheduledPassesDateHourAndMinute()
        {
            excel.SaveAccounts("demo", "demo123", excel.Site);
            string text = "Later " + Guid.NewGuid();
            Compose compose = Compose(text, "1", "1");
            excel.Ui(() =>
            {
                ((CheckBox)Excel.Find(compose, "checkBox1")).Checked = true;
                ((ComboBox)Excel.Find(compose, "cb_hours")).SelectedIndex = 10;
                ((ComboBox)Excel.Find(compose, "cb_minutes")).SelectedIndex = 30;
            });
            // the hours 00 to 23 and the minutes 00 to 59, no more
            Assert.Equal(new object[] { 24, 60 }, excel.Ui(() => new object[] { ((ComboBox)Excel.Find(compose, "cb_hours")).Items.Count, ((ComboBox)Excel.Find(compose, "cb_minutes")).Items.Count }));
            // The date text is read before sending; the recorded status is that date followed by
            // hour index 10 and minute index 30.
            string date = excel.Ui(() => Excel.Find(compose, "dtp_compose").Text);
            excel.Click(compose, "btn_send");
            excel.Answer("OK");
            string[] results = Results(compose, "Message scheduled successfully completed.");
            Assert.Contains("Scheduled to: 1 numbers Message: " + text, results);
            Assert.Equal("SCHEDULED " + date + "-10-30", Recorded(text).Single().Split(',')[2]);
        }

        [Fact]
        public void PreviewShowsValidAndInvalidMessagesPlainAndPersonalised()
        {
            excel.SaveAccounts("demo", "demo123", excel.Site);
            Compose compose = Compose("Hello", "1", "6");
            excel.Click(compose, "btnPreview");
            PreviewSMS preview = excel.WaitForm<PreviewSMS>();
            // A plain message gives one valid row, with the numbers joined by commas and a
            // trailing comma, and one invalid row "12345, ".
            Assert.Equal(new object[] { "919876543210,919812345678,918123456780,919123456789,", "Hello" }, excel.Ui(() => Grid(preview, "dgvValidMessages").Rows.Cast<DataRow>().Single().ItemArray));
            Assert.Equal(new object[] { "12345, ", "Hello" }, excel.Ui(() => Grid(preview, "dgvInvalidMessages").Rows.Cast<DataRow>().Single().ItemArray));
            excel.Close(preview);

            excel.Type(compose, "txt_message", "Hi #fieldB#");
            excel.Click(compose, "btnPreview");
            preview = excel.WaitForm<PreviewSMS>();
            // A personalised message gives one row per number, each with its own text.
            Assert.Equal(new[] { "919876543210 Hi Asha", "919812345678 Hi Ravi", "918123456780 Hi Meena", "919123456789 Hi Kiran" }, excel.Ui(() => Grid(preview, "dgvValidMessages").Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1]).ToArray()));
            Assert.Equal(new[] { "12345 Hi Wrong" }, excel.Ui(() => Grid(preview, "dgvInvalidMessages").Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1]).ToArray()));
            excel.Close(preview);
            excel.Close(compose);
        }

        [Fact]
        public void SentItemsListsTodaysMessagesAndShowsTheDeliveryReportOfOne()
        {
            excel.SaveAccounts("demo", "demo123", excel.Site);
            string text = "Report " + Guid.NewGuid();
            // The message is pushed straight to the gateway, so Sent Items has one message with
            // two recipients to find.
            using (WebClient client = new WebClient())
            {
                client.Proxy = null;
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                client.UploadString("http://" + excel.Site + "/pushexcel.php", "username=demo&password=demo123&to=919876543210,919123456789&message=" + Uri.EscapeDataString(text) + "&priority=1");
            }

            Sentltems sent = excel.Open<Sentltems>("Sent Items");
            // Gives -1 while the grid is unbound or holds no row with this text, since
            // IndexOf(null) is -1; otherwise the row's index.
            Func<int> row = () => excel.Ui(() => Grid(sent, "dataGvMessages") == null ? -1 : Grid(sent, "dataGvMessages").Rows.IndexOf(Grid(sent, "dataGvMessages").Rows.Cast<DataRow>().FirstOrDefault(r => r["Message"].ToString() == text)));
            Excel.WaitFor(() => row() >= 0);
            // the whole month searched in a day-month culture, which the click takes from this thread
            DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            excel.Ui(() =>
            {
                ((DataGridView)Excel.Find(sent, "dataGvMessages")).DataSource = null;
                ((DateTimePicker)Excel.Find(sent, "dateTimeFrom")).Value = first;
                ((DateTimePicker)Excel.Find(sent, "dateTimeTo")).Value = first.AddMonths(1).AddDays(-1);
            });
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("en-GB");
            try
            {
                excel.Click(sent, "Search");
                Excel.WaitFor(() => row() >= 0);
            }
            finally
            {
                // Restored in finally so a failing search does not leave en-GB on the test thread.
                CultureInfo.CurrentCulture = culture;
            }
            // Count is "2" for the two recipients of the pushed message.
            Assert.Equal("2", excel.Ui(() => Grid(sent, "dataGvMessages").Rows[row()]["Count"]));

            // OnCellClick is protected, so it is called by reflection to raise the same CellClick
            // that clicking the row would raise.
            excel.Ui(() => typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Excel.Find(sent, "dataGvMessages"), new object[] { new DataGridViewCellEventArgs(0, row()) }));
            Assert.Equal(new[] { "919876543210 DELIVRD", "919123456789 DELIVRD" }, excel.Ui(() => Grid(sent, "dataGvSentItems").Rows.Cast<DataRow>().Select(r => r["Number"] + " " + r["Status"]).ToArray()));
            excel.Close(sent);

            // With a wrong password, the screen stops loading (lblwait hides) and IsValid reports
            // false.
            excel.SaveAccounts("demo", "wrong", excel.Site);
            sent = excel.Open<Sentltems>("Sent Items");
            Excel.WaitFor(() => excel.Ui(() => !Excel.Find(sent, "lblwait").Visible));
            Assert.False(sent.IsValid());
            excel.Close(sent);
        }

        [Fact]
        public void ComposeRefusesEmptyMessageBadRangeNoValidNumbersAndOverlongRange()
        {
            excel.SaveAccounts("demo", "demo123", excel.Site);
            // Each case holds the text, the start row, the end row and the expected message. Rows
            // 3 to 3 hold only 12345, and ending at row 100002 goes past the 100000 limit.
            string[][] cases =
            {
                new[] { "", "1", "5", "Please Enter the Text" },
                new[] { "Hello", "5", "1", "Select the range of numbers" },
                new[] { "Hello", "one", "5", "Select the range of numbers" },
                new[] { "Hello", "3", "3", "There are no valid numbers to send" },
                new[] { "Hello", "1", "100002", "Not to allow greater than 100000 numbers" },
            };
            foreach (string[] c in cases)
            {
                Compose compose = Compose(c[0], c[1], c[2]);
                excel.Click(compose, "btn_send");
                Assert.Equal(c[3], excel.Answer("OK"));
                excel.Close(compose);
            }
        }

        [Fact]
        public void ComposeRefusesWrongPasswordZeroBalanceTooFewCreditsAndMissingRoute()
        {
            // A wrong password never makes the account valid, so Compose is called with valid
            // false.
            excel.SaveAccounts("demo", "wrong", excel.Site);
            Compose compose = Compose("Hello", "1", "5", false);
            excel.Click(compose, "btn_send");
            Assert.Equal("Please set Correct Information in Account Settings", excel.Answer("OK"));
            excel.Close(compose);

            // The empty account has a balance of zero.
            excel.SaveAccounts("empty", "empty123", excel.Site);
            compose = Compose("Hello", "1", "5");
            excel.Click(compose, "btn_send");
            Assert.Equal("\nPlease check your balance\t\t\t\t\t\n\n\n", excel.Answer("OK"));
            excel.Close(compose);

            // 2 credits for 3 numbers: the gateway refuses the send
            excel.SaveAccounts("few", "few123", excel.Site);
            compose = Compose("Hello", "1", "5");
            excel.Click(compose, "btn_send");
            excel.Answer("Yes");
            Results(compose, "Please check Your Account Information and Credit Balance.");

            // Nothing listens on port 1, so the routes cannot load and the send is refused for
            // lack of a route.
            excel.SaveAccounts("demo", "demo123", "127.0.0.1:1");
            compose = Compose("Hello", "1", "5", false);
            excel.Click(compose, "btn_send");
            Assert.Equal("Incorrect route. Please check your account settings", excel.Answer("OK"));
            excel.Close(compose);
        }
    }
}
