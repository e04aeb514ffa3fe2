/*
 * Builds the COM-facing API around a Wrapper over a new Config.
 */
using System.Runtime.InteropServices;
using DrareNo.Base;

namespace DrareNo.QuickBooks
{
  [ClassInterface(ClassInterfaceType.None)]
  public class ConfigApi : ConfigBaseApi
  {
    public ConfigApi() : base(new Wrapper(new Config())) { }
  }
}
