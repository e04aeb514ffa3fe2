using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message representing a single BRAROZO OpenEntry Application object.
	/// </summary>
	[Serializable]
	public class MAPSuiteApplicationSettings : MAPSuiteApplicationSettingsData
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MAPSuiteApplicationSettings()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MAPSuiteApplicationSettings(MAPSuiteApplicationSettings toCopy)
			: base(toCopy)
		{
			// Activator calls the copy constructor of the runtime type, so a subclass of MCode is
			// copied as that subclass. The call fails if that type has no constructor taking its
			// own instance.
			Code = (toCopy.Code == null) ? null : (MCode)Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code });
		}
		
		/// <summary>
		/// Unique application code
		/// </summary>
		[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }

		/// <summary>
		/// Resets the message content.
		/// </summary>
		public override void Initialize()
		{
			// The base reset restores UseOptimizedUI and both invoice limits; Code is left as it
			// is.
			base.Initialize();

			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
