/*
 * Abstract base for import data sources. It holds a source type and, for JSON, a discriminator
 * that names the concrete class. The JsonConverter attribute passes JsonSubtypes "sdstype" as that
 * property name, and SdsType supplies the value.
 */
using LanvaLio.Enums;
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	[Serializable]
	[JsonConverter(typeof(JsonSubtypes), "sdstype")]
	public abstract class MImportDataSource : IMessage
	{
		#region Public properties

		[JsonProperty(PropertyName = "sdstype")]
		public string SdsType
		{
			get
			{
				// The value is computed from GetType().Name, so an instance of a subclass named MX
				// writes "MX", and renaming a subclass changes the JSON it produces.
				return this.GetType().Name;
			}
		}

		[JsonProperty(PropertyName = "type")]
		public EImportDataSourceType Type { get; set; }
		#endregion


		#region Constructors

		public MImportDataSource()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MImportDataSource(MImportDataSource toCopy)
		{
			this.Type = toCopy.Type;
		}
		#endregion


		#region Initializations

		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
		#endregion
	}
}
