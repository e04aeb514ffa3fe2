using System;
using Newtonsoft.Json;
using LanvaLio;
using LanvaLio.Enums;
using LanvaLio.Messages;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Holds detailed information about a pending indexing.
	/// </summary>
	[Serializable]
	public  class MPendingIndexingInfo : MPendingIndexingData
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MPendingIndexingInfo" /> class.
		/// </summary>
		public MPendingIndexingInfo()
		{
			// The base parameterless constructor has already run, so the base fields are set
			// before this line.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MPendingIndexingInfo" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MPendingIndexingInfo(MPendingIndexingInfo toCopy)
        :base(toCopy)
		{
			// The base copy constructor has already copied Object, Version, Rendition and
			// Priority. Only the fields of this class are copied here.
			Code = toCopy.Code == null ? null : (MCode) Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code });
			// MState must have a public constructor taking an MState, or CreateInstance throws.
			State = toCopy.State == null ? null : (MState) Activator.CreateInstance(toCopy.State.GetType(), new object[] { toCopy.State });
			// CreationDate is not nullable, so an unset value is DateTime.MinValue.
			CreationDate = toCopy.CreationDate;
			StartDate = toCopy.StartDate;
			ErrorDate = toCopy.ErrorDate;
			ErrorText = toCopy.ErrorText;
		}

        /// <summary>
        /// The internal pending indexing code
        /// </summary>
        [JsonProperty(PropertyName="code")]
        public MCode Code { get; set; }

        /// <summary>
        /// The current state of the indexing request
        /// </summary>
        [JsonProperty(PropertyName="state")]
        public MState State { get; set; }

        /// <summary>
        /// The date when the indexing request was created
        /// </summary>
        [JsonProperty(PropertyName="creationDate")]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// The date when the indexing request was started
        /// </summary>
        [JsonProperty(PropertyName="startDate")]
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Do not set property from client.
        /// The date when an error occured.
        /// </summary>
        [JsonProperty(PropertyName="errorDate")]
        public DateTime? ErrorDate { get; set; }

        /// <summary>
        /// Do not set property from client.
        /// The text describing the error.
        /// </summary>
        [JsonProperty(PropertyName="errorText")]
        public String ErrorText { get; set; }

        #region private value properties
        #endregion private value properties

	    #region inner classes
	    #endregion inner classes

        #region IMessage Members

        /// <summary>
        /// Reset the instance to standard values
        /// </summary>
        public override void Initialize()
		{
			// Base first, then this class. Neither level resets any field.
			base.Initialize();
			InitializeSpecificFields();
		}

		/// <summary>
		/// Which fields must be set to default values?
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		#endregion IMessage Members

	}
}
