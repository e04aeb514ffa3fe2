/*
 * Describes a workflow-launch step as a JSON-serializable message: the workflow code, object and
 * user expressions, a synchronize flag and the result variable name.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MActionLaunchWorkflow : MAction
	{
		public MActionLaunchWorkflow()
		{
			InitializeSpecificFields();
		}

		public MActionLaunchWorkflow(MActionLaunchWorkflow toCopy)
			: base(toCopy)
		{
			// Cloned through Activator using the runtime type, so that type needs a constructor
			// taking the instance itself. A null workflow stays null.
			Workflow = toCopy.Workflow != null ? System.Activator.CreateInstance(toCopy.Workflow.GetType(), new Object[] { toCopy.Workflow }) as MCode : null;
			ObjectExpression = toCopy.ObjectExpression;
			SynchronizeWorkflow = toCopy.SynchronizeWorkflow;
			ResultVariableName = toCopy.ResultVariableName;
			UserExpression = toCopy.UserExpression;
		}

		[JsonProperty(PropertyName = "workflow")]
		public MCode Workflow { get; set; }
		
		[JsonProperty(PropertyName = "objectExpression")]
		public string ObjectExpression { get; set; }
		
		[JsonProperty(PropertyName = "synchronizeWorkflow")]
		public bool SynchronizeWorkflow { get; set; }
		
		[JsonProperty(PropertyName = "resultVariableName")]
		public string ResultVariableName { get; set; }
		
		[JsonProperty(PropertyName = "userExpression")]
		public string UserExpression { get; set; }

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			// Overrides the bool default of false, so new or reset instances synchronize. Copies
			// keep the source's value.
			SynchronizeWorkflow = true;
		}
	}
}
