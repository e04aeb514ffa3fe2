/*
 * Search criteria that add three string fields, for code, label and description, to the
 * MSearchCriteria base, each serialized under its own JSON name.
 */
using System;
using System.Net.Sockets;

using TorroVan.JsonAttributes;
using TorroVan.LowLevel;

using Newtonsoft.Json;

namespace TorroVan.Messages
{
	[Serializable]
	public partial class MXServiceApplicationSearchCriteria : MSearchCriteria
	{
		[JsonProperty(PropertyName="codeContaining")]
		public string CodeContaining;

		[JsonProperty(PropertyName="labelContaining")]
		public string LabelContaining;

		[JsonProperty(PropertyName="descriptionContaining")]
		public string DescriptionContaining;


		public MXServiceApplicationSearchCriteria () : base()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Copies the three strings after the base copy and skips the initialization hook, which
		/// Initialize runs after base.Initialize.
		/// </summary>
		public MXServiceApplicationSearchCriteria (MXServiceApplicationSearchCriteria toCopy) : base (toCopy)
		{
			this.CodeContaining = toCopy.CodeContaining;
			this.LabelContaining = toCopy.LabelContaining;
			this.DescriptionContaining = toCopy.DescriptionContaining;

			// Ignore initialization hook, which should not be called in the copy constructor.
		}

		public override void Initialize ()
		{
			base.Initialize();

			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields ()
		{
		}
	}
}
