using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// MTaskInfo Create container automatically generated from its abstract definition
	/// </summary>
	[Serializable]
	public class MTaskInfo : MTaskCreateData
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MTaskInfo() : base()
		{
			// Initialization
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MTaskInfo(MTaskInfo toCopy) : base (toCopy)
		{
			// The reference fields are cloned through their runtime types, which keeps subclasses
			// and does not share objects. Date and BasketEntryDate are not nullable, so on a fresh
			// instance they default to DateTime.MinValue.
			Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
			State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
			Creator = toCopy.Creator != null ? (MCode)Activator.CreateInstance(toCopy.Creator.GetType(), toCopy.Creator) : null;
			Date = toCopy.Date;
			BasketEntryDate = toCopy.BasketEntryDate;
			BeginDate = toCopy.BeginDate;
			EndDate = toCopy.EndDate;
			ParentTaskCode = toCopy.ParentTaskCode != null ? (MCode)Activator.CreateInstance(toCopy.ParentTaskCode.GetType(), toCopy.ParentTaskCode) : null;
			Parent = toCopy.Parent != null ? (MTaskParentInfo)Activator.CreateInstance(toCopy.Parent.GetType(), toCopy.Parent) : null;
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
		/// Empty, so Initialize does not clear the key, the state or the dates.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		// Primary key
		/// <summary>
		/// Code
		/// </summary>
		[JsonProperty(PropertyName = "code")]
		public MCode Code;

		// Reference attributes
		/// <summary>
		/// State
		/// </summary>
		[JsonProperty(PropertyName = "state")]
		public MState State;

		/// <summary>
		/// Creator
		/// </summary>
		[JsonProperty(PropertyName = "creator")]
		public MCode Creator;

		/// <summary>
		/// Date
		/// </summary>
		[JsonProperty(PropertyName = "date")]
		public DateTime Date;

		/// <summary>
		/// BasketEntryDate
		/// </summary>
		[JsonProperty(PropertyName = "basketEntryDate")]
		public DateTime BasketEntryDate;

		/// <summary>
		/// BeginDate
		/// </summary>
		[JsonProperty(PropertyName = "beginDate")]
		public DateTime? BeginDate;

		/// <summary>
		/// EndDate
		/// </summary>
		[JsonProperty(PropertyName = "endDate")]
		public DateTime? EndDate;

		/// <summary>
		/// ParentTaskCode
		/// </summary>
		[JsonProperty(PropertyName = "parentTaskCode")]
		public MCode ParentTaskCode;

		/// <summary>
		/// Parent
		/// </summary>
		[JsonProperty(PropertyName = "parent")]
		public MTaskParentInfo Parent;
	}
}
