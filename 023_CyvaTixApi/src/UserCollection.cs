/*
 * Holds the users of a project manager and reads them from and writes them to XML. Change
 * detection compares a footprint, the user ids joined in order, against the one last taken.
 * Adding, removing or reordering users therefore counts as a change. The deep variants also take
 * and check each user's own footprint.
 */
using IPSxCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using WPFLocalizeExtension.Engine;

namespace CyvaTixApi
{
	[CollectionDataContract(IsReference = true)]
	public sealed class UserCollection : HierarchicalDataCollection<User>
	{
		public override string DisplayName => Babl.GetString("Users");

        public override System.Windows.Media.ImageSource Icon => System.Windows.Application.Current.TryFindResource("UsersSmallImage") as System.Windows.Media.ImageSource;

		public override bool HasError => false;

        public List<Guid> AllGroupIds
        {
            get
            {
                // With no parent this yields an empty list, and with a parent that is not a
                // ProjectManager it yields null.
                if (Parent == null)
                    return new List<Guid>();
				var projectManager = Parent as ProjectManager;
                if (projectManager == null)
                    return null;
                return projectManager.AccessControl.Groups.Select(g => g.Id).ToList();
            }
        }

        #region Change detection

        private string footprint;

        internal void TakeFootPrint()
        {
            footprint = GetFootprint();
        }

        internal void TakeFootPrintDeep()
        {
            TakeFootPrint();
            foreach (var user in this)
            {
                user.TakeFootPrint();
            }
        }

        public void AddUser(User user)
        {
            Add(user);

            user.Parent = this;
        }

		public bool NeedMigration { get; set; } = false;

		private string GetFootprint()
        {
            StringBuilder sb = new StringBuilder();

            foreach (var user in this)
            {
                sb.Append(user.Id);
            }

            return sb.ToString();
        }

        #endregion Change detection

        public bool HasChanges()
        {
            // Before any footprint is taken, only NeedMigration can report a change.
            return NeedMigration || (footprint != null && !string.Equals(footprint, GetFootprint()));
        }

        public bool HasChangesDeep()
        {
            if (HasChanges())
                return true;

            return this.Any(item => item.HasChanges());
        }

        public void UpdateNetworkStatus()
        {
            foreach (var user in this)
            {
                user.UpdateNetworkStatus();
            }
        }

        public void Read(XmlReader xml)
        {
            var level = xml.Depth;

            do
            {
                // Element names match case-insensitively. The collection is passed to each new
                // User, and this method does not call Add itself.
                if (xml.NodeType == XmlNodeType.Element && xml.Name.Equals("User", StringComparison.InvariantCultureIgnoreCase))
                {
                    var user = new User(xml, this);
                    // Users are marked remote only on a server, and the system administrator and
                    // the all-F id are never marked.
                    user.IsRemote = IPSxCore.SystemVariables.IsServer && user.Id != User.SysAdminUserId && user.Id != Guid.Parse("FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF");
                }

            } while (xml.Read() && xml.Depth > level);
        }

        public void Write(XmlWriter xml)
        {
            xml.WriteStartElement("Users");

            foreach (var user in this)
            {
                // Automatic users are left out of the saved XML.
                if (!User.IsAutomaticUser(user.Id))
                    user.Write(xml);
            }

            xml.WriteEndElement();
        }
    }
}
