/*
 * Exposes a Wrapper built over a new Config to COM through ConfigBaseApi, without an automatically
 * generated class interface.
 */
using System.Runtime.InteropServices;

using DrareNo.Base;

namespace DrareNo.ActaNova
{
    [ClassInterface(ClassInterfaceType.None)]
    public class ConfigApi : ConfigBaseApi
    {
        public ConfigApi() : base(new Wrapper(new Config())) { }
    }
}
