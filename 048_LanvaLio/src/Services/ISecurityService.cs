using LanvaLio.Connection;
using LanvaLio.Exceptions;
using LanvaLio.Messages;
using LanvaLio.Security;
using TorroVan.Types;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    /// <summary>
    /// Permission checks for a user against a resource and a right. The Has methods answer with a
    /// Task&lt;bool&gt;, while the Check methods are blocking and signal a missing right by
    /// throwing instead of returning false. The object variants also weigh the ACL attached to the
    /// given object. HasUserPermissionOptimized takes an ACL and role lists that were already
    /// loaded, so the caller must resolve the user and group roles for that same ACL beforehand.
    /// The read-only right overrides every other right.
    /// </summary>
    public interface ISecurityService : IService
    {
        /// <summary>
        /// Check specific user rights for a DM Entity (Resource + RightType);
        /// </summary>

        Task<bool> HasUserPermission(MCode user, BaseRight right, BaseResource resource, MCode objectType);


        /// <summary>
        /// Check specific user rights for a DM Entity (Resource + RightType) with a specific DCObject and
        /// its dedicated ACL
        /// </summary>
        Task<bool> HasUserPermissionOnObject(MCode user, MDCObjectShortInfo info, BaseRight right, BaseResource resource, MCode objectType);

        /// <summary>
        /// Check specific user rights for a DM Entity (Resource + RightType) with a specific DCObject and its dedicated ACL Throws exception if doesn't have sufficient right
        /// for the resource
        /// </summary>
        void CheckPermissionOnObjectForUser(MCode user, MDCObjectShortInfo info, BaseRight right, BaseResource resource, MCode objectType);
        /// <summary>
        /// Check specific user rights for a DM Entity (Resource + RightType) Throws exception if doesn't have sufficient right
        /// for the object
        /// </summary>
        void CheckPermissionForUser(MCode user, BaseRight right, BaseResource resource, MCode objectType);
        /// <summary>
        ///  Check specific user rights for the basic ACL (Object) (Used as an internal method only for performance matters)
        /// </summary>
        Task<bool> HasUserBasePermissionOnObject(MCode user, MDCObjectShortInfo info, BaseRight right);

        /// <summary>
        /// Check specific user rights for a DM Entity (Resource + RightType), with already loaded ACL (For performance matter)
        /// </summary>

        Task<bool> HasUserPermissionOptimized(MCode user, BaseRight right, BaseResource ressource, MCode objectType, MAccessControlListData data, IList<string> userRoles, IList<string> groupRoles);

        /// <summary>
        /// Check if the user has the readonly right for the current act as it superseeds all rights,
        /// as it causes the server connection as readonly and therefor can't perform any write access 
        /// </summary>
        Task<bool> HasReadOnlyRights(MCode user);

        /// <summary>
        /// Resolve user roles for specific user + ACL
        /// </summary>
        Task<IList<string>> ResolveUserRolesForUser(MCode user, MAccessControlListInstanceInfo aclInstanceInfo);

        /// <summary>
        /// Resolve group roles for specific user + ACL
        /// </summary>
        Task<IList<string>> ResolveGroupRolesForUser(MCode user, MAccessControlListInstanceInfo aclInstanceInfo);

        /// <summary>
        /// Async-only membership test, returning true when the user belongs to the group. Unlike
        /// most calls here, it has no blocking twin.
        /// </summary>
        Task<bool> IsUserMemberOfGroup(MCode user, MCode group);
    }
}
