/*
 * These tests run the built upload monitor as a separate mono process whose MONO_REGISTRY_PATH
 * points at a test's registry folder, then check what it leaves behind. The first test installs
 * settings with DocHelperHost, starts UploadService on a free loopback port and builds a three-row
 * queue. Afterwards it compares the rows, the stored files and status.log. The second test gives
 * the monitor no install path and a corrupt queue beside its copied executable.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using Xunit;

namespace BraraNia.Tests
{
    public class MonitorTests
    {
        /// <summary>
        /// A child process reads the registry folder from its own environment, so each one is given
        /// the test's folder here. Output is redirected so the caller can wait for a line.
        /// </summary>
        static Process Start(string program, string registryFolder, params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + program + "\" " + string.Join(" ", args));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = registryFolder;
            return Process.Start(start);
        }

        // The monitor leaves by itself about 30 s after a pass that found nothing to upload.
        static void RunMonitor(string registryFolder, string program, params string[] args)
        {
            using (Process monitor = Start(program, registryFolder, args))
            {
                // 120,000 ms is two minutes, well past the monitor's idle exit of about 30 s; a
                // run still going by then is killed and fails here instead of hanging the suite.
                bool exited = monitor.WaitForExit(120000);
                if (!exited)
                {
                    monitor.Kill();
                }
                Assert.True(exited, "the monitor did not exit by itself");
            }
        }

        /// <summary>
        /// Builds one queue row with status Not Uploaded and zero progress. The id doubles as
        /// FileID, so the service stores row N in a file named N. The extra text is appended as
        /// further elements, such as EraseScannedFile.
        /// </summary>
        static string Row(int id, string file, long size, string createDate, string extra)
        {
            return "<Path ID=\"" + id + "\" Status=\"Not Uploaded\"><PMCID>11</PMCID><SiteID>22</SiteID><UserID>33</UserID>"
                + "<FileName>" + file + "</FileName><FileSize>" + size + "</FileSize><FileID>" + id + "</FileID>"
                + "<SentBytes>0</SentBytes><Percentage>0</Percentage><CreateDate>" + createDate + "</CreateDate>"
                + "<UploadedDate></UploadedDate><ErrorDescription></ErrorDescription>" + extra + "</Path>";
        }

        [Fact]
        public void MonitorSendsTheQueueToTheServiceAndMarksEachRow()
        {
            RegistryFolder registry = RegistryFolder.Create();
            string queue = RegistryFolder.NewFolder();
            string store = RegistryFolder.NewFolder();
            registry.Run("DocHelperHost.exe", "TARGETDIR=" + queue, "VERSION=1.0");

            // Listening on port 0 lets the system pick a free port, which is released at once so
            // the service can claim it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // Replaces the address DocHelperHost just wrote, so the monitor calls the local
            // service. HttpListener prefixes must end in "/", which is why the service's prefix
            // below adds one.
            registry.SetValue(RegistryFolder.DmsKey, "WebServiceURL", "http://127.0.0.1:" + port + "/DocumentManagement");

            // The file is 2 × 1,048,576 + 12,345 = 2,109,497 bytes, not a whole number of MiB.
            // Seed 7 makes the content repeatable. The service appends each chunk, so the
            // byte-for-byte check holds however the monitor splits the upload.
            byte[] large = new byte[2 * 1048576 + 12345];
            new Random(7).NextBytes(large);
            string largeFile = queue + "large.tif";
            File.WriteAllBytes(largeFile, large);
            string changedFile = queue + "changed.tif";
            File.WriteAllText(changedFile, "changed after it was queued");
            // Row 1 is dated with its file's real write time. Row 2 names a file that doesn't
            // exist. Row 3's date differs from its file's time and asks for the file to be erased.
            File.WriteAllText(queue + "upload.xml", "<Upload>"
                + Row(1, largeFile, large.Length, File.GetLastWriteTime(largeFile).ToString("yyyy-MM-dd HH:mm:ss"), "")
                + Row(2, queue + "missing.tif", 10, "2020-01-01 10:00:00", "")
                + Row(3, changedFile, 1, "2020-01-01 10:00:00", "<EraseScannedFile>1</EraseScannedFile>")
                + "</Upload>");

            string session = Guid.NewGuid().ToString();
            using (Process service = Start(RegistryFolder.Bin("UploadService.exe"), registry.Folder, "http://127.0.0.1:" + port + "/DocumentManagement/", store))
            {
                try
                {
                    // Waits for the service's "listening" line, so the monitor never calls before
                    // the listener is up.
                    service.StandardOutput.ReadLine();
                    RunMonitor(registry.Folder, RegistryFolder.Bin("BraraNia.OneSite.DMG.Upload.Monitor.exe"), session);
                }
                finally
                {
                    // The service loops forever, so it is killed even when the monitor run fails.
                    service.Kill();
                }
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(queue + "upload.xml");
            foreach (string id in new[] { "1", "3" })
            {
                XmlNode row = doc.SelectSingleNode("/Upload/Path[@ID='" + id + "']");
                Assert.Equal("Completed", row.Attributes["Status"].Value);
                Assert.Equal("100", row.SelectSingleNode("Percentage").InnerText);
            }
            Assert.Equal(large, File.ReadAllBytes(Path.Combine(store, "1")));
            Assert.Equal("changed after it was queued", File.ReadAllText(Path.Combine(store, "3")));
            // Only row 3 carried EraseScannedFile, so only changed.tif is expected to be gone.
            Assert.False(File.Exists(changedFile));
            Assert.True(File.Exists(largeFile));

            XmlNode missing = doc.SelectSingleNode("/Upload/Path[@ID='2']");
            Assert.Equal("Error", missing.Attributes["Status"].Value);
            Assert.Equal("File does not exist", missing.SelectSingleNode("ErrorDescription").InnerText);
            string log = File.ReadAllText(Path.Combine(store, "status.log"));
            // The trailing space keeps a fileID such as 20 from matching. The service writes the
            // call's fields first and then the UserAuthentication header's fields, which is where
            // SessionGUID comes from.
            Assert.Contains("updateFileStatusWithError fileID=2 ", log);
            Assert.Contains("failureReason=File does not exist", log);
            Assert.Contains("SessionGUID=" + session, log);
        }

        [Fact]
        public void WithoutInstallPathTheMonitorResetsACorruptQueueInItsOwnFolder()
        {
            RegistryFolder registry = RegistryFolder.Create();
            string folder = RegistryFolder.NewFolder();
            // No DocHelperHost run here, so InstallPath is unset and the monitor is expected to
            // fall back to the folder of its own executable.
            string program = folder + "BraraNia.OneSite.DMG.Upload.Monitor.exe";
            File.Copy(RegistryFolder.Bin("BraraNia.OneSite.DMG.Upload.Monitor.exe"), program);
            File.WriteAllText(folder + "upload.xml", "not a queue");

            RunMonitor(registry.Folder, program);

            Assert.Equal("<Upload></Upload>", File.ReadAllText(folder + "upload.xml").Trim());
        }
    }
}
