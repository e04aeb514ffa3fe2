using IPSxCore;

namespace DraneTia
{
    /// <summary>
    /// A plug-in of this assembly that runs its step on the stream with the settings it was begun on (Begin
    /// makes a context holding them).
    /// </summary>
    public abstract class OperationPlugin : Plugin
    {
        private readonly PluginFactory factory;

        protected OperationPlugin(PluginFactory factory)
        {
            this.factory = factory;
        }

        public override PluginFactory Factory => factory;

        public override IPluginContext Begin(Settings settings)
        {
            return new Context(settings);
        }

        public override void Run(IPluginContext context)
        {
            Run(context.Settings, context.Stream);
        }

        /// <summary>The step on the stream (its image: Stream.Global.Image).</summary>
        protected abstract void Run(Settings settings, StreamContext stream);

        private class Context : IPluginContext
        {
            public Context(Settings settings)
                : base(settings)
            {
            }
        }
    }
}
