using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using IPSxCore;

namespace DraneTia
{
    /// <summary>The steps of a stack: each a plug-in's settings with the state of its row in the editor.</summary>
    public class OperationStack : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<StackElement> Elements { get; } = new ObservableCollection<StackElement>();

        /// <summary>
        /// Adds a step of the named plug-in (null when it is not loaded); select: it becomes the
        /// selected step. A change of a step's settings is a change of the stack.
        /// </summary>
        public StackElement Add(string name, bool select = false) => Add(PluginManager.CreateSettings(name), select);

        /// <summary>Adds a step of the settings given (null: none).</summary>
        public StackElement Add(Settings settings, bool select = false)
        {
            if (settings == null)
                return null;
            settings.PropertyChanged += (sender, e) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Elements)));
            if (select)
                foreach (var element in Elements)
                    element.IsSelected = false;
            var added = new StackElement { Settings = settings, IsSelected = select };
            Elements.Add(added);
            return added;
        }

        /// <summary>Writes each step as its &lt;Plugin&gt; element.</summary>
        public void Write(XmlWriter xml)
        {
            foreach (var element in Elements)
                element.Settings.WriteSettings(xml);
        }

        /// <summary>The steps read from the &lt;Plugin&gt; elements in the element the reader stands on (one of a plug-in not loaded is skipped).</summary>
        public void Read(XmlReader xml)
        {
            Elements.Clear();
            var steps = new SettingsCollection(IPSxCore.Settings.ElementName, null);
            steps.Read(xml);
            foreach (var settings in steps.ToList())
                Add(settings);
        }
    }

    /// <summary>The Bates stamping operation: a stack of header and footer steps.</summary>
    public class BatesStampingStackSettings : Settings
    {
        public BatesStampingStackSettings(PluginFactory factory) : base(factory)
        {
        }

        public OperationStack Stack { get; } = new OperationStack();
    }
}
