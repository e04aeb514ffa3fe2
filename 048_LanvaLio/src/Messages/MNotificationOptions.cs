/*
 * Holds five boolean notification flags named for openings, updates, moves, creations and
 * deletions. They are plain bools, so a JSON message that omits one leaves it false. Both the
 * constructor and Initialize set all five to false, and MNotificationCreateData and
 * MNotificationInfo inherit that reset.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MNotificationOptions
	/// </summary>
    [Serializable]
    public class MNotificationOptions: IMessage
    {

		#region Initialize

		/// <summary>
		/// Initialize message
		/// </summary>
		public virtual void Initialize()
		{
            // The overrides shown in this document call this method first, so calling Initialize
            // on any class in the chain clears all five flags.
            InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			NotifyOpenings = false;
			NotifyUpdates = false;
			NotifyMoves = false;
			NotifyCreations = false;
			NotifyDeletions = false;
		}

		#endregion Initialize
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MNotificationOptions() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MNotificationOptions(MNotificationOptions toCopy)
		{
			// The copy constructor does not call InitializeSpecificFields; each flag is taken
			// straight from the source.
			NotifyOpenings = toCopy.NotifyOpenings;
			NotifyUpdates = toCopy.NotifyUpdates;
			NotifyMoves = toCopy.NotifyMoves;
			NotifyCreations = toCopy.NotifyCreations;
			NotifyDeletions = toCopy.NotifyDeletions;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// notifyOpenings
		/// </summary>
		[JsonProperty(PropertyName = "notifyOpenings")]
		public bool NotifyOpenings { get; set; }

		/// <summary>
		/// notifyUpdates
		/// </summary>
		[JsonProperty(PropertyName = "notifyUpdates")]
		public bool NotifyUpdates { get; set; }

		/// <summary>
		/// notifyMoves
		/// </summary>
		[JsonProperty(PropertyName = "notifyMoves")]
		public bool NotifyMoves { get; set; }

		/// <summary>
		/// notifyCreations
		/// </summary>
		[JsonProperty(PropertyName = "notifyCreations")]
		public bool NotifyCreations { get; set; }

		/// <summary>
		/// notifyDeletions
		/// </summary>
		[JsonProperty(PropertyName = "notifyDeletions")]
		public bool NotifyDeletions { get; set; }
		#endregion Properties
	}
}
