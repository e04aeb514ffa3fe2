namespace TorroVan.Messages
{
	using System;
	using System.Collections.Generic;
	using Newtonsoft.Json;
	
	using TorroVan.LowLevel;
	using TorroVan.Types;
	
	/// <summary>
	/// Class representing all the indexes of a content.
	/// </summary>
	[Serializable()]
	public class MLTAIndexCard : IMessage
	{
		public MLTAIndexCard()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Shallow Copy Constructor
		/// </summary>
		public MLTAIndexCard(MLTAIndexCard toCopy)
		{
			// The new list shares its MLTAIndexGroup objects with the source. A null Groups list
			// throws.
			this.Groups = new List<MLTAIndexGroup>(toCopy.Groups);
		}

		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
		}

		[JsonPropertyAttribute(PropertyName="groups")]
		public IList<MLTAIndexGroup> Groups = new List<MLTAIndexGroup>();
	}
}
