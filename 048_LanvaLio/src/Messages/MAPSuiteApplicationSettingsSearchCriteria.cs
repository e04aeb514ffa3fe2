using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvaLio.Messages
{
	/// <summary>
	/// BRAROZO OpenEntry Application base query criteria message.
	/// </summary>
	[Serializable]
	public class MAPSuiteApplicationSettingsSearchCriteria : MSearchCriteria
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MAPSuiteApplicationSettingsSearchCriteria()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MAPSuiteApplicationSettingsSearchCriteria(MAPSuiteApplicationSettingsSearchCriteria toCopy)
			: base(toCopy)
		{
		}
		
		/// <summary>
		/// Resets the message content.
		/// </summary>
		public override void Initialize()
		{
			// The base reset runs first; this class adds no fields of its own.
			base.Initialize();

			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
