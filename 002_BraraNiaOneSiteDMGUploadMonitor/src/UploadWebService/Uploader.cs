#pragma warning disable 1591

namespace BraraNia.OneSite.DMG.Upload.Monitor.UploadWebService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UploaderSoap", Namespace="http://webservices.documents.example/affordable")]
    public class Uploader : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private UserAuthentication userAuthenticationValueField;

        private System.Threading.SendOrPostCallback deleteFileFromOneSiteOperationCompleted;

        private System.Threading.SendOrPostCallback updateFileStatusOperationCompleted;

        private System.Threading.SendOrPostCallback updateFileStatusWithErrorOperationCompleted;

        private System.Threading.SendOrPostCallback uploadToOneSiteOperationCompleted;

        private System.Threading.SendOrPostCallback ConvertDocumentToPDFOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;
        
        public Uploader() {
            this.Url = "http://uploadhost.example:90/DocumentManagement/Uploader.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public UserAuthentication UserAuthenticationValue {
            get {
                return this.userAuthenticationValueField;
            }
            set {
                this.userAuthenticationValueField = value;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event deleteFileFromOneSiteCompletedEventHandler deleteFileFromOneSiteCompleted;
        
        public event updateFileStatusCompletedEventHandler updateFileStatusCompleted;
        
        public event updateFileStatusWithErrorCompletedEventHandler updateFileStatusWithErrorCompleted;
        
        public event uploadToOneSiteCompletedEventHandler uploadToOneSiteCompleted;
        
        public event ConvertDocumentToPDFCompletedEventHandler ConvertDocumentToPDFCompleted;
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserAuthenticationValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.documents.example/affordable/deleteFileFromOneSite", RequestNamespace="http://webservices.documents.example/affordable", ResponseNamespace="http://webservices.documents.example/affordable", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void deleteFileFromOneSite(int fileID, string localFileName) {
            this.Invoke("deleteFileFromOneSite", new object[] {
                        fileID,
                        localFileName});
        }
        
        public System.IAsyncResult BegindeleteFileFromOneSite(int fileID, string localFileName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteFileFromOneSite", new object[] {
                        fileID,
                        localFileName}, callback, asyncState);
        }
        
        public void EnddeleteFileFromOneSite(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void deleteFileFromOneSiteAsync(int fileID, string localFileName) {
            this.deleteFileFromOneSiteAsync(fileID, localFileName, null);
        }
        
        public void deleteFileFromOneSiteAsync(int fileID, string localFileName, object userState) {
            if ((this.deleteFileFromOneSiteOperationCompleted == null)) {
                this.deleteFileFromOneSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteFileFromOneSiteOperationCompleted);
            }
            this.InvokeAsync("deleteFileFromOneSite", new object[] {
                        fileID,
                        localFileName}, this.deleteFileFromOneSiteOperationCompleted, userState);
        }
        
        private void OndeleteFileFromOneSiteOperationCompleted(object arg) {
            if ((this.deleteFileFromOneSiteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteFileFromOneSiteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserAuthenticationValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.documents.example/affordable/updateFileStatus", RequestNamespace="http://webservices.documents.example/affordable", ResponseNamespace="http://webservices.documents.example/affordable", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateFileStatus(int fileID, int StatusID, int DocumentStatusID, System.DateTime createDate, int fileSize) {
            this.Invoke("updateFileStatus", new object[] {
                        fileID,
                        StatusID,
                        DocumentStatusID,
                        createDate,
                        fileSize});
        }
        
        public System.IAsyncResult BeginupdateFileStatus(int fileID, int StatusID, int DocumentStatusID, System.DateTime createDate, int fileSize, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateFileStatus", new object[] {
                        fileID,
                        StatusID,
                        DocumentStatusID,
                        createDate,
                        fileSize}, callback, asyncState);
        }
        
        public void EndupdateFileStatus(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void updateFileStatusAsync(int fileID, int StatusID, int DocumentStatusID, System.DateTime createDate, int fileSize) {
            this.updateFileStatusAsync(fileID, StatusID, DocumentStatusID, createDate, fileSize, null);
        }
        
        public void updateFileStatusAsync(int fileID, int StatusID, int DocumentStatusID, System.DateTime createDate, int fileSize, object userState) {
            if ((this.updateFileStatusOperationCompleted == null)) {
                this.updateFileStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateFileStatusOperationCompleted);
            }
            this.InvokeAsync("updateFileStatus", new object[] {
                        fileID,
                        StatusID,
                        DocumentStatusID,
                        createDate,
                        fileSize}, this.updateFileStatusOperationCompleted, userState);
        }
        
        private void OnupdateFileStatusOperationCompleted(object arg) {
            if ((this.updateFileStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateFileStatusCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserAuthenticationValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.documents.example/affordable/updateFileStatusWithError", RequestNamespace="http://webservices.documents.example/affordable", ResponseNamespace="http://webservices.documents.example/affordable", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void updateFileStatusWithError(int fileID, int StatusID, int DocumentStatusID, System.DateTime createDate, int fileSize, string failureReason) {
            this.Invoke("updateFileStatusWithError", new object[] {
                        fileID,
                        StatusID,
                        DocumentStatusID,
                        createDate,
                        fileSize,
                        failureReason});
        }
        
        public System.IAsyncResult BeginupdateFileStatusWithError(int fileID, int StatusID, int DocumentStatusID, System.DateTime createDate, int fileSize, string failureReason, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateFileStatusWithError", new object[] {
                        fileID,
                        StatusID,
                        DocumentStatusID,
                        createDate,
                        fileSize,
                        failureReason}, callback, asyncState);
        }
        
        public void EndupdateFileStatusWithError(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void updateFileStatusWithErrorAsync(int fileID, int StatusID, int DocumentStatusID, System.DateTime createDate, int fileSize, string failureReason) {
            this.updateFileStatusWithErrorAsync(fileID, StatusID, DocumentStatusID, createDate, fileSize, failureReason, null);
        }
        
        public void updateFileStatusWithErrorAsync(int fileID, int StatusID, int DocumentStatusID, System.DateTime createDate, int fileSize, string failureReason, object userState) {
            if ((this.updateFileStatusWithErrorOperationCompleted == null)) {
                this.updateFileStatusWithErrorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateFileStatusWithErrorOperationCompleted);
            }
            this.InvokeAsync("updateFileStatusWithError", new object[] {
                        fileID,
                        StatusID,
                        DocumentStatusID,
                        createDate,
                        fileSize,
                        failureReason}, this.updateFileStatusWithErrorOperationCompleted, userState);
        }
        
        private void OnupdateFileStatusWithErrorOperationCompleted(object arg) {
            if ((this.updateFileStatusWithErrorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateFileStatusWithErrorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.documents.example/affordable/uploadToOneSite", RequestNamespace="http://webservices.documents.example/affordable", ResponseNamespace="http://webservices.documents.example/affordable", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserAuthenticationValue")]
        public void uploadToOneSite([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, int fileID, string localFileName, long fileSize) {
            this.Invoke("uploadToOneSite", new object[] {
                        data,
                        fileID,
                        localFileName,
                        fileSize});
        }
        
        public System.IAsyncResult BeginuploadToOneSite(byte[] data, int fileID, string localFileName, long fileSize, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("uploadToOneSite", new object[] {
                        data,
                        fileID,
                        localFileName,
                        fileSize}, callback, asyncState);
        }
        
        public void EnduploadToOneSite(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void uploadToOneSiteAsync(byte[] data, int fileID, string localFileName, long fileSize) {
            this.uploadToOneSiteAsync(data, fileID, localFileName, fileSize, null);
        }
        
        public void uploadToOneSiteAsync(byte[] data, int fileID, string localFileName, long fileSize, object userState) {
            if ((this.uploadToOneSiteOperationCompleted == null)) {
                this.uploadToOneSiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnuploadToOneSiteOperationCompleted);
            }
            this.InvokeAsync("uploadToOneSite", new object[] {
                        data,
                        fileID,
                        localFileName,
                        fileSize}, this.uploadToOneSiteOperationCompleted, userState);
        }
        
        private void OnuploadToOneSiteOperationCompleted(object arg) {
            if ((this.uploadToOneSiteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.uploadToOneSiteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.documents.example/affordable/ConvertDocumentToPDF", RequestNamespace="http://webservices.documents.example/affordable", ResponseNamespace="http://webservices.documents.example/affordable", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserAuthenticationValue")]
        public void ConvertDocumentToPDF(int fileID) {
            this.Invoke("ConvertDocumentToPDF", new object[] {
                        fileID});
        }
        
        public System.IAsyncResult BeginConvertDocumentToPDF(int fileID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConvertDocumentToPDF", new object[] {
                        fileID}, callback, asyncState);
        }
        
        public void EndConvertDocumentToPDF(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ConvertDocumentToPDFAsync(int fileID) {
            this.ConvertDocumentToPDFAsync(fileID, null);
        }
        
        public void ConvertDocumentToPDFAsync(int fileID, object userState) {
            if ((this.ConvertDocumentToPDFOperationCompleted == null)) {
                this.ConvertDocumentToPDFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConvertDocumentToPDFOperationCompleted);
            }
            this.InvokeAsync("ConvertDocumentToPDF", new object[] {
                        fileID}, this.ConvertDocumentToPDFOperationCompleted, userState);
        }
        
        private void OnConvertDocumentToPDFOperationCompleted(object arg) {
            if ((this.ConvertDocumentToPDFCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConvertDocumentToPDFCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591
