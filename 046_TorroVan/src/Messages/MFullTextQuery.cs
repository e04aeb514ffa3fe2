namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// A full-text query split into required, excluded and optional single words and expressions.
	/// Each list starts empty rather than null.
	/// </summary>
	[Serializable]
	public class MFullTextQuery : IMessage
	{
		[JsonProperty(PropertyName = "requiredWords")]
		public IList<string> RequiredWords = new List<string>();
		[JsonProperty(PropertyName = "excludedWords")]
		public IList<string> ExcludedWords = new List<string>();
		[JsonProperty(PropertyName = "optionalWords")]
		public IList<string> OptionalWords = new List<string>();
		[JsonProperty(PropertyName = "requiredExpressions")]
		public IList<string> RequiredExpressions = new List<string>();
		[JsonProperty(PropertyName = "excludedExpressions")]
		public IList<string> ExcludedExpressions = new List<string>();
		[JsonProperty(PropertyName = "optionalExpressions")]
		public IList<string> OptionalExpressions = new List<string>();

		public MFullTextQuery()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Each of the six lists is copied into a new list, so changes made to the copy stay off
		/// the source.
		/// </summary>
		public MFullTextQuery(MFullTextQuery toCopy)
		{
			RequiredWords = new List<string>(toCopy.RequiredWords);
			ExcludedWords = new List<string>(toCopy.ExcludedWords);
			OptionalWords = new List<string>(toCopy.OptionalWords);
			RequiredExpressions = new List<string>(toCopy.RequiredExpressions);
			ExcludedExpressions = new List<string>(toCopy.ExcludedExpressions);
			OptionalExpressions = new List<string>(toCopy.OptionalExpressions);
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
