/*
 * Describes a CSV import format: the separator, the text encoding name, and whether column names
 * are included. Both the constructor and Initialize apply the defaults after the base step. The
 * copy constructor takes all three values from the source instead.
 */
using LanvaLio.Enums;
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;
using System.Text;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportCSVFormat : MImportFormat
	{
		#region Public properties

		[JsonProperty(PropertyName = "separator")]
		public ECSVSeparator Separator { get; set; }

		[JsonProperty(PropertyName = "encoding")]
		public string Encoding { get; set; }

		[JsonProperty(PropertyName = "containsColumnName")]
		public bool ContainsColumnName { get; set; }
		#endregion


		#region Constructors

		public MImportCSVFormat() : base()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MImportCSVFormat(MImportCSVFormat toCopy) : base(toCopy)
		{
			this.Separator = toCopy.Separator;
			this.Encoding = toCopy.Encoding;
			this.ContainsColumnName = toCopy.ContainsColumnName;
		}
		#endregion


		#region Initializations

		public override void Initialize()
		{
			base.Initialize();
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			// The encoding is stored as a name string. Nothing in this class checks that it names
			// a known encoding.
			this.Encoding = "ISO-8859-15";
			this.ContainsColumnName = false;
		}
		#endregion
	}
}
