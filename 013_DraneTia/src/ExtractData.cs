using System.Linq;
using IPSxCore;

namespace DraneTia
{
    /// <summary>
    /// The plug-in of "ExtractData": each zone of its settings is read on the stream's image, as the core's
    /// PageReader reads a zone (text through the OCR engine, barcodes through ZXing.Net), into the zone's
    /// variables ("Image.&lt;zone&gt;" and its ".LastValue"); the fields of the page whose formula names the zone
    /// take the reading (a duplex page's on its front), and those of its document and its batch when it is their
    /// first page.
    /// </summary>
    public class ExtractData : PageOperation
    {
        public ExtractData(PluginFactory factory) : base(factory)
        {
        }

        public override void Run(IPluginContext context)
        {
            var stream = context.Stream;
            var image = stream.Global.Image;
            if (image == null)
                return;
            var variables = stream.Global.Variables;
            var page = stream.Node?.GetParent(ItemType.Page);
            foreach (var zone in context.Settings.Zones.ToList())
            {
                PageReader.Instance.Read(zone, image);
                string name = "Image." + zone.DisplayName;
                if (variables.TryGetValue(name, out var last))
                    variables[name + ".LastValue"] = last;
                variables[name] = zone.Value;
                for (var node = stream.Node; node != null; node = node.Parent)
                {
                    if (!(node.Item is ItemWithFields item) || item.Fields == null)
                        continue;
                    // A page takes the reading of its front (a duplex sheet's rear fills none of its fields), a
                    // document or batch the reading of the page that starts it (a separator sheet is read while it
                    // still stands in the document before it), and keeps it when the page is taken out.
                    if (node.Type == ItemType.Page && stream.Global.Rear || (node.Type == ItemType.Document || node.Type == ItemType.Batch) && page != null && (stream.Global.Separated.Contains(node) || node.EnumerateChildren.FirstOrDefault(n => n.Type == ItemType.Page && !n.IsDeleted) != page))
                        continue;
                    Fill(item, variables, name);
                }
            }
        }

        /// <summary>
        /// Computes the fields of item whose formula names the variable (every field with a formula when none is named)
        /// from the run's variables and the item's own.
        /// </summary>
        public static void Fill(ItemWithFields item, VariableCollection variables, string name = null)
        {
            foreach (var field in item.Fields.Where(f => f.Descriptor.HasFormula && !f.Descriptor.Formula.HasError && (name == null || f.Descriptor.Formula.DependsOn(name))))
            {
                var values = new VariableCollection(variables);
                values.Add(item.GetVariables());
                field.Value = field.Descriptor.Formula.Evaluate(values, true);
            }
        }
    }
}
