/*
 * Search criteria for thesaurus concepts: the coded thesaurus and the coded concept, each
 * serialised under the name in its attribute. Neither has a default, and the copy constructor
 * builds new code objects so the copy shares neither with the source.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Search criteria for thesaurus concepts
	/// </summary>
	[Serializable]
	public class MIndexCardConceptSearchCriteria : IMessage
	{
#region Constructors

		public MIndexCardConceptSearchCriteria() : base()
		{
			InitializeSpecificFields();
		}

		public MIndexCardConceptSearchCriteria(MIndexCardConceptSearchCriteria toCopy)
		{
			// Each code is created through its runtime type's copy constructor, keeping any
			// subclass; a null code stays null.
			Thesaurus = toCopy.Thesaurus == null ? null : (MCode) Activator.CreateInstance(toCopy.Thesaurus.GetType(), toCopy.Thesaurus);
			Concept = toCopy.Concept == null ? null : (MCode) Activator.CreateInstance(toCopy.Concept.GetType(), toCopy.Concept);
		}

#endregion

#region Public Properties

		[JsonProperty(PropertyName = "thesaurus")]
		public MCode Thesaurus { get; set; }
		
		[JsonProperty(PropertyName = "concept")]
		public MCode Concept { get; set; }
#endregion

#region Public Methods

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

#endregion

#region Private Methods
		private void InitializeSpecificFields()
		{
		}

#endregion

	}
}
