/*
 * Describes a scheduled job type through its code, its localized labels and descriptions, and a
 * list of MFormFieldInfo entries in Fields. It derives straight from IMessage, so its copy
 * constructor copies every member itself instead of relying on a base copy. All three lists start
 * empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json;

using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
    /// MScheduledJobTypeInfo
    /// </summary>
    [Serializable]
    public class MScheduledJobTypeInfo : IMessage
    {
        #region Constructors and Destructors
        public MScheduledJobTypeInfo() : base()
        {
			InitializeSpecificFields();
        }

		public MScheduledJobTypeInfo(MScheduledJobTypeInfo toCopy) : base()
        {
			// Code is cloned through its runtime type's copy constructor. The three lists become
			// new lists that hold the same element objects, and a null source list throws
			// ArgumentNullException.
			Code = toCopy.Code == null ? null : (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code);
			Labels = new List<MLocalizedLabel>(toCopy.Labels);
			Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
			Fields = new List<MFormFieldInfo>(toCopy.Fields);
        }

		/// <summary>
		/// Changes nothing, because the local setup is empty. Code and the lists keep their
		/// contents.
		/// </summary>
		public virtual void Initialize()
        {
			InitializeSpecificFields();
        }
		#endregion

		#region Fields
		/// <summary>
		/// Code
		/// </summary>
		[JsonProperty(PropertyName = "code")]
		public MCode Code { get; set; }

		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

		/// <summary>
		/// Fields
		/// </summary>
		[JsonProperty(PropertyName = "fields")]
		public IList<MFormFieldInfo> Fields { get; set; } = new List<MFormFieldInfo>();
		#endregion

		#region Initialization Methods
		private void InitializeSpecificFields()
        {
        }
        #endregion
	}
}
