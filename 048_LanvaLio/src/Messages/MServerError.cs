/*
 * Carries a server error as an EServerErrorNature, a message string and a details string, with no
 * defaults of its own.
 */
using System;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MServerError
    /// </summary>
    [Serializable]
    public class MServerError : IMessage
    {
        #region Constructors and Destructors
        public MServerError() : base()
        {
			InitializeSpecificFields();
        }

		/// <summary>
		/// Nature is an enum and the other two members are immutable strings, so plain assignment
		/// makes a full copy.
		/// </summary>
		public MServerError(MServerError toCopy) : base()
        {
			Nature = toCopy.Nature;
			Message = toCopy.Message;
			Details = toCopy.Details;
        }

		public virtual void Initialize()
        {
			InitializeSpecificFields();
        }
		#endregion

		#region Fields
		[JsonProperty(PropertyName = "nature")]
		public EServerErrorNature Nature { get; set; }

		[JsonProperty(PropertyName = "message")]
		public string Message { get; set; }

		[JsonProperty(PropertyName = "details")]
		public string Details { get; set; }
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
