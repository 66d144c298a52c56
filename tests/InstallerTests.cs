/*
 * These tests check the installer pieces against a private registry. The two address dialogs run
 * inside the RegistryFolder's domain, so their registry writes land in its folder. The DocHelper
 * install and uninstall run through DocHelperHost with command-line arguments, inside that same
 * domain. Afterwards the tests read back the registry values and the upload queue files.
 */
using System.IO;
using System.Windows.Forms;
using Brarania.DocumentManagement.Install.Helper;
using Brarania.DMG.Install.Helper;
using Xunit;

namespace BraraNia.Tests
{
    public class InstallerTests
    {
        /// <summary>
        /// Path under HKEY_CLASSES_ROOT to one class's Implemented Categories key; the install test
        /// appends two category GUIDs and expects both keys to exist.
        /// </summary>
        const string ScanningControl = "CLSID\\{0627C942-14C1-4754-BB17-FF6F404F6432}\\Implemented Categories\\";

        [Fact]
        public void EnvironmentDialogOpensWithItsIconAndWritesTheUnitAddress()
        {
            RegistryFolder registry = RegistryFolder.Create();
            // DoCallBack runs the lambda in the registry domain, so the form writes to the test's
            // folder; the lambda reads no locals, so nothing of the test has to cross into that
            // domain.
            registry.Domain.DoCallBack(() =>
            {
                frmEnvironment form = new frmEnvironment();
                Assert.NotNull(form.Icon);
                // PerformClick does nothing on a control that can't be selected, and buttons on a
                // form never shown are not visible, so Show has to come before the clicks.
                form.Show();
                ((RadioButton)form.Controls.Find("rdoUnit", true)[0]).Checked = true;
                ((Button)form.Controls.Find("cmdOk", true)[0]).PerformClick();
            });
            Assert.Equal("http://webservices.unit.docsvc.example/DocumentManagement", registry.Value(RegistryFolder.DmsKey, "WebServiceURL"));
        }

        [Fact]
        public void UrlDialogWritesTheAddressOnOk()
        {
            RegistryFolder registry = RegistryFolder.Create();
            registry.Domain.DoCallBack(() =>
            {
                frmURL form = new frmURL();
                // The test expects OK to store whatever url held, with no edit in between.
                form.url = "http://127.0.0.1:8090/DocumentManagement";
                form.Show();
                ((Button)form.Controls.Find("cmdOk", true)[0]).PerformClick();
            });
            Assert.Equal("http://127.0.0.1:8090/DocumentManagement", registry.Value(RegistryFolder.DmsKey, "WebServiceURL"));
        }

        [Fact]
        public void InstallWritesTheSettingsAndAnEmptyQueueAndUninstallRemovesThem()
        {
            RegistryFolder registry = RegistryFolder.Create();
            string target = RegistryFolder.NewFolder();
            // One pending row, which the install is expected to clear, leaving an empty Upload
            // element.
            File.WriteAllText(target + "upload.xml", "<Upload><Path ID=\"1\" Status=\"Not Uploaded\" /></Upload>");

            // NewFolder's path ends in a separator, as the host's usage asks, and InstallPath is
            // compared to that exact string below.
            registry.Run("DocHelperHost.exe", "TARGETDIR=" + target, "VERSION=2.1");

            Assert.Equal(target, registry.Value(RegistryFolder.DmsKey, "InstallPath"));
            Assert.Equal("2.1", registry.Value(RegistryFolder.DmsKey, "Version"));
            Assert.Equal("1", registry.Value(RegistryFolder.DmsKey, "EraseScannedFile"));
            Assert.Equal("TIF", registry.Value(RegistryFolder.DmsKey, "ScannerOutputType"));
            Assert.Equal("http://webservices.docservice.example/DocumentManagement", registry.Value(RegistryFolder.DmsKey, "WebServiceURL"));
            Assert.True(registry.ClassesRootHas(ScanningControl + "{7DD95801-9882-11CF-9FA9-00AA006C42C4}"));
            Assert.True(registry.ClassesRootHas(ScanningControl + "{7DD95802-9882-11CF-9FA9-00AA006C42C4}"));
            Assert.Equal("<Upload></Upload>", File.ReadAllText(target + "upload.xml").Trim());

            // Created only so that the uninstall's removal of it can be checked.
            File.WriteAllText(target + "archive_upload.xml", "<Upload></Upload>");
            registry.Run("DocHelperHost.exe", "/u", "TARGETDIR=" + target, "VERSION=2.1");

            // Value gives null both when the DMS key is gone and when only this value is gone, so
            // either outcome passes.
            Assert.Null(registry.Value(RegistryFolder.DmsKey, "InstallPath"));
            Assert.False(File.Exists(target + "upload.xml"));
            Assert.False(File.Exists(target + "archive_upload.xml"));
        }
    }
}
