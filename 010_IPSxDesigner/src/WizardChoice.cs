namespace IPSxDesigner
{
    /// <summary>An entry of the wizard's first page: the flow it starts (Name) and its text.</summary>
    public class WizardChoice
    {
        public WizardChoice(string name, string displayName)
        {
            Name = name;
            DisplayName = displayName;
        }

        public string Name { get; }

        public string DisplayName { get; }

        public override string ToString() => DisplayName;
    }

    /// <summary>A kind of data source the data-source wizard offers: its name and the plug-in key it stands for.</summary>
    public class DataSourceTypePlugin
    {
        public DataSourceTypePlugin(string displayName, string key)
        {
            DisplayName = displayName;
            Key = key;
        }

        public string DisplayName { get; }

        public string Key { get; }

        public override string ToString() => DisplayName;
    }
}
