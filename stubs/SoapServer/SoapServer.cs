// Stand-in server for the two SOAP services the translator calls, run under Mono on this machine.
// Translate: no translation engine can be had here, so the text comes back marked with the
// target code ("[ja] good morning"); empty text comes back empty.
// GetCountryCode: the caller's country. Every caller is on this machine, so it is the region of
// this server's own locale (LANG=ja_JP.UTF-8 answers JP).
// Usage: mono SoapServer.exe [prefix], prefix defaulting to http://localhost:8090/.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

static class SoapServer
{
    static void Main(string[] args)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(args.Length > 0 ? args[0] : "http://localhost:8090/");
        listener.Start();
        Console.WriteLine("Listening on " + string.Join(" ", listener.Prefixes));
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string response;
            try
            {
                response = Answer(context.Request.InputStream);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Bad request: " + ex.Message);
                context.Response.StatusCode = 500;
                response = Envelope("<s:Fault><faultcode>s:Client</faultcode><faultstring>" + SecurityElement.Escape(ex.Message) + "</faultstring></s:Fault>");
            }
            byte[] body = Encoding.UTF8.GetBytes(response);
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    /// <summary>
    /// Reads the operation element in the SOAP body and returns the response envelope.
    /// </summary>
    static string Answer(Stream request)
    {
        XmlDocument document = new XmlDocument();
        document.Load(request);
        XmlNamespaceManager names = new XmlNamespaceManager(document.NameTable);
        names.AddNamespace("s", "http://schemas.xmlsoap.org/soap/envelope/");
        XmlElement operation = (XmlElement)document.SelectSingleNode("/s:Envelope/s:Body/*", names);
        StringBuilder arguments = new StringBuilder();
        foreach (XmlNode argument in operation.ChildNodes)
        {
            arguments.Append(" " + argument.LocalName + "=\"" + argument.InnerText + "\"");
        }
        Console.WriteLine(operation.LocalName + arguments);

        string result;
        switch (operation.LocalName)
        {
            case "Translate":
                string text = operation["text", operation.NamespaceURI].InnerText;
                string to = operation["to", operation.NamespaceURI].InnerText;
                result = text.Length == 0 ? string.Empty : "[" + to + "] " + text;
                break;
            case "GetCountryCode":
                result = RegionInfo.CurrentRegion.TwoLetterISORegionName;
                break;
            default:
                throw new ArgumentException("Unknown operation " + operation.LocalName);
        }
        return Envelope("<" + operation.LocalName + "Response xmlns=\"" + operation.NamespaceURI + "\"><"
            + operation.LocalName + "Result>" + SecurityElement.Escape(result) + "</" + operation.LocalName + "Result></"
            + operation.LocalName + "Response>");
    }

    static string Envelope(string body)
    {
        return "<?xml version=\"1.0\" encoding=\"utf-8\"?><s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>"
            + body + "</s:Body></s:Envelope>";
    }
}
