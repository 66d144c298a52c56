namespace BraraNia.OneSite.DMG.Upload.Monitor.UploadWebService {
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.4927")]
    public delegate void ConvertDocumentToPDFCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.4927")]
    public delegate void deleteFileFromOneSiteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.4927")]
    public delegate void updateFileStatusCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.4927")]
    public delegate void updateFileStatusWithErrorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.4927")]
    public delegate void uploadToOneSiteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.4927")]
    [System.Xml.Serialization.XmlType(Namespace="http://webservices.documents.example/affordable")]
    [System.Xml.Serialization.XmlRoot(Namespace="http://webservices.documents.example/affordable", IsNullable=false)]
    public partial class UserAuthentication : System.Web.Services.Protocols.SoapHeader {
        private int pMCIDField;
        private int siteIDField;
        private int userIDField;
        private string sessionGUIDField;
        public int PMCID {
            get { return this.pMCIDField; }
            set { this.pMCIDField = value; }
        }
        public int SiteID {
            get { return this.siteIDField; }
            set { this.siteIDField = value; }
        }
        public int UserID {
            get { return this.userIDField; }
            set { this.userIDField = value; }
        }
        public string SessionGUID {
            get { return this.sessionGUIDField; }
            set { this.sessionGUIDField = value; }
        }
    }
}
