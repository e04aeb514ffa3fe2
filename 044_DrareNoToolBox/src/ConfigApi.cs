/*
 * Exposes configuration through ConfigBaseApi, backed by a Wrapper around a new Config.
 */
namespace DrareNo.ToolBox {
    using System.Runtime.InteropServices;
    using DrareNo.Base;

    [ClassInterface(ClassInterfaceType.None)]
    public class ConfigApi : ConfigBaseApi {
        public ConfigApi()
            : base(new Wrapper(new Config())) {
        }
    }
}
