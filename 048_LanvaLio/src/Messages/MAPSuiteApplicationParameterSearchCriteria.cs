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
	public class MAPSuiteApplicationParameterSearchCriteria : MSearchCriteria
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MAPSuiteApplicationParameterSearchCriteria()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MAPSuiteApplicationParameterSearchCriteria(MAPSuiteApplicationParameterSearchCriteria toCopy)
			: base(toCopy)
		{
		}
		
		/// <summary>
		/// Resets the message content.
		/// </summary>
		public override void Initialize()
		{
			// The base reset runs first, so any field this class later gives a default keeps that
			// value over the base one.
			base.Initialize();

			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
