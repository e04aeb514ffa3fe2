/*
 * Describes an existing import channel: everything in MImportChannelCreateData plus its state.
 * Copying walks the chain from update data to create data to this class, and each constructor
 * copies its own members. The state is cloned through its runtime type, or left null if the source
 * has none.
 */
using LanvaLio.Enums;
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportChannelInfo : MImportChannelCreateData
	{
		#region Public properties

		[JsonProperty(PropertyName = "state")]
		public MState State { get; set; }
		#endregion


		#region Constructors

		public MImportChannelInfo() : base()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MImportChannelInfo(MImportChannelInfo toCopy) : base(toCopy)
		{
			this.State = toCopy.State == null ? null : (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State);
		}
		#endregion


		#region Initializations

		public override void Initialize()
		{
			base.Initialize();
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
		#endregion
	}
}
