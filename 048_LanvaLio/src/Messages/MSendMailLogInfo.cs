/*
 * Extends MLoggingDetail with an MTextMail and a send mode string. Copying and resetting run
 * through the base first.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MSendMailLogInfo
    /// </summary>
    [Serializable]
    public class MSendMailLogInfo : MLoggingDetail
    {
        #region Constructors and Destructors
        public MSendMailLogInfo() : base()
        {
			InitializeSpecificFields();
        }

		public MSendMailLogInfo(MSendMailLogInfo toCopy) : base(toCopy)
        {
			// The base copy runs first. Email is cloned through its runtime type's copy
			// constructor, so the copy gets its own MTextMail object, and a null Email stays null.
			Email = toCopy.Email == null ? null : (MTextMail)Activator.CreateInstance(toCopy.Email.GetType(), toCopy.Email);
			SendMode = toCopy.SendMode;
        }

		#region Interfaces Implementations
		public override void Initialize()
        {
			base.Initialize();
			InitializeSpecificFields();
        }
		#endregion
		#endregion

		#region Fields
		/// <summary>
		/// Email
		/// </summary>
		[JsonProperty(PropertyName = "email")]
		public MTextMail Email { get; set; }

		/// <summary>
		/// Send mode
		/// </summary>
		[JsonProperty(PropertyName = "sendMode")]
		public string SendMode { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
