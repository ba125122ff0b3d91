// STAND-IN (stubs/): the FTP client class FTPLib.FTP that 001 uses, whose library is not
// available. A small adapter with only the called members, handing the work on to the NuGet
// package FluentFTP (passive mode). Errors are thrown as exceptions, which the callers log.
using System.Collections;
using System.IO;
using FluentFTP;

namespace FTPLib
{
    public class FTP
    {
        public string user = "";
        public string pass = "";

        private FtpClient client;
        private Stream local, remote;
        private readonly byte[] chunk = new byte[4096];

        public bool IsConnected { get { return client != null && client.IsConnected; } }

        public void Connect(string host, string user, string pass)
        {
            Disconnect();
            client = new FtpClient(host, user, pass);
            client.Config.DataConnectionType = FtpDataConnectionType.AutoPassive;
            client.Config.SanitizeTraversal = false;   // the callers change to ".."
            client.Connect();
        }

        public void Disconnect()
        {
            if (client != null) client.Dispose();
            client = null;
        }

        public string GetWorkingDirectory() { return client.GetWorkingDirectory(); }

        public void ChangeDir(string dir) { client.SetWorkingDirectory(dir); }

        public void RemoveFile(string name) { client.DeleteFile(name); }

        public ArrayList ListFiles() { return new ArrayList(client.GetNameListing()); }

        /// <summary>Size of the local file being uploaded.</summary>
        public long FileSize { get; private set; }

        /// <summary>Bytes of the current upload sent so far.</summary>
        public long BytesTotal { get; private set; }

        public void OpenUpload(string localPath, string remoteName)
        {
            local = File.OpenRead(localPath);
            FileSize = local.Length;
            BytesTotal = 0;
            remote = client.OpenWrite(remoteName);
        }

        /// <summary>Sends the next chunk; returns its size, 0 when the upload is complete.</summary>
        public long DoUpload()
        {
            int n = local.Read(chunk, 0, chunk.Length);
            if (n > 0)
            {
                remote.Write(chunk, 0, n);
                BytesTotal += n;
                return n;
            }
            local.Dispose();
            remote.Dispose();
            FtpReply reply = client.GetReply();
            if (!reply.Success) throw new IOException("FTP upload failed: " + reply.Message);
            return 0;
        }
    }
}
