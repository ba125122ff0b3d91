// STAND-IN (stubs/): replaces System.IO.Ports.SerialPort for 001 and 002 under Mono, which never
// raises DataReceived and cannot open a pty. Compiled into the part as a source file, it wins over
// System.dll's type (warning CS0436). A port name "COMn" is a TCP connection to the loopback
// endpoint that the environment variable SERIALPORTS gives, e.g.
//   SERIALPORTS="COM1=127.0.0.1:5001;COM3=127.0.0.1:5003"
// The serial settings (baud rate, parity, ...) are kept but have no effect on a TCP link.
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    public class SerialPort : Component
    {
        private TcpClient client;
        private NetworkStream stream;
        private readonly List<byte> inbuf = new List<byte>();

        public SerialPort(IContainer container) { if (container != null) container.Add(this); }

        public string PortName { get; set; } = "COM1";
        /// <summary>
        /// These setters accept any value, where the System.IO.Ports class rejects, for example, a
        /// baud rate of zero or less with ArgumentOutOfRangeException.
        /// </summary>
        public int BaudRate { get; set; } = 9600;
        public int DataBits { get; set; } = 8;
        public Parity Parity { get; set; }
        public StopBits StopBits { get; set; } = StopBits.One;
        public Handshake Handshake { get; set; }
        public int ReadBufferSize { get; set; } = 4096;
        public int WriteBufferSize { get; set; } = 2048;
        public int ReadTimeout { get; set; } = -1;
        public int WriteTimeout { get; set; } = -1;
        public int ReceivedBytesThreshold { get; set; } = 1;
        public bool DiscardNull { get; set; }
        public bool DtrEnable { get; set; }
        public bool RtsEnable { get; set; }

        public event SerialDataReceivedEventHandler DataReceived;
        public event SerialErrorReceivedEventHandler ErrorReceived;

        public bool IsOpen { get { return stream != null; } }

        /// <summary>
        /// The count is returned even on a closed port, unlike the System.IO.Ports class, which
        /// throws InvalidOperationException there.
        /// </summary>
        public int BytesToRead { get { lock (inbuf) return inbuf.Count; } }

        /// <summary>Port names from SERIALPORTS ("COM1=host:port;...").</summary>
        public static string[] GetPortNames()
        {
            return new List<string>(Endpoints().Keys).ToArray();
        }

        private static Dictionary<string, string> Endpoints()
        {
            var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string entry in (Environment.GetEnvironmentVariable("SERIALPORTS") ?? "").Split(';'))
            {
                int eq = entry.IndexOf('=');
                if (eq > 0) map[entry.Substring(0, eq).Trim()] = entry.Substring(eq + 1).Trim();
            }
            return map;
        }

        public void Open()
        {
            if (IsOpen) throw new InvalidOperationException("The port is already open.");
            string ep;
            if (!Endpoints().TryGetValue(PortName, out ep))
                throw new IOException("The port '" + PortName + "' does not exist.");
            int colon = ep.LastIndexOf(':');
            try
            {
                client = new TcpClient();
                client.Connect(ep.Substring(0, colon), int.Parse(ep.Substring(colon + 1)));
            }
            catch (SocketException ex)
            {
                client = null;
                throw new IOException("The port '" + PortName + "' could not be opened.", ex);
            }
            client.NoDelay = true;
            stream = client.GetStream();
            lock (inbuf) inbuf.Clear();
            var reader = new Thread(ReadLoop) { IsBackground = true, Name = "SerialPort " + PortName };
            reader.Start(stream);
        }

        private void ReadLoop(object state)
        {
            var s = (NetworkStream)state;
            byte[] chunk = new byte[4096];
            while (true)
            {
                int n;
                try { n = s.Read(chunk, 0, chunk.Length); }
                catch (Exception) { n = 0; }
                if (n <= 0) break;
                int count;
                lock (inbuf)
                {
                    for (int i = 0; i < n; i++) inbuf.Add(chunk[i]);
                    count = inbuf.Count;
                    Monitor.PulseAll(inbuf);
                }
                var handler = DataReceived;
                if (handler != null && count >= ReceivedBytesThreshold && stream == s)
                {
                    // The event arguments are null here, where the System.IO.Ports class passes
                    // SerialDataReceivedEventArgs naming Chars or Eof.
                    try { handler(this, null); }
                    catch (Exception) { }
                }
            }
        }

        public void Close()
        {
            var s = stream;
            stream = null;
            if (s != null) s.Close();
            if (client != null) client.Close();
            client = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public void DiscardInBuffer() { lock (inbuf) inbuf.Clear(); }
        /// <summary>
        /// Empty in this stub, since Write sends straight to the TCP stream and keeps no output
        /// buffer.
        /// </summary>
        public void DiscardOutBuffer() { }

        public void Write(string text)
        {
            byte[] b = Encoding.ASCII.GetBytes(text);
            Write(b, 0, b.Length);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            if (!IsOpen) throw new InvalidOperationException("The port is closed.");
            stream.Write(buffer, offset, count);
        }

        /// <summary>Reads what is buffered; waits up to ReadTimeout for the first byte.</summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            if (!IsOpen) throw new InvalidOperationException("The port is closed.");
            lock (inbuf)
            {
                if (inbuf.Count == 0 && !Monitor.Wait(inbuf, ReadTimeout < 0 ? Timeout.Infinite : ReadTimeout))
                    throw new TimeoutException("The operation has timed out.");
                int n = Math.Min(count, inbuf.Count);
                inbuf.CopyTo(0, buffer, offset, n);
                inbuf.RemoveRange(0, n);
                return n;
            }
        }
    }
}
