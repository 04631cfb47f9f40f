/*
 * Calls a remote SOAP operation: SendDocument sends a document-type string and a DataSet as one
 * wrapped, literal request, then returns the first element of the reply cast to a DataSet.
 */
namespace Calrevio.Interfaces
{
	using System.Data;
	using System.Web.Services;
	using System.Web.Services.Protocols;

	[WebServiceBinding(Name = "BrokerSoap", Namespace = "http://tempuri.org/")]
	public class Broker : SoapHttpClientProtocol
	{
		[SoapDocumentMethod("http://tempuri.org/SendDocument", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataSet SendDocument(string documentType, DataSet document)
		{
			// The array order must match the operation's declared parameter order, since Invoke
			// serializes by position.
			object[] results = this.Invoke("SendDocument", new object[] { documentType, document });
			return (DataSet)results[0];
		}
	}
}
