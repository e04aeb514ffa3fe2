/*
 * Adds a code, a supervisor and a creation date to MDelegationData. After the base copy
 * constructor runs, the two MCode fields are cloned and the date is copied by value.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDelegationInfo : MDelegationData
	{
		#region Declaration

			[JsonProperty(PropertyName = "code")]
			public MCode Code;

			[JsonProperty(PropertyName = "supervisor")]
			public MCode Supervisor;

			/// <summary>
			/// This is a non-nullable DateTime, so an instance that never sets it carries
			/// DateTime.MinValue rather than no value.
			/// </summary>
			[JsonProperty(PropertyName = "creationDate")]

			public DateTime CreationDate;

		#endregion
		#region Constructors

			public MDelegationInfo()
			{
				InitializeSpecificFields();
			}

			public MDelegationInfo(MDelegationInfo toCopy) : base(toCopy)
			{

				// Cloning by runtime type keeps any MCode subclass intact; a null code stays null.
				Code = toCopy.Code != null ? (MCode)System.Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;

				Supervisor = toCopy.Supervisor != null ? (MCode)System.Activator.CreateInstance(toCopy.Supervisor.GetType(), toCopy.Supervisor) : null;

				CreationDate = toCopy.CreationDate;
			}

		#endregion
		#region IMessage Members

			public override void Initialize()
			{
				base.Initialize();
				InitializeSpecificFields();
			}

		#endregion
		private void InitializeSpecificFields()
		{

		}
	}
}
