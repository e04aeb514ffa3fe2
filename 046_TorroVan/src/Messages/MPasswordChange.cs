/*
 * Carries an old and a new password as two plain strings; neither has a default, so both start
 * null and Initialize leaves them unchanged.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]
	/// <summary>Repräsentiert die Daten zum ändern eines Benutzerpasswortes.</summary>
	public class MPasswordChange : IMessage
	{
		public MPasswordChange()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// Copies both string references; a null source throws NullReferenceException.
		/// </summary>
		public MPasswordChange(MPasswordChange toCopy)
		{
            OldPassword = toCopy.OldPassword;
            NewPassword = toCopy.NewPassword;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		[JsonProperty(PropertyName = "oldPassword")]
		public string OldPassword;

		[JsonProperty(PropertyName = "newPassword")]
		public string NewPassword;
	}
}
