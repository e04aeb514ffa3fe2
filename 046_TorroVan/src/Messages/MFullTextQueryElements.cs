namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// Query text kept as four free-form strings, one for each kind of condition. All of them may
	/// be null.
	/// </summary>
	[Serializable]
	public class MFullTextQueryElements : IMessage
	{
		[JsonProperty(PropertyName = "containingAllWords")]
		public string ContainingAllWords;
		[JsonProperty(PropertyName = "containingExactExpression")]
		public string ContainingExactExpression;
		[JsonProperty(PropertyName = "containingAtLeastOneWord")]
		public string ContainingAtLeastOneWord;
		[JsonProperty(PropertyName = "notContainingAnyWord")]
		public string NotContainingAnyWord;

		public MFullTextQueryElements()
		{
			InitializeSpecificFields();
		}

		public MFullTextQueryElements(MFullTextQueryElements toCopy)
		{
			ContainingAllWords = toCopy.ContainingAllWords;
			ContainingExactExpression = toCopy.ContainingExactExpression;
			ContainingAtLeastOneWord = toCopy.ContainingAtLeastOneWord;
			NotContainingAnyWord = toCopy.NotContainingAnyWord;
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
