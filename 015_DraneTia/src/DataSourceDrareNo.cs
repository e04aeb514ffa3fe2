/*
 * Acts as a plugin whose lifecycle does nothing beyond creating a context. Begin wraps the
 * settings in an empty Context, and Run, End, Abort and Free are no-ops. Factory returns the
 * shared DataSourceDrareNoFactory instance.
 */
using IPSxCore;

// ReSharper disable CheckNamespace
namespace DraneTia
// ReSharper restore CheckNamespace
{
  class DataSourceDrareNo : Plugin
  {
    /// <summary>
    /// Adds no state of its own; anything it carries comes through the base constructor.
    /// </summary>
    class Context : IPluginContext
    {
      public Context(Settings settings) : base(settings)
      {
      }
    }

    public override PluginFactory Factory
    {
      get
      {
        return DataSourceDrareNoFactory.Instance;
      }
    }

    public override IPluginContext Begin(Settings settings)
    {
      return new Context(settings);
    }

    public override void Run(IPluginContext context)
    {
    }

    public override void End(IPluginContext context)
    {
    }

    public override void Abort(IPluginContext context)
    {
    }

    public override void Free(IPluginContext context)
    {
    }
  }
}
