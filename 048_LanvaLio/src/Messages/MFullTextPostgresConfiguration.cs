/*
 * Carries the PostgreSQL full-text settings, the table and index tablespace names, beside the
 * shared MFullTextConfiguration fields. Its InitializeSpecificFields sets nothing, so both names
 * start null after construction or Initialize. The copy constructor copies both strings after the
 * base copy.
 */
using LanvaLio.Enums;
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MFullTextPostgresConfiguration : MFullTextConfiguration
	{
		#region Constructors

		public MFullTextPostgresConfiguration() : base()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MFullTextPostgresConfiguration(MFullTextPostgresConfiguration toCopy) : base(toCopy)
		{
			// Strings are immutable, so copying the references gives the copy its own values.
			this.TableTableSpace = toCopy.TableTableSpace;
			this.IndexTableSpace = toCopy.IndexTableSpace;
		}
		#endregion


		#region Public properties

		[JsonProperty(PropertyName = "tableTableSpace")]
		public string TableTableSpace { get; set; }

		[JsonProperty(PropertyName = "indexTableSpace")]
		public string IndexTableSpace { get; set; }
		#endregion


		#region Initializations

		public override void Initialize()
		{
			base.Initialize();
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
		#endregion
	}
}
