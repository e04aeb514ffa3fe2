namespace TorroVan.FiniteStateMachines
{
	/// <summary>
	/// FSM pour les signatures numériques.
	/// </summary>
	public class DigitalSignatureFSM : FSM
	{
		/// <summary>
		/// Declares no states or events of its own.
		/// </summary>
		public DigitalSignatureFSM()
		{
		}
	}
}
