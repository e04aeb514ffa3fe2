/*
 * Holds the definition of a thesaurus link type: a code, a state enum, a kind enum, and labels and
 * descriptions for both the forward and the inverse direction. A new instance has a null Code, the
 * zero value of both enums and four empty lists. The copy constructor copies the enums by value
 * and rebuilds the code through its runtime type. It gives the copy new lists that still hold the
 * source's element objects.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Type of a thesaurus link
    /// </summary>
    [Serializable]
    public class MThesaurusLinkType : IMessage
    {
        /// <summary>
        /// Code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary>
        /// State
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public EThesaurusLinkTypeState State { get; set; }

        /// <summary>
        /// Kind
        /// </summary>
        [JsonProperty(PropertyName = "kind")]
        public EThesaurusLinkTypeKind Kind { get; set; }

        /// <summary>
        /// Labels
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

        /// <summary>
        /// Inverse labels
        /// </summary>
        [JsonProperty(PropertyName = "inverseLabels")]
        public IList<MLocalizedLabel> InverseLabels { get; set; } = new List<MLocalizedLabel>();

        /// <summary>
        /// Descriptions
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

        /// <summary>
        /// Inverse descriptions
        /// </summary>
        [JsonProperty(PropertyName = "inverseDescriptions")]
        public IList<MLocalizedDescription> InverseDescriptions { get; set; } = new List<MLocalizedDescription>();

        public MThesaurusLinkType() 
		{
			InitializeSpecificFields();
		}

        public MThesaurusLinkType(MThesaurusLinkType toCopy) 
		{
			// Activator calls the one-argument constructor of Code's runtime type and throws if
			// that type has none that accepts the original. A null code is kept as null.
			Code = toCopy.Code != null
				? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code)
				: null;
			
			State = toCopy.State;
			
			Kind = toCopy.Kind;
			
			// Like the three lists below, this throws ArgumentNullException if the matching source
			// list was set to null.
			Labels = new List<MLocalizedLabel>(toCopy.Labels);
			
			InverseLabels = new List<MLocalizedLabel>(toCopy.InverseLabels);
			
			Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
			
			InverseDescriptions = new List<MLocalizedDescription>(toCopy.InverseDescriptions);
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
