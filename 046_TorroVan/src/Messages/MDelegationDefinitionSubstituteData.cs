/*
 * Message pairing a supervisor code with an operator code, written to JSON as "supervisor" and
 * "oper". It implements IMessage directly, so there is no base class to copy or initialize.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDelegationDefinitionSubstituteData : IMessage
	{
		#region Declaration

			[JsonProperty(PropertyName = "supervisor")]
			public MCode Supervisor;

			[JsonProperty(PropertyName = "oper")]
			public MCode Oper;

		#endregion
		#region Constructors

			public MDelegationDefinitionSubstituteData()
			{
				InitializeSpecificFields();
			}

			public MDelegationDefinitionSubstituteData(MDelegationDefinitionSubstituteData toCopy)
			{

				// Both codes are cloned through the constructor of their runtime type that takes
				// the source instance, which keeps subclasses intact; null stays null.
				Supervisor = toCopy.Supervisor != null ? (MCode)System.Activator.CreateInstance(toCopy.Supervisor.GetType(), toCopy.Supervisor) : null;

				Oper = toCopy.Oper != null ? (MCode)System.Activator.CreateInstance(toCopy.Oper.GetType(), toCopy.Oper) : null;
			}

		#endregion
		#region IMessage Members

			public virtual void Initialize()
			{

				InitializeSpecificFields();
			}

		#endregion
		private void InitializeSpecificFields()
		{

		}
	}
}
