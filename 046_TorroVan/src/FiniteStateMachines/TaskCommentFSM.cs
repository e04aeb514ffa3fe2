namespace TorroVan.FiniteStateMachines
{
	/// <summary>
	/// FSM pour les commentaires des tâches
	/// Pas d'étapes définies.
	/// </summary>
	public class TaskCommentFSM : FSM
	{

		/// <summary>
		/// Declares no states or events of its own.
		/// </summary>
		public TaskCommentFSM()
		{
		}
	}
}
