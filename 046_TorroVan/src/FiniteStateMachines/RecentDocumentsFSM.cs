namespace TorroVan.FiniteStateMachines
{
	/// <summary>
	/// FSM pour les documents récents
	/// </summary>
	public class RecentDocumentsFSM : FSM
	{
		/// <summary>
		/// Declares no states or events of its own.
		/// </summary>
		public RecentDocumentsFSM()
		{
		}
	}
}
