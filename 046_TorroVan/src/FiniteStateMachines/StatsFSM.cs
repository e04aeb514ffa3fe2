/*
 * Subclasses FSM with a parameterless constructor and no members of its own.
 */
namespace TorroVan.FiniteStateMachines
{
	public class StatsFSM : FSM
	{

		public StatsFSM()
		{
		}
	}
}
