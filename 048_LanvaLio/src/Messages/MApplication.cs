/*
 * A serializable JSON message holding a list of MIndexModelInfo entries that starts empty; its
 * copy constructor builds a new list that shares the same entries.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;


namespace LanvaLio.Messages
{
	/// <summary>
	/// Message of 'Application'
	/// </summary>
	[Serializable()]
	public class MApplication : IMessage
	{
		[JsonProperty(PropertyName = "indexModels")]
		public IList<MIndexModelInfo> IndexModels { get; set; } = new List<MIndexModelInfo>();

		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public MApplication()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy"></param>
		public MApplication(MApplication toCopy)
		{
			// Throws ArgumentNullException if the source's list was set to null; Initialize
			// changes nothing because InitializeSpecificFields is empty.
			IndexModels = new List<MIndexModelInfo>(toCopy.IndexModels);
		}

		#endregion

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
