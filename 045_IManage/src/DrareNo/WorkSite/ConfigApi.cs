using System.Data.SqlTypes;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DrareNo;
using DrareNo.Base;

namespace DrareNo.WorkSite
{
    /// <summary>
    /// No class interface is generated, so COM clients reach this type only through the interfaces
    /// it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class ConfigApi : ConfigBaseApi
    {
        public ConfigApi() : base(new Wrapper(new Config()))
        {
        }
    }
}
