/*
 * Proxy that sends Translate requests to the V2 language service as document-literal SOAP, with
 * its six arguments wrapped in one request element, and returns the translated string.
 */
namespace Translator.com.microsofttranslator.api
{
    /// <summary>
    /// Client of the translator's V2 SOAP service. Its address is the TranslatorServiceUrl setting.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name = "BasicHttpBinding_LanguageService", Namespace = "http://api.microsofttranslator.com/V2")]
    public partial class SoapService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        public SoapService()
        {
            // The URL is read once, when each proxy is built; a key absent from the configuration
            // gives null here.
            this.Url = System.Configuration.ConfigurationManager.AppSettings["TranslatorServiceUrl"];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://api.microsofttranslator.com/V2/LanguageService/Translate", RequestNamespace = "http://api.microsofttranslator.com/V2", ResponseNamespace = "http://api.microsofttranslator.com/V2", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Translate(string appId, string text, string from, string to, string contentType, string category)
        {
            // Invoke maps this array onto the method's parameters by position, so it must keep
            // their order.
            object[] results = this.Invoke("Translate", new object[] { appId, text, from, to, contentType, category });
            // Only the first result, the Translate response value, is used.
            return ((string)(results[0]));
        }
    }
}
