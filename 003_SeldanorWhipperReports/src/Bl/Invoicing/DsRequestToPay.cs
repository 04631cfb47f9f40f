/*
 * A DataSet subclass whose nested row type only subclasses can construct, from a DataRowBuilder.
 */
using System.Data;

namespace Seldanor.Whipper.Bl.Invoicing
{
	public class DsRequestToPay : DataSet
	{
		public class RequestToPayRow : DataRow
		{
			protected RequestToPayRow(DataRowBuilder builder) : base(builder)
			{
			}
		}
	}
}
