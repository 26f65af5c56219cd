// Stand-in for the messaging gateway that the add-in calls (shared/DESIGN.md, "The gateway's API").
// HTTP on 127.0.0.1; accounts and routes come from a data file, everything else is kept in memory
// and computed from the requests. It also answers requests that reach it as an HTTP proxy.
//   mono SmsGateway.exe <port> <accounts.txt> <FTP root>
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace SmsGateway
{
    class Account
    {
        public string Username, Password;
        public long SmsCredits, VoiceCredits;
        public string GsmIds, CdmaIds;
        public List<Message> Messages = new List<Message>();
        public List<string[]> VoiceFiles = new List<string[]>(); // id, name, seconds
        public List<Call> Calls = new List<Call>();
    }

    class Message
    {
        public long Timestamp;
        public string[] Numbers;
        public string Text, Route, Sender, CdmaSender, Type, ShTime;
    }

    class Call
    {
        public int Id;
        public string Name;
        public DateTime Time;
        public string[] Numbers;
        public long Pulses;
    }

    class Gateway
    {
        readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        readonly List<string> routes = new List<string>();
        readonly string voiceFolder;
        int lastCallId;

        public Gateway(string dataFile, string ftpRoot)
        {
            voiceFolder = Path.Combine(ftpRoot, "voice");
            foreach (string line in File.ReadAllLines(dataFile))
            {
                string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length == 7 && f[0] == "account")
                    accounts[f[1]] = new Account { Username = f[1], Password = f[2], SmsCredits = long.Parse(f[3]), VoiceCredits = long.Parse(f[4]), GsmIds = f[5], CdmaIds = f[6] };
                else if (f.Length == 3 && f[0] == "route")
                    routes.Add(f[1] + "," + f[2]);
            }
        }

        static void Main(string[] args)
        {
            Gateway gateway = new Gateway(args[1], args[2]);
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("gateway listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => gateway.Serve(client)) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                string requestLine = ReadLine(stream);
                if (requestLine == "")
                    return;
                int length = 0;
                bool expectContinue = false;
                for (string header = ReadLine(stream); header != ""; header = ReadLine(stream))
                {
                    string name = header.Split(':')[0].Trim().ToLowerInvariant();
                    if (name == "content-length")
                        length = int.Parse(header.Substring(header.IndexOf(':') + 1).Trim());
                    else if (name == "expect")
                        expectContinue = true;
                }
                if (expectContinue)
                    Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
                byte[] body = new byte[length];
                for (int read = 0; read < length; )
                    read += stream.Read(body, read, length - read);

                // A proxied request names the whole URI; a direct one only its path.
                Uri uri = new Uri(new Uri("http://127.0.0.1/"), requestLine.Split(' ')[1]);
                NameValueCollection args = HttpUtility.ParseQueryString(uri.Query);
                args.Add(HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body)));
                string answer;
                lock (this)
                    answer = Answer(uri.AbsolutePath.ToLowerInvariant(), args);
                byte[] content = Encoding.UTF8.GetBytes(answer);
                Write(stream, "HTTP/1.1 200 OK\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(content, 0, content.Length);
            }
        }

        static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            for (int b = stream.ReadByte(); b != -1 && b != '\n'; b = stream.ReadByte())
                if (b != '\r')
                    line.Append((char)b);
            return line.ToString();
        }

        static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        Account Login(NameValueCollection args)
        {
            Account account;
            if (args["username"] != null && accounts.TryGetValue(args["username"], out account) && account.Password == args["password"])
                return account;
            return null;
        }

        string Answer(string path, NameValueCollection args)
        {
            if (path == "/apis/getroute.php")
                return string.Join("#", routes);
            if (path == "/excelapi.aspx")
                return Voice(Login(args), args);
            Account account = Login(args);
            switch (path)
            {
                case "/balancecheck.php":
                    return account == null ? "Wrong username or password" : "Your balance is " + account.SmsCredits;
                case "/apis/getsenderids2.php":
                    return account == null ? "Wrong username or password" : account.GsmIds + "#" + account.CdmaIds;
                case "/pushexcel.php":
                    return account == null ? "Wrong username or password" : Push(account, args);
                case "/apis/fetchsentexcel.php":
                    return account == null ? "error" : SentMessages(account, long.Parse(args["fromdate"]), long.Parse(args["todate"]));
                case "/apis/fetchdlrexcel.php":
                    return account == null ? "error" : DeliveryReport(account, long.Parse(args["timestamp"]));
            }
            return "error";
        }

        // One credit per number for each 160 characters of the message, as Compose counts them.
        string Push(Account account, NameValueCollection args)
        {
            string[] numbers = args["to"].Split(',');
            string text = args["message"] ?? "";
            long cost = Math.Max(1, (text.Length + 159) / 160) * numbers.Length;
            if (account.SmsCredits < cost)
                return "Please add more credits to your account.";
            account.SmsCredits -= cost;
            long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            if (account.Messages.Count > 0)
                now = Math.Max(now, account.Messages[account.Messages.Count - 1].Timestamp + 1);
            account.Messages.Add(new Message
            {
                Timestamp = now, Numbers = numbers, Text = text, Route = args["priority"], Sender = args["sender"],
                CdmaSender = args["cdmasender"], ShTime = args["shtime"],
                Type = args["unicode"] == "1" ? "unicode" : args["flash"] == "1" ? "flash" : "text"
            });
            return "Trackid=" + now;
        }

        // The messages from the first day to the last day asked, whole days.
        string SentMessages(Account account, long fromdate, long todate)
        {
            long first = Math.Min(fromdate, todate) / 86400 * 86400, last = Math.Max(fromdate, todate) / 86400 * 86400 + 86400;
            StringBuilder sb = new StringBuilder();
            foreach (Message m in account.Messages)
                if (m.Timestamp >= first && m.Timestamp < last)
                    sb.Append(m.Timestamp + "," + m.Numbers.Length + "," + m.Text + "\n");
            return sb.ToString();
        }

        string DeliveryReport(Account account, long timestamp)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Message m in account.Messages)
                if (m.Timestamp == timestamp)
                    foreach (string number in m.Numbers)
                        sb.Append(number + "," + m.Timestamp + "," + (m.ShTime == null ? "DELIVRD" : "SCHEDULED " + m.ShTime) + "\n");
            return sb.ToString();
        }

        string Voice(Account account, NameValueCollection args)
        {
            string request = args["requesttype"];
            if (account == null)
                return request == "callupload" ? "error" : "Error";
            switch (request)
            {
                case "balance":
                    return account.VoiceCredits.ToString();
                case "voicefiles":
                    StringBuilder files = new StringBuilder();
                    foreach (string[] file in account.VoiceFiles)
                        files.Append(string.Join(",", file) + "\n");
                    return files.ToString();
                case "callupload":
                    string[] uploaded = Directory.Exists(voiceFolder) ? Directory.GetFiles(voiceFolder, args["fileid"] + ".*") : new string[0];
                    if (args["fileid"] == null || uploaded.Length == 0)
                        return "error";
                    string[] voiceFile = { args["fileid"], args["filename"], WavSeconds(uploaded[0]).ToString() };
                    if (account.VoiceFiles.Find(f => f[0] == voiceFile[0]) == null)
                        account.VoiceFiles.Add(voiceFile);
                    return Call(account, voiceFile[1], Pulses(long.Parse(voiceFile[2]), 30), args["number"]);
                case "calltext":
                    string text = args["fileid"] ?? "";
                    return Call(account, text, Pulses(text.Length, 500), args["number"]);
                case "voicecallbulk":
                    string[] known = account.VoiceFiles.Find(f => f[0] == args["voiceid"]);
                    if (known == null)
                        return "Error";
                    return Call(account, known[1], Pulses(long.Parse(known[2]), 30), args["number"]);
                case "SentItems":
                    return CallsBetween(account, args["fromdate"], args["todate"]);
                case "getDlr":
                    return CallReport(account, args["id"]);
            }
            return "Error";
        }

        // As Voice.checkNeedCredits counts them: a pulse for each started 30 seconds of a voice
        // file, or each started 500 characters of a text.
        static long Pulses(long duration, int unit)
        {
            return (duration + unit - 1) / unit;
        }

        string Call(Account account, string name, long pulses, string numberList)
        {
            string[] numbers = (numberList ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (numbers.Length == 0)
                return "Error";
            if (account.VoiceCredits < pulses * numbers.Length)
                return "NoCredits";
            account.VoiceCredits -= pulses * numbers.Length;
            // the client frames its sent items in Indian time, to the second
            DateTime now = DateTime.UtcNow.AddHours(5.5);
            account.Calls.Add(new Call { Id = ++lastCallId, Name = name, Time = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond)), Numbers = numbers, Pulses = pulses });
            return "true";
        }

        // The dates come as the client's DateTime.ToString() or a date picker's text; a date
        // without a time stands for the whole day.
        string CallsBetween(Account account, string fromdate, string todate)
        {
            DateTime from, to;
            if (!DateTime.TryParse(fromdate, out from) || !DateTime.TryParse(todate, out to))
                return "Error";
            if (to.TimeOfDay == TimeSpan.Zero)
                to = to.AddDays(1);
            StringBuilder sb = new StringBuilder();
            foreach (Call c in account.Calls)
                if (c.Time >= from && c.Time <= to)
                    sb.Append(c.Numbers.Length + "***" + c.Name + "***" + c.Time + "***" + c.Id + "***Completed\n");
            return sb.ToString();
        }

        string CallReport(Account account, string id)
        {
            StringBuilder sb = new StringBuilder();
            Call call = account.Calls.Find(c => c.Id.ToString() == id);
            for (int i = 0; call != null && i < call.Numbers.Length; i++)
                sb.Append(call.Id + "-" + (i + 1) + "***" + call.Numbers[i] + "***" + call.Time + "***Delivered***" + call.Pulses + "\n");
            return sb.ToString();
        }

        // Seconds of a WAV file from its header: the data chunk's size over the byte rate, rounded up.
        static long WavSeconds(string path)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                reader.BaseStream.Position = 28;
                long byteRate = reader.ReadUInt32();
                reader.BaseStream.Position = 12;
                while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
                {
                    string chunk = Encoding.ASCII.GetString(reader.ReadBytes(4));
                    long size = reader.ReadUInt32();
                    if (chunk == "data")
                        return byteRate == 0 ? 0 : (size + byteRate - 1) / byteRate;
                    reader.BaseStream.Position += size;
                }
                return 0;
            }
        }
    }
}
