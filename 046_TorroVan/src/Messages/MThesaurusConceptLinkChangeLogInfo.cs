using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	/// <summary>
	/// Thesaurus Concept link change logging message
	/// </summary>
	[System.Serializable]
	public class MThesaurusConceptLinkChangeLogInfo : IMessage
	{

		/// <summary>
		/// CreatedLinks
		/// Relations créées
		/// </summary>
		[JsonProperty(PropertyName = "createdLinks")]
		public IList<MThesaurusLinkLogInfo> CreatedLinks = new List<MThesaurusLinkLogInfo>();

		/// <summary>
		/// DeletedLinks
		/// Relations supprimées
		/// </summary>
		[JsonProperty(PropertyName = "deletedLinks")]
		public IList<MThesaurusLinkLogInfo> DeletedLinks = new List<MThesaurusLinkLogInfo>();


		/// <summary>
		/// Default Constructor
		/// </summary>
		public MThesaurusConceptLinkChangeLogInfo()
		{
			// Both lists start empty rather than null, so callers can add to them straight away.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="toCopy">Message to copy</param>
		public MThesaurusConceptLinkChangeLogInfo(MThesaurusConceptLinkChangeLogInfo toCopy)
		{
			// Two new containers that share the link elements with the source. A null list in the
			// source throws ArgumentNullException.
			CreatedLinks = new List<MThesaurusLinkLogInfo>(toCopy.CreatedLinks);
			DeletedLinks = new List<MThesaurusLinkLogInfo>(toCopy.DeletedLinks);
		}

		/// <summary>
		/// Initialize the message
		/// </summary>
		public virtual void Initialize()
		{
			// Nothing is reset here, and links already added stay in place.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initialize the specific fields of message MThesaurusConceptLinkChangeLogInfo
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
