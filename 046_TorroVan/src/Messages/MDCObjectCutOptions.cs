/*
 * Holds a source object code, a flag and a list of page numbers under the given JSON names. The
 * copy constructor rebuilds the source code through its runtime type and copies the flag by value.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{

	[Serializable]
	public class MDCObjectCutOptions : IMessage
	{
		[JsonProperty(PropertyName = "sourceObject")]
		public MCode SourceObject;
		
		[JsonProperty(PropertyName = "updateSource")]
		public bool UpdateSource;
		
		[JsonProperty(PropertyName = "pageNumbers")]
		public IList<MInteger> PageNumbers = new List<MInteger>();
		
		public MDCObjectCutOptions()
		{
			InitializeSpecificFields();
		}
		
		public MDCObjectCutOptions(MDCObjectCutOptions toCopy) : base()
		{
			SourceObject = toCopy.SourceObject != null ? (MCode) Activator.CreateInstance(toCopy.SourceObject.GetType(), toCopy.SourceObject) : null;
			UpdateSource = toCopy.UpdateSource;
			// The copy gets its own list of the same MInteger instances. A null source list throws
			// ArgumentNullException.
			PageNumbers = new List<MInteger>(toCopy.PageNumbers);
		}
		
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
