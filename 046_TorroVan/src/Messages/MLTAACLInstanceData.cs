/*
 * Carries an ACL instance as a JSON message made of two MCode values, Code and Acl, plus a list of
 * role entries; Newtonsoft maps each public field to the JSON name on its attribute.
 */
namespace TorroVan.Messages
{
	using System;
	using System.Collections.Generic;
	using Newtonsoft.Json;
	
	using TorroVan.LowLevel;
	using TorroVan.Types;
	
	/// <summary>
	/// Class that represents the acl instance attached to a description or a content
	/// </summary>
	[Serializable()]
	public class MLTAACLInstanceData : IMessage
	{
		public MLTAACLInstanceData()
		{
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Shallow Copy Constructor
		/// </summary>
		public MLTAACLInstanceData(MLTAACLInstanceData toCopy)
		{
			this.Code = ( toCopy.Code != null ) ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
			this.Acl = ( toCopy.Acl != null ) ? (MCode)Activator.CreateInstance(toCopy.Acl.GetType(), toCopy.Acl) : null;
			// Copies the list, not its items: the copy and the source share each role object, and
			// a null source list throws ArgumentNullException.
			this.Roles = new List<MLTAACLRoleInstanceData>(toCopy.Roles);
		}

		public virtual void Initialize()
		{
			this.InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
		}

		[JsonPropertyAttribute(PropertyName="code")]
		public MCode Code;

		[JsonPropertyAttribute(PropertyName="acl")]
		public MCode Acl;

		[JsonPropertyAttribute(PropertyName="roles")]
		public IList<MLTAACLRoleInstanceData> Roles = new List<MLTAACLRoleInstanceData>();
	}
}
