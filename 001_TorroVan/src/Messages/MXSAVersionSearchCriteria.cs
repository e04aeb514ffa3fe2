/*
 * Search criteria that add a nullable boolean and a string to the MSearchCriteria base, serialized
 * under the JSON names "current" and "name".
 */
using System;
using System.Net.Sockets;

using TorroVan.JsonAttributes;
using TorroVan.LowLevel;

using Newtonsoft.Json;

namespace TorroVan.Messages
{
	[Serializable]
	public partial class MXSAVersionSearchCriteria : MSearchCriteria
	{
		[JsonProperty(PropertyName="current")]
		public bool? Current;

		[JsonProperty(PropertyName="name")]
		public string Name;


		public MXSAVersionSearchCriteria () : base()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Copies both fields after the base copy and does not run the initialization hook, which
		/// Initialize runs after base.Initialize.
		/// </summary>
		public MXSAVersionSearchCriteria (MXSAVersionSearchCriteria toCopy) : base (toCopy)
		{
			this.Current = toCopy.Current;
			this.Name = toCopy.Name;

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
