/*
 * Pairs one permission id with an Active flag whose setter keeps the owning group's Permissions
 * collection in step: true adds the id once, false removes it. The constructor assigns Active
 * through that setter, so building an instance with active true also adds the id to the group.
 */
namespace CyvaTixApi
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class GroupPermission
    {
        private bool _active;
        private readonly Group _group;

        public GroupPermission(Group group, Guid permissionId, bool active)
        {
            // A null group leaves the Active flag unsynchronised with any Permissions.
            _group = group;
            PermissionId = permissionId;
            Active = active;
        }

        [DataMember]
        public Guid PermissionId { get; set; }

        [DataMember]
        public bool Active
        {
            get => _active;

            set
            {
                _active = value;
                if (_group == null)
                {
                    return;
                }

                if (_active)
                {
                    if (!_group.Permissions.Contains(PermissionId))
                    {
                        _group.Permissions.Add(PermissionId);
                    }
                }
                else
                {
                    _group.Permissions.Remove(PermissionId);
                }
            }
        }
    }
}
