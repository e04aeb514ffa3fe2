namespace RenvaVel
{
    using System.Windows.Input;

    /// <summary>Commands of the extract-data tab: add a zone, add one to the current page type, analyze the page.</summary>
    public static class ExtractDataCommands
    {
        private static readonly ICommand addZone;
        private static readonly ICommand addZoneToCurrent;
        private static readonly ICommand analyze;

        static ExtractDataCommands()
        {
            addZone = new RoutedUICommand("Add zone", "AddZone", typeof(ExtractDataCommands));
            addZoneToCurrent = new RoutedUICommand("Add zone to current", "AddZoneToCurrent", typeof(ExtractDataCommands));
            analyze = new RoutedUICommand("Analyze", "Analyze", typeof(ExtractDataCommands));
        }

        public static ICommand AddZone => addZone;

        public static ICommand AddZoneToCurrent => addZoneToCurrent;

        public static ICommand Analyze => analyze;
    }
}
