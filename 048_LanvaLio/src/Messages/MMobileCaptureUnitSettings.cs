/*
 * Describes one unit settings record for mobile capture: a label, optional validity and reminder
 * delays counted in days, a deleted flag and a list of per-language presentation entries. Every
 * scalar field is nullable, so a message can leave any of them out. Nothing in this class assigns
 * a default.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MMobileCaptureUnitSettings
	/// </summary>
    [Serializable]
    public class MMobileCaptureUnitSettings: IMessage
    {

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MMobileCaptureUnitSettings() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MMobileCaptureUnitSettings(MMobileCaptureUnitSettings toCopy)
		{
			Id = toCopy.Id;
			Label = toCopy.Label;
			ValidityInDays = toCopy.ValidityInDays;
			ReminderDelayInDays = toCopy.ReminderDelayInDays;
			IsDeleted = toCopy.IsDeleted;
			// The copy gets a new list holding the same entry objects. Changes to the list stay
			// separate, but changes to an entry are seen by both. The source list must not be
			// null, because the List constructor throws on null.
			PresentationSettings = new List<MMobileCaptureUnitPresentationSettings>(toCopy.PresentationSettings);
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// id
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		public long? Id { get; set; }

		/// <summary>
		/// label
		/// </summary>
		[JsonProperty(PropertyName = "label")]
		public string Label { get; set; }

		/// <summary>
		/// validityInDays
		/// </summary>
		[JsonProperty(PropertyName = "validityInDays")]
		public int? ValidityInDays { get; set; }

		/// <summary>
		/// reminderDelayInDays
		/// </summary>
		[JsonProperty(PropertyName = "reminderDelayInDays")]
		public int? ReminderDelayInDays { get; set; }

		/// <summary>
		/// isDeleted
		/// </summary>
		[JsonProperty(PropertyName = "isDeleted")]
		public bool? IsDeleted { get; set; }

		/// <summary>
		/// presentationSettings List
		/// </summary>
		[JsonProperty(PropertyName = "presentationSettings")]
		public IList<MMobileCaptureUnitPresentationSettings> PresentationSettings { get; set; } = new List<MMobileCaptureUnitPresentationSettings>();
		#endregion Properties

		#region Initialize

		/// <summary>
		/// Initialize message
		/// </summary>
		public virtual void Initialize()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// This method is empty, so ValidityInDays and ReminderDelayInDays start as null, not 0.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		#endregion Initialize
	}
}
