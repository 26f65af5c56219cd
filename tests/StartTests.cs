/*
 * Checks that the add-in starts inside ExcelWindow and that each ribbon button opens its screen.
 * It also checks that saved account settings reach the screens and the proxy, and that screens ask
 * for settings when none are stored. Tests that change the saved account end by saving the demo
 * account again, since every class in the collection shares one ExcelWindow and the same stored
 * settings.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ExcelSms_2007Plugin;
using Microsoft.Win32;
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
            // Globals.ThisAddIn is a non-public static field, read by reflection.
            object addIn = typeof(ThisAddIn).Assembly.GetType("ExcelSms_2007Plugin.Globals").GetField("ThisAddIn", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Assert.IsType<ThisAddIn>(addIn);
            // The add-in's Application field must be the same object that ExcelWindow serves.
            Assert.Same(excel.Window.GetService(typeof(Microsoft.Office.Interop.Excel.Application)), typeof(ThisAddIn).GetField("Application", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(addIn));
            // The Excel constructor deleted this folder, so its presence shows that the add-in's
            // startup made it again.
            Assert.True(Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Excel_Application")));

            excel.SaveAccounts("demo", "demo123", excel.Site);
            // Each Open fails by timeout if its form never appears; each screen is closed before
            // the next one opens.
            excel.Close(excel.Open<Compose>("Compose SMS"));
            excel.Close(excel.Open<SenderId>("Sender IDs"));
            excel.Close(excel.Open<Sentltems>("Sent Items"));
            excel.Close(excel.Open<VoiceCompose>("Voice Call"));
            excel.Close(excel.Open<VoiceSentItems>("Voice Sent Items"));
            excel.Close(excel.Open<Account_Settings>("Account Settings"));
        }

        [Fact]
        public void AccountSettingsAreSavedWhereTheScreensReadThemAndTheProxyIsUsed()
        {
            string port = excel.Site.Split(':')[1];
            // The site is a name that does not resolve, and the proxy points at the gateway's
            // address and port.
            excel.SaveAccounts("demo", "demo123", "sms.example", "127.0.0.1", port);
            Assert.Equal(new[] { "127.0.0.1", port }, new[] { Account_Settings.proxyserver, Account_Settings.proxyport });

            Compose compose = excel.Open<Compose>("Compose SMS");
            Assert.Equal(new[] { "demo", "demo123", "sms.example" }, excel.Ui(() => new[] { compose.myusername, compose.mypassword, compose.mysite }));
            // sms.example is no host: the routes and the login come through the proxy
            Excel.WaitFor(() => excel.Ui(() => compose.isvaliduser == 1));
            // The two routes could only have come through the proxy.
            Assert.Equal(2, excel.Ui(() => ((ComboBox)Excel.Find(compose, "cmb_route")).Items.Count));
            excel.Close(compose);
            SenderId senderId = excel.Open<SenderId>("Sender IDs");
            Assert.Equal(new[] { "demo", "demo123", "sms.example" }, excel.Ui(() => new[] { senderId.myusername, senderId.mypassword, senderId.mysite }));
            excel.Close(senderId);
            // Restores the direct site for the tests that follow.
            excel.SaveAccounts("demo", "demo123", excel.Site);
        }

        [Fact]
        public void ScreensAskForAccountSettingsWhenNoneAreSaved()
        {
            // Passing false for throwOnMissingSubKey lets this run when the keys are already gone.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\SendSMSPlugIn", false);
            Registry.CurrentUser.DeleteSubKeyTree("Software\\SendSMSPlugInVoice", false);
            // Click rather than Open, since a message box appears instead of the screen.
            excel.Click(excel.Window, "Sender IDs");
            Assert.Equal("Please set Correct Information in Account Settings", excel.Answer("OK"));
            excel.Click(excel.Window, "Voice Sent Items");
            Assert.Equal("Please fill Account Settings", excel.Answer("OK"));
            Compose compose = excel.Open<Compose>("Compose SMS");
            excel.Type(compose, "txt_message", "Hello");
            excel.Click(compose, "btn_send");
            // With no settings stored, the send stops at the route check.
            Assert.Equal("Incorrect route. Please check your account settings", excel.Answer("OK"));
            excel.Close(compose);
            excel.SaveAccounts("demo", "demo123", excel.Site);
        }
    }
}
