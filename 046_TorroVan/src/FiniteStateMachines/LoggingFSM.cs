namespace TorroVan.FiniteStateMachines
{
	/// <summary>
	/// FSM pour les Log.
	/// </summary>
	public class LoggingFSM : FSM
	{
		/// <summary>
		/// Declares no states or events of its own.
		/// </summary>
		public LoggingFSM()
		{
		}
	}
}
