/*
 * Bundles what is needed to create a database: a code, a dialect, connection settings, a schema,
 * and per-language label and description entries. MDatabaseFullInfo derives from this class, adds
 * a state, and reuses this copy constructor through base(toCopy).
 */
using System;
using LanvaLio.Enums;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDatabaseCreateData : IMessage
	{
		[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }

		[JsonProperty(PropertyName = "dialect")]
		public EDatabaseDialect Dialect { get; set; }

		[JsonProperty(PropertyName = "connectionUrl")]
		public string ConnectionUrl { get; set; }

		[JsonProperty(PropertyName = "driverName")]
		public string DriverName { get; set; }

		[JsonProperty(PropertyName = "username")]
		public string Username { get; set; }

		[JsonProperty(PropertyName = "password")]
		public string Password { get; set; }

		[JsonProperty(PropertyName = "schema")]
		public string Schema { get; set; }

		[JsonProperty(PropertyName = "localizedInfos")]
		public IList<MDatabaseLocalizedInfo> LocalizedInfos { get; set; } = new List<MDatabaseLocalizedInfo>();

		public MDatabaseCreateData()
		{
			InitializeSpecificFields();
		}

		public MDatabaseCreateData(MDatabaseCreateData toCopy)
		{
			// Clones the code through its runtime type's copy constructor, so the copy keeps the
			// subtype. A null code is kept as null.
			Code = toCopy.Code == null ? null : (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
			Dialect = toCopy.Dialect;
			ConnectionUrl = toCopy.ConnectionUrl;
			DriverName = toCopy.DriverName;
			Username = toCopy.Username;
			Password = toCopy.Password;
			Schema = toCopy.Schema;
			// Builds a new list, but its MDatabaseLocalizedInfo entries are the same objects as in
			// the source, so editing an entry affects both.
			LocalizedInfos = new List<MDatabaseLocalizedInfo>(toCopy.LocalizedInfos);
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
