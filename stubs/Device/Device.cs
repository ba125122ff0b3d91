// STAND-IN (stubs/): plays the device at the other end of the serial link, which the serial-port
// stand-in (stubs/SerialPort.cs) reaches over TCP on loopback. No real device is rebuilt here.
//
//   mono Device.exe --listen 127.0.0.1:5001 --objects OBJ.TXT [--out RECEIVED.BIN]
//                   [--ff23 N] [--nak-start] [--nak-end]
//   mono Device.exe --listen 127.0.0.1:5001 --exx ENV.TXT
//   either with [--net 127.0.0.2 --ftproot DIR] for the controller's FTP server and telnet shell
//
// C3 drive / Cxx controller (--objects):
//  - ASCII object reads "[adr]o<idx>.<sub>\r" or "o<idx>,<sub>\r" answered from the object table
//    file (lines "idx.sub=value"), unknown objects with "!FF01"; writes "o<idx>,<sub>=<value>\r"
//    change the table and are answered with ">".
//  - binary frames C4/C5/C7 (commands) and D4/D5/D7 (download), CRC-16 (poly 0x1021, high byte
//    first) checked; answer ACK 06 01 00 00 00 00, or NAK 07 01 <err hi> <err lo> 00 00.
//  - start 0x11 (argument 100: EtherCAT blocks, 101: plain blocks), EtherCAT init/check/blocks,
//    end 0x12; the data of the download blocks is written to --out.
//  - --ff23 N: NAK FF23 (down/upload activated) on the first N end commands; --nak-start: NAK the
//    start command; --nak-end: NAK FF21 on the end command.
// Exx monitor (--exx): prompt "=> "; printenv/setenv/saveenv on the variables of the env file
// (lines "name=value", written back by saveenv); any other line is answered with the prompt.
// --net: FTP server (user root, empty password) and telnet shell (cd, chmod, reboot, exit) on port
// 21 and 23 of that loopback address, serving the folder --ftproot.
// Power: lines "power off" / "power on" on standard input switch the device (see DevicePower.cs).
// Every received command is printed on standard output, one line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Device
{
    partial class Program
    {
        static Dictionary<string, string> objects = new Dictionary<string, string>();
        static Dictionary<string, string> env;
        static string envFile;
        static string outFile;
        static int ff23Count;
        static bool nakStart, nakEnd, plainBlocks;
        static string net, ftpRoot = ".";
        static ushort[] crcTable = new ushort[256];

        static int Main(string[] args)
        {
            string listen = "127.0.0.1:5001";
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--listen": listen = args[++i]; break;
                    case "--objects": LoadObjects(args[++i]); break;
                    case "--out": outFile = args[++i]; break;
                    case "--ff23": ff23Count = int.Parse(args[++i]); break;
                    case "--nak-start": nakStart = true; break;
                    case "--nak-end": nakEnd = true; break;
                    case "--exx": envFile = args[++i]; env = ReadTable(envFile); break;
                    case "--net": net = args[++i]; break;
                    case "--ftproot": ftpRoot = Path.GetFullPath(args[++i]); break;
                    case "--images": images = args[++i].Split(','); break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            for (int i = 0; i < 256; i++)
            {
                int c = i << 8;
                for (int b = 0; b < 8; b++) c = (c & 0x8000) != 0 ? (c << 1) ^ 0x1021 : c << 1;
                crcTable[i] = (ushort)c;
            }

            if (net != null) DeviceNet.Start(net, ftpRoot);
            StartPowerSwitch();
            int colon = listen.LastIndexOf(':');
            var server = new TcpListener(IPAddress.Parse(listen.Substring(0, colon)), int.Parse(listen.Substring(colon + 1)));
            server.Start();
            Log("listening " + listen);
            while (true)
            {
                using (TcpClient client = server.AcceptTcpClient())
                {
                    client.NoDelay = true;
                    Log("connected");
                    Serve(client.GetStream());
                    Log("disconnected");
                }
            }
        }

        internal static void Log(string line)
        {
            Console.WriteLine(line);
            Console.Out.Flush();
        }

        static void LoadObjects(string path)
        {
            foreach (var kv in ReadTable(path)) objects[kv.Key.Replace(',', '.')] = kv.Value;
        }

        static Dictionary<string, string> ReadTable(string path)
        {
            var table = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (line.StartsWith("#") || eq < 0) continue;
                table[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            return table;
        }

        static void Serve(NetworkStream s)
        {
            current = s;
            var buf = new List<byte>();
            byte[] chunk = new byte[4096];
            int n;
            while ((n = Read(s, chunk)) > 0)
            {
                if (!powered) continue;   // switched off: what arrives is lost
                for (int i = 0; i < n; i++) buf.Add(chunk[i]);
                while (buf.Count > 0)
                {
                    byte[] answer;
                    int used = env == null && IsFrameHeader(buf[0]) ? TakeFrame(buf, out answer) : TakeLine(buf, out answer);
                    if (used == 0) break;
                    buf.RemoveRange(0, used);
                    if (answer != null) lock (s) s.Write(answer, 0, answer.Length);
                }
            }
        }

        static int Read(NetworkStream s, byte[] chunk)
        {
            try { return s.Read(chunk, 0, chunk.Length); }
            catch (IOException) { return 0; }
        }

        static bool IsFrameHeader(byte b)
        {
            return b == 0xC4 || b == 0xC5 || b == 0xC7 || b == 0xD4 || b == 0xD5 || b == 0xD7;
        }

        // ---------------------------------------------------------------- ASCII object access
        static int TakeLine(List<byte> buf, out byte[] answer)
        {
            answer = null;
            int cr = buf.IndexOf(0x0D);
            if (cr < 0) return 0;
            string line = Encoding.ASCII.GetString(buf.GetRange(0, cr).ToArray()).Trim();
            Log("rx " + line);
            string reply = env != null ? Monitor(line) : ObjectAccess(line);
            if (reply != null) answer = Encoding.ASCII.GetBytes(reply);
            return cr + 1;
        }

        static string ObjectAccess(string line)
        {
            int o = line.IndexOf('o');
            if (o < 0) return "!FF10\r";
            string key = line.Substring(o + 1).Replace(',', '.'), value;
            int eq = key.IndexOf('=');
            if (eq > 0)
            {
                string written = key.Substring(eq + 1).Trim();
                if (written.Length > 1 && written[0] == '"' && written[written.Length - 1] == '"')
                    written = written.Substring(1, written.Length - 2);   // a string is stored without its quotes
                objects[key.Substring(0, eq).Trim()] = written;
                return ">\r";
            }
            if (!objects.TryGetValue(key.Trim(), out value)) value = "!FF01";
            return value + "\r";
        }

        // ---------------------------------------------------------------- Exx monitor
        const string Prompt = "=> ";

        static string Monitor(string line)
        {
            string[] word = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string cmd = word.Length > 0 ? word[0] : "", value;
            if (cmd == "printenv" && word.Length > 1)
                return env.TryGetValue(word[1], out value)
                    ? word[1] + "=" + value + "\r\n" + Prompt
                    : "## Error: \"" + word[1] + "\" not defined\r\n" + Prompt;
            if (cmd == "run")
                UpdateExx();
            else if (cmd == "setenv" && word.Length > 1)
            {
                if (word.Length > 2) env[word[1]] = word[2];
                else env.Remove(word[1]);
            }
            else if (cmd == "saveenv")
            {
                var lines = new List<string>();
                foreach (var kv in env) lines.Add(kv.Key + "=" + kv.Value);
                File.WriteAllLines(envFile, lines.ToArray());
                return "Saving Environment to Flash...\r\n" + Prompt;
            }
            return Prompt;
        }

        // ---------------------------------------------------------------- binary frames
        static ushort Crc(List<byte> frame, int len)
        {
            int crc = 0;
            for (int i = 0; i < len; i++)
                crc = (crcTable[(crc >> 8) & 0xFF] ^ (crc << 8) ^ frame[i]) & 0xFFFF;
            return (ushort)crc;
        }

        static byte[] Ack() { return new byte[] { 0x06, 0x01, 0x00, 0x00, 0x00, 0x00 }; }
        static byte[] Nak(int err) { return new byte[] { 0x07, 0x01, (byte)(err >> 8), (byte)err, 0x00, 0x00 }; }

        static int TakeFrame(List<byte> buf, out byte[] answer)
        {
            answer = null;
            int hdr = (buf[0] == 0xC4 || buf[0] == 0xD4) ? 1 : 2;
            if (buf.Count <= hdr) return 0;
            int total = hdr + buf[hdr] + 4;
            if (buf.Count < total) return 0;
            List<byte> f = buf.GetRange(0, total);
            if (Crc(f, total - 2) != (f[total - 2] << 8 | f[total - 1]))
            {
                Log("rx frame CRC error");
                answer = Nak(0xFF12);
                return total;
            }
            bool download = f[0] >= 0xD4;
            answer = download ? DownloadFrame(f, hdr) : CommandFrame(f, hdr);
            return total;
        }

        static byte[] CommandFrame(List<byte> f, int hdr)
        {
            int cmd = f[hdr + 4];
            if (cmd == 0x11)
            {
                plainBlocks = f[hdr + 5] == 101;
                Log("rx start " + f[hdr + 5]);
                if (nakStart) return Nak(0xFF24);
                if (outFile != null) File.WriteAllBytes(outFile, new byte[0]);
                return Ack();
            }
            if (cmd == 0x12)
            {
                Log("rx end");
                if (ff23Count > 0) { ff23Count--; return Nak(0xFF23); }
                return nakEnd ? Nak(0xFF21) : Ack();
            }
            Log("rx command " + cmd.ToString("X2"));
            return Nak(0xFF10);
        }

        static byte[] DownloadFrame(List<byte> f, int hdr)
        {
            if (plainBlocks)
            {
                int len = f[hdr + 3];
                Log("rx block len=" + len);
                WriteData(-1, f.GetRange(hdr + 4, len).ToArray());
                return Ack();
            }
            int kind = f[hdr + 8];
            if (kind == 100)
            {
                uint size = BitConverter.ToUInt32(f.GetRange(hdr + 17, 4).ToArray(), 0);
                string name = Encoding.ASCII.GetString(f.GetRange(hdr + 39, f.Count - hdr - 39 - 3).ToArray());
                Log("rx init size=" + size + " name=" + name);
                if (outFile != null) File.WriteAllBytes(outFile, new byte[0]);
            }
            else if (kind == 9)
                Log("rx check");
            else if (kind == 3 || kind == 6)
            {
                int len = f[hdr + 10] - 4;
                int offset = (int)BitConverter.ToUInt32(f.GetRange(hdr + 13, 4).ToArray(), 0);
                Log("rx block offset=" + offset + " len=" + len + (kind == 6 ? " last" : ""));
                WriteData(offset, f.GetRange(hdr + 17, len).ToArray());
            }
            else
                return Nak(0xFF10);
            return Ack();
        }

        static void WriteData(int offset, byte[] data)
        {
            if (outFile == null) return;
            using (var fs = new FileStream(outFile, FileMode.OpenOrCreate, FileAccess.Write))
            {
                fs.Position = offset < 0 ? fs.Length : offset;
                fs.Write(data, 0, data.Length);
            }
        }
    }
}
