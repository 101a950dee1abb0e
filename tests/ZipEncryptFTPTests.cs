/*
 * Runs ZipEncryptFTP under Mono against a pyftpdlib FTP server started per test on a free loopback
 * port, with user backup and password secret, writing into the ftp folder of a fresh temp
 * directory. The same directory holds the data tree, the key file and the event log that
 * MONO_EVENTLOG_TYPE points at; Dispose kills the server and deletes everything.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs ZipEncryptFTP against Debian's pyftpdlib on a free port of 127.0.0.1.
    /// </summary>
    public class ZipEncryptFTPTests : IDisposable
    {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Process server;
        string url;

        public ZipEncryptFTPTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "data", "sub"));
            Directory.CreateDirectory(Path.Combine(dir, "ftp"));
            File.WriteAllText(Path.Combine(dir, "data", "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(dir, "data", "sub", "b.txt"), "beta");
            File.WriteAllText(Path.Combine(dir, "key"), "a long passphrase\n");
            // Port 0 makes the system pick a free port, which is released again before the server
            // binds it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            ProcessStartInfo psi = new ProcessStartInfo("/usr/bin/python3",
                string.Format("-m pyftpdlib -i 127.0.0.1 -p {0} -w -d {1} -u backup -P secret", port, Path.Combine(dir, "ftp")));
            psi.UseShellExecute = false;
            psi.RedirectStandardError = true;
            server = Process.Start(psi);
            server.BeginErrorReadLine();
            url = string.Format("ftp://127.0.0.1:{0}/backup.enc", port);
            // Waits at most about ten seconds, 100 ms apart, for the server to accept a
            // connection; if it never does, nothing fails here.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
            Directory.Delete(dir, true);
        }

        int Run(string arguments)
        {
            string output;
            // Every ~ in the arguments becomes the test directory.
            return Tests.Run.Program("ZipEncryptFTP.exe", arguments.Replace("~", dir), out output, "MONO_EVENTLOG_TYPE", "local:" + Path.Combine(dir, "log"));
        }

        [Fact]
        public void ProtectUploadAndDecryptRoundTrip()
        {
            Assert.Equal(0, Run("-p secret ~/pw"));
            Assert.Equal(0, Run("~/data ~/key " + url + " backup ~/pw"));
            Assert.Equal(0, Run("-d ~/ftp/backup.enc ~/key ~/out.zip"));
            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(dir, "out.zip")))
            {
                Assert.Equal(new[] { "a.txt", "sub/b.txt" }, zip.Entries.Select(e => e.FullName.Replace('\\', '/')).OrderBy(n => n));
                Assert.Equal("beta", new StreamReader(zip.Entries.First(e => e.Name == "b.txt").Open()).ReadToEnd());
            }
            // The success message "Uploaded <directory> to <url>" must also reach the local
            // Application event log.
            Assert.Contains(Directory.GetFiles(Path.Combine(dir, "log", "Application"), "*.log"),
                f => File.ReadAllText(f).Contains("Uploaded " + Path.Combine(dir, "data")));

            // a wrong passphrase and a damaged file fail to decrypt
            File.WriteAllText(Path.Combine(dir, "key2"), "another passphrase");
            // A wrong passphrase gives a different check value, so decryption fails with 6.
            Assert.Equal(6, Run("-d ~/ftp/backup.enc ~/key2 ~/out2.zip"));
            File.WriteAllBytes(Path.Combine(dir, "short"), File.ReadAllBytes(Path.Combine(dir, "ftp", "backup.enc")).Take(40).ToArray());
            // 40 bytes hold the salt, the check value and half the IV, so reading the header
            // fails, also with 6.
            Assert.Equal(6, Run("-d ~/short ~/key ~/out3.zip"));
        }

        [Fact]
        public void EachFailureHasItsExitCode()
        {
            // Two arguments match no mode, so usage is shown and the exit code is 1.
            Assert.Equal(1, Run("~/data ~/key"));
            Assert.Equal(2, Run("~/missing ~/key " + url + " backup ~/pw"));
            Assert.Equal(0, Run("-p wrong ~/pw"));
            // The protected password "wrong" is refused by the server, so the upload fails with 5.
            Assert.Equal(5, Run("~/data ~/key " + url + " backup ~/pw"));
            // The key file is not DPAPI data, so unprotecting fails with 8.
            Assert.Equal(8, Run("~/data ~/key " + url + " backup ~/key"));
            Assert.Equal(7, Run("-d ~/missing ~/key ~/out.zip"));
            // None of the failing runs left an upload on the server.
            Assert.False(File.Exists(Path.Combine(dir, "ftp", "backup.enc")));
        }
    }
}
