/* Stand-in for wodFTPDComLib, an outside COM component (an FTP/SFTP/FTPS server engine) that no
 * registry serves. wodFTPDCom is a small FTP server over TCP that does the real work: it listens,
 * logs users in, serves their files under HomeDir and raises the events the service handles.
 * The SSH and TLS layers are not rebuilt: it speaks plain FTP whichever Protocol it is set to,
 * and HostKey is kept but not used. */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using WODSSHKeyLib;

namespace wodFTPDComLib
{
    public enum FtpActions { ftaAllow, ftaDeny }

    public enum Protocols { SFTP, FTPS, FTP }

    public delegate void ConnectedHandler(FtpUser User, ref FtpActions Action);
    public delegate void LineHandler(FtpUser User, ref string Line);
    public delegate void LoginPasswordHandler(FtpUser User, string Login, string Password, ref FtpActions Action);
    public delegate void PathHandler(FtpUser User, string RelativePath, ref string ResolvedPath, ref FtpActions Action);
    public delegate void RenameHandler(FtpUser User, string RelativePath, string ResolvedPath, ref string NewName, ref FtpActions Action);
    public delegate void DisconnectedHandler(FtpUser User);

    public class FtpUser
    {
        internal TcpClient Client;
        internal TcpListener Passive;
        internal string Cwd = "/";
        internal string RenameFrom;
        internal bool LoggedIn;

        public string RemoteIP { get; internal set; }
        public string Login { get; internal set; }
        public string HomeDir { get; set; }
    }

    public class wodFTPDCom
    {
        private readonly List<FtpUser> connected = new List<FtpUser>();
        private TcpListener listener;

        public Protocols Protocol { get; set; }
        public string BindIP { get; set; } = "0.0.0.0";
        public Keys HostKey { get; set; }
        public int Port { get; private set; }
        public bool Status { get; private set; }

        /// <summary>The connected users, including one that is still logging in.</summary>
        public List<FtpUser> Users
        {
            get { lock (connected) return new List<FtpUser>(connected); }
        }

        public event ConnectedHandler Connected;
        public event LineHandler Command;
        public event LineHandler Response;
        public event LoginPasswordHandler LoginPassword;
        public event PathHandler ChangeDir, ListDir, DownloadFile, UploadFile, MakeDir, RemoveDir, DeleteFile;
        public event RenameHandler Rename;
        public event DisconnectedHandler Disconnected;

        public void Start(int port)
        {
            Port = port;
            TcpListener l = listener = new TcpListener(IPAddress.Parse(BindIP), port);
            l.Start();
            Status = true;
            new Thread(() => Accept(l)) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            Status = false;
            if (listener != null) listener.Stop();
            foreach (FtpUser user in Users) user.Client.Close();
        }

        private void Accept(TcpListener l)
        {
            try {
                while (true) {
                    TcpClient client = l.AcceptTcpClient();
                    new Thread(() => Session(client)) { IsBackground = true }.Start();
                }
            } catch (Exception) {
                // The listener was stopped or lost; Status tells the owner.
                if (l == listener) Status = false;
            }
        }

        private void Session(TcpClient client)
        {
            FtpUser user = new FtpUser { Client = client, RemoteIP = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString() };
            lock (connected) connected.Add(user);
            try {
                FtpActions action = FtpActions.ftaAllow;
                if (Connected != null) Connected(user, ref action);
                if (action != FtpActions.ftaAllow) return;

                StreamReader reader = new StreamReader(client.GetStream(), new UTF8Encoding(false));
                Reply(user, "220 Service ready");
                string line;
                while ((line = reader.ReadLine()) != null && Execute(user, line)) { }
            } catch (Exception) {
                // A broken connection or a failing handler ends this session only.
            } finally {
                lock (connected) connected.Remove(user);
                client.Close();
                if (user.Passive != null) user.Passive.Stop();
                if (Disconnected != null) Disconnected(user);
            }
        }

        private void Reply(FtpUser user, string line)
        {
            if (Response != null) Response(user, ref line);
            byte[] bytes = Encoding.UTF8.GetBytes(line + "\r\n");
            user.Client.GetStream().Write(bytes, 0, bytes.Length);
        }

        /// <summary>Runs one command line; false ends the session.</summary>
        private bool Execute(FtpUser user, string line)
        {
            if (Command != null) Command(user, ref line);
            int space = line.IndexOf(' ');
            string cmd = (space < 0 ? line : line.Substring(0, space)).ToUpperInvariant();
            string arg = space < 0 ? "" : line.Substring(space + 1);

            switch (cmd) {
                case "USER":
                    user.Login = arg;
                    user.LoggedIn = false;
                    Reply(user, "331 Password required");
                    return true;
                case "PASS":
                    FtpActions action = FtpActions.ftaDeny;
                    if (LoginPassword != null) LoginPassword(user, user.Login ?? "", arg, ref action);
                    user.LoggedIn = action == FtpActions.ftaAllow && Directory.Exists(user.HomeDir);
                    user.Cwd = "/";
                    Reply(user, user.LoggedIn ? "230 Logged in" : "530 Login incorrect");
                    return true;
                case "QUIT":
                    Reply(user, "221 Goodbye");
                    return false;
                case "SYST":
                    Reply(user, "215 UNIX Type: L8");
                    return true;
                case "NOOP":
                    Reply(user, "200 OK");
                    return true;
            }

            if (!user.LoggedIn) {
                Reply(user, "530 Not logged in");
                return true;
            }

            if (cmd == "LIST" && arg.StartsWith("-")) arg = "";
            if (cmd == "CDUP") {
                cmd = "CWD";
                arg = "..";
            }
            string path = Resolve(user, arg);
            try {
                switch (cmd) {
                    case "PWD":
                        Reply(user, "257 \"" + user.Cwd + "\"");
                        break;
                    case "TYPE":
                        Reply(user, "200 Type set");
                        break;
                    case "PASV":
                    case "EPSV":
                        OpenPassive(user, cmd);
                        break;
                    case "CWD":
                        if (Allowed(ChangeDir, user, arg, ref path) && Directory.Exists(path)) {
                            user.Cwd = Virtual(user.Cwd, arg);
                            Reply(user, "250 Directory changed");
                        } else {
                            Reply(user, "550 No such directory");
                        }
                        break;
                    case "LIST":
                        if (Allowed(ListDir, user, arg, ref path) && (Directory.Exists(path) || File.Exists(path))) {
                            FileSystemInfo[] entries = Directory.Exists(path) ? new DirectoryInfo(path).GetFileSystemInfos() : new FileSystemInfo[] { new FileInfo(path) };
                            Transfer(user, stream => {
                                StringBuilder text = new StringBuilder();
                                foreach (FileSystemInfo entry in entries) text.Append(ListLine(entry));
                                byte[] bytes = Encoding.UTF8.GetBytes(text.ToString());
                                stream.Write(bytes, 0, bytes.Length);
                            });
                        } else {
                            Reply(user, "550 No such directory");
                        }
                        break;
                    case "RETR":
                        if (Allowed(DownloadFile, user, arg, ref path) && File.Exists(path)) {
                            using (FileStream file = File.OpenRead(path)) Transfer(user, stream => file.CopyTo(stream));
                        } else {
                            Reply(user, "550 File not available");
                        }
                        break;
                    case "STOR":
                        if (Allowed(UploadFile, user, arg, ref path)) {
                            using (FileStream file = File.Create(path)) Transfer(user, stream => stream.CopyTo(file));
                        } else {
                            Reply(user, "550 Permission denied");
                        }
                        break;
                    case "MKD":
                        if (Allowed(MakeDir, user, arg, ref path)) {
                            Directory.CreateDirectory(path);
                            Reply(user, "257 \"" + Virtual(user.Cwd, arg) + "\" created");
                        } else {
                            Reply(user, "550 Permission denied");
                        }
                        break;
                    case "RMD":
                        if (Allowed(RemoveDir, user, arg, ref path)) {
                            Directory.Delete(path);
                            Reply(user, "250 Directory removed");
                        } else {
                            Reply(user, "550 Permission denied");
                        }
                        break;
                    case "DELE":
                        if (Allowed(DeleteFile, user, arg, ref path) && File.Exists(path)) {
                            File.Delete(path);
                            Reply(user, "250 File deleted");
                        } else {
                            Reply(user, "550 Permission denied");
                        }
                        break;
                    case "RNFR":
                        user.RenameFrom = (File.Exists(path) || Directory.Exists(path)) ? arg : null;
                        Reply(user, user.RenameFrom != null ? "350 Ready for RNTO" : "550 No such file");
                        break;
                    case "RNTO":
                        string from = user.RenameFrom;
                        user.RenameFrom = null;
                        if (from == null) {
                            Reply(user, "503 RNFR first");
                            break;
                        }
                        string fromPath = Resolve(user, from);
                        string newName = arg;
                        FtpActions renameAction = FtpActions.ftaAllow;
                        if (Rename != null) Rename(user, from, fromPath, ref newName, ref renameAction);
                        if (renameAction == FtpActions.ftaAllow) {
                            if (Directory.Exists(fromPath)) Directory.Move(fromPath, Resolve(user, newName));
                            else File.Move(fromPath, Resolve(user, newName));
                            Reply(user, "250 Renamed");
                        } else {
                            Reply(user, "550 Permission denied");
                        }
                        break;
                    default:
                        Reply(user, "502 Command not implemented");
                        break;
                }
            } catch (IOException) {
                Reply(user, "550 Requested action not taken");
            } catch (UnauthorizedAccessException) {
                Reply(user, "550 Requested action not taken");
            }
            return true;
        }

        private bool Allowed(PathHandler handler, FtpUser user, string relativePath, ref string resolvedPath)
        {
            FtpActions action = FtpActions.ftaAllow;
            if (handler != null) handler(user, relativePath, ref resolvedPath, ref action);
            return action == FtpActions.ftaAllow;
        }

        /// <summary>The client's path made absolute against its folder, with "." and ".." taken out,
        /// so it never climbs above "/".</summary>
        private static string Virtual(string cwd, string path)
        {
            List<string> parts = new List<string>();
            foreach (string part in ((path.StartsWith("/") ? "" : cwd + "/") + path).Split('/', '\\')) {
                if (part == "..") {
                    if (parts.Count > 0) parts.RemoveAt(parts.Count - 1);
                } else if (part != "" && part != ".") {
                    parts.Add(part);
                }
            }
            return "/" + string.Join("/", parts);
        }

        /// <summary>The real path under HomeDir for a path the client gave.</summary>
        private static string Resolve(FtpUser user, string path)
        {
            return Path.Combine(user.HomeDir, Virtual(user.Cwd, path).Substring(1).Replace('/', Path.DirectorySeparatorChar));
        }

        private void OpenPassive(FtpUser user, string cmd)
        {
            if (user.Passive != null) user.Passive.Stop();
            IPAddress local = ((IPEndPoint)user.Client.Client.LocalEndPoint).Address;
            user.Passive = new TcpListener(local, 0);
            user.Passive.Start();
            int port = ((IPEndPoint)user.Passive.LocalEndpoint).Port;
            if (cmd == "EPSV") {
                Reply(user, "229 Entering Extended Passive Mode (|||" + port + "|)");
            } else {
                Reply(user, "227 Entering Passive Mode (" + local.ToString().Replace('.', ',') + "," + (port >> 8) + "," + (port & 255) + ")");
            }
        }

        private void Transfer(FtpUser user, Action<Stream> work)
        {
            if (user.Passive == null) {
                Reply(user, "425 Use PASV or EPSV first");
                return;
            }
            Reply(user, "150 Opening data connection");
            using (TcpClient data = user.Passive.AcceptTcpClient())
            using (NetworkStream stream = data.GetStream()) {
                work(stream);
            }
            user.Passive.Stop();
            user.Passive = null;
            Reply(user, "226 Transfer complete");
        }

        private static string ListLine(FileSystemInfo entry)
        {
            bool dir = entry is DirectoryInfo;
            return string.Format(CultureInfo.InvariantCulture, "{0}rw-r--r-- 1 owner group {1,12} {2:MMM dd HH:mm} {3}\r\n",
                dir ? "d" : "-", dir ? 0 : ((FileInfo)entry).Length, entry.LastWriteTime, entry.Name);
        }
    }
}
