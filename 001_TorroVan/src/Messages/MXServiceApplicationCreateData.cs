/*
 * Creation payload that extends the update data with a code serialized as "code".
 */
using System;
using System.Net.Sockets;

using TorroVan.JsonAttributes;
using TorroVan.LowLevel;

using Newtonsoft.Json;

namespace TorroVan.Messages
{
	[Serializable]
	public class MXServiceApplicationCreateData : MXServiceApplicationUpdateData
	{
		[JsonProperty(PropertyName="code")]
		public MCode Code;


		public MXServiceApplicationCreateData () : base()
		{
			this.InitializeSpecificFields();
		}

		public MXServiceApplicationCreateData (MXServiceApplicationCreateData toCopy) : base (toCopy)
		{
			// The code is rebuilt by the constructor of its runtime type that takes the source
			// code, so a subclass instance stays that subclass; a null code stays null.
			this.Code = toCopy.Code == null ? null : (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);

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
