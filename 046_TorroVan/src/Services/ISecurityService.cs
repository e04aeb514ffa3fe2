using System.Collections.Generic;
using TorroVan.Messages;
using TorroVan.Security;
using TorroVan.Types;

namespace TorroVan.Services
{
    /// <summary>
    /// Contract for the client-side permission checks on resources and objects, for the connected user.
    /// </summary>
    public interface ISecurityService : IService
    {
        void ForbidAnonymousAccess();
        void ForbidNonDbsaAccess();
        void CheckPermission(BaseRight right, BaseResource ressource, MCode objectType);
        void CheckPermissionOnObject(MDCObjectShortInfo oi, BaseRight right, BaseResource ressource, MCode objectType);
        bool HasPermission(BaseRight right, BaseResource resource, MCode objectType);
        bool HasPermissionOnObject(MDCObjectShortInfo oi, BaseRight right, BaseResource resource, MCode objectType);
        bool HasBasePermissionOnObject(MDCObjectShortInfo shortInfo, BaseRight right);
        bool HasPermissionOptimized(BaseRight right, BaseResource resource, MCode objectType, MAccessControlListData data, bool isAnonymous, IList<string> userRoles, IList<string> groupRoles);
        IList<string> ResolveUserRolesForCurrentUser(MAccessControlListInstanceInfo aclInstanceInfo);
        IList<string> ResolveGroupRolesForCurrentUser(MAccessControlListInstanceInfo aclInstanceInfo);
        bool IsCurrentUserMemberOfGroup(MCode group);
        bool HasReadOnlyRights();
        bool HasReadOnlyRights(MCode user);
    }
}

