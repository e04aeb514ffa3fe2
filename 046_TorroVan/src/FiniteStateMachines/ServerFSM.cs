/*
 * Subclasses FSM with an empty parameterless constructor and declares nothing else.
 */
namespace TorroVan.FiniteStateMachines
{
	public class ServerFSM : FSM
	{
		public ServerFSM()
		{
		}
	}
}
