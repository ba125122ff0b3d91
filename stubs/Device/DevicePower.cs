// STAND-IN (stubs/): the power switch and the firmware fetch of the controller played by
// Device.exe. Lines "power off" / "power on" on standard input switch it, as a person switches the
// device. While off it answers nothing.
//  - Cxx: switched on with the boot flag O60.1 = 1, it fetches the images named by --images
//    (e.g. APP.IMG, or two images) by TFTP from its server address O860.7, then clears O60.1.
//  - Exx: the update command ("run ...") fetches the image named by the variable bootfile by TFTP
//    from serverip and prints a PPCBOOT line; the next power on prints "WEBSERVER: NOT FOUND";
//    a reboot from the telnet shell prints a line with "WEB SERVER".
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Device
{
    partial class Program
    {
        static volatile bool powered = true;
        static bool exxUpdated;
        static string[] images = new string[0];
        static NetworkStream current;

        static void StartPowerSwitch()
        {
            DeviceNet.Reboot += () => { if (env != null) Later(1000, () => Send("Starting WEB SERVER ... done")); };
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    if (line.Trim() == "power off") { powered = false; Log("power off"); }
                    if (line.Trim() != "power on") continue;
                    powered = true;
                    Log("power on");
                    if (env != null && exxUpdated) Later(1000, () => Send("WEBSERVER: NOT FOUND"));
                    string boot;
                    if (env == null && objects.TryGetValue("60.1", out boot) && boot == "1")
                        Later(500, () =>
                        {
                            string server = new IPAddress(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(int.Parse(objects["860.7"])))).ToString();
                            foreach (string image in images) Fetch(server, image);
                            objects["60.1"] = "0";
                            Log("boot flag cleared");
                        });
                }
            }) { IsBackground = true }.Start();
        }

        static void UpdateExx()
        {
            string server, file;
            env.TryGetValue("serverip", out server);
            env.TryGetValue("bootfile", out file);
            Later(500, () =>
            {
                if (Fetch(server, file) < 0) { Send("TFTP error: " + file + " not loaded"); return; }
                exxUpdated = true;
                Send("PPCBOOT: " + file + " written to flash");
            });
        }

        static void Later(int ms, Action action)
        {
            new Thread(() => { Thread.Sleep(ms); action(); }) { IsBackground = true }.Start();
        }

        /// <summary>An unsolicited line on the serial link.</summary>
        static void Send(string line)
        {
            Log("tx " + line);
            var s = current;
            if (s == null || !powered) return;
            byte[] b = Encoding.ASCII.GetBytes(line + "\r\n");
            try { lock (s) s.Write(b, 0, b.Length); }
            catch (IOException) { }
        }

        /// <summary>A TFTP read request (octet) to server:69; returns the bytes received, -1 on error.</summary>
        static int Fetch(string server, string file)
        {
            using (var c = new UdpClient(new IPEndPoint(IPAddress.Any, 0)))
            {
                c.Client.ReceiveTimeout = 3000;
                byte[] rrq = Encoding.ASCII.GetBytes("\0\u0001" + file + "\0octet\0");
                try
                {
                    c.Send(rrq, rrq.Length, new IPEndPoint(IPAddress.Parse(server), 69));
                    int total = 0;
                    while (true)
                    {
                        IPEndPoint from = null;
                        byte[] p = c.Receive(ref from);
                        if (p.Length < 4 || p[1] != 3) { Log("tftp " + file + " refused"); return -1; }
                        total += p.Length - 4;
                        c.Send(new byte[] { 0, 4, p[2], p[3] }, 4, from);
                        if (p.Length < 516) { Log("tftp " + file + " " + total + " bytes"); return total; }
                    }
                }
                catch (Exception e) when (e is SocketException || e is FormatException || e is ArgumentNullException)
                {
                    Log("tftp " + file + " failed: " + e.Message);
                    return -1;
                }
            }
        }
    }
}
