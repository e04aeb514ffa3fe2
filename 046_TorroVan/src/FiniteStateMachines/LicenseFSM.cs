/*
 * Subclasses FSM with a parameterless constructor and no members of its own.
 */
namespace TorroVan.FiniteStateMachines
{
	public class LicenseFSM : FSM
	{

		public LicenseFSM()
		{
		}
	}
}
