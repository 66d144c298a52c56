// Stand-in for the document-management upload web service (uploader.asmx), which can't be had here.
// It answers the four SOAP 1.1 operations that the upload monitor's proxy calls, and keeps what it
// receives in a folder: each uploaded file under its file ID, and the status reports in status.log.
// Usage: UploadService.exe <URL prefix, e.g. http://127.0.0.1:8090/DocumentManagement/> <store folder>
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

/// <summary>
/// Serves requests one at a time in an endless loop. Handle carries out the call and names its
/// operation. The reply is a SOAP envelope holding an empty element named after that operation plus
/// "Response". When Handle throws, the reply is an HTTP 500 whose body is a soap:Fault carrying the
/// escaped message. Upload calls append to the file, so several chunks sent for one file ID add up
/// to a single file.
/// </summary>
class UploadService
{
    const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
    const string ServiceNamespace = "http://webservices.documents.example/affordable";

    static void Main(string[] args)
    {
        string store = args[1];
        Directory.CreateDirectory(store);
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(args[0]);
        listener.Start();
        Console.WriteLine("Upload service stand-in listening on " + args[0]);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string body;
            try
            {
                body = "<" + Handle(context.Request, store) + "Response xmlns=\"" + ServiceNamespace + "\" />";
            }
            catch (Exception e)
            {
                context.Response.StatusCode = 500;
                body = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(e.Message) + "</faultstring></soap:Fault>";
            }
            byte[] reply = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = reply.Length;
            context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        }
    }

    // Carries out one call and returns the operation's name.
    static string Handle(HttpListenerRequest request, string store)
    {
        if (request.HttpMethod != "POST" || !request.Url.AbsolutePath.EndsWith("/uploader.asmx", StringComparison.OrdinalIgnoreCase))
        {
            throw new Exception("No service at " + request.HttpMethod + " " + request.Url.AbsolutePath);
        }
        XmlDocument doc = new XmlDocument();
        doc.Load(request.InputStream);
        XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
        ns.AddNamespace("soap", SoapNamespace);
        ns.AddNamespace("s", ServiceNamespace);
        XmlElement call = (XmlElement)doc.SelectSingleNode("/soap:Envelope/soap:Body/s:*", ns);
        XmlNode header = doc.SelectSingleNode("/soap:Envelope/soap:Header/s:UserAuthentication", ns);
        if (call == null || header == null)
        {
            throw new Exception("Expected a call with the UserAuthentication header");
        }
        string file = Path.Combine(store, int.Parse(call["fileID", ServiceNamespace].InnerText).ToString());
        switch (call.LocalName)
        {
            case "uploadToOneSite":
                byte[] data = Convert.FromBase64String(call["data", ServiceNamespace].InnerText);
                using (FileStream stream = new FileStream(file, FileMode.Append))
                {
                    stream.Write(data, 0, data.Length);
                }
                break;
            case "deleteFileFromOneSite":
                File.Delete(file);
                break;
            case "updateFileStatus":
            case "updateFileStatusWithError":
                StringBuilder line = new StringBuilder(call.LocalName);
                foreach (XmlNode field in call.ChildNodes)
                {
                    line.Append(" " + field.LocalName + "=" + field.InnerText);
                }
                foreach (XmlNode field in header.ChildNodes)
                {
                    line.Append(" " + field.LocalName + "=" + field.InnerText);
                }
                File.AppendAllText(Path.Combine(store, "status.log"), line + Environment.NewLine);
                break;
            default:
                throw new Exception("Unknown operation " + call.LocalName);
        }
        return call.LocalName;
    }
}
