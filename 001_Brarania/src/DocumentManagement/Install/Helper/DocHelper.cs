/*
 * Registers the document management client with the system during setup and removes it on
 * uninstall. Install wipes the machine-wide settings key, then either shows an environment form
 * when the host's DNS name has the expected domain suffix, or writes a default web service URL. It
 * then stores install path, version and scanner defaults, writes an empty upload queue file and
 * adds two Implemented Categories subkeys under a COM CLSID. Uninstall deletes the same key and
 * queue files. Both rely on the TARGETDIR setup parameter.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using Microsoft.Win32;
using System.IO;
using System.Net;

namespace Brarania.DocumentManagement.Install.Helper
{
    /// <summary>
    /// RunInstaller(true) lets installer tooling find and run this class as a custom action.
    /// </summary>
    [RunInstaller(true)]
    public class DocHelper : System.Configuration.Install.Installer
    {
        // declaring the variables

        private System.ComponentModel.Container components = null;

        public DocHelper()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if (components != null)  
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

        public override void Install(IDictionary stateSaver)
        {
            RegistryKey key = null;
            base.Install(stateSaver);

            // TARGETDIR is joined directly to file names below, so it must end with a path
            // separator.
            string installPath = Context.Parameters["TARGETDIR"];
            string ver = Context.Parameters["VERSION"];

            try
            {
                // Clearing the tree first stops values from an earlier install surviving; failure,
                // such as the key being absent, is ignored.
                Registry.LocalMachine.DeleteSubKeyTree("Software\\BraraNia\\OneSite\\DMS");
            }
            catch 
            {
            }

            try
            {
                if(isBraraNiaDomain())
                {
                    frmEnvironment objEnvironment = new frmEnvironment();
                    objEnvironment.ShowDialog();
                    objEnvironment.Dispose();
                }
                else
                {
                    key = Registry.LocalMachine.CreateSubKey("Software\\BraraNia\\OneSite\\DMS");
                    key.SetValue("WebServiceURL", "http://webservices.docservice.example/DocumentManagement");
                }

            }
            catch { }

            // Key is still null after the domain branch, or if creation there threw, so it is
            // created or opened here before the common values are written.
            if (key == null)
                key = Registry.LocalMachine.CreateSubKey("Software\\BraraNia\\OneSite\\DMS");
			
            key.SetValue("InstallPath", installPath);
            key.SetValue("Version", ver);
            key.SetValue("EraseScannedFile", "1");
            key.SetValue("ScannerOutputType", "TIF");
            key.Close();

            // Passing false overwrites any existing file, so the queue always starts as an empty
            // Upload element.
            using (System.IO.StreamWriter sw1 = new StreamWriter(installPath + "upload.xml", false))
            {
                sw1.WriteLine("<Upload></Upload>");
                sw1.Close();
            }
            //ActiveX is making a way for Scanning on the browser

            Registry.ClassesRoot.CreateSubKey("CLSID\\{0627C942-14C1-4754-BB17-FF6F404F6432}\\Implemented Categories\\{7DD95802-9882-11CF-9FA9-00AA006C42C4}").Close();
            Registry.ClassesRoot.CreateSubKey("CLSID\\{0627C942-14C1-4754-BB17-FF6F404F6432}\\Implemented Categories\\{7DD95801-9882-11CF-9FA9-00AA006C42C4}").Close();

        }

        public override void Uninstall(IDictionary savedState)
        {
            string installPath = Context.Parameters["TARGETDIR"];

            base.Uninstall(savedState);
            RegistryKey key = null;
            try
            {
                // The handle is released in the finally block even when deletion or file removal
                // throws.
                key = Registry.LocalMachine.OpenSubKey("Software\\BraraNia\\OneSite\\DMS");
                // A key that is already gone or can't be deleted still lets the queue files go.
                try
                {
                    Registry.LocalMachine.DeleteSubKeyTree("Software\\BraraNia\\OneSite\\DMS");
                }
                catch
                {
                }
                // Any file error is swallowed by the outer catch, so a failed delete of upload.xml
                // also skips archive_upload.xml.
                if (File.Exists(installPath + "upload.xml"))
                {
                    File.Delete(installPath + "upload.xml");
                }
                if (File.Exists(installPath + "archive_upload.xml"))
                {
                    File.Delete(installPath + "archive_upload.xml");
                }

            }
            catch
            {
            }
            finally
            {
                if (key != null)
                    key.Close();
            }
        }

        private bool isBraraNiaDomain()
        {
            try
            {
                // Suffix match on the upper-cased resolved name, so "pc1.docservice.example"
                // becomes "PC1.DOCSERVICE.EXAMPLE" and returns true. Any resolution failure
                // returns false.
                if (Dns.Resolve(Dns.GetHostName()).HostName.ToUpper().EndsWith("DOCSERVICE.EXAMPLE"))
                {
                    return true;
                }

                return false;

            }
            catch
            {
                return false;
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
