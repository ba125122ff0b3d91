// STAND-IN (stubs/): the telnet client class cTelnetConnection that 001 uses from the library
// "TNServer", which is not available. A small real telnet client over TcpClient: every option the
// server asks for is refused (DO -> WONT, WILL -> DONT), and IAC sequences are removed from the
// text handed to the caller.
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TNServer
{
    public class cTelnetConnection
    {
        const byte IAC = 255, DONT = 254, DO = 253, WONT = 252, WILL = 251, SB = 250, SE = 240;

        private readonly TcpClient client;
        private readonly NetworkStream stream;

        /// <summary>Connects to ip:port; throws when that fails.</summary>
        public cTelnetConnection(string ip, int port)
        {
            client = new TcpClient();
            client.Connect(ip, port);
            stream = client.GetStream();
        }

        public bool IsConnected
        {
            get
            {
                if (!client.Connected) return false;
                // a closed peer shows as readable with nothing to read
                return !(client.Client.Poll(0, SelectMode.SelectRead) && client.Client.Available == 0);
            }
        }

        public void WrLnTelnet(string line)
        {
            byte[] b = Encoding.ASCII.GetBytes(line + "\r\n");
            stream.Write(b, 0, b.Length);
        }

        /// <summary>The text received within timeoutMs, telnet negotiation removed.</summary>
        public string RdTelnet(int timeoutMs)
        {
            var text = new StringBuilder();
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end && IsConnected)
            {
                if (client.Available == 0)
                {
                    Thread.Sleep(20);
                    continue;
                }
                byte[] buf = new byte[client.Available];
                int n = stream.Read(buf, 0, buf.Length);
                for (int i = 0; i < n; i++)
                {
                    if (buf[i] != IAC || i + 1 >= n)
                    {
                        text.Append((char)buf[i]);
                        continue;
                    }
                    byte cmd = buf[++i];
                    if ((cmd == DO || cmd == WILL) && i + 1 < n)
                    {
                        byte[] refuse = { IAC, cmd == DO ? WONT : DONT, buf[++i] };
                        stream.Write(refuse, 0, refuse.Length);
                    }
                    else if (cmd == DONT || cmd == WONT)
                        i++;
                    else if (cmd == SB)
                    {
                        while (i + 1 < n && !(buf[i] == IAC && buf[i + 1] == SE)) i++;
                        i++;
                    }
                    else if (cmd == IAC)
                        text.Append((char)IAC);
                }
            }
            return text.ToString();
        }
    }
}
