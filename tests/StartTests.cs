using System;
using System.IO;
using System.Windows.Forms;
using ExcelSms_2007Plugin;
using Xunit;

namespace ExcelSms.Tests
{
    [Collection("Excel")]
    public class StartTests
    {
        private readonly Excel excel;

        public StartTests(Excel excel)
        {
            this.excel = excel;
        }

        [Fact]
        public void AddInStartsInExcelAndEachRibbonButtonOpensItsScreen()
        {
            object addIn = typeof(ThisAddIn).Assembly.GetType("ExcelSms_2007Plugin.Globals").GetField("ThisAddIn", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Assert.IsType<ThisAddIn>(addIn);
            Assert.Same(excel.Window.GetService(typeof(Microsoft.Office.Interop.Excel.Application)), typeof(ThisAddIn).GetField("Application", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(addIn));
            Assert.True(Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Excel_Application")));

            excel.SaveAccounts("demo", "demo123", excel.Site);
            excel.Close(excel.Open<Compose>("Compose SMS"));
            excel.Close(excel.Open<SenderId>("Sender IDs"));
            excel.Close(excel.Open<Sentltems>("Sent Items"));
            excel.Close(excel.Open<VoiceSentItems>("Voice Sent Items"));
            excel.Close(excel.Open<Account_Settings>("Account Settings"));
        }

        [Fact]
        public void AccountSettingsAreSavedWhereTheScreensReadThem()
        {
            excel.SaveAccounts("demo", "demo123", excel.Site, "127.0.0.1", "3128");
            Assert.Equal("127.0.0.1", Account_Settings.proxyserver);
            Assert.Equal("3128", Account_Settings.proxyport);

            Compose compose = excel.Open<Compose>("Compose SMS");
            Assert.Equal(new[] { "demo", "demo123", excel.Site }, excel.Ui(() => new[] { compose.myusername, compose.mypassword, compose.mysite }));
            excel.Close(compose);
            SenderId senderId = excel.Open<SenderId>("Sender IDs");
            Assert.Equal(new[] { "demo", "demo123", excel.Site }, excel.Ui(() => new[] { senderId.myusername, senderId.mypassword, senderId.mysite }));
            excel.Close(senderId);
            excel.SaveAccounts("demo", "demo123", excel.Site);
        }
    }
}
