using System.Runtime.InteropServices;
using DrareNo.Base;

namespace DrareNo.SAP
{
    /// <summary>
    /// SAP API: each object's fields and files go through the base class to the wrapper, which
    /// uploads them by RFC. The connector has no setup dialog.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class OutputApi : OutputBaseApi
    {
        public OutputApi() : base(new Config(), "519636c5-37aa-4d78-8bc0-11577a47c263")
        {
        }
    }
}
