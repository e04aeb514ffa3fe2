/*
 * Holds the settings of a task-creation step as a JSON-serializable message: a decision giving the
 * task type, a priority, object and operator expressions, a result variable name and a uniqueness
 * flag. The parameterless constructor and Initialize both apply the class default, while the copy
 * constructor takes every value from its source instead.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MActionCreateTask : MAction
	{
		public MActionCreateTask()
		{
			InitializeSpecificFields();
		}

		public MActionCreateTask(MActionCreateTask toCopy)
			: base(toCopy)
		{
			// Clones through the runtime type's one-argument constructor, so a subclass of
			// MActionDecision keeps its own type. That type needs a constructor accepting the
			// instance, or Activator throws MissingMethodException.
			TaskType = toCopy.TaskType != null ? System.Activator.CreateInstance(toCopy.TaskType.GetType(), new Object[] { toCopy.TaskType }) as MActionDecision : null;
			Priority = toCopy.Priority;
			ObjectExpression = toCopy.ObjectExpression;
			OperatorExpression = toCopy.OperatorExpression;
			ResultVariableName = toCopy.ResultVariableName;
			UniqueTaskForObject = toCopy.UniqueTaskForObject;
		}

		[JsonProperty(PropertyName = "taskType")]
		public MActionDecision TaskType { get; set; }
		
		[JsonProperty(PropertyName = "priority")]
		public Enums.ETaskPriority Priority { get; set; }
		
		[JsonProperty(PropertyName = "objectExpression")]
		public string ObjectExpression { get; set; }
		
		[JsonProperty(PropertyName = "operatorExpression")]
		public string OperatorExpression { get; set; }
		
		[JsonProperty(PropertyName = "resultVariableName")]
		public string ResultVariableName { get; set; }
		
		[JsonProperty(PropertyName = "uniqueTaskForObject")]
		public bool UniqueTaskForObject { get; set; }

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			UniqueTaskForObject = false;
		}
	}
}
