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
}
