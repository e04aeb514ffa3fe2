namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// One grouping level of a result tree: a field, the value grouped on, and the child groups.
	/// </summary>
	[Serializable]
	public class MGroupTreeNode : IMessage
	{
		[JsonProperty(PropertyName = "field")]
		public MCode Field;
		[JsonProperty(PropertyName = "value")]
		public string Value;
		[JsonProperty(PropertyName = "nodes")]
		public IList<MGroupTreeNode> Nodes = new List<MGroupTreeNode>();

		public MGroupTreeNode()
		{
			InitializeSpecificFields();
		}

		public MGroupTreeNode(MGroupTreeNode toCopy)
		{
			// The field is copied through its runtime type's copy constructor. A null field stays
			// null.
			Field = toCopy.Field == null ? null : (MCode) Activator.CreateInstance(toCopy.Field.GetType(),toCopy.Field);
			Value = toCopy.Value;
			Nodes = new List<MGroupTreeNode>(toCopy.Nodes);
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
