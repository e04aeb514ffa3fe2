/*
 * Exposes a Config, wrapped in a Wrapper, to COM clients through the base configuration API.
 */
using DrareNo.Base;
using System.Runtime.InteropServices;

namespace DrareNo.Evernote
{
    [ClassInterface(ClassInterfaceType.None)]
    public class ConfigApi : ConfigBaseApi
    {
        public ConfigApi() 
            : base(new Wrapper(new Config()))
        {
        }
    }
}
