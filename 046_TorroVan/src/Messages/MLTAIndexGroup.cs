namespace TorroVan.Messages
{
	using System;
	using System.Collections.Generic;
	using Newtonsoft.Json;
	
	using TorroVan.LowLevel;
	using TorroVan.Types;
	
	/// <summary>
	/// Itemization of a group of indexes of a content.
	/// </summary>
	[Serializable()]
	public class MLTAIndexGroup : IMessage
	{
		public MLTAIndexGroup()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Shallow Copy Constructor
		/// </summary>
		public MLTAIndexGroup(MLTAIndexGroup toCopy)
		{
			// The code is cloned by runtime type. The Fields list is renewed, but the field
			// objects stay shared.
			this.Code = ( toCopy.Code != null ) ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
			this.Fields = new List<MLTAIndexField>(toCopy.Fields);
		}

		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
		}

		/// <summary>
		/// code of the index group
		/// </summary>
		[JsonPropertyAttribute(PropertyName="code")]
		public MCode Code;

		/// <summary>
		/// An index card holds groups, and each group holds fields that are each identified by
		/// Code.
		/// </summary>
		[JsonPropertyAttribute(PropertyName="fields")]
		public IList<MLTAIndexField> Fields = new List<MLTAIndexField>();

	}
}
