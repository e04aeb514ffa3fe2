using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// MTaskCommentInfo Create container automatically generated from its abstract definition
	/// </summary>
	[Serializable]
	public class MTaskCommentInfo : MTaskCommentData
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MTaskCommentInfo() : base()
		{
			// Initialization
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MTaskCommentInfo(MTaskCommentInfo toCopy) : base (toCopy)
		{
			// Activator.CreateInstance on the runtime type keeps a subclass of MCode as that
			// subclass, and needs that type to have a public constructor taking one instance of
			// itself. A null code stays null instead of throwing.
			Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
		}

		/// <summary>
		/// Reset
		/// </summary>
		public override void Initialize()
		{
			// Base class
			base.Initialize();

			// Fields specific to this class
			InitializeSpecificFields();
		}

		/// <summary>
		/// Empty on purpose, so a reset through Initialize leaves Code as it is.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		// Reference attributes
		/// <summary>
		/// Code
		/// </summary>
		[JsonProperty(PropertyName = "code")]
		public MCode Code;
	}
}
