/*
 * Heads the retention definition message chain, holding localized labels, localized descriptions
 * and an ERetentionDefinitionAction. A new instance starts with empty lists and Action set to
 * PermittedDeletion.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MRetentionDefinitionUpdateData
    /// </summary>
    [Serializable]
    public class MRetentionDefinitionUpdateData : IMessage
    {
        #region Constructors and Destructors
        public MRetentionDefinitionUpdateData() : base()
        {
			InitializeSpecificFields();
        }

		public MRetentionDefinitionUpdateData(MRetentionDefinitionUpdateData toCopy) : base()
        {
			// The lists are new but hold the same label and description objects as the source, so
			// a change to one element shows in both. A null source list makes the List constructor
			// throw ArgumentNullException.
			Labels = new List<MLocalizedLabel>(toCopy.Labels);
			Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
			Action = toCopy.Action;
        }

		/// <summary>
		/// Only Action is reset, to PermittedDeletion. Labels and Descriptions keep their contents.
		/// </summary>
		public virtual void Initialize()
        {
			InitializeSpecificFields();
        }
		#endregion

		#region Fields
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

		[JsonProperty(PropertyName = "action")]
		public ERetentionDefinitionAction Action { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
			Action = ERetentionDefinitionAction.PermittedDeletion;
        }
        #endregion
	}
}
