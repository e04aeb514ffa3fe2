/*
 * Carries the editable parts of an import channel: a workflow code, localized labels and
 * descriptions, and scripting options. It is the base of the channel create and info types. Labels
 * and Descriptions start as empty lists, and the other two members start null.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportChannelUpdateData : IMessage
	{
		#region Public properties

		[JsonProperty(PropertyName = "workflow")]
		public MCode Workflow { get; set; }

		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

		[JsonProperty(PropertyName = "scripting")]
		public MImportChannelScriptingOptions Scripting { get; set; }
		#endregion


		#region Constructors

		public MImportChannelUpdateData()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MImportChannelUpdateData(MImportChannelUpdateData toCopy)
		{
			this.Workflow = toCopy.Workflow == null ? null : (MCode)Activator.CreateInstance(toCopy.Workflow.GetType(), toCopy.Workflow);
			// Each list is rebuilt, so adding or removing entries on the copy does not touch the
			// source. If a source list is null, the List constructor throws ArgumentNullException.
			this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
			this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
			this.Scripting = toCopy.Scripting == null ? null : (MImportChannelScriptingOptions)Activator.CreateInstance(toCopy.Scripting.GetType(), toCopy.Scripting);
		}
		#endregion


		#region Initializations

		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
		#endregion
	}
}
