/*
 * Runs as a hidden, single-instance background process that works through a queue of file uploads
 * kept in an upload.xml file in the install directory and sends each file to a SOAP web service in
 * 1 MB chunks. A 300 ms timer starts each pass, and each pass reloads the queue, uploads every
 * entry whose Status is "Not Uploaded", and saves progress, completion or an error back into the
 * XML after each step. When a pass ends or fails, an idle timer starts, and the application exits
 * about 30 seconds later if no pass is processing at that moment. The per-entry identity values
 * are copied into shared fields before the web service proxy and its authentication header are
 * rebuilt for that entry, so that order of calls matters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Xml;
using System.Timers;
using System.Web;
using System.Windows.Forms;

using Microsoft.Win32;

using BraraNia.OneSite.DMG.Upload.Monitor.UploadWebService;

namespace BraraNia.OneSite.DMG.Upload.Monitor
{
    public class frmUploadWithoutUI : System.Windows.Forms.Form
    {
        private const int SITENAME_COLID     = 0;
        private const int CABINETTYPE_COLID     = 1;
        private const int DOCUMENTTYPE_COLID    = 2;
        private const int ENTITY_COLID          = 3;
        private const int FILENAME_COLID        = 4;
        private const int CREATEDATE_COLID      = 5;
        private const int UPLOADEDDATE_COLID    = 6;
        private const int PERCENTAGE_COLID      = 7;
        private const int STATUS_COLID          = 8;
        private const int ERRORDESCRIPTION_COLID= 9;
        private const int PMCID_COLID           = 10;
        private const int SITEID_COLID          = 11;
        private const int USERID_COLID          = 12;
        private const int PMCNAME_COLID         = 13;
        private const int CREATEDATESORT_COLID  = 14;
        private const int UPLOADEDDATESORT_COLID = 15;
        private const int ID_COLID = 16;
        /// <summary>
        /// These texts are written into each entry's Status attribute and also used in the XPath
        /// filters, so changing one stops existing queue entries from matching; none may contain an
        /// apostrophe, since they are placed inside single-quoted XPath literals.
        /// </summary>
        private const string NOT_UPLOADED = "Not Uploaded";
        private const string UPLOADING    = "Uploading to OneSite...";
        private const string COMPLETED    = "Completed";
        private const string ERROR        = "Error";
        private const string CANCELLED    = "Cancelled by user";

        /// <summary>
        /// The chunk size.
        /// </summary>
        private const int READ_BYTES = 1048576;

        /// <summary>
        /// Set from the current queue entry in uploadIntoOneSite and read by initializeWebService
        /// to build the authentication header, so they must be assigned before the proxy is
        /// created.
        /// </summary>
        private int PMCID;
        private int SiteID;
        private int UserID;
        /// <summary>
        /// Kept as fields rather than locals so that the catch block in processUploadData can
        /// report a failed status for the entry that was being uploaded.
        /// </summary>
        private int FileID;
        private long 	FileSize;

        private System.ComponentModel.IContainer components = null;
        private System.Timers.Timer timUploadProcess = null; 
        /// <summary>
        /// True while a pass is working through entries; timIdle_Elapsed exits the application only
        /// while this is false.
        /// </summary>
        private bool processDataFlag = false;

        private System.Timers.Timer timIdle = null;
        private XmlDocument doc = null;
        private String InstallPath = String.Empty;
        private bool UploadUnderProgressFlag = false;
        /// <summary>
        /// Static because Main fills it from the first command-line argument before the form
        /// exists; it stays empty when no argument is given.
        /// </summary>
        private static String SESSIONGUID = String.Empty;

        private Uploader uploader = null;
        private UserAuthentication userAuthentication = null;

        /// <summary>
        /// The constructor only builds the form; no work starts until the Load event fires.
        /// </summary>
        public frmUploadWithoutUI()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(2, 2);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUploadWithoutUI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.frmUploadWithoutUI_Load);

        }
        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] Args) 
        {
            #region VERIFICATION CLIENT.
            // If any other process with the same name is running, Main returns without starting
            // the form, so only the first instance processes the queue.
            Process theActiveProcess = Process.GetCurrentProcess();
            Process[] theProcesses = Process.GetProcessesByName(theActiveProcess.ProcessName);
            int theMonitorCount = theProcesses.Length;
            if (theMonitorCount > 1) //IF USER COUNT GREATER THAN 1 THEN WE WILL NOT ALLOW NEW INSTANCE OF PROGRAM
            {
            }
            else
            {
                try
                {
                    // With no arguments this indexing throws, and the catch leaves the session
                    // value empty instead of stopping startup.
                    SESSIONGUID = Args[0];
                }
                catch
                {
                    SESSIONGUID = String.Empty;
                }
                Application.Run(new frmUploadWithoutUI());

            }
            #endregion
        }

        /// <summary>
        /// Load stuff
        /// </summary>
        private void frmUploadWithoutUI_Load(object sender, System.EventArgs e)
        {
            // The form is only a host for the message loop and timers and is never meant to be
            // seen.
            this.Hide();
            this.Visible = false;

            try
            {
                // Any failure while starting the first timer is ignored, which leaves the process
                // running with no pass scheduled.
                startUploadProcessTimer();
            }
            catch (Exception)
            {
            }
        }

        private void processUploadData(bool includeUploading)
        {
            #region GET CUSTOM REGISTRY KEYS
            // Falls back to the 32-bit registry view when the native key is missing. If neither
            // key exists, regData stays null, GetValue throws, and the catch below uses the
            // executable's folder.
            RegistryKey regData = Registry.LocalMachine.OpenSubKey("Software\\BraraNia\\OneSite\\DMS"); //VERIFY VALID INSTALLATION

            if (regData == null)
            {
                regData = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\BraraNia\\OneSite\\DMS"); //VERIFY VALID INSTALLATION
            }

            try //INSTALL PATH
            {
                // The value is used directly as a prefix for "upload.xml", so it must end with a
                // path separator of its own, as the fallback path below does.
                InstallPath = regData.GetValue("InstallPath").ToString();
            }
            catch
            {
                InstallPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + System.IO.Path.DirectorySeparatorChar;
            }
            if (regData != null)
                regData.Close();
            #endregion

            #region CREATE XML FILE IF NEEDED
            // A missing queue file is created with an empty root, so doc.Load below always has a
            // file to read.
            if (!File.Exists(InstallPath + "upload.xml"))
            {
                using (StreamWriter theStream = new StreamWriter(InstallPath + "upload.xml"))
                {
                    theStream.WriteLine("<Upload></Upload>");
                    theStream.Close();
                }
            }
            else
            {
                String theDataStream;
                bool fileCorrupted = false;

                using (StreamReader theSR = new StreamReader(InstallPath + "upload.xml"))
                {
                    theDataStream = theSR.ReadToEnd();
                    // A case-insensitive text test, not a parse. A file that contains both tags
                    // but is still malformed fails in doc.Load below, and the timer handler
                    // then starts the idle timer, so the monitor still exits.
                    if (!(theDataStream.ToUpper().Contains("<UPLOAD>") && theDataStream.ToUpper().Contains("</UPLOAD>")))
                    {
                        fileCorrupted = true;
                    }
                    theSR.Close();
                }

                if (fileCorrupted)
                {
                    using (StreamWriter theSW = new StreamWriter(InstallPath + "upload.xml", false))
                    {
                        theSW.WriteLine("<Upload></Upload>");
                        theSW.Close();
                    }
                }
            }
            #endregion

            // doc must already hold a fresh XmlDocument; timUploadProcess_Elapsed creates one
            // before each call.
            doc.Load(InstallPath + "upload.xml");
            XmlElement root = doc.DocumentElement;
            XmlNodeList theChildren = null;

            // With true, entries left in the "Uploading to OneSite..." state are also selected;
            // with false, only "Not Uploaded" entries are. The timer handler passes false.
            if (includeUploading)
            {
                theChildren = doc.DocumentElement.SelectNodes("Path[@Status!='" + COMPLETED + "' and @Status != '" + ERROR + "' and @Status !='" + CANCELLED + "']");
            }
            else
            {
                theChildren = doc.DocumentElement.SelectNodes("Path[@Status='" + NOT_UPLOADED + "']");
            }

            // Entries are handled one at a time in document order. A failure marks that entry as
            // Error, reports it to the service and moves on to the next entry, so one bad file
            // does not stop the pass.
            foreach (XmlElement child in theChildren)
            {
                UploadUnderProgressFlag = false;
                try
                {
                    processDataFlag = true;
                    stopIdleTimer(); //WHEN PROCESSING DATA STOP THE TIMER SO THAT TIMER CAN'T TERMINATE APPLICATION WHILE RUNNING.
                    uploadIntoOneSite(child);
                }
                catch (Exception theException)
                {
                    saveUploadError(theException.Message, child);
                    try
                    {
                        if (uploader != null)
                        {
                            // The numeric status arguments match those that uploadIntoOneSite
                            // sends on its own failure paths. Errors from this call are swallowed
                            // because the entry is already saved as Error.
                            uploader.updateFileStatus(FileID, 6, 2, System.DateTime.Now, Convert.ToInt32(FileSize));
                        }
                    }
                    catch
                    {
                    }
                }
                UploadUnderProgressFlag = false;
            }

            processDataFlag = false;

            // Runs after every completed pass, even when no entry matched, so an empty queue leads
            // to exit after the idle period.
            startIdleTimer(); //START IDLE TIMER TO EVALUTE THERE IS ANY FILE IN THE QUEUE TO UPLOAD.
        }

        private void initializeWebService()
        {
            #region SET URL AND TIMEOUT
            String url = String.Empty;
            // A new proxy is built for each entry so that it carries that entry's authentication
            // values.
            uploader = new Uploader();

            RegistryKey regData = Registry.LocalMachine.OpenSubKey("Software\\BraraNia\\OneSite\\DMS"); //VERIFY VALID INSTALLATION

            if (regData == null)
            {
                regData = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\BraraNia\\OneSite\\DMS"); //VERIFY VALID INSTALLATION
            }

            try
            {
                url = regData.GetValue("WebServiceURL").ToString();
            }
            catch
            {
            }
            if (regData != null)
                regData.Close();

            // Inside the matched domain a registry URL is required. Outside it, a built-in default
            // address is used when the registry has none.
            if (isBraraNiaDomain())
            {
                if (url.Equals(String.Empty))
                {
                    throw new Exception("Upload web service not found. Please reinstall upload Monitor.");
                }
                uploader.Url = url;
            }
            else
            {
                if (url.Equals(String.Empty))
                {
                    uploader.Url = "http://webservices.corp.example/DocumentManagement";
                }
                else
                {
                    uploader.Url = url;
                }
            }
            if (uploader.Url.Equals(String.Empty))
            {
                throw new Exception("Upload web service not found. Please reinstall upload Monitor.");
            }

            // The service file name is appended to whatever base address was chosen. The 900000 ms
            // timeout gives each call up to 15 minutes.
            uploader.Url = uploader.Url + @"\uploader.asmx";
            uploader.Timeout = 900000;
            #endregion
            #region SET USER AUTHENTICATION OBJECT
            userAuthentication = new UserAuthentication();
            userAuthentication.PMCID = PMCID;
            userAuthentication.SiteID = SiteID;
            userAuthentication.UserID = UserID;
            userAuthentication.SessionGUID = SESSIONGUID;
            uploader.UserAuthenticationValue = userAuthentication;
            #endregion
        }

        private void uploadIntoOneSite(XmlElement child)
        {
            processDataFlag = true;
            UploadUnderProgressFlag = true;

            #region GET VALUES FROM XML ELEMENT
            // These nodes are required; if one is missing, SelectSingleNode returns null and the
            // resulting exception marks the entry as Error in the caller.
            PMCID = Convert.ToInt32(child.SelectSingleNode("PMCID").InnerText);
            SiteID = Convert.ToInt32(child.SelectSingleNode("SiteID").InnerText);
            UserID = Convert.ToInt32(child.SelectSingleNode("UserID").InnerText);

            initializeWebService();
            String FileName = child.SelectSingleNode("FileName").InnerText;
            String Status = child.Attributes["Status"].Value;
            FileSize = Convert.ToInt64(child.SelectSingleNode("FileSize").InnerText);
            FileID = Convert.ToInt32(child.SelectSingleNode("FileID").InnerText);
            String XmlFileID = child.Attributes["ID"].Value;
            int SentBytes = Convert.ToInt32(child.SelectSingleNode("SentBytes").InnerText);
            int Percentage = Convert.ToInt32(child.SelectSingleNode("Percentage").InnerText);
            String CreateDate = convertDateTimeToString(Convert.ToDateTime(child.SelectSingleNode("CreateDate").InnerText));
            int DocumentStatusOnComplete = 3;
            String EraseScannedFile = "0";

            #region GET STATUS WHEN COMPLETE SETTING
            // The two settings below are optional per entry. A missing node or unparsable value
            // falls back to "0" (keep the local file) and 3.
            try
            {
                EraseScannedFile = child.SelectSingleNode("EraseScannedFile").InnerText;
            }
            catch
            {
                EraseScannedFile = "0";
            }

            try
            {
                DocumentStatusOnComplete = Convert.ToInt32(child.SelectSingleNode("DocumentStatusWhenComplete").InnerText);
            }
            catch
            {
                DocumentStatusOnComplete = 3;
            }
            #endregion
            #endregion

            int SentBytesXML = SentBytes;
            // Saved before the file is checked or sent, so if the process ends mid-upload the
            // entry stays marked as uploading instead of "Not Uploaded" and is not picked up again
            // by the false selection.
            child.Attributes["Status"].Value = UPLOADING;
            saveXmlDoc();

            #region VALIDATE FILE
            FileInfo fileInfo = new FileInfo(FileName);
            if (!fileInfo.Exists)
            {
                uploader.updateFileStatusWithError(FileID, 6, 2, System.DateTime.Now, 0, "File does not exist");
                throw new Exception("File does not exist");
            }
            if (fileInfo.Length == 0)
            {
                uploader.updateFileStatusWithError(FileID, 6, 2, System.DateTime.Now, 0, "File is empty");
                throw new Exception("File is empty.");
            }

            byte[] buffer = null;
            FileStream fs = null;
            BinaryReader br = null;
            try
            {
                fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);
                // The whole file is read into memory. A file longer than Int32.MaxValue bytes
                // fails the Convert.ToInt32 call, lands in the catch and is reported as an error.
                buffer = new byte[fileInfo.Length];
                br = new BinaryReader(fs);
                br.Read(buffer, 0, Convert.ToInt32(fileInfo.Length));
            }
            catch (Exception loadFileException)
            {
                uploader.updateFileStatusWithError(FileID, 6, 2, System.DateTime.Now, Convert.ToInt32(fileInfo.Length), loadFileException.Message);
                throw new Exception(loadFileException.Message);
            }
            finally
            {
                if(fs != null)
                {
                    fs.Close();
                }

                if(br != null)
                {
                    br.Close();
                }
            }
            #endregion

            #region CHECK CREATE DATE OF THE FILE, BEING SURE THE FILE IS CORRECT
            // Both sides go through convertDateTimeToString, so they are compared in the same text
            // form at whole-second precision. A mismatch means the file was written after it was
            // queued, so saved progress no longer applies.
            String fileCreateDate = convertDateTimeToString(fileInfo.LastWriteTime);
            if (!CreateDate.Equals(fileCreateDate))
            {
                child.SelectSingleNode("CreateDate").InnerText = fileCreateDate;
                child.SelectSingleNode("Percentage").InnerText = "0";
                child.SelectSingleNode("SentBytes").InnerText = "0";

                child.SelectSingleNode("FileSize").InnerText = fileInfo.Length.ToString();

                saveXmlDoc();

                //ERASE UPLOADED FILE
                try
                {
                    // The remote partial copy is removed so the upload can restart from byte 0
                    // against the changed file.
                    uploader.deleteFileFromOneSite(FileID,FileName);
                }
                catch (Exception deleteFileException)
                {
                    uploader.updateFileStatusWithError(FileID, 6, 2, System.DateTime.Now, Convert.ToInt32(fileInfo.Length), deleteFileException.Message);
                    throw new Exception(deleteFileException.Message);
                }

                SentBytes = 0;
                SentBytesXML = 0;
                Percentage = 0;

                FileSize = fileInfo.Length;
            }
            #endregion

            // Progress points per 1 MB chunk, worked out in whole numbers, so a 5 MB file gives 20
            // per chunk and a 3 MB file gives 33, not 33.3.
            int ActualPercentage = Convert.ToInt32(100 * READ_BYTES / FileSize); //SENT BLOCK OF 1 MB.  THIS CALCULATION IS USED TO GET THE ACTUAL PERCENTAGE.

            #region SEND FILE
            // SentBytesXML is the offset into buffer and SentBytes is the running count saved to
            // XML; both begin at the stored count, so a matching file resumes where it stopped.
            // For example, a 2621440-byte file from 0 sends 1048576, 1048576, then 524288 bytes
            // and stops when the offset plus the count reaches the size.
            while (true)
            {
                byte[] partialData = null;
                int CountBytes = 0;
                if (FileSize >= SentBytesXML + READ_BYTES)
                {
                    CountBytes = READ_BYTES;
                }
                else
                {
                    CountBytes = Convert.ToInt32(FileSize) - SentBytesXML;
                }

                partialData = new byte[CountBytes];
                System.Array.Copy(buffer, SentBytesXML, partialData, 0, CountBytes);

                try
                {
                    // Each call sends only the next slice; the file id, name and total size let
                    // the service place it.
                    uploader.uploadToOneSite(partialData, FileID, FileName,FileSize);
                }
                catch (Exception occurredException)
                {
                    // On a failed chunk, the remote copy is deleted on a best-effort basis, the
                    // error is reported, and the exception is rethrown so the caller marks the
                    // entry as Error.
                    try
                    {
                        uploader.deleteFileFromOneSite(FileID, FileName);
                    }
                    catch
                    {
                    }
                    uploader.updateFileStatusWithError(FileID, 6, 2, System.DateTime.Now, Convert.ToInt32(fileInfo.Length), occurredException.Message);
                    throw new Exception(occurredException.Message);
                }

                // The saved percentage is the value before this chunk is counted; for a 5 MB file
                // the saves read 0, 20, 40, 60 and 80, then 100 at completion.
                child.SelectSingleNode("Percentage").InnerText = Percentage.ToString();

                SentBytes = SentBytes + CountBytes;

                child.SelectSingleNode("SentBytes").InnerText = SentBytes.ToString();

                saveXmlDoc();

                if (SentBytesXML + CountBytes >= FileSize)
                    break;

                SentBytesXML = SentBytesXML + CountBytes;
                Percentage = Percentage + ActualPercentage;
            }
            #endregion

            #region SAVE FINAL RESULT
            // The service is told the upload is complete, using the per-entry completion status,
            // before the local entry is marked Completed.
            uploader.updateFileStatus(FileID, 2, DocumentStatusOnComplete, System.DateTime.Now, Convert.ToInt32(FileSize));

            Percentage = 100;

            child.SelectSingleNode("UploadedDate").InnerText = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
            child.SelectSingleNode("Percentage").InnerText = "100";
            child.SelectSingleNode("SentBytes").InnerText = child.SelectSingleNode("FileSize").InnerText;

            child.Attributes["Status"].Value = COMPLETED;

            saveXmlDoc();
            #endregion

            #region KEEP FILE OR NOT IT
            // The local file is removed only when the entry asked for it and only after Completed
            // has been saved, so a failed delete is ignored and does not change the result.
            if (EraseScannedFile.Equals("1"))
            {
                try
                {
                    File.Delete(FileName);
                }
                catch
                {
                }
            }
            #endregion

            UploadUnderProgressFlag = false;
        }

        /// <summary>
        /// Runs on a thread-pool thread every 30 seconds once started. It exits only when no pass
        /// is between its start and end.
        /// </summary>
        private void timIdle_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (!processDataFlag) //ANY FILE IS UPLOADING
            {
                Application.Exit(); //NO FILE UPLOADING, BYE BYE
            }
        }

        private void timUploadProcess_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The timer is stopped for the duration of the pass so that passes never overlap, and
            // it is restarted at the end whether the pass succeeded or failed.
            stopUploadProcessTimer();
            try
            {
                // A new document each pass discards any state left by an earlier pass and picks up
                // entries added to the file since then.
                doc = new XmlDocument();
                processUploadData(false);
            }
            catch
            {
                // A failure before or outside the per-entry handling, such as an unreadable queue
                // file, still schedules the idle exit.
                startIdleTimer();
            }
            startUploadProcessTimer();
        }

        #region TIMER MANAGE
        private void startIdleTimer()
        {
            // Clearing the flag here means any idle tick from now on can end the application until
            // stopIdleTimer runs for the next entry.
            processDataFlag = false;

            if (timIdle == null)
            {
                timIdle = new System.Timers.Timer(30 * 1000);
                timIdle.Elapsed += new ElapsedEventHandler(timIdle_Elapsed);
            }

            // The idle timer is only started when it is not already running, and it keeps running
            // through empty passes, so the application exits about 30 seconds after the first pass
            // that found nothing to upload or failed.
            if (!timIdle.Enabled)
            {
                timIdle.Enabled = true;
                // This interval is replaced with 300 ms when startUploadProcessTimer runs at the
                // end of the elapsed handler.
                this.timUploadProcess.Interval = 30 * 1000;
                timIdle.Start();
            }
        }

        /// <summary>
        /// Called before each entry so that the idle countdown cannot end the process during an
        /// upload. startIdleTimer starts a fresh 30-second countdown afterwards.
        /// </summary>
        private void stopIdleTimer()
        {
            if (timIdle != null)
            {
                if (timIdle.Enabled)
                {
                    timIdle.Enabled = false;
                    timIdle.Stop();
                }
            }
        }

        private void stopUploadProcessTimer()
        {
            if (timUploadProcess != null)
            {
                timUploadProcess.Enabled = false;
                timUploadProcess.Stop();
            }
        }

        /// <summary>
        /// Creates the timer once and hooks the handler once; later calls only re-enable it with a
        /// 300 ms interval.
        /// </summary>
        private void startUploadProcessTimer()
        {
            if (timUploadProcess == null)
            {
                timUploadProcess = new System.Timers.Timer();
                timUploadProcess.Elapsed += new ElapsedEventHandler(timUploadProcess_Elapsed);
            }
            timUploadProcess.Enabled = true;
            timUploadProcess.Interval = 300;
            timUploadProcess.Start();
        }
        #endregion
        #region UTIL
        /// <summary>
        /// Builds a 14-character sortable stamp from year, two-digit month and day, 24-hour hour,
        /// minute and second; an empty input returns empty without parsing.
        /// </summary>
        private String convertYYYYMMDDFormat(String source)
        {
            if (source.Equals(String.Empty))
            {
                return String.Empty;
            }
            else
            {
                DateTime dt = Convert.ToDateTime(source);
                return dt.Year.ToString() + dt.Month.ToString().PadLeft(2, '0') + dt.Day.ToString().PadLeft(2, '0') + dt.Hour.ToString().PadLeft(2, '0') + dt.Minute.ToString().PadLeft(2, '0') + dt.Second.ToString().PadLeft(2, '0');
            }
        }

        /// <summary>
        /// Looks up a queue entry by its ID attribute; it returns null when no entry matches.
        /// </summary>
        private XmlElement findNode(string ID)
        {
            return (XmlElement)doc.DocumentElement.SelectSingleNode("Path[@ID='" + ID + "']");
        }

        /// <summary>
        /// Rewrites the whole queue file from the in-memory document, so each progress update
        /// persists every entry's current state.
        /// </summary>
        private void saveXmlDoc()
        {
            doc.Save(InstallPath + "upload.xml");
        }

        /// <summary>
        /// Restarting the timer resets its countdown to a new 300 ms interval.
        /// </summary>
        private void refreshScreen()
        {
            //UPDATE DISPLAY
            stopUploadProcessTimer();
            startUploadProcessTimer();
        }

        /// <summary>
        /// Uses the current culture's short date and long time formats, so stored dates only
        /// compare equal when written and read under the same culture.
        /// </summary>
        private String convertDateTimeToString(System.DateTime dateTime)
        {
            return dateTime.ToShortDateString() + " " + dateTime.ToLongTimeString();
        }

        /// <summary>
        /// An entry marked Error is excluded by both XPath selections, so it is not retried
        /// automatically.
        /// </summary>
        private void saveUploadError(String ErrorDescription, XmlElement child)
        {
            child.SelectSingleNode("ErrorDescription").InnerText = ErrorDescription;
            child.Attributes["Status"].Value = ERROR;
            saveXmlDoc();
        }

        /// <summary>
        /// The local host name is resolved to its full name and matched case-insensitively against
        /// a fixed domain suffix; any resolution failure counts as outside the domain.
        /// </summary>
        private bool isBraraNiaDomain()
        {
            try
            {
                if (Dns.Resolve(Dns.GetHostName()).HostName.ToUpper().EndsWith("CORP.EXAMPLE"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
