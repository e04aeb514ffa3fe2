using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Xml;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>The operation that puts the pages of a stack scanned one side at a time back in order ("ReorderPage").</summary>
    public class ReorderPageFactory : PluginFactory
    {
        public ReorderPageFactory()
        {
            Description = new PluginDescription("Operation", "ReorderPage", Babl.GetString("Reorder"), "", 1, 0);
        }

        public override Plugin CreateInstance(IService service)
        {
            return new ReorderPage(this);
        }

        public override Settings CreateSettings()
        {
            return new ReorderSettings(this);
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            return null;
        }
    }

    /// <summary>The automatic order ("mode") the operation applies, and the page orders of the automatic reordering (the window's too).</summary>
    public class ReorderSettings : Settings
    {
        public ReorderSettings(PluginFactory factory) : base(factory)
        {
        }

        public ReorderAutoModeEnum Mode { get; set; }

        /// <summary>Fronts and rears need an even number of pages; any stack of two or more can be picked up.</summary>
        public static bool IsAutoSequenceable(int count, ReorderAutoModeEnum mode) =>
            count >= 2 && (mode == ReorderAutoModeEnum.PickUp || count % 2 == 0);

        /// <summary>The new order: the i-th page is the old map[i]-th (duplex: the pages' sides are already paired, only picked up).</summary>
        public static int[] BuildAutoSequence(int count, bool duplex, ReorderAutoModeEnum mode)
        {
            if (mode == ReorderAutoModeEnum.PickUp || duplex)
                return Enumerable.Range(0, count).Reverse().ToArray();
            int half = count / 2;
            return Enumerable.Range(0, count)
                .Select(i => i % 2 == 0 ? i / 2 : mode == ReorderAutoModeEnum.Sequential ? half + i / 2 : count - 1 - i / 2)
                .ToArray();
        }

        public override bool SetOption(string name, string value)
        {
            if (string.Equals(name, "mode", StringComparison.OrdinalIgnoreCase))
            {
                if (!Enum.TryParse(value, true, out ReorderAutoModeEnum mode))
                    return false;
                Mode = mode;
                return true;
            }
            return base.SetOption(name, value);
        }

        public override void Copy(Settings other)
        {
            base.Copy(other);
            if (other is ReorderSettings reorder)
                Mode = reorder.Mode;
        }

        public override void Write(XmlWriter xml)
        {
            xml.WriteAttributeString("mode", Mode.ToString());
        }
    }

    /// <summary>
    /// Keeps the documents of the pages handed on; at the end, puts the pages of each in the order of
    /// the mode (in a duplex run, whose sheets are already paired: picked up, whatever their count), as
    /// the window's reorder command does (a document whose page count the mode can't take stays as it is).
    /// </summary>
    public class ReorderPage : PageOperation
    {
        public ReorderPage(PluginFactory factory) : base(factory)
        {
        }

        public override IPluginContext Begin(Settings settings)
        {
            return new Documents(settings);
        }

        public override void Run(IPluginContext context)
        {
            var document = context.Stream.Node?.GetParent(ItemType.Document);
            var documents = ((Documents)context).Nodes;
            if (document != null && !documents.Contains(document))
                documents.Add(document);
        }

        public override void End(IPluginContext context)
        {
            var mode = ((ReorderSettings)context.Settings).Mode;
            bool duplex = context.Stream.Global.Duplex;
            foreach (var document in ((Documents)context).Nodes)
            {
                int count = document.Children.Count;
                if (ReorderSettings.IsAutoSequenceable(count, duplex ? ReorderAutoModeEnum.PickUp : mode))
                    new ReorderingChange(document, ReorderSettings.BuildAutoSequence(count, duplex, mode), duplex, "ReorderPage");
            }
        }

        private class Documents : Context
        {
            public Documents(Settings settings) : base(settings)
            {
            }

            public List<Node> Nodes { get; } = new List<Node>();
        }
    }
}
