using System.Runtime.InteropServices;
using DrareNo.Base;

namespace DrareNo.CMIS
{
	[ClassInterface(ClassInterfaceType.None)]
	public class ConfigApi : ConfigBaseApi
	{
		public ConfigApi() : base(new Wrapper(new Config()))
		{
		}
	}
}
