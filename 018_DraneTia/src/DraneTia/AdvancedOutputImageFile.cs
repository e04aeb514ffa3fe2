/*
 * Plugin entry point: Begin wraps the settings in a new Context, and Run and Abort cast the
 * context they are given back to Context, so they need one that Begin returned.
 */
using System.Windows.Controls;
using IPSxCore;


namespace DraneTia
{
    public partial class AdvancedOutputImageFile : Plugin
    {
        public override PluginFactory Factory
        {
            get { return AdvancedOutputImageFileFactory.Instance; }
        }

        public override IPluginContext Begin(Settings settings)
        {
            return new Context(settings);
        }

        public override void Run(IPluginContext context)
        {

            ((Context)context).Run();
        }

        public override void Abort(IPluginContext context)
        {
            ((Context)context).Abort();
        }
    }
}
