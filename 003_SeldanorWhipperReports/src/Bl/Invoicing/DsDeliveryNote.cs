/*
 * A DataSet subclass that declares no tables or members of its own.
 */
using System.Data;

namespace Seldanor.Whipper.Bl.Invoicing
{
	public class DsDeliveryNote : DataSet
	{
	}
}
