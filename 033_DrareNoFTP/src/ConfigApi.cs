/*
 * Builds the COM-visible configuration API on a Wrapper that owns a new Config.
 */
using System.Runtime.InteropServices;
using DrareNo.Base;

namespace DrareNo.FTP
{
    [ClassInterface(ClassInterfaceType.None)]
    public class ConfigApi : ConfigBaseApi
    {
        public ConfigApi() : base(new Wrapper(new Config()))
        {}
    }
}
