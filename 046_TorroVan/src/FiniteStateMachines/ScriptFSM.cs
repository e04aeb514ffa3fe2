namespace TorroVan.FiniteStateMachines
{
	/// <summary>
	/// FSM pour les Scripts.
	/// </summary>
	public class ScriptFSM : FSM
	{

		/// <summary>
		/// Declares no states or events of its own.
		/// </summary>
		public ScriptFSM()
		{
		}
	}
}
