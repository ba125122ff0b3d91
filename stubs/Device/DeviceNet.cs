// STAND-IN (stubs/): the network side of the PowerPLmC controller played by Device.exe: an FTP
// server (port 21, user root with an empty password, passive mode) and a telnet shell (port 23,
// login then cd, chmod, reboot, exit) on the device's loopback address, both on the folder
// --ftproot. Every command is printed on standard output.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using static Device.Program;

namespace Device
{
    static class DeviceNet
    {
        static string root;
        static IPAddress address;

        /// <summary>Raised when the telnet shell is told to reboot.</summary>
        public static event Action Reboot;

        public static void Start(string ip, string ftpRoot)
        {
            address = IPAddress.Parse(ip);
            root = ftpRoot;
            Serve(21, Ftp);
            Serve(23, Telnet);
        }

        static void Serve(int port, Action<TcpClient> session)
        {
            var listener = new TcpListener(address, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c = listener.AcceptTcpClient();
                    new Thread(() => { using (c) try { session(c); } catch (IOException) { } }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>A path below root; null when it would leave root.</summary>
        static string Resolve(string cwd, string name)
        {
            string virt = name.StartsWith("/") ? name : cwd.TrimEnd('/') + "/" + name;
            string full = Path.GetFullPath(Path.Combine(root, "." + virt));
            return full == root || full.StartsWith(root + "/") ? full : null;
        }

        static string Virtual(string full)
        {
            return full == root ? "/" : full.Substring(root.Length);
        }

        // ---------------------------------------------------------------- FTP
        static void Ftp(TcpClient c)
        {
            var reader = new StreamReader(c.GetStream(), Encoding.ASCII);
            var writer = new StreamWriter(c.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            string user = null, cwd = "/", line;
            bool loggedIn = false;
            TcpListener passive = null;
            writer.WriteLine("220 PowerPLmC FTP server ready");
            while ((line = reader.ReadLine()) != null)
            {
                int sp = line.IndexOf(' ');
                string cmd = (sp < 0 ? line : line.Substring(0, sp)).ToUpper(), arg = sp < 0 ? "" : line.Substring(sp + 1);
                Log("ftp " + (cmd == "PASS" ? "PASS ***" : line));
                if (cmd == "USER") { user = arg; writer.WriteLine("331 password required"); continue; }
                if (cmd == "PASS")
                {
                    loggedIn = user == "root" && arg == "";
                    writer.WriteLine(loggedIn ? "230 logged in" : "530 login incorrect");
                    continue;
                }
                if (cmd == "QUIT") { writer.WriteLine("221 bye"); return; }
                if (!loggedIn) { writer.WriteLine("530 not logged in"); continue; }
                string path = arg == "" ? null : Resolve(cwd, arg);
                switch (cmd)
                {
                    case "SYST": writer.WriteLine("215 UNIX Type: L8"); break;
                    case "FEAT": writer.WriteLine("211 no features"); break;
                    case "TYPE": case "OPTS": case "NOOP": writer.WriteLine("200 OK"); break;
                    case "PWD": writer.WriteLine("257 \"" + cwd + "\""); break;
                    case "CWD":
                        if (path != null && Directory.Exists(path)) { cwd = Virtual(path); writer.WriteLine("250 OK"); }
                        else writer.WriteLine("550 no such directory");
                        break;
                    case "PASV":
                    case "EPSV":
                        if (passive != null) passive.Stop();
                        passive = new TcpListener(address, 0);
                        passive.Start();
                        int port = ((IPEndPoint)passive.LocalEndpoint).Port;
                        writer.WriteLine(cmd == "EPSV" ? "229 Entering Extended Passive Mode (|||" + port + "|)"
                            : "227 Entering Passive Mode (" + address.ToString().Replace('.', ',') + "," + (port >> 8) + "," + (port & 255) + ")");
                        break;
                    case "STOR":
                    case "NLST":
                    case "LIST":
                        if (passive == null || (cmd == "STOR" && path == null)) { writer.WriteLine("425 use PASV first"); break; }
                        writer.WriteLine("150 opening data connection");
                        using (TcpClient data = passive.AcceptTcpClient())
                        {
                            if (cmd == "STOR")
                                using (var f = File.Create(path)) data.GetStream().CopyTo(f);
                            else
                            {
                                var names = new StringBuilder();
                                foreach (string e in Directory.GetFileSystemEntries(Resolve(cwd, ".")))
                                    names.Append(Path.GetFileName(e)).Append("\r\n");
                                byte[] b = Encoding.ASCII.GetBytes(names.ToString());
                                data.GetStream().Write(b, 0, b.Length);
                            }
                        }
                        passive.Stop();
                        passive = null;
                        writer.WriteLine("226 transfer complete");
                        break;
                    case "DELE":
                        if (path != null && File.Exists(path)) { File.Delete(path); writer.WriteLine("250 deleted"); }
                        else writer.WriteLine("550 no such file");
                        break;
                    case "SIZE":
                        if (path != null && File.Exists(path)) writer.WriteLine("213 " + new FileInfo(path).Length);
                        else writer.WriteLine("550 no such file");
                        break;
                    default: writer.WriteLine("502 not implemented"); break;
                }
            }
        }

        // ---------------------------------------------------------------- telnet
        static void Telnet(TcpClient c)
        {
            var reader = new StreamReader(c.GetStream(), Encoding.ASCII);
            var writer = new StreamWriter(c.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            string cwd = "/", line;
            writer.Write("PowerPLmC login: ");
            string user = reader.ReadLine();
            Log("telnet login " + user);
            writer.Write("\r\n# ");
            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                Log("telnet " + line);
                string[] word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string cmd = word.Length > 0 ? word[0] : "", path;
                if (cmd == "exit") return;
                if (cmd == "cd" && word.Length > 1)
                {
                    path = Resolve(cwd, word[1]);
                    if (path != null && Directory.Exists(path)) cwd = Virtual(path);
                    else writer.Write("sh: cd: can't cd to " + word[1] + "\r\n");
                }
                else if (cmd == "chmod" && word.Length > 2)
                {
                    path = Resolve(cwd, word[2]);
                    if (path == null || !File.Exists(path)) writer.Write("chmod: " + word[2] + ": No such file or directory\r\n");
                }
                else if (cmd == "reboot")
                {
                    writer.Write("The system is going down NOW!\r\n");
                    var reboot = Reboot;
                    if (reboot != null) reboot();
                }
                else if (cmd != "")
                    writer.Write("sh: " + cmd + ": not found\r\n");
                writer.Write("# ");
            }
        }
    }
}
