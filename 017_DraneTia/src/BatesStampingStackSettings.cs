using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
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
        public StackElement Add(string name, bool select = false)
        {
            var settings = PluginManager.CreateSettings(name);
            if (settings == null)
                return null;
            return Add(settings, select);
        }

        private StackElement Add(Settings settings, bool select)
        {
            settings.PropertyChanged += (sender, e) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Elements)));
            if (select)
                foreach (var element in Elements)
                    element.IsSelected = false;
            var added = new StackElement { Settings = settings, IsSelected = select };
            Elements.Add(added);
            return added;
        }

        /// <summary>Writes each step as a &lt;Plugin&gt; element.</summary>
        public void Write(XmlWriter xml)
        {
            foreach (var element in Elements)
                element.Settings.WriteSettings(xml);
        }

        /// <summary>Reads the steps from the &lt;Plugin&gt; elements under the element the reader stands on (a step whose plug-in is not loaded is left out).</summary>
        public void Read(XmlReader xml)
        {
            Elements.Clear();
            var steps = new SettingsCollection(Settings.ElementName, null);
            steps.Read(xml);
            foreach (var settings in steps.ToList())
            {
                settings.Parent = null;
                Add(settings, false);
            }
        }
    }

    /// <summary>The Bates stamping operation: a stack of header and footer steps.</summary>
    public class BatesStampingStackSettings : Settings
    {
        public BatesStampingStackSettings(PluginFactory factory) : base(factory)
        {
        }

        public OperationStack Stack { get; } = new OperationStack();

        /// <summary>The header and footer steps that are enabled, in the stack's order.</summary>
        public IEnumerable<HeaderOrFooterSettings> EnabledSteps =>
            Stack.Elements.Select(e => e.Settings).OfType<HeaderOrFooterSettings>().Where(step => !step.IsDisabled);

        /// <summary>Reads the attributes, then the steps under the element.</summary>
        public override void Read(XmlReader xml)
        {
            XElement element;
            using (var subtree = xml.ReadSubtree())
                element = XElement.Load(subtree);
            using (var attributes = element.CreateReader())
            {
                attributes.MoveToContent();
                base.Read(attributes);
            }
            using (var steps = element.CreateReader())
            {
                steps.MoveToContent();
                Stack.Read(steps);
            }
        }

        public override void Write(XmlWriter xml) => Stack.Write(xml);
    }
}
