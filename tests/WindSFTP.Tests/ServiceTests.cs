/*
 * Writes users.xml and settings.xml into the shared app data dir and starts sftp_service by
 * invoking its non-public OnStart through reflection. It then speaks FTP to the service over
 * loopback through the nested Ftp client. Start picks a free port and waits until that port is
 * listening or the log reports that nothing is served. Stop calls OnStop and resets log4net. The
 * service and port fields are shared by Start, Stop, Listening and Dispose, and Dispose stops a
 * running service before the base class restores the app data dir.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using WindSFTP;
using Xunit;

/// <summary>
/// Starts the service through OnStart on settings and users of the window's form, and talks FTP
/// to it on this machine's loopback interface (ipinterface 1).
/// </summary>
public class ServiceTests : AppDataTest
{
    /// <summary>
    /// Temporary user roots from TempDir, which the base Dispose deletes.
    /// </summary>
    readonly string aliceRoot;
    readonly string bobRoot;
    /// <summary>
    /// Null whenever no service is running, so Dispose knows whether Stop is still needed.
    /// </summary>
    sftp_service service;
    int port;

    /// <summary>
    /// Builds two users: alice with full access and bob read-only, each storing encrypt's output
    /// with their own salt.
    /// </summary>
    public ServiceTests()
    {
        aliceRoot = TempDir();
        bobRoot = TempDir();
        Encryption encryption = new Encryption();
        // Both salts start null; encrypt fills each in by reference.
        string aliceSalt = null, bobSalt = null;
        users file = new users {
            user = new[] {
                new usersUser { username = "alice", password = encryption.encrypt("pw-a", ref aliceSalt), salt = aliceSalt, root = aliceRoot, @readonly = "False", writeonly = "False", fullaccess = "True" },
                new usersUser { username = "bob", password = encryption.encrypt("pw-b", ref bobSalt), salt = bobSalt, root = bobRoot, @readonly = "True", writeonly = "False", fullaccess = "False" } }
        };
        using (StreamWriter writer = new StreamWriter(Dir + "users.xml")) new XmlSerializer(typeof(users)).Serialize(writer, file);
        // Bob's root gets a file and an empty folder so the read-only test has something to read,
        // list and try to change.
        File.WriteAllText(Path.Combine(bobRoot, "readme.txt"), "hello");
        Directory.CreateDirectory(Path.Combine(bobRoot, "sub"));
    }

    void Start(Action<settings> change = null)
    {
        // Binding to port 0 lets the OS pick a free port, and stopping the probe hands that port
        // to the service.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        settings config = new settings {
            ipinterface = "1", port = port.ToString(), logdir = Dir, logdays = "7", loglevel = "0", ftp = true,
            allowed = new settingsAllowed(), blocked = new settingsBlocked(), licenseKey = "Free", licenseType = "Free"
        };
        // Lets a test alter the settings before they are written for OnStart to read.
        if (change != null) change(config);
        using (StreamWriter writer = new StreamWriter(Dir + "settings.xml")) new XmlSerializer(typeof(settings)).Serialize(writer, config);

        service = new sftp_service();
        // The string array is wrapped in an object array so Invoke passes it as OnStart's single
        // argument rather than as the argument list.
        Call("OnStart", new object[] { new string[0] });
        // The log condition lets starts that serve nothing return instead of timing out.
        WaitFor(() => Listening() || Log().Contains("nothing is served"));
    }

    void Stop()
    {
        Call("OnStop", new object[0]);
        // Resetting log4net closes its appenders, so the log file is released before the dir is
        // reused or deleted.
        log4net.LogManager.ResetConfiguration();
        service = null;
    }

    void Call(string method, object[] args)
    {
        // Both methods are non-public instance members; anything they throw arrives wrapped in
        // TargetInvocationException.
        typeof(sftp_service).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, args);
    }

    bool Listening()
    {
        // Checks the OS table of TCP listeners on any address for the chosen port.
        return IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(e => e.Port == port);
    }

    static string Log()
    {
        string path = Dir + "Logs/WindSFTP.log";
        if (!File.Exists(path)) return "";
        // FileShare.ReadWrite allows reading while the service still holds the log open for
        // writing.
        using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) return reader.ReadToEnd();
    }

    static void WaitFor(Func<bool> condition)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!condition()) {
            // Polls every 50 ms and fails the test after 30 seconds.
            Assert.True(watch.Elapsed.TotalSeconds < 30, "timed out");
            Thread.Sleep(50);
        }
    }

    public override void Dispose()
    {
        // The service is stopped first so it lets go of its files before the base class deletes
        // the dir.
        if (service != null) Stop();
        base.Dispose();
    }

    [Fact]
    public void StartListensLogsAndCreatesTheHostKeyOnceThenReusesIt()
    {
        Start();

        Assert.True(Listening());
        Assert.Contains("Listening on 127.0.0.1:" + port, Log());
        string key = File.ReadAllText(Dir + "DSAKey.dsa");

        Stop();
        // A second start must find the existing DSAKey.dsa and leave its content unchanged.
        Start();
        Assert.True(Listening());
        Assert.Equal(key, File.ReadAllText(Dir + "DSAKey.dsa"));
    }

    [Fact]
    public void LoginLetsTheRightPasswordIntoTheUsersRootAndRefusesOthers()
    {
        // The file is created before Start so LIST has a known entry to show.
        File.WriteAllText(Path.Combine(aliceRoot, "home.txt"), "x");
        Start();
        using (Ftp ftp = new Ftp(port)) {
            // The user name is sent in upper case, so this expects a case-insensitive match.
            Assert.StartsWith("230", ftp.Login("ALICE", "pw-a"));
            Assert.Equal("257 \"/\"", ftp.Send("PWD"));
            string listing;
            Assert.StartsWith("226", ftp.Transfer("LIST", null, out listing));
            Assert.EndsWith(" home.txt\r\n", listing);
        }
        using (Ftp ftp = new Ftp(port)) {
            // A wrong password and an unknown user both get 530, and PWD stays refused because no
            // login succeeded.
            Assert.StartsWith("530", ftp.Login("alice", "pw-b"));
            Assert.StartsWith("530", ftp.Login("carol", "pw-a"));
            Assert.StartsWith("530", ftp.Send("PWD"));
        }
    }

    [Fact]
    public void IpListsRefuseBlockedAddressesAndThoseMissingFromTheAllowList()
    {
        // Blocking loopback refuses even correct credentials.
        Start(c => c.blocked = new settingsBlocked { enabled = true, IPAddress = new[] { "127.0.0.1" } });
        using (Ftp ftp = new Ftp(port)) Assert.StartsWith("530", ftp.Login("alice", "pw-a"));
        Stop();

        // The allow list lacks loopback, so every attempt on the connection is refused.
        Start(c => c.allowed = new settingsAllowed { enabled = true, IPAddress = new[] { "192.0.2.1" } });
        using (Ftp ftp = new Ftp(port)) {
            Assert.StartsWith("530", ftp.Login("alice", "pw-a"));
            Assert.StartsWith("530", ftp.Login("alice", "pw-a"));
        }
        Stop();

        // Loopback is allowed and only another address is blocked, so the login succeeds.
        Start(c => {
            c.allowed = new settingsAllowed { enabled = true, IPAddress = new[] { "127.0.0.1" } };
            c.blocked = new settingsBlocked { enabled = true, IPAddress = new[] { "192.0.2.1" } };
        });
        using (Ftp ftp = new Ftp(port)) Assert.StartsWith("230", ftp.Login("alice", "pw-a"));
        Stop();

        // An enabled block list with no addresses refuses nobody.
        Start(c => c.blocked = new settingsBlocked { enabled = true, IPAddress = new string[0] });
        using (Ftp ftp = new Ftp(port)) Assert.StartsWith("230", ftp.Login("alice", "pw-a"));
    }

    [Fact]
    public void FreeLetsOneUserInAtATime()
    {
        Start();
        using (Ftp first = new Ftp(port)) {
            Assert.StartsWith("230", first.Login("alice", "pw-a"));
            // A second session under the Free license is refused while the first is logged in.
            using (Ftp second = new Ftp(port)) Assert.StartsWith("530", second.Login("bob", "pw-b"));
        }
        // The first session's Dispose waited for the server to close it, so its slot is free again
        // here.
        using (Ftp later = new Ftp(port)) Assert.StartsWith("230", later.Login("bob", "pw-b"));
        Assert.Contains("Maximum users connected for configured license code.", Log());
    }

    [Fact]
    public void FullAccessUserWritesAndReadOnlyUserOnlyReads()
    {
        Start();
        string received;
        using (Ftp ftp = new Ftp(port)) {
            ftp.Login("alice", "pw-a");
            Assert.StartsWith("226", ftp.Transfer("STOR a.txt", "data", out received));
            Assert.Equal("data", File.ReadAllText(Path.Combine(aliceRoot, "a.txt")));
            Assert.StartsWith("257", ftp.Send("MKD d"));
            Assert.StartsWith("350", ftp.Send("RNFR a.txt"));
            // The rename moves the file into the directory just made.
            Assert.StartsWith("250", ftp.Send("RNTO d/b.txt"));
            Assert.True(File.Exists(Path.Combine(aliceRoot, "d", "b.txt")));
            Assert.StartsWith("250", ftp.Send("DELE d/b.txt"));
            Assert.StartsWith("250", ftp.Send("RMD d"));
            // Deleting the file and then the directory leaves alice's root empty.
            Assert.Empty(Directory.GetFileSystemEntries(aliceRoot));
        }
        using (Ftp ftp = new Ftp(port)) {
            ftp.Login("bob", "pw-b");
            // Read-only access still permits downloading, changing directory and listing.
            Assert.StartsWith("226", ftp.Transfer("RETR readme.txt", null, out received));
            Assert.Equal("hello", received);
            Assert.StartsWith("250", ftp.Send("CWD sub"));
            Assert.StartsWith("226", ftp.Transfer("LIST", null, out received));
            Assert.StartsWith("550", ftp.Transfer("STOR x.txt", "x", out received));
            Assert.StartsWith("550", ftp.Send("MKD y"));
            Assert.StartsWith("550", ftp.Send("RMD /sub"));
            Assert.StartsWith("550", ftp.Send("DELE /readme.txt"));
            // RNFR is accepted, so the refusal comes only at RNTO.
            Assert.StartsWith("350", ftp.Send("RNFR /readme.txt"));
            Assert.StartsWith("550", ftp.Send("RNTO /r.txt"));
        }
        // None of the refused changes reached bob's files.
        Assert.Equal(new[] { "readme.txt", "sub" }, Directory.GetFileSystemEntries(bobRoot).Select(Path.GetFileName).OrderBy(n => n));
        Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(bobRoot, "sub")));
    }

    [Fact]
    public void LogHasEachCommandWithThePasswordMaskedAndEveryConnection()
    {
        Start();
        using (Ftp ftp = new Ftp(port)) ftp.Login("alice", "pw-a");
        // Disposing only ends the session, so the test waits for the disconnect line before
        // reading the log.
        WaitFor(() => Log().Contains("Disconnected By: 127.0.0.1 User: alice"));

        string log = Log();
        Assert.Contains("Connection From: 127.0.0.1", log);
        Assert.Contains(" for USER alice", log);
        // The PASS command is logged with stars, and the real password appears nowhere.
        Assert.Contains("Command requested By: alice for PASS ****", log);
        Assert.DoesNotContain("pw-a", log);
    }

    [Fact]
    public void PaidLicenseWithAnyKeyServesNothing()
    {
        foreach (string type in new[] { "Basic", "Professional" }) {
            Start(c => { c.licenseType = type; c.licenseKey = "ANY-KEY"; });
            // Start returns here only because the log says nothing is served.
            Assert.False(Listening());
            Assert.Contains("License validation failed for license type " + type, Log());
            Stop();
        }
    }

    [Fact]
    public void WithoutSettingsNothingIsServed()
    {
        // Called directly because Start would write a settings file.
        service = new sftp_service();
        Call("OnStart", new object[] { new string[0] });

        WaitFor(() => Log().Contains("No settings found"));
        // Without settings, no host key is made.
        Assert.False(File.Exists(Dir + "DSAKey.dsa"));
    }

    [Fact]
    public void StopEndsListening()
    {
        Start();
        Stop();
        Assert.False(Listening());
    }

    /// <summary>A minimal FTP client over loopback, passive mode only.</summary>
    sealed class Ftp : IDisposable
    {
        readonly TcpClient control;
        readonly StreamReader reader;

        public Ftp(int port)
        {
            control = new TcpClient("127.0.0.1", port);
            reader = new StreamReader(control.GetStream());
            // Discards the server's greeting line.
            reader.ReadLine();
        }

        public string Send(string line)
        {
            // Each command is sent with a CRLF ending, and exactly one reply line is read for it.
            byte[] bytes = Encoding.UTF8.GetBytes(line + "\r\n");
            control.GetStream().Write(bytes, 0, bytes.Length);
            return reader.ReadLine();
        }

        public string Login(string user, string password)
        {
            Send("USER " + user);
            return Send("PASS " + password);
        }

        /// <summary>Runs a transfer; returns its last reply and what came over the data connection.</summary>
        public string Transfer(string command, string upload, out string received)
        {
            received = null;
            string epsv = Send("EPSV");
            // EPSV's reply carries the port between pipes, e.g. "(|||50000|)" splits so that index
            // 3 is "50000".
            using (TcpClient data = new TcpClient("127.0.0.1", int.Parse(epsv.Split('|')[3]))) {
                string reply = Send(command);
                // A refusal such as 550 comes back at once, with received left null.
                if (!reply.StartsWith("150")) return reply;
                if (upload != null) {
                    // Leaving the using block closes the data connection, which marks the end of
                    // the upload.
                    data.GetStream().Write(Encoding.UTF8.GetBytes(upload), 0, upload.Length);
                } else {
                    // Reads until the server closes the data connection.
                    received = new StreamReader(data.GetStream()).ReadToEnd();
                }
            }
            // The completion reply, e.g. 226, is read only after the data connection has closed.
            return reader.ReadLine();
        }

        /// <summary>Quits and waits until the server has closed the session.</summary>
        public void Dispose()
        {
            Send("QUIT");
            // Blocks until the server closes the control connection, so the session is over when
            // Dispose returns.
            reader.ReadToEnd();
            control.Close();
        }
    }
}
