using System;
using System.Net.Sockets;

using TorroVan.JsonAttributes;
using TorroVan.LowLevel;

using Newtonsoft.Json;

namespace TorroVan.Messages
{
	[Serializable]
	public class MXServiceApplicationInfo : MXServiceApplicationData
	{
		[JsonProperty(PropertyName="code")]
		public MCode Code;

		/**
		  * Payload status
		  */
		[JsonProperty(PropertyName="state")]
		public MState State;

    /**
     * Gets creation Date
     */
    [JsonProperty(PropertyName="creationDate")]
    public DateTime CreationDate;

    /**
     * Last original master data download date
     */
    [JsonProperty(PropertyName="originalMasterDataLastUpdateDate")]
    public DateTime? OriginalMasterDataLastUpdateDate;

    /**
     * Last compiled master data download date.
     */
    [JsonProperty(PropertyName="compiledMasterDataLastUpdateDate")]
    public DateTime? CompiledMasterDataLastUpdateDate;

    /**
     * Last update of service application version, file like or versions
     */
    [JsonProperty(PropertyName="versionLastUpdateDate")]
    public DateTime? VersionLastUpdateDate;


		/// <summary>
		/// Each of the nullable dates stays null until it is set.
		/// </summary>
		public MXServiceApplicationInfo () : base()
		{
			this.InitializeSpecificFields();
		}

		public MXServiceApplicationInfo (MXServiceApplicationInfo toCopy) : base (toCopy)
		{
			// Code and State are cloned through their runtime types' copy constructors. A null
			// source stays null.
			this.Code = toCopy.Code == null ? null : (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
			this.State = toCopy.State == null ? null : (MState) Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
			// The dates are value types, so plain assignment copies them. The nullable dates keep
			// null when unset.
			this.CreationDate = toCopy.CreationDate;
			this.OriginalMasterDataLastUpdateDate = toCopy.OriginalMasterDataLastUpdateDate;
			this.CompiledMasterDataLastUpdateDate = toCopy.CompiledMasterDataLastUpdateDate;
			this.VersionLastUpdateDate = toCopy.VersionLastUpdateDate;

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
