/*
 * Represents a page node in a tree of indexing definitions. It adds a nested Pages collection, a
 * fingerprint flag and a confidence attribute to IndexingDefinition. Read and Write handle a
 * PageDefinition XML element: a nested PageDefinitions element goes to Pages, and every other
 * child goes to the base class. HasError combines a flag set through SetHasError with errors in
 * the condition, fields and nested pages, and SetHasError also pushes the flag to the parent
 * collection and the images. Copy and Clone copy nested pages deeply, and Refactor,
 * OnProjectPathChanged and GetImages recurse into them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml;

using IPSxCore;
using IPSxCore.Expression;
using WPFLocalizeExtension.Engine;

namespace CyvaTixApi
{
    public partial class PageDefinition : IndexingDefinition, IPageDefinition
    {
        /// <summary>
        /// Changed only through SetHasError. When true it reports an error whatever the condition,
        /// fields and nested pages hold.
        /// </summary>
        private bool hasSampleError = false;
        /// <summary>
        /// Checks the local flag first, then Condition, Fields and Pages in that order, skipping
        /// any that are null.
        /// </summary>
        public override bool HasError
        {
            get
            {
                bool res = false;
                if (hasSampleError)
                    res = true;
                else
                {
                    if (Condition != null && Condition.HasError)
                    {
                        res = true;
                    }
                    else if (Fields != null && Fields.HasError)
                    {
                        res = true;
                    }
                    else if (Pages != null && Pages.HasError)
                    {
                        res = true;
                    }
                }
                return res;
            }
        }
        /// <summary>
        /// Besides storing the flag, passes it to the parent collection and the Images collection
        /// and raises HasError and WarningOverlay so bound views re-read them.
        /// </summary>
        public void SetHasError(bool value)
        {
            this.hasSampleError = value;
            PageDefinitionCollection parent = Parent as PageDefinitionCollection;
            if (parent != null)
            {
                parent.SetHasError(value);
            }
            this.Images.HasError = value;
            OnPropertyChanged("HasError");
            OnPropertyChanged("WarningOverlay");
        }
        public override ImageSource Icon
        {
            get
            {
                return Application.Current.TryFindResource("PageSmallImage") as ImageSource;
            }
        }

        public PageDefinitionCollection Pages
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to true, so a page read without the attribute keeps fingerprinting on. The
        /// public getter also requires HasFingerprint.
        /// </summary>
        bool enableFingerPrint = true;
        /// <summary>
        /// Used by Clone. It shares the source's parent, starts with an empty Pages collection, and
        /// takes a unique name derived from the source's name when a project is open. Content is
        /// copied afterwards by Copy.
        /// </summary>
        public PageDefinition(PageDefinition other)
        {
            Parent = other.Parent;
            Pages = new PageDefinitionCollection(this);
            if (Project.Current != null)
            {
                this.DisplayName = Project.Current.GetUniquePageDefinitionName(other.DisplayName);
            }
            else
            {
                GenerateName();
            }
            if (!SystemVariables.ShowFieldsInPages)
            {
                this.Fields.Parent = null;
            }
        }
        /// <summary>
        /// Pages is created before Read, so a nested PageDefinitions element has somewhere to go. A
        /// page with no name gets the text Babl returns for "Page", replaced by a unique project
        /// name when a project is open.
        /// </summary>
        public PageDefinition(System.Xml.XmlReader xml, PageDefinitionCollection parent)
        {
            Pages = new PageDefinitionCollection(this);
            Parent = parent;
            if (xml != null)
            {
                Read(xml);
            }
            if (string.IsNullOrEmpty(this.DisplayName))
            {
                this.DisplayName = Babl.GetString("Page");
                if (Project.Current != null)
                {
                    this.DisplayName = Project.Current.GetUniquePageDefinitionName(null);
                }
                else
                {
                    GenerateName();
                }
            }

            if (!SystemVariables.ShowFieldsInPages)
            {
                this.Fields.Parent = null;
            }
        }
        public PageDefinition(PageDefinitionCollection parent)
            : this(null, parent) { }
        public PageDefinition()
            : this(null, null) { }

        public override void Read(System.Xml.XmlReader xml)
        {
            // A name that is blank or only whitespace counts as missing.
            string attr = xml.GetAttribute("name");
            DisplayName = string.IsNullOrWhiteSpace(attr) ? null : attr;
            if (DisplayName == null)
            {
                GenerateName();
            }
            attr = xml.GetAttribute("enableFingerPrint");
            bool enableFingerPrintValue;
            // Missing or unparsable values leave the current setting: enableFingerPrint="yes"
            // fails TryParse and keeps true.
            if (attr != null && bool.TryParse(attr, out enableFingerPrintValue))
            {
                enableFingerPrint = enableFingerPrintValue;
            }
            attr = xml.GetAttribute("confidence");
            int confidenceValue;
            if (attr != null && int.TryParse(attr, out confidenceValue))
            {
                Confidence = confidenceValue;
            }

            int depth = xml.Depth;
            // The loop condition stops at once on an empty starting element: for <PageDefinition
            // name="A"/>, the depth is not greater and IsEmptyElement is true, so the reader is
            // never moved past the element. Otherwise Read advances while the reader is still
            // inside the page.
            do
            {
                // Skips the page element itself and any non-element nodes, so that only child
                // elements are handed on.
                if (xml.NodeType != XmlNodeType.Element || xml.Depth == depth) { continue; }
                // Nested page lists go to Pages; every other child element goes to the base reader,
                // each in a reader of its own, which leaves this one on the child's end whatever
                // follows it.
                using (var child = xml.ReadSubtree())
                {
                    child.Read();
                    if (child.Name.Equals("PageDefinitions", StringComparison.InvariantCultureIgnoreCase))
                    {
                        Pages.Read(child);
                    }
                    else
                    {
                        base.Read(child);
                    }
                }
            } while ((xml.Depth > depth || !xml.IsEmptyElement) && xml.Read() && (xml.Depth > depth));

            if (!SystemVariables.ShowFieldsInPages)
            {
                this.Fields.Parent = null;
            }
        }
        public override void Write(XmlWriter xml, bool isLimited = false)
        {
            xml.WriteStartElement("PageDefinition");
            xml.WriteAttributeString("name", DisplayName);
            xml.WriteAttributeString("enableFingerPrint", enableFingerPrint.ToString());
            // Values of 100 or more are not written, and Read then leaves Confidence at whatever
            // it already holds.
            if (Confidence < 100)
            {
                xml.WriteAttributeString("confidence", Confidence.ToString());
            }

            // The base content is always written with false, whatever isLimited the caller passed.
            base.Write(xml, false);

            if (Pages != null)
            {
                Pages.Write(xml);
            }

            xml.WriteEndElement();
        }

        public bool EnableFingerPrint
        {
            // Reports false whenever Feature.HasFingerprint() is false, even if the stored flag is
            // true. The setter stores the value without that check, and Write saves the raw flag.
            get { return HasFingerprint && enableFingerPrint; }
            set { enableFingerPrint = value; }
        }
        public bool HasFingerprint
        {
            get { return Feature.HasFingerprint(); }
        }

        /// <summary>
        /// Copies base data first, then clones each nested page from a ToList snapshot and points
        /// each clone's Parent at this page's Pages.
        /// </summary>
        public override void Copy(IndexingDefinition other)
        {
            base.Copy(other);
            PageDefinition otherPage = other as PageDefinition;
            if (otherPage == null || otherPage.Pages == null)
            {
                return;
            }
            foreach (PageDefinition def in otherPage.Pages.ToList())
            {
                var pg = (PageDefinition)def.Clone();
                Pages.Add(pg);
                pg.Parent = Pages;
            }
        }
        public void GenerateName()
        {
            if (Project.Current != null)
            {
                this.DisplayName = Project.Current.GetUniquePageDefinitionName(this.DisplayName);
            }
        }
        /// <summary>
        /// EnableFingerPrint is copied through the getter. If the source's flag is true but the
        /// fingerprint feature is absent, the clone stores false and later writes "False".
        /// </summary>
        public override object Clone()
        {
            var pg = new PageDefinition(this) { EnableFingerPrint = EnableFingerPrint };
            pg.Copy(this);
            // The clone shares the source's parent. Removing it makes sure it is not left listed
            // among that parent's children; Parent must be non-null here.
            Parent.Children.Remove(pg);
            return pg;
        }
        public override void Refactor(string oldValue, string newValue)
        {
            base.Refactor(oldValue, newValue);

            // Every constructor creates Pages, so the recursion can enumerate it without a null
            // check.
            foreach (PageDefinition def in Pages)
            {
                def.Refactor(oldValue, newValue);
            }
        }
        public override void OnProjectPathChanged(string oldDir, string newDir)
        {
            base.OnProjectPathChanged(oldDir, newDir);

            PageDefinitionCollection pages = Pages;
            if (pages == null)
            {
                return;
            }

            foreach (var page in pages)
            {
                page.OnProjectPathChanged(oldDir, newDir);
            }
        }

        /// <summary>
        /// Collects images depth first: this page's own images come first, then those of each page
        /// in every PageDefinitionCollection among Children.
        /// </summary>
        internal void GetImages(List<ImageDefinition> images)
        {
            foreach (var image in Images)
            {
                images.Add(image);
            }
            foreach (var pg in Children.OfType<PageDefinitionCollection>())
            {
                foreach (PageDefinition p in pg.Children)
                {
                    p.GetImages(images);
                }
            }
        }
        /// <summary>
        /// After the base update, Condition and Naming are re-announced so bindings to them
        /// refresh.
        /// </summary>
        public override void Update()
        {
            base.Update();
            OnPropertyChanged("Condition");
            OnPropertyChanged("Naming");
        }
    }
}
