/*
 * Common base for the mail import sources, adding a nullable port and a user name to
 * MImportDataSource. Its InitializeSpecificFields is empty, so this level sets no default, and the
 * copy constructor copies both values after the base copy.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportMailDataSource : MImportDataSource
	{
#region Constructors

		public MImportMailDataSource() : base()
		{
			InitializeSpecificFields();
		}

		public MImportMailDataSource(MImportMailDataSource toCopy) : base(toCopy)
		{
			Port = toCopy.Port;
			User = toCopy.User;
		}

#endregion

#region Public Properties

		[JsonProperty(PropertyName = "port")]
		public int? Port { get; set; }
		
		[JsonProperty(PropertyName = "user")]
		public string User { get; set; }
#endregion

#region Public Methods

		public override void Initialize()
		{
			base.Initialize ();
			InitializeSpecificFields();
		}

#endregion

#region Private Methods
		private void InitializeSpecificFields()
		{
		}

#endregion

	}
}
