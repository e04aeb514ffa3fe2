#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Log info of a thesaurus that has been deleted in the repository.
	/// </summary>
	[Serializable()]
	public class MMicroThesaurusDeleteLogInfo : TorroVan.LowLevel.IMessage
	{
		/// <summary>
		/// Code of the thesaurus.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "code")]
		public string Code;

		/// <summary>
		/// The micro thesaurus labels in all the available languages (at least one).
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

		/// <summary>
		/// Initializes a new instance of the <see cref="MMicroThesaurusDeleteLogInfo"/> class.
		/// </summary>
		public MMicroThesaurusDeleteLogInfo()
		{
			// Labels starts empty and Code starts null.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MMicroThesaurusDeleteLogInfo"/> class.
		/// </summary>
		public MMicroThesaurusDeleteLogInfo(MMicroThesaurusDeleteLogInfo toCopy)
		{
			// Code is a plain string, copied by reference, which is safe because strings are
			// immutable.
			this.Code = toCopy.Code;
			// This is a new list of the same label objects; a null Labels in the source throws.
			this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
		}

		/// <summary>
		/// Initializes all fields to their default values.
		/// </summary>
		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes the specific fields to their default values. Must be used only internally by constructor.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
