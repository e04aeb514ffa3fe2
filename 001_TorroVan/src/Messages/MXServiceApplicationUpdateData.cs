/*
 * Update payload that adds no fields of its own; its constructors and Initialize chain to the base
 * and to an empty hook.
 */
using System;
using System.Net.Sockets;

using TorroVan.JsonAttributes;
using TorroVan.LowLevel;

using Newtonsoft.Json;

namespace TorroVan.Messages
{
	[Serializable]
	public class MXServiceApplicationUpdateData : MXServiceApplicationData
	{
		public MXServiceApplicationUpdateData () : base()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Copies nothing itself, since all of its state lives in the base class.
		/// </summary>
		public MXServiceApplicationUpdateData (MXServiceApplicationUpdateData toCopy) : base (toCopy)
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
