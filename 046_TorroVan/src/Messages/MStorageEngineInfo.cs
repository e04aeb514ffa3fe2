using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Implements the StorageEngineInfo message
	/// </summary>
	[System.SerializableAttribute()]
	public partial class MStorageEngineInfo: IMessage
	{
		[JsonPropertyAttribute(PropertyName = "code")]
		public MCode Code;

		/// <summary>
		/// The state wrapper is cloned through its runtime type in the copy constructor.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "state")]
		public MState State;

		/// <summary>
		/// The two flags are independent; an engine may report both, either or neither.
		/// </summary>
		[JsonPropertyAttribute(PropertyName = "supportsRetention")]
		public bool SupportsRetention;

		[JsonPropertyAttribute(PropertyName = "supportsNoRetention")]
		public bool SupportsNoRetention;

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy">the instance to copy from</param>
		public MStorageEngineInfo(MStorageEngineInfo toCopy)
		{
			// Code is cloned through its runtime type; null stays null.
			Code = toCopy.Code != null ? (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
			// State is cloned, so changing the copy's State.Value leaves the source untouched.
			State = toCopy.State != null ? (MState) Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
			SupportsRetention = toCopy.SupportsRetention;
			SupportsNoRetention = toCopy.SupportsNoRetention;
		}


		/// <summary>
		/// Default constructor
		/// </summary>
		public MStorageEngineInfo()
		{
			InitializeSpecificFields();
		}

	    /// <summary>
        /// Sets the default field values (non-collections)
        /// </summary>
        public virtual void Initialize() 
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
	}
}
