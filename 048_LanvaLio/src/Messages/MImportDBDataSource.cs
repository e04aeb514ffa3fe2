/*
 * Holds the settings for importing from a database as a JSON message: dialect, driver, URL,
 * credentials, a read query, two update queries and a batch size. The default constructor and
 * Initialize both set BatchSize to 20 through InitializeSpecificFields, and Initialize resets the
 * base class's fields first. The copy constructor copies every property from the source, so the
 * copy keeps the source's batch size rather than the default.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportDBDataSource : MImportDataSource
	{
#region Constructors

		public MImportDBDataSource() : base()
		{
			InitializeSpecificFields();
		}

		public MImportDBDataSource(MImportDBDataSource toCopy) : base(toCopy)
		{
			Dialect = toCopy.Dialect;
			Driver = toCopy.Driver;
			Url = toCopy.Url;
			User = toCopy.User;
			Password = toCopy.Password;
			ReadQuery = toCopy.ReadQuery;
			UpdateOKQuery = toCopy.UpdateOKQuery;
			UpdateKOQuery = toCopy.UpdateKOQuery;
			BatchSize = toCopy.BatchSize;
		}

#endregion

#region Public Properties

		[JsonProperty(PropertyName = "dialect")]
		public EDatabaseDialect Dialect { get; set; }

		[JsonProperty(PropertyName = "driver")]
		public string Driver { get; set; }
		
		[JsonProperty(PropertyName = "url")]
		public string Url { get; set; }
		
		[JsonProperty(PropertyName = "user")]
		public string User { get; set; }
		
		[JsonProperty(PropertyName = "password")]
		public string Password { get; set; }
		
		[JsonProperty(PropertyName = "readQuery")]
		public string ReadQuery { get; set; }
		
		[JsonProperty(PropertyName = "updateOKQuery")]
		public string UpdateOKQuery { get; set; }
		
		[JsonProperty(PropertyName = "updateKOQuery")]
		public string UpdateKOQuery { get; set; }
		
		/// <summary>
		/// Newtonsoft.Json builds this object through the default constructor, so a payload without
		/// batchSize keeps 20, while an explicit null leaves it null.
		/// </summary>
		[JsonProperty(PropertyName = "batchSize")]
		public int? BatchSize { get; set; }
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
			BatchSize = 20;
		}

#endregion

	}
}
