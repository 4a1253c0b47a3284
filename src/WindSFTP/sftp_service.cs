/*
 * Runs the file-transfer server as a Windows service. A background thread reads settings.xml and
 * users.xml from the shared application-data folder, sets up logging, checks the licence, loads or
 * creates a DSA host key and starts the wodFTPDCom server; a one-minute timer then restarts the
 * server if it stops. Server events call the FtpD_ handlers, which log each request and allow or
 * deny it. A login must pass a licence-based connection cap, the IP allow and block lists and a
 * salted-hash password check against usersFile, and write operations also need the user's
 * fullaccess flag. Settings and users are read only at startup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ServiceProcess;
using System.Timers;
using System.Security.Cryptography;
using wodFTPDComLib;
using WODSSHKeyLib;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using log4net;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;
using System.Runtime.InteropServices;

namespace WindSFTP
{
    internal partial class sftp_service : ServiceBase
    {
        /// <summary>
        /// Native licence check; validateLicense treats a return of 1 as valid and any other value
        /// as invalid.
        /// </summary>
        [DllImport("DC32.dll")]
        private static extern int validate(char[] licenseString);

        ModifyRegistry regedit = new ModifyRegistry();
        AppDomain currentDomain = AppDomain.CurrentDomain;

        /// <summary>
        /// Built from settingFile by the first checkAccessLists call and reused for every later
        /// connection.
        /// </summary>
        List<string> allowedIpAddresses;
        List<string> blockedIpAddresses;
        wodFTPDCom FtpD;
        Keys key;
        settings settingFile;
        users usersFile;

        ILog Log;
        log4net.Core.Level logLevel;
        /// <summary>
        /// Set by startup; when false the server is never started.
        /// </summary>
        bool licensed;
        /// <summary>
        /// Checks once a minute that the server still runs and restarts it if not.
        /// </summary>
        System.Timers.Timer watchdog;

        private System.ComponentModel.IContainer components = null;

        public sftp_service()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The work runs on a background thread so that OnStart returns to the service control
        /// manager at once instead of waiting for the file reads, the licence check and the server
        /// start.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            Thread startUpThread = new Thread(() => { this.startup(); });
            startUpThread.IsBackground = true;
            startUpThread.Start();
        }

        /// <summary>
        /// Reads the settings and users, starts the log, checks the licence and then starts the
        /// server with its watchdog. Without a settings file or a valid licence nothing is served.
        /// </summary>
        private void startup()
        {
            // Attached before anything in startup can throw, so exceptions escaping this thread or
            // the timer reach unhandledException.
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(unhandledException);

            // No appender is attached until setupLog4Net, so a read failure before it is not written.
            Log = LogManager.GetLogger(typeof(sftp_service));
            // settingFile stays null when this returns false, which is why every use of it below
            // waits for the check.
            bool configured = readXMLConfig(ref settingFile);
            logLevel = log4net.Core.Level.Info;
            if (configured) {
                readXMLUsers(ref usersFile);
                // The window's levels: 0 is the least.
                log4net.Core.Level[] levels = { log4net.Core.Level.Info, log4net.Core.Level.Debug, log4net.Core.Level.All };
                // loglevel is parsed as an integer index: "1" selects Debug, and a value outside 0
                // to 2 throws here.
                logLevel = levels[Convert.ToInt32(settingFile.loglevel)];
            }
            // Called only after logLevel is known, because the appender's threshold is fixed when
            // it is built.
            setupLog4Net();
            if (!configured) {
                Log.Info("No settings found in " + appDataDir + "; nothing is served.");
                return;
            }

            licensed = validateLicense();
            if (!licensed) {
                Log.Info("License validation failed for license type " + settingFile.licenseType + "; nothing is served.");
                return;
            }

            // The key is saved on the first run and reloaded afterwards, so clients see the same
            // host key across restarts.
            string keyFile = appDataDir + "DSAKey.dsa";
            key = new Keys();
            if (File.Exists(keyFile)) {
                key.Load(keyFile);
            } else {
                key.Generate();
                key.Save(keyFile);
            }

            FtpD = new wodFTPDCom();
            // sftp takes precedence over ftps; with neither set the server speaks plain FTP.
            FtpD.Protocol = settingFile.sftp ? Protocols.SFTP : settingFile.ftps ? Protocols.FTPS : Protocols.FTP;
            // The index into the window's interface list.
            string[] interfaces = { "0.0.0.0", "127.0.0.1" };
            // ipinterface 0 listens on every interface and 1 only on loopback; any other value
            // throws.
            FtpD.BindIP = interfaces[Convert.ToInt32(settingFile.ipinterface)];
            FtpD.HostKey = key;
            // Handlers are attached before Start so that the first connection already reaches
            // them.
            FtpD.Connected += FtpD_Connected;
            FtpD.Command += FtpD_Command;
            FtpD.Response += FtpD_Response;
            FtpD.LoginPassword += FtpD_LoginPassword;
            FtpD.ChangeDir += FtpD_ChangeDir;
            FtpD.ListDir += FtpD_ListDir;
            FtpD.DownloadFile += FtpD_DownloadFile;
            FtpD.UploadFile += FtpD_UploadFile;
            FtpD.MakeDir += FtpD_MakeDir;
            FtpD.RemoveDir += FtpD_RemoveDir;
            FtpD.DeleteFile += FtpD_DeleteFile;
            FtpD.Rename += FtpD_Rename;
            FtpD.Disconnected += FtpD_Disconnected;
            FtpD.Start(Convert.ToInt32(settingFile.port));
            Log.Info("Listening on " + FtpD.BindIP + ":" + FtpD.Port);

            // 60000 ms, so OnElapsedEvent runs every minute on a thread-pool thread.
            watchdog = new System.Timers.Timer(60000);
            watchdog.Elapsed += OnElapsedEvent;
            watchdog.Start();
        }

        private bool validateLicense()
        {
            try {
                int licenseValidated = 0;
                string licenseString;
                licenseString = settingFile.licenseKey;

                // The licence type picks a one-letter suffix that is appended to the key before
                // the native check: key "K" of type Basic is passed as "KB". Free needs no key,
                // and any other type fails.
                switch (settingFile.licenseType) {
                    case "Basic":
                        licenseString += 'B';
                        char[] licenseCharArr = licenseString.ToCharArray();
                        licenseValidated = validate(licenseCharArr);
                        break;
                    case "Professional":
                        licenseString += 'P';
                        licenseCharArr = licenseString.ToCharArray();
                        licenseValidated = validate(licenseCharArr);
                        break;
                    case "Free":
                        licenseValidated = 1;
                        break;
                    default:
                        licenseValidated = 0;
                        break;
                }

                if (licenseValidated == 1) {
                    return true;
                } else {
                    return false;
                }
            } catch(Exception ex) {
                Log.Info(ex.ToString());
                return false;
            }
        }

        private bool readXMLConfig(ref settings settingsFile)
        {
            string configPath = appDataDir + "\\settings.xml";

            XmlSerializer xmlSettings = new XmlSerializer(typeof(settings));

            try {
                // Returns true only when settings.xml exists and deserializes. A missing file or a
                // parse error gives false and leaves settingsFile unchanged.
                if (File.Exists(configPath))
                {
                    using (FileStream xmlStream = new FileStream(configPath, FileMode.Open))
                    {
                        settingsFile = (settings)xmlSettings.Deserialize(xmlStream);
                        return true;
                    }
                } else {
                    return false;
                }
            } catch (Exception ex) {
                Log.Info(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Unlike readXMLConfig, a parse error is logged and then rethrown out of startup. A
        /// missing users.xml returns false and leaves usersFile as it was.
        /// </summary>
        private bool readXMLUsers(ref users usersFile)
        {
            string configPath = appDataDir + "\\users.xml";
            XmlSerializer xmlUsers = new XmlSerializer(typeof(users));

            try
            {
                if (File.Exists(configPath)) {
                    using (FileStream xmlStream = new FileStream(configPath, FileMode.Open))
                    {
                        usersFile = (users)xmlUsers.Deserialize(xmlStream);
                        return true;
                    }
                } else {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.Info(ex.Message);
                throw;
            }
        }

        public static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a file URI; its path part is unescaped, so "%20" becomes a space,
                // before the file name is stripped.
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }

        public static string appDataDir
        {
            get
            {
                // Ends in a backslash, so callers append file names directly.
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WindSFTP\\";
            }
        }

        private void readOnlyCheck(string loginId)
        {
            return;
        }

        protected override void OnStop()
        {
            Log.Info("Stopping");
            // FtpD is null when startup returned before starting the server or has not reached
            // that point yet.
            if (FtpD != null) {
                FtpD.Stop();
            }
        }

        private void FtpD_LoginPassword(FtpUser User, string Login, string Password, ref FtpActions Action)
        {
            Log.Info("Login Attempt for User: " + Login + " from IP " + User.RemoteIP);

            // The checks run from cheapest to most costly: the connection cap, then the address
            // lists, then the 25000-round password hash.
            if (maxUsersReached(FtpD.Users.Count)) {
                Log.Info("Maximum users connected for configured license code. ");
                Action = FtpActions.ftaDeny;
                return;
            }

            if (!checkAccessLists(User.RemoteIP)) {
                Log.Info("Blocked Access From: " + User.RemoteIP + " User: " + User.Login);
                Action = FtpActions.ftaDeny;
                return;
            }

            Encryption e = new Encryption();
            bool userFound = false;

            // Usernames compare case-insensitively. Because && short-circuits, the costly hash
            // runs only for entries whose name matches, and the first entry matching both name and
            // password wins and sets the home directory.
            for (int i = 0; i < this.usersFile.user.Length; i++) {
                if (Login.ToLower() == this.usersFile.user[i].username.ToLower() && this.usersFile.user[i].password == e.hash(Password, this.usersFile.user[i].salt))
                {
                    User.HomeDir = this.usersFile.user[i].root;
                    Action = FtpActions.ftaAllow;
                    Log.Info("Access Granted to User: " + Login + " from IP " + User.RemoteIP);
                    userFound = true;
                    break;
                }
            }

            if (!userFound) {
                Log.Info("Denying Access to User: " + Login + " from IP " + User.RemoteIP);
                Action = FtpActions.ftaDeny;
            }
        }

        private void FtpD_ListDir(FtpUser User, string RelativePath, ref string ResolvedPath, ref FtpActions Action)
        {
            Log.Info("ListDir requested by " + User.Login + " for " + RelativePath + " " + ResolvedPath);
            // Reading operations (list, change directory, download) are always allowed, and
            // ResolvedPath is left as the server computed it.
            Action = FtpActions.ftaAllow;
        }

        private void FtpD_MakeDir(FtpUser User, string RelativePath, ref string ResolvedPath, ref FtpActions Action)
        {
            Log.Info("MakeDir requested by " + User.Login + " for " + RelativePath + " " + ResolvedPath);
            // Writing operations (make or remove a directory, upload, delete, rename) defer to
            // writeAccessCheck.
            Action = this.writeAccessCheck(User);
        }

        private void FtpD_ChangeDir(FtpUser User, string RelativePath, ref string ResolvedPath, ref FtpActions Action)
        {
            Log.Info("ChangeDir requested by " + User.Login + " for " + RelativePath + " " + ResolvedPath);
            Action = FtpActions.ftaAllow;
        }

        private void FtpD_RemoveDir(FtpUser User, string RelativePath, ref string ResolvedPath, ref FtpActions Action)
        {
            Log.Info("RemoveDir requested by " + User.Login + " for " + RelativePath + " " + ResolvedPath);
            Action = this.writeAccessCheck(User);
        }

        private void FtpD_UploadFile(FtpUser User, string RelativePath, ref string ResolvedPath, ref FtpActions Action)
        {
            Log.Info("UploadFile requested by " + User.Login + " for " + RelativePath + " " + ResolvedPath);
            Action = this.writeAccessCheck(User);
        }

        private void FtpD_DownloadFile(FtpUser User, string RelativePath, ref string ResolvedPath, ref FtpActions Action)
        {
            Log.Info("DownloadFile requested by " + User.Login + " for " + RelativePath + " " + ResolvedPath);
            Action = FtpActions.ftaAllow;
        }

        private void FtpD_DeleteFile(FtpUser User, string RelativePath, ref string ResolvedPath, ref FtpActions Action)
        {
            Log.Info("DeleteFile requested by " + User.Login + " for " + RelativePath + " " + ResolvedPath);
            Action = this.writeAccessCheck(User);
        }

        private void FtpD_Connected(FtpUser User, ref FtpActions Action) 
        { 
            Log.Info("Connection From: " + User.RemoteIP + " User: " + User.Login);
            Action = FtpActions.ftaAllow; 
        }

        private void FtpD_Disconnected(FtpUser User)
        {
            Log.Info("Disconnected By: " + User.RemoteIP + " User: " + User.Login);
        }

        private void FtpD_Rename(FtpUser User, string RelativePath, string ResolvedPath, ref string NewName, ref FtpActions Action)
        {
            Log.Info("Rename requested By: " + User.Login + " for " + RelativePath + " " + ResolvedPath + " New Name: " + NewName);
            Action = this.writeAccessCheck(User);
        }

        private void FtpD_Response(FtpUser User, ref string RespLine)
        {
            Log.Info("Request Response: " + RespLine);
        }

        private void FtpD_Command(FtpUser User, ref string CmdLine)
        {
            string logLine = CmdLine;
            // Masks the argument of PASS in the log only; CmdLine is not changed, so the server
            // still receives the real command.
            if (logLine != null && logLine.StartsWith("PASS", StringComparison.OrdinalIgnoreCase)) {
                logLine = "PASS ****";
            }
            Log.Info("Command requested By: " + User.Login + " for " + logLine);
        }

        /// <summary>
        /// Allows only when the first user whose name matches case-insensitively has a fullaccess
        /// value that Convert.ToBoolean reads as true, such as "True". A null fullaccess reads as
        /// false, and an unknown login is denied.
        /// </summary>
        private FtpActions writeAccessCheck(FtpUser User)
        {
            for (int i = 0; i < this.usersFile.user.Length; i++) {
                if (User.Login.ToLower() == this.usersFile.user[i].username.ToLower()) {
                    if (Convert.ToBoolean(this.usersFile.user[i].fullaccess)) {
                        return FtpActions.ftaAllow;
                    } else {
                        return FtpActions.ftaDeny;
                    }
                }
            }
            return FtpActions.ftaDeny;
        }

        private void OnElapsedEvent(object sender, ElapsedEventArgs e)
        {
            Log.Info("Server Status: " + FtpD.Status.ToString());
            // A stopped server is restarted on the port it last used. Failures are logged, so the
            // timer keeps running and tries again the next minute.
            if (!FtpD.Status)
            {
                try {
                    FtpD.Stop();
                    FtpD.Start(FtpD.Port);
                }
                catch (Exception ex)
                {
                    Log.Info(ex.ToString());
                }
            }
        }

        private void unhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Only logs; the runtime still ends the process after an unhandled exception.
            Log.Info(e.ExceptionObject.ToString());
        }

        private void setupLog4Net()
        {
            // Re-fetches the logger for this class. BasicConfigurator attaches the appender to the
            // root logger, so the logger fetched earlier in startup also writes once this returns.
            Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            var layout = new log4net.Layout.PatternLayout("%date %-5level %message%newline");
            var appender = new log4net.Appender.RollingFileAppender();

            appender.Layout = layout;
            appender.File = appDataDir + "Logs\\WindSFTP.log";
            // Starts a new file each day, named with the yyyy-MM-dd pattern.
            appender.RollingStyle = log4net.Appender.RollingFileAppender.RollingMode.Date;
            appender.DatePattern = "yyyy-MM-dd";
            appender.AppendToFile = true;
            appender.MaxSizeRollBackups = 10;
            // Entries below logLevel are dropped: Info suppresses Debug entries, while All keeps
            // everything.
            appender.Threshold = logLevel;
            // ActivateOptions applies the properties set above, so it must come after them.
            appender.ActivateOptions();

            log4net.Config.BasicConfigurator.Configure(appender);
        }

        private bool checkAccessLists(string ipAddress)
        {
            try {
                // Without an enabled allow list every address starts out accepted; with one, only
                // listed addresses are.
                bool acceptConnection = this.settingFile.allowed == null || !this.settingFile.allowed.enabled;

                // The lists are built only on a call that finds both lists unset and both settings
                // sections present, and are kept after that.
                if (this.allowedIpAddresses == null && this.blockedIpAddresses == null && this.settingFile.allowed != null && this.settingFile.blocked != null) {
                    if (this.settingFile.allowed.enabled) {
                        this.allowedIpAddresses = this.settingFile.allowed.IPAddress.ToList();
                        acceptConnection = false;
                    } else {
                        this.allowedIpAddresses = new List<string>();
                    }

                    if (this.settingFile.blocked.enabled) {
                        this.blockedIpAddresses = this.settingFile.blocked.IPAddress.ToList();
                    } else {
                        this.blockedIpAddresses = new List<string>();
                    }
                }

                if (allowedIpAddresses.Contains(ipAddress)) {
                    acceptConnection = true;
                }

                // Blocking is checked last so it overrides the allow list: an address in both
                // lists is refused. Matching is exact string equality with the remote IP.
                if (blockedIpAddresses.Contains(ipAddress)) {
                    acceptConnection = false;
                }

                return acceptConnection;
            } catch (Exception ex) {
                // Any exception is logged and the connection is refused.
                Log.Info(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Maps the licence type to a cap where 0 means unlimited: Free and unknown types allow 1,
        /// Basic allows 10, and Professional has no cap.
        /// </summary>
        private bool maxUsersReached(int amountConnected) {
            int maxConnections = -1;
            switch(this.settingFile.licenseType) {
                case "Free":
                    maxConnections = 1;
                    break;
                case "Basic":
                    maxConnections = 10;
                    break;
                case "Professional":
                    maxConnections = 0;
                    break;
                default:
                    maxConnections = 1;
                    break;
            }

            Log.Info("Connected Count: " + amountConnected.ToString() + " Allowed Count: " + maxConnections.ToString());

            // The cap counts as reached only when the count is above it: with Basic, 10 connected
            // passes and 11 is refused.
            if (amountConnected <= maxConnections || maxConnections == 0) {
                return false;
            } else {
                return true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases and sets the service name.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ServiceName = "sftp_service";
        }
    }
}
