/*
 * Builds the base security service on presentation wrappers of the given access control list, user
 * group, user and object type services. The base class therefore receives those wrappers and not
 * the raw services.
 */
using System.Web;
using System.Web.Security;

using TorroVan;
using TorroVan.Messages;
using TorroVan.Security;
using TorroVan.Services;
using TorroVan.LowLevel;

namespace TorroVan.Services.Cache
{
    public class PresentationSecurityService : BaseSecurityServiceImpl
    {
        public PresentationSecurityService(Connection dcc, IAccessControlListService accessControlListService, IUserGroupService userGroupService, IUserService userService, IDCObjectTypeService objectTypeService)
            : base(dcc, new PresentationAccessControlListService(accessControlListService), new PresentationUserGroupService(userGroupService), new PresentationUserService(userService), new PresentationDCObjectTypeService(objectTypeService))
        {
        }
    }
}
