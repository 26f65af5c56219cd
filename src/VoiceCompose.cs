/*
 * Places voice calls to the phone numbers in a chosen column and row range of the sheet, using a
 * typed text, a new WAV file or a file already on the account. On load, the form reads the account
 * settings from the current user's registry and checks them with Voice. If they pass, it fills the
 * list of the account's voice files and the column choices. The credentials and voicefiles set
 * there are reused when sending. Sending checks the input, reads the numbers through
 * Globals.ThisAddIn.getNumbers, sets voice.duration, compares the needed credits with the balance
 * and then places the call.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ExcelSms_2007Plugin
{
    /// <summary>
    ///  Form placing voice calls to the numbers of a column: a text, a new voice file or an uploaded one
    /// </summary>
    public partial class VoiceCompose : Form
    {
        /// <summary>
        /// Set in VoiceCompose_Load from the registry; the stored password passes through
        /// VoiceSentItems.EncryptDecrypt before use.
        /// </summary>
        public string myusername, mypassword, mysite;
        /// <summary>
        /// Each entry is a string array: [1] and [2] are shown in cmb_voicefiles as name and
        /// seconds, and [0] is what makeCallFile receives.
        /// </summary>
        public ArrayList voicefiles = new ArrayList();

        public VoiceCompose()
        {
            InitializeComponent();
        }

        private void VoiceCompose_Load(object sender, EventArgs e)
        {
            // CreateSubKey opens the key or creates it empty, so when no settings have been saved
            // ValueCount is 0 and the form closes.
            RegistryKey k = Registry.CurrentUser.CreateSubKey("Software\\SendSMSPlugInVoice");
            if (k.ValueCount == 0)
            {
                MessageBox.Show("Please fill Account Settings");
                this.Close();
                return;
            }
            myusername = k.GetValue("Username").ToString();
            mypassword = VoiceSentItems.EncryptDecrypt(k.GetValue("Password", "").ToString());
            mysite = k.GetValue("SiteName", "").ToString();
            Voice voice = new Voice();
            if (!voice.isvalid(myusername, mypassword, mysite))
            {
                MessageBox.Show("Please enter correct information in Account Settings");
                this.Close();
                return;
            }
            voicefiles = voice.getvoicefiles(myusername, mypassword, mysite);
            // Items are added in list order, so a combo index is also an index into voicefiles,
            // which btn_send_Click relies on.
            foreach (string[] file in voicefiles)
                cmb_voicefiles.Items.Add(file[1] + " (" + file[2] + " s)");
            if (cmb_voicefiles.Items.Count > 0)
                cmb_voicefiles.SelectedIndex = 0;
            // Codes 65 to 90 are 'A' to 'Z', so index 0 is column A and 25 is Z; that index is
            // passed as col to getNumbers.
            for (int i = 65; i < 91; i++)
                cmb_recipcols.Items.Add("Column " + (char)i);
            cmb_recipcols.SelectedIndex = 0;
        }

        private void btn_browse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Voice files (*.wav)|*.wav";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txt_file.Text = dialog.FileName;
                rbNewFile.Checked = true;
            }
        }

        // The seconds of a WAV file from its header: the data chunk's size over the byte rate, rounded up.
        private static int WavSeconds(string file)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
            {
                // In a canonical header the fmt chunk comes first, putting the byte rate at offset
                // 28.
                reader.BaseStream.Position = 28;
                long byteRate = reader.ReadUInt32();
                // Chunks begin after the 12-byte RIFF header, each with a 4-byte id and 4-byte
                // size; e.g. byte rate 16000 and data size 40000 give (40000 + 15999) / 16000 = 3
                // seconds.
                reader.BaseStream.Position = 12;
                while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
                {
                    string chunk = Encoding.ASCII.GetString(reader.ReadBytes(4));
                    long size = reader.ReadUInt32();
                    if (chunk == "data")
                        return byteRate == 0 ? 0 : (int)((size + byteRate - 1) / byteRate);
                    // Skips the chunk's body; if no data chunk is found the result is 0.
                    reader.BaseStream.Position += size;
                }
                return 0;
            }
        }

        private void btn_send_Click(object sender, EventArgs e)
        {
            int start, end;
            // Both bounds must parse as integers with end not below start; equal bounds select one
            // row.
            if (!Int32.TryParse(txt_start.Text, out start) || !Int32.TryParse(txt_end.Text, out end) || end < start)
            {
                MessageBox.Show("Select the range of numbers");
                return;
            }
            // && binds tighter than ||, so each radio button is paired only with its own check.
            if (rbText.Checked && txt_text.Text == "" || rbNewFile.Checked && !File.Exists(txt_file.Text) || rbUploadedFile.Checked && cmb_voicefiles.SelectedIndex < 0)
            {
                MessageBox.Show("Please enter the text or choose a voice file", "Excel Plug-In");
                return;
            }
            int col = cmb_recipcols.SelectedIndex;
            ArrayList numbers = Globals.ThisAddIn.getNumbers(start, end, col);
            Voice voice = new Voice();
            // 1 for a text call, 0 for either file kind; checkNeedCredits uses it to count the
            // cost.
            int type = rbText.Checked ? 1 : 0;
            // For text the duration is its character count; for files it is seconds, from the WAV
            // header or the account's list.
            if (rbText.Checked)
                voice.duration = txt_text.Text.Length;
            else if (rbNewFile.Checked)
                voice.duration = WavSeconds(txt_file.Text);
            else
                voice.duration = Convert.ToInt32(((string[])voicefiles[cmb_voicefiles.SelectedIndex])[2]);

            // Credits are checked before any upload, so a short balance uploads nothing.
            if (voice.checkNeedCredits(numbers, type) > voice.UserCredits(myusername, mypassword, mysite))
            {
                MessageBox.Show("You do not have enough credits for this call", "Excel Plug-In");
                return;
            }

            int result;
            if (rbText.Checked)
                result = voice.makeTextCall(txt_text.Text, start, end, col, myusername, mypassword, mysite);
            else if (rbNewFile.Checked)
            {
                // A new GUID names the uploaded copy (GUID plus the file's extension), and the
                // same GUID is passed to makeCall.
                voice.guid = Guid.NewGuid().ToString();
                voice.FileUpload(txt_file.Text, voice.guid + Path.GetExtension(txt_file.Text));
                result = voice.makeCall(voice.guid, txt_file.Text, myusername, mypassword, Path.GetFileName(txt_file.Text), mysite, start, end, col, numbers, mysite);
            }
            else
                result = voice.makeCallFile(((string[])voicefiles[cmb_voicefiles.SelectedIndex])[0], start, end, col, myusername, mypassword, mysite);

            // 1 placed, 2 awaiting approval, 0 no credits or a bad number, 3 no numbers; any other
            // value is reported as a failure.
            switch (result)
            {
                case 1:
                    MessageBox.Show("Call placed successfully", "Excel Plug-In");
                    break;
                case 2:
                    MessageBox.Show("Call sent for approval", "Excel Plug-In");
                    break;
                case 0:
                    MessageBox.Show("Call not placed: no credits or an invalid number", "Excel Plug-In");
                    break;
                case 3:
                    MessageBox.Show("No recipient Numbers available", "Excel Plug-In");
                    break;
                default:
                    MessageBox.Show("Call failed, please try again", "Excel Plug-In");
                    break;
            }
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
