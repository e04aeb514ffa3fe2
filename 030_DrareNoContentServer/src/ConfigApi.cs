/*
 * Hands a new Config, wrapped in a Wrapper, to the ConfigBaseApi base, with no generated COM class
 * interface.
 */
using System.Runtime.InteropServices;
using DrareNo.Base;

namespace DrareNo.ContentServer
{
    [ClassInterface(ClassInterfaceType.None)]
    public class ConfigApi : ConfigBaseApi
    {
        public ConfigApi() : base(new Wrapper(new Config()))
        {
        }
    }
}
