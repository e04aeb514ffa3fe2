using IPSxCore;

namespace DraneTia
{
    /// <summary>
    /// The plug-in of a page operation (Delete, SwapFrontRear, ReorderPage, SetVariable): made by its
    /// factory, run by the flow on each image it hands on, on a context holding its settings and the stream.
    /// </summary>
    public abstract class PageOperation : Plugin
    {
        private readonly PluginFactory factory;

        protected PageOperation(PluginFactory factory)
        {
            this.factory = factory;
        }

        public override PluginFactory Factory => factory;

        public override IPluginContext Begin(Settings settings)
        {
            return new Context(settings);
        }

        protected class Context : IPluginContext
        {
            public Context(Settings settings) : base(settings)
            {
            }
        }
    }
}
