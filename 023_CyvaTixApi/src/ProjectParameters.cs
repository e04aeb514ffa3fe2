namespace CyvaTixApi
{
    using System;
    using System.Linq;
    using System.Xml;
    using IPSxCore;

    /// <summary>A named project option with its value and the values it may take.</summary>
    public partial class ProjectParameter : HierarchicalData
    {
        public new ProjectParametersCollection Parent
        {
            get => base.Parent as ProjectParametersCollection;
            set => base.Parent = value;
        }

        public string Value { get; set; }

        /// <summary>The values offered for the parameter; null lets any text in.</summary>
        public string[] Values { get; set; }

        /// <summary>Set by the project itself (not by the user).</summary>
        public bool IsSystem { get; set; }
    }

    /// <summary>The options of a project (Parameter.&lt;name&gt; in expressions).</summary>
    public class ProjectParametersCollection : DefinitionCollection<ProjectParameter>
    {
        public ProjectParametersCollection(IHierarchicalData parent) : base(parent)
        {
        }

        public new System.Collections.Generic.IList<ProjectParameter> Children => this;

        protected override string ElementName => "Parameters";
        protected override string ItemName => "Parameter";

        public ProjectParameter GetParameter(string name) =>
            this.FirstOrDefault(p => string.Equals(p.DisplayName, name, StringComparison.InvariantCultureIgnoreCase));

        public bool ContainsParameter(string name) => GetParameter(name) != null;

        /// <summary>Whether the parameter exists.</summary>
        public bool FindParameter(string name) => ContainsParameter(name);

        /// <summary>Whether the parameter exists and holds the value (case ignored).</summary>
        public bool FindParameter(string name, string value) =>
            string.Equals(GetParameter(name)?.Value, value, StringComparison.InvariantCultureIgnoreCase);

        public ProjectParameter AddParameter(string name, string value, string[] values, bool isSystem)
        {
            var parameter = new ProjectParameter { DisplayName = name, Value = value, Values = values, IsSystem = isSystem };
            Add(parameter);
            parameter.Parent = this;
            return parameter;
        }

        public void RemoveParameter(string name)
        {
            var parameter = GetParameter(name);
            if (parameter != null)
                Remove(parameter);
        }

        public void Move(int oldIndex, int newIndex)
        {
            var parameter = this[oldIndex];
            RemoveAt(oldIndex);
            Insert(newIndex, parameter);
        }

        protected override ProjectParameter ReadItem(XmlReader xml)
        {
            var values = xml.GetAttribute("values");
            return new ProjectParameter
            {
                Parent = this,
                DisplayName = xml.GetAttribute("name"),
                Value = xml.GetAttribute("value"),
                Values = string.IsNullOrEmpty(values) ? null : values.Split('|'),
                IsSystem = string.Equals(xml.GetAttribute("system"), "true", StringComparison.InvariantCultureIgnoreCase),
            };
        }

        protected override void WriteItem(XmlWriter xml, ProjectParameter item, bool isLimited)
        {
            xml.WriteStartElement("Parameter");
            xml.WriteAttributeString("name", item.DisplayName ?? string.Empty);
            xml.WriteAttributeString("value", item.Value ?? string.Empty);
            if (item.Values != null)
                xml.WriteAttributeString("values", string.Join("|", item.Values));
            if (item.IsSystem)
                xml.WriteAttributeString("system", "true");
            xml.WriteEndElement();
        }
    }
}
