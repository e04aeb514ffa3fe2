using LanvaLio.Enums;

namespace LanvaLio.Security
{
	/// <summary>
	/// The resources a right is asked on, each standing for the security rule resource it is
	/// checked against.
	/// </summary>
	public sealed class BaseResource
	{
		public static readonly BaseResource Objects = new BaseResource(ESecurityRuleResource.Objects);
		public static readonly BaseResource Workflow = new BaseResource(ESecurityRuleResource.Workflow);
		public static readonly BaseResource WorkflowExecution = new BaseResource(ESecurityRuleResource.WorkflowExecution);
		public static readonly BaseResource WorkflowExecutionForceDelete = new BaseResource(ESecurityRuleResource.WorkflowExecutionForceDelete);
		public static readonly BaseResource WorkflowTasksOnObjects = new BaseResource(ESecurityRuleResource.WorkflowTasksOnObjects);

		private BaseResource(ESecurityRuleResource resource)
		{
			Resource = resource;
		}

		public ESecurityRuleResource Resource { get; }
	}
}
