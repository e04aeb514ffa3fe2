/*
 * Reference to a workflow execution: its id and the DC object it concerns. It implements IMessage
 * directly, so unlike its Object field, it carries no sdstype.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MEventLogReferenceWorkflowExecution : IMessage
	{
		#region Declaration

			[JsonProperty(PropertyName = "id")]
			public MCode Id;

			[JsonProperty(PropertyName = "object")]
			public MEventLogReferenceDCObject Object;

		#endregion
		#region Constructors

			public MEventLogReferenceWorkflowExecution()
			{
				InitializeSpecificFields();
			}

			public MEventLogReferenceWorkflowExecution(MEventLogReferenceWorkflowExecution toCopy)
			{

				Id = toCopy.Id != null ? (MCode)System.Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : null;

				// For an MEventLogReferenceDCObject, this runs its copy constructor, which through
				// the base clones the id and copies the labels list; null stays null.
				Object = toCopy.Object != null ? (MEventLogReferenceDCObject)System.Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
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
