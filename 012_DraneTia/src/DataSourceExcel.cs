using IPSxCore;

namespace DraneTia
{
    /// <summary>
    /// The Excel/CSV data source plug-in: its settings hand out the values; nothing runs in the flow.
    /// </summary>
    class DataSourceExcel : Plugin
    {
        private class Context : IPluginContext
        {
            public Context(Settings settings)
                : base(settings)
            {
            }
        }

        public override PluginFactory Factory
        {
            get { return DataSourceExcelFactory.Instance; }
        }

        public override IPluginContext Begin(Settings settings)
        {
            return new Context(settings);
        }
    }
}
