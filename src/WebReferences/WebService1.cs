/*
 * Proxy for the country service's GetCountryCode operation, a document-literal SOAP call with no
 * arguments whose one string result is returned as it comes.
 */
namespace Translator.com.beldanex.www
{
    /// <summary>
    /// Client of the country service. Its address is the CountryServiceUrl setting.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name = "WebService1Soap", Namespace = "http://tempuri.org/")]
    public partial class WebService1 : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        public WebService1()
        {
            // A key absent from the configuration gives null here.
            this.Url = System.Configuration.ConfigurationManager.AppSettings["CountryServiceUrl"];
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCountryCode", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCountryCode()
        {
            // The empty array matches the operation's lack of parameters; results[0] holds its
            // single response value.
            object[] results = this.Invoke("GetCountryCode", new object[0]);
            return ((string)(results[0]));
        }
    }
}
