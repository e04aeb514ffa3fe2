using System;
using Newtonsoft.Json;
using LanvaLio;
using LanvaLio.Messages;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message class to convert to JSON when creating rendition settings
	/// </summary>
	[Serializable]
	public class MRenditionSettingsCreateData : MRenditionSettingsData
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MRenditionSettingsCreateData" /> class.
		/// </summary>
		public MRenditionSettingsCreateData()
		{
			// The base constructor has already set Mode to Add.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MRenditionSettingsCreateData" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MRenditionSettingsCreateData(MRenditionSettingsCreateData toCopy)
        :base(toCopy)
		{
			// The settings fields come from base(toCopy). Code becomes a new instance of its
			// runtime type, and a null value stays null.
			Code = toCopy.Code == null ? null : (MCode) Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code });
		}

        /// <summary>
        /// The code used to create the rendition setting
        /// </summary>
        [JsonProperty(PropertyName="code")]
        public MCode Code { get; set; }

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
			// The base reset sets Mode to Add. Code keeps its value.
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
