using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Thesaurus link logging info
    /// </summary>
    [Serializable]
	public class MThesaurusLinkLogInfo : IMessage
	{
		/// <summary>
        /// Type
        /// </summary>
        [JsonProperty(PropertyName = "type")]
		public string Type { get; set; }

		/// <summary>
        /// Referenced code
        /// </summary>
        [JsonProperty(PropertyName = "referencedCode")]
		public string ReferencedCode { get; set; }

		/// <summary>
        /// Referenced labels
        /// </summary>
        [JsonProperty(PropertyName = "referencedLabels")]
        public IList<MLocalizedDescription> ReferencedLabels { get; set; } = new List<MLocalizedDescription>();

		/// <summary>
        /// True if referenced concept is the target, false for the source
        /// </summary>
        [JsonProperty(PropertyName = "from")]
		public bool From {get; set;}
		
		public MThesaurusLinkLogInfo() 
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor: the strings and the flag are copied as they are; ReferencedLabels
		/// becomes a new list sharing the same label objects. A null list in toCopy throws.
		/// </summary>
		public MThesaurusLinkLogInfo(MThesaurusLinkLogInfo toCopy) 
		{
			Type = toCopy.Type;
			
			ReferencedCode = toCopy.ReferencedCode;
			
			ReferencedLabels = new List<MLocalizedDescription>(toCopy.ReferencedLabels);
			
			From = toCopy.From;
		}
		
		/// <summary>
		/// Has nothing to reset; every property keeps its value.
		/// </summary>
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
