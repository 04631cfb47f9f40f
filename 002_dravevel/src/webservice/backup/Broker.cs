/*
 * SOAP client proxy for a backup service with two operations. Invoke serialises the arguments as a
 * document-literal wrapped request and returns the response parts, whose first element is the
 * operation's return value. UploadBackup returns the service's string reply, and GetLatestBackup
 * returns the backup content as bytes.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace dravevel.webservice.backup
{
	[WebServiceBinding(Name = "BrokerSoap", Namespace = "http://tempuri.org/")]
	public class Broker : SoapHttpClientProtocol
	{
		[SoapDocumentMethod("http://tempuri.org/UploadBackup", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string UploadBackup(string username, string password, byte[] content)
		{
			// Invoke matches arguments to the operation's parameters by position, so this order
			// must follow the method signature.
			object[] results = this.Invoke("UploadBackup", new object[] { username, password, content });
			return (string)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetLatestBackup", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public byte[] GetLatestBackup(string username, string password)
		{
			object[] results = this.Invoke("GetLatestBackup", new object[] { username, password });
			return (byte[])results[0];
		}
	}
}
