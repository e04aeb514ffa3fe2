/*
 * Plugin configuration message that adds one JSON field, tsaServer, to MPluginConfiguration.
 * Copying lets the base copy its own fields first, then shares the string reference. Initialize
 * runs the base reset before this class's own hook.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDSSESIGPluginConfiguration : MPluginConfiguration
	{
		#region Declaration

			[JsonProperty(PropertyName = "tsaServer")]
			public string TsaServer;

		#endregion
		#region Constructors

			public MDSSESIGPluginConfiguration()
			{
				InitializeSpecificFields();
			}

			public MDSSESIGPluginConfiguration(MDSSESIGPluginConfiguration toCopy) : base(toCopy)
			{
				TsaServer = toCopy.TsaServer;
			}

		#endregion
		#region IMessage Members

			public override void Initialize()
			{
				base.Initialize();
				InitializeSpecificFields();
			}

		#endregion
		private void InitializeSpecificFields()
		{

		}
	}
}
