/*
 * Defines a two-state switch between Enabled and Disabled through disable and enable, with update
 * keeping either state; no transition here leads to FSM_END.
 */
using System;

namespace TorroVan.FiniteStateMachines
{
	public class PluginFSM : FSM
	{
		public static readonly String STATE_ENABLED = "Enabled";
		public static readonly String STATE_DISABLED = "Disabled";

		public static readonly String EVENT_DISABLE = "disable";
		public static readonly String EVENT_UPDATE = "update";
		public static readonly String EVENT_ENABLE = "enable";

		public PluginFSM()
		{
			FSMContext initialContext = Start();

			AddSimpleState(initialContext, STATE_ENABLED);
			AddTransition(initialContext, EVENT_DISABLE, STATE_DISABLED);
			// update is a self-loop in both states, so it never toggles the plugin.
			AddTransition(initialContext, EVENT_UPDATE, STATE_ENABLED);

			AddSimpleState(initialContext, STATE_DISABLED);
			AddTransition(initialContext, EVENT_ENABLE, STATE_ENABLED);
			AddTransition(initialContext, EVENT_UPDATE, STATE_DISABLED);
		}
	}
}
