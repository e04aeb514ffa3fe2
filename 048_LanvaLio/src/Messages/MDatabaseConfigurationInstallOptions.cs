/*
 * Groups the inputs for a database install: SaPassword, an install mode, three pairs of tablespace
 * names and a script name. Each pair is a base name plus an Index name. Every value is a string or
 * an enum, copied one-to-one by the copy constructor, and Initialize sets nothing.
 */
using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MDatabaseConfigurationInstallOptions : IMessage
	{
		[JsonProperty(PropertyName = "saPassword")]
		public string SaPassword { get; set; }

		/// <summary>
		/// The constructors and Initialize leave this at default(EDatabaseInstallMode). The JSON
		/// payload or the caller must set it to choose another mode.
		/// </summary>
		[JsonProperty(PropertyName = "mode")]
		public EDatabaseInstallMode Mode { get; set; }

		[JsonProperty(PropertyName = "admTableSpaceName")]
		public string AdmTableSpaceName { get; set; }

		[JsonProperty(PropertyName = "admIndexTableSpaceName")]
		public string AdmIndexTableSpaceName { get; set; }

		[JsonProperty(PropertyName = "objTableSpaceName")]
		public string ObjTableSpaceName { get; set; }

		[JsonProperty(PropertyName = "objIndexTableSpaceName")]
		public string ObjIndexTableSpaceName { get; set; }

		[JsonProperty(PropertyName = "logTableSpaceName")]
		public string LogTableSpaceName { get; set; }

		[JsonProperty(PropertyName = "logIndexTableSpaceName")]
		public string LogIndexTableSpaceName { get; set; }

		[JsonProperty(PropertyName = "installScriptName")]
		public string InstallScriptName { get; set; }

		public MDatabaseConfigurationInstallOptions()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Every field is a string or an enum, so plain assignment leaves the source and the copy
		/// sharing nothing mutable.
		/// </summary>
		public MDatabaseConfigurationInstallOptions(MDatabaseConfigurationInstallOptions toCopy)
		{
			SaPassword = toCopy.SaPassword;
			Mode = toCopy.Mode;
			AdmTableSpaceName = toCopy.AdmTableSpaceName;
			AdmIndexTableSpaceName = toCopy.AdmIndexTableSpaceName;
			ObjTableSpaceName = toCopy.ObjTableSpaceName;
			ObjIndexTableSpaceName = toCopy.ObjIndexTableSpaceName;
			LogTableSpaceName = toCopy.LogTableSpaceName;
			LogIndexTableSpaceName = toCopy.LogIndexTableSpaceName;
			InstallScriptName = toCopy.InstallScriptName;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
