using System;
using Newtonsoft.Json;
using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Wrapperobject to transmit / return a rights value
	/// </summary>
	[Serializable]
	public class MPermission : IMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MPermission" /> class.
		/// </summary>
		public MPermission()
		{
			// A new instance starts with Value set to Unspecified.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MPermission" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MPermission(MPermission toCopy)
		{
			// Value is an enum, so it is copied by value.
			Value = toCopy.Value;
		}

        /// <summary>
        /// Permission value
        /// </summary>
        [JsonProperty(PropertyName="value")]
        public EPermissionMode Value { get; set; }

        #region private value properties
        #endregion private value properties

	    #region inner classes
	    #endregion inner classes

        #region IMessage Members

        /// <summary>
        /// Reset the instance to standard values
        /// </summary>
        public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Which fields must be set to default values?
		/// </summary>
		private void InitializeSpecificFields()
		{
			// Initialize puts Value back to Unspecified.
			Value = EPermissionMode.Unspecified;
		}

		#endregion IMessage Members

	}
}
