using DrareNo.Base;
using System.Runtime.InteropServices;

namespace DrareNo.SharePoint365
{
    /// <summary>
    /// Exposes methods, properties, and events of the ConfigApi class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class ConfigApi : ConfigBaseApi
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ConfigApi()
            : base(new Wrapper(new Config()))
        {
        }
    }

}
