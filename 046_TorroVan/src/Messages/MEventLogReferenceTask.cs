/*
 * Concrete MEventLogReference with no fields of its own. Copying and Initialize only defer to the
 * base, and its serialized sdstype is its class name.
 */
using System;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MEventLogReferenceTask : MEventLogReference
	{
		#region Declaration

		#endregion
		#region Constructors

			public MEventLogReferenceTask()
			{
				InitializeSpecificFields();
			}

			public MEventLogReferenceTask(MEventLogReferenceTask toCopy) : base(toCopy)
			{
			}

		#endregion
		#region IMessage Members

			public override void Initialize()
			{
				base.Initialize();
				InitializeSpecificFields();
			}

		#endregion
		private void InitializeSpecificFields()
		{

		}
	}
}
