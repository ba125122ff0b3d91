// STAND-IN (stubs/): the TFTP server class of the library "Network.Servers" that 001 uses, which
// is not available. A small real RFC 1350 server for read requests: the file comes from
// GetFileHandler (null or an IOException refuses the request with an error packet), is sent in 512-byte DATA blocks
// from a port of its own, each block retransmitted until it is acknowledged (5 tries of 1 s).
// Write requests are refused. Events and log lines come from the server's worker threads.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Network.Servers
{
    public class ReadBlockSentEventArgs : EventArgs
    {
        public int ProgressPercentage;
    }

    public class TFTPServer
    {
        public delegate Stream GetFileDelegate(string filename, string mode);

        public GetFileDelegate GetFileHandler;
        public event EventHandler ReadRequestDone;
        public event EventHandler ReadBlockSent;

        private UdpClient server;
        private ListBox log;

        public void Start(ListBox log, int port)
        {
            this.log = log;
            server = new UdpClient(new IPEndPoint(IPAddress.Any, port));
            new Thread(Listen) { IsBackground = true, Name = "TFTP server" }.Start();
            Log("TFTP server started on port " + port);
        }

        public void Stop()
        {
            if (server != null) server.Close();
            server = null;
            Log("TFTP server stopped");
        }

        private void Log(string text)
        {
            if (log != null && log.IsHandleCreated)
                log.BeginInvoke(new MethodInvoker(delegate { log.Items.Add(text); }));
        }

        private void Listen()
        {
            UdpClient s = server;
            while (true)
            {
                IPEndPoint client = new IPEndPoint(IPAddress.Any, 0);
                byte[] request;
                try { request = s.Receive(ref client); }
                catch (Exception) { return; }   // stopped
                if (request.Length < 4 || request[1] != 1)
                {
                    Reply(s, client, Error(4, "only read requests are served"));
                    continue;
                }
                string[] parts = Encoding.ASCII.GetString(request, 2, request.Length - 2).Split('\0');
                IPEndPoint to = client;
                new Thread(() => Send(to, parts[0], parts.Length > 1 ? parts[1].ToLower() : "")) { IsBackground = true }.Start();
            }
        }

        private static void Reply(UdpClient s, IPEndPoint to, byte[] packet)
        {
            try { s.Send(packet, packet.Length, to); }
            catch (Exception) { }
        }

        private static byte[] Error(int code, string text)
        {
            byte[] msg = Encoding.ASCII.GetBytes(text);
            byte[] p = new byte[5 + msg.Length];
            p[1] = 5;
            p[3] = (byte)code;
            msg.CopyTo(p, 4);
            return p;
        }

        private void Send(IPEndPoint client, string filename, string mode)
        {
            using (var s = new UdpClient(new IPEndPoint(IPAddress.Any, 0)))
            {
                Stream file = null;
                try { if (GetFileHandler != null) file = GetFileHandler(filename, mode); }
                catch (IOException) { }   // file or folder not there: refused like null
                if (file == null)
                {
                    Log("TFTP: refused " + filename);
                    Reply(s, client, Error(1, "file not found"));
                    return;
                }
                Log("TFTP: sending " + filename + " to " + client);
                s.Client.ReceiveTimeout = 1000;
                long length = file.Length, sent = 0;
                byte[] data = new byte[516];
                int block = 1, n;
                using (file)
                {
                    do
                    {
                        n = file.Read(data, 4, 512);
                        data[1] = 3;
                        data[2] = (byte)(block >> 8);
                        data[3] = (byte)block;
                        if (!SendBlock(s, client, data, n + 4, block))
                        {
                            Log("TFTP: no acknowledge from " + client + ", " + filename + " aborted");
                            return;
                        }
                        sent += n;
                        var progress = ReadBlockSent;
                        if (progress != null)
                            progress(this, new ReadBlockSentEventArgs { ProgressPercentage = length == 0 ? 100 : (int)(sent * 100 / length) });
                        block++;
                    } while (n == 512);
                }
                Log("TFTP: " + filename + " sent, " + sent + " bytes");
                var done = ReadRequestDone;
                if (done != null) done(this, EventArgs.Empty);
            }
        }

        private static bool SendBlock(UdpClient s, IPEndPoint client, byte[] data, int length, int block)
        {
            for (int attempt = 0; attempt < 5; attempt++)
            {
                s.Send(data, length, client);
                try
                {
                    while (true)
                    {
                        IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                        byte[] ack = s.Receive(ref from);
                        if (ack.Length >= 4 && ack[1] == 4 && ((ack[2] << 8) | ack[3]) == (block & 0xFFFF))
                            return true;
                    }
                }
                catch (SocketException) { }   // timeout: send again
            }
            return false;
        }
    }
}
