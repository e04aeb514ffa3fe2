/*
 * Holds the settings for an Oracle Text full-text setup, added to the shared
 * MFullTextConfiguration fields and serialized to JSON under camel-case names. The default
 * constructor and Initialize both finish by applying the same defaults, so a reset object matches
 * a new one. The copy constructor instead takes every value from the source and applies no
 * defaults.
 */
using LanvaLio.Enums;
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MFullTextOracleTextConfiguration : MFullTextConfiguration
	{
		#region Constructors

		public MFullTextOracleTextConfiguration() : base()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MFullTextOracleTextConfiguration(MFullTextOracleTextConfiguration toCopy) : base(toCopy)
		{
			this.UseSimplifiedSyntax = toCopy.UseSimplifiedSyntax;
			this.UseKnowledgeBase = toCopy.UseKnowledgeBase;
			this.TableTableSpace = toCopy.TableTableSpace;
			this.IndexTableSpace = toCopy.IndexTableSpace;
			this.SynchronizeMemory = toCopy.SynchronizeMemory;
		}
		#endregion


		#region Public properties

		[JsonProperty(PropertyName = "useSimplifiedSyntax")]
		public bool UseSimplifiedSyntax { get; set; }

		[JsonProperty(PropertyName = "useKnowledgeBase")]
		public bool UseKnowledgeBase { get; set; }

		[JsonProperty(PropertyName = "tableTableSpace")]
		public string TableTableSpace { get; set; }

		[JsonProperty(PropertyName = "indexTableSpace")]
		public string IndexTableSpace { get; set; }

		[JsonProperty(PropertyName = "synchronizeMemory")]
		public string SynchronizeMemory { get; set; }

		#endregion


		#region Initializations

		public override void Initialize()
		{
			base.Initialize();
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			this.UseSimplifiedSyntax = false;
			this.UseKnowledgeBase = false;
			// The memory size is stored as a string, so "2M" is kept as that exact text. Nothing
			// in this class parses the value or checks its range.
			this.SynchronizeMemory = "2M";
		}
		#endregion
	}
}
