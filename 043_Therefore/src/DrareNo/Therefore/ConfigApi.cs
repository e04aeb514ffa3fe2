/*
 * Hands ConfigBaseApi a new Config inside a Wrapper, with no generated COM class interface.
 */
using DrareNo.Base;
using System.Runtime.InteropServices;

namespace DrareNo.Therefore {
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class ConfigApi : ConfigBaseApi {
        public ConfigApi()
            : base(new Wrapper(new Config())) {
        }
    }
}
