/*
 * Builds the configuration API by handing the base class a new Config inside a Wrapper.
 */
using System.Runtime.InteropServices;
using DrareNo.Base;

namespace DrareNo.FileNet
{
  [ClassInterface(ClassInterfaceType.None)]
  public class ConfigApi : ConfigBaseApi
  {
    public ConfigApi() : base(new Wrapper(new Config()))
    {
    }
  }
}
