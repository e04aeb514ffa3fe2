using System;
using System.Net.Sockets;

using TorroVan.JsonAttributes;
using TorroVan.LowLevel;

using Newtonsoft.Json;

namespace TorroVan.Messages
{
	[Serializable]
	public class MXSAVersionUpdateData : MXSAVersionData
	{
		/// <summary>
		/// This runs the field hook, whereas the copy constructor skips it.
		/// </summary>
		public MXSAVersionUpdateData () : base()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// This adds no fields, so copying is left entirely to the base copy constructor.
		/// </summary>
		public MXSAVersionUpdateData (MXSAVersionUpdateData toCopy) : base (toCopy)
		{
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
