using System.Runtime.InteropServices;
using DrareNo.Base;

namespace DrareNo.CMIS
{
	/// <summary>
	/// CMIS API: the connection and rules are set through the host's descriptor steps, so there is
	/// no setup dialog of its own.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class OutputApi : OutputBaseApi
	{
		public OutputApi() : base(new Config(), "dcdaa03f-2351-464a-856d-a87976589393")
		{
		}
	}
}
