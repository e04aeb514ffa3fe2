/*
 * Concrete MEventLogReference with no fields of its own. Its copy constructor only runs the base
 * copy, and its serialized sdstype is its class name.
 */
using System;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MEventLogReferenceDCObject : MEventLogReference
	{
		#region Declaration

		#endregion
		#region Constructors

			public MEventLogReferenceDCObject()
			{
				InitializeSpecificFields();
			}

			public MEventLogReferenceDCObject(MEventLogReferenceDCObject toCopy) : base(toCopy)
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
