/*
 * Static helpers for access checks. They provide a local Windows administrator test, thin wrappers
 * that turn an identification token source's login result into success or failure, and a
 * permission test for the project manager's current user against its current configuration.
 */
using System;
using System.Security.Principal;
using System.Linq;
using IPSxCore;

namespace CyvaTixApi
{
    public class SecurityManager
    {
        public static bool AdministratorOnly;

        public static bool IsUserAdministrator()
        {
            bool isAdmin;
            try
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                // The local system account never counts as administrator, even though it holds
                // that role. Any exception while querying the identity also yields false.
                isAdmin = !identity.IsSystem;
                isAdmin = isAdmin && principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (UnauthorizedAccessException)
            {
                isAdmin = false;
            }
            catch (Exception)
            {
                isAdmin = false;
            }

            return isAdmin;
        }

        public static bool Login(IIdentificationTokenSource loginService, string username, string password, bool interactive = true)
        {
            // Success means a service was given and it returned a non-null token; a null service
            // short-circuits to false.
            return loginService?.Login(username, password, interactive) != null;
        }

        public static bool Login(IIdentificationTokenSource loginService, User user)
        {
            return loginService?.Login(user) != null;
        }

        public static bool Login(IIdentificationTokenSource loginService)
        {
            return loginService?.Login() != null;
        }

        public static void Logout(IIdentificationTokenSource loginService)
        {
            loginService?.Logout();
        }

        public static bool HasPermissions(params string[] permissions)
        {
            if (ProjectManager.CurrentUser == null)
            {
                return false;
            }

            // A user whose memberships include its own Id, as a recipient user's do, passes
            // without a configuration lookup unless "Administrate" is requested. Everyone else
            // must hold every named permission. An empty permission list passes, because All over
            // no items is true.
            if (!ProjectManager.CurrentUser.Memberships.Contains(ProjectManager.CurrentUser.Id) ||
                permissions.Contains("Administrate"))
            {
                return permissions.All(permission => ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.CurrentPermissions.Contains(permission));
            }

            return true;
        }

        public static bool SecurityEnabled => true;
    }
}
