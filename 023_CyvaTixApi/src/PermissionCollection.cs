using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using IPSxCore;

namespace CyvaTixApi
{
    /// <summary>
    /// Holds the permissions as a serializable, reference-preserving collection, with a string
    /// snapshot of its items for change tracking.
    /// </summary>
    [CollectionDataContractAttribute(IsReference = true)]
    public sealed class PermissionCollection : HierarchicalDataCollection<Permission>
    {
        /// <summary>
        /// Stays null until TakeFootPrint runs, so HasChanges reports false before any snapshot
        /// exists.
        /// </summary>
        string _footprint;
        public override string DisplayName
        {
            get { return global::WPFLocalizeExtension.Engine.Babl.GetString("Permissions"); }
        }

        public override bool HasError
        {
            get { return false; }
        }

        public override System.Windows.Media.ImageSource Icon
        {
            get { return System.Windows.Application.Current.TryFindResource("PermissionsSmallImage") as System.Windows.Media.ImageSource; }
        }

        internal void TakeFootPrint()
        {
            _footprint = GetFootprint();
        }

        internal void TakeFootPrintDeep()
        {
            // Records this collection's snapshot first, then asks each item to record its own.
            TakeFootPrint();
            foreach (var item in this)
            {
                item.TakeFootPrint();
            }
        }

        /// <summary>
        /// Concatenates the item Ids in enumeration order, so a reordering, addition or removal
        /// changes the result.
        /// </summary>
        string GetFootprint()
        {
            var sb = new StringBuilder();
            foreach (var item in this)
            {
                sb.Append(item.Id);
            }
            return sb.ToString();
        }

        public bool HasChanges()
        {
            return _footprint != null && !string.Equals(_footprint, GetFootprint());
        }

        public bool HasChangesDeep()
        {
            if (HasChanges())
            {
                return true;
            }
            // Any stops at the first item that reports changes.
            return this.Any(item => item.HasChanges());
        }

        public void Read(XmlReader xml)
        {
            // Reads forward from the current node and stops once the reader returns to the
            // starting depth or the input ends.
            var parentDepth = xml.Depth;
            do
            {
                if (xml.NodeType == XmlNodeType.Element)
                {
                    // Matches element names case-insensitively and hands the reader and this
                    // collection to each new Permission.
                    if (xml.Name.Equals("Permission", StringComparison.InvariantCultureIgnoreCase)) { new Permission(xml, this); }
                }

            } while (xml.Read() && xml.Depth > parentDepth);
        }

        internal void Write(XmlWriter xml)
        {
            // Wraps every item's output in one Permissions element, which is written even when the
            // collection is empty.
            xml.WriteStartElement("Permissions");
            foreach (var item in this)
            {
                item.Write(xml);
            }
            xml.WriteEndElement();
        }
    }
}
