/*
 * Describes a plugin by code, state, localized labels and descriptions, and a configuration typed
 * as the abstract MPluginConfiguration. The copy constructor gives the copy its own lists and
 * clones each non-null object member through its runtime type.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]
	/// <summary>Repräsentation eines Plugins.
    /// 
    /// </summary>
    public class MPluginInfo : IMessage
	{
		public MPluginInfo()
		{
			InitializeSpecificFields();
		}
		public MPluginInfo(MPluginInfo toCopy)
		{
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
            Labels = new List<MLocalizedString>(toCopy.Labels);
            Descriptions = new List<MLocalizedString>(toCopy.Descriptions);
            // Activator picks the concrete subclass's constructor that takes the source, so an
            // MOpenAIPluginConfiguration config comes back with Url, Apikey and Model copied; a
            // subclass without such a constructor makes this throw MissingMethodException.
            Config = toCopy.Config != null ? (MPluginConfiguration)Activator.CreateInstance(toCopy.Config.GetType(), toCopy.Config) : null;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		[JsonProperty(PropertyName = "code")]
		public MCode Code;

		[JsonProperty(PropertyName = "state")]
		public MState State;

		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedString> Labels = new List<MLocalizedString>();

		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedString> Descriptions = new List<MLocalizedString>();

		[JsonProperty(PropertyName = "config")]
		public MPluginConfiguration Config;
	}
}
