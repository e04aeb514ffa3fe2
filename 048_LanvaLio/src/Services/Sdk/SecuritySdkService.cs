using LanvaLio.Connection;
using LanvaLio.Exceptions;
using LanvaLio.Extensions;
using LanvaLio.Messages;
using LanvaLio.Security;
using System;
using System.Collections.Generic;
using System.Security;
using System.Threading.Tasks;

namespace LanvaLio.Services.Sdk
{
    /// <summary>
    /// Decides permissions by combining licence type, ACL entries, ACL roles, user rules and group
    /// rules. Each check reloads the user through the user service, so the same user is loaded
    /// several times per check.
    /// </summary>
    internal class SecuritySdkService : ISecurityService
    {
        /// <summary>
        /// The instance of the connection currently opened.
        /// </summary>
        public IConnection Connection { get; }
        /// <summary>
        /// Service to access control lists in order to check object permission.
        /// </summary>
        private readonly IAccessControlListService accessControlListService;
        /// <summary>
        /// Service to user groups in order to check user group membership.
        /// </summary>
        private readonly IUserGroupService userGroupService;
        /// <summary>
        /// Service to user in order to check user group membership.
        /// </summary>
        private readonly IUserService userService;
        /// <summary>
        /// Service to object types in order to resolve object types.
        /// </summary>
        private readonly IDCObjectTypeService objectTypeService;
        /// <summary>
        ///     Constructor
        /// Creates a new <tt>SecuritySdkService</tt> instance.
        /// </summary>
        /// <param name="dcc">Connection to the KB</param>
        public SecuritySdkService(IConnection dcc)
        {
            this.Connection = dcc;
            // These are always the plain API services, so lookups made from here never go through
            // the caching wrappers, whatever the factory was asked for.
            accessControlListService = new API.AccessControlListService(dcc);
            userGroupService = new API.UserGroupService(dcc);
            userService = new API.UserService(dcc);
            objectTypeService = new API.DCObjectTypeService(dcc);
        }

        /// <summary>
        /// Throws security exception if the specified user has not enough permission on the specified resource.
        /// </summary>
        /// <param name="user">the code of the user</param>
        /// <param name="right">the right</param>
        /// <param name="resource">the resource</param>
        /// <param name="objectType">the object type (may be the root type <tt>Object</tt> for class-independent resources)</param>
        public void CheckPermissionForUser(MCode user, BaseRight right, BaseResource resource, MCode objectType)
        {
            try
            {
                // Blocking on Result means a failure in the async check arrives wrapped in an
                // AggregateException, which the catch below unwraps.
                if (!HasUserPermission(user, right, resource, objectType).Result)
                {
                    throw new SecurityException($"The logged user is not allowed to perform this operation. The right {right.Code} is required on {resource.Resource.ToEnumMemberValue<string>()}.");
                }
            }
            catch (AggregateException e)
            {
                if (e.InnerExceptions != null)
                {
                    // InnerExceptions is never null on an AggregateException, so this always
                    // rethrows the first inner exception, losing its original stack trace.
                    throw e.InnerException;
                }
                throw e;
            }

        }
        /// <summary>
        /// Throws security exception if the specified user has not enough permission on the specified resource.
        /// </summary>
        /// <param name="user">the code of the user</param>
        /// <param name="oi">the object to check</param>
        /// <param name="right">the right</param>
        /// <param name="resource">the resource</param>
        /// <param name="objectType">the object type (may be the root type <tt>Object</tt> for class-independent resources)</param>
        public void CheckPermissionOnObjectForUser(MCode user, MDCObjectShortInfo oi, BaseRight right, BaseResource resource, MCode objectType)
        {
            try
            {
                var taskObativ = HasUserPermissionOnObject(user, oi, right, resource, objectType);
                taskObativ.Wait();
                if (!taskObativ.Result)
                {
                    throw new SecurityException($"The logged user is not allowed to perform this operation. The right {right.Code} is required on {resource.Resource.ToEnumMemberValue<string>()}.");
                }
            }
            catch (AggregateException e)
            {
                if (e.InnerExceptions != null)
                {
                    throw e.InnerException;
                }
                throw e;
            }

        }
        /// <summary>
        /// Checks whether the specified user has the specified right on the specified resource (without access to an object).
        /// </summary>
        /// <param name="user">the code of the user</param>
        /// <param name="right">the right</param>
        /// <param name="resource">the resource</param>
        /// <param name="objectType">the object type (may be the root type <tt>Object</tt> for class-independent resources)</param>
        /// <returns><tt>true</tt> if the user has the specified right, <tt>false</tt> if he does explicitly not have the right, <tt>null</tt> if no rules apply for that right</returns>
        public async Task<bool> HasUserPermission(MCode user, BaseRight right, BaseResource resource, MCode objectType)
        {
            var userInfo = await userService.LoadAsync(user);
            if (userInfo == null)
            {
                return false;
            }
            // The licence check comes before any rule, so a read-only or no-workflow licence
            // refuses the right even if a rule would grant it.
            if (!(await CheckLicenseType(right, resource, userInfo.Code)))
            {
                return false;
            }
            var user_result = await EvalListOfRulesAgainstRight(userInfo.Data.SecurityRules, right, resource, objectType);
            bool? group_result;
            // An explicit result from the user's own rules wins outright, and group rules are not
            // consulted.
            if (user_result != null)
            {
                return (bool)user_result;
            }
            group_result = null;
            foreach (var ug in userInfo.Data.UserGroups)
            {
                // A group that cannot be loaded is not checked for null here, so it surfaces as an
                // exception rather than a denial.
                var userGroup = await userGroupService.LoadAsync(ug);
                group_result = await EvalListOfRulesAgainstRight(userGroup.Data.SecurityRules, right, resource, objectType);
                // Group results are combined with AND whenever both are set, so one group that
                // denies outweighs any number of groups that grant. With no matching rule at all,
                // the result is false.
                user_result = CombineGDU(user_result, group_result);
            }
            return (user_result != null && (bool)user_result);
        }
        /// <summary>
        /// Check whether the specified user has the specified right on the specified resource (with access to an object).
        /// </summary>
        /// <param name="user">the code of the user</param>
        /// <param name="oi">the object to check</param>
        /// <param name="right">the right</param>
        /// <param name="resource">the resource</param>
        /// <param name="objectType">the object type (may be the root type <tt>Object</tt> for class-independent resources)</param>
        /// <returns><tt>true</tt> if the user has the specified right, <tt>false</tt> if he does explicitly not have the right, <tt>null</tt> if no rules apply for that right</returns>
        public async Task<bool> HasUserPermissionOnObject(MCode user, MDCObjectShortInfo oi, BaseRight right, BaseResource resource, MCode objectType)
        {
            var userInfo = await userService.LoadAsync(user);
            if (userInfo == null)
            {
                return false;
            }
            if (!(await CheckLicenseType(right, resource, userInfo.Code)))
            {
                return false;
            }
            // The object must carry an ACL instance; its ACL definition is loaded separately
            // because the entries live on the ACL while the role assignments live on the instance.
            var aclInstanceInfo = await accessControlListService.LoadInstanceAsync(oi.AclInstance);
            var aclInfo = await accessControlListService.LoadAsync(aclInstanceInfo.Acl);

            // as these are access control list instances, both user and object specific roles apply (inherited roles are ignored)
            var userRoles = (await ResolveUserRolesForUser(user, aclInstanceInfo));
            var groupRoles = (await ResolveGroupRolesForUser(user, aclInstanceInfo));

            // Only roles assigned directly on this instance are passed on; roles inherited from
            // elsewhere are not resolved.
            return await HasUserPermissionOptimized(user, right, resource, objectType, aclInfo, userRoles, groupRoles);
        }

        /// <summary>
        /// Checks whether the specified user has the specified base right (i.e. create, read, write, delete) on the specified object.
        /// </summary>
        /// <param name="user">the code of the user</param>
        /// <param name="shortInfo">the object to check</param>
        /// <param name="right">the right (must be a base right)</param>
        /// <returns><tt>true</tt> if the user has the specified right, <tt>false</tt> if he does explicitly not have the right, <tt>null</tt> if no rules apply for that right</returns>
        public Task<bool> HasUserBasePermissionOnObject(MCode user, MDCObjectShortInfo shortInfo, BaseRight right)
        {
            return HasUserPermissionOnObject(user, shortInfo, right, BaseResource.Objects, shortInfo.Properties.ObjectType);
        }

        /// <summary>
        /// Checks whether the specified user has the specified right on the specified resource (with access to an object's ACL).
        /// This method exploits the fact that some information are already available (e.g. object type is known)
        /// in order to reduce the number of service calls.
        /// </summary>
        /// <param name="user">the code of the user</param>
        /// <param name="right">the right</param>
        /// <param name="resource">the resource</param>
        /// <param name="objectType">the object type (may be the root type <tt>Object</tt> for class-independent resources)</param>
        /// <param name="data">the data of the object's access control list</param>
        /// <param name="userRoles">the roles that have been assigned to the specified user on the object's ACL</param>
        /// <param name="groupRoles">the roles that have been assigned to a group of which the user is member on the object's ACL</param>
        /// <returns><tt>true</tt> if the user has the specified right, <tt>false</tt> if he does explicitly not have the right, <tt>null</tt> if no rules apply for that right</returns>
        public async Task<bool> HasUserPermissionOptimized(MCode user, BaseRight right, BaseResource resource, MCode objectType, MAccessControlListData data, IList<string> userRoles, IList<string> groupRoles)
        {
            var userInfo = await userService.LoadAsync(user);
            if (userInfo == null)
            {
                return false;
            }
            if (!(await CheckLicenseType(right, resource, userInfo.Code)))
            {
                return false;
            }
            bool? user_result, group_result, userRole_result, groupRole_result, world_result;
            user_result = group_result = userRole_result = groupRole_result = world_result = null;
            // Within each category, entries are merged with CombineGDU, so any deny in that
            // category makes the category deny.
            foreach (var entryData in data.Entries)
            {
                var result = await EvalRuleAgainstRight(entryData, right, resource, objectType);
                if (result != null)
                {
                    // for each category (user, group, world and userRole&groupRole), there may be more than one entry/entries,
                    // but they are all combined in order to obtain a unique result for each category (if a least one entry matches)
                    if (entryData.Type.Equals(Enums.EAccessControlListEntryScope.User) && userInfo.Code.Code.Equals(entryData.User.Code))
                    {
                        user_result = CombineGDU(user_result, result);
                    }
                    else if (entryData.Type.Equals(Enums.EAccessControlListEntryScope.UserGroup) && (await IsUserMemberOfGroup(user, entryData.Group)))
                    {
                        group_result = CombineGDU(group_result, result);
                    }
                    else if (entryData.Type.Equals(Enums.EAccessControlListEntryScope.Role) && userRoles.Contains(entryData.Role.Code))
                    {
                        userRole_result = CombineGDU(userRole_result, result);
                    }
                    else if (entryData.Type.Equals(Enums.EAccessControlListEntryScope.Role) && groupRoles.Contains(entryData.Role.Code))
                    {
                        groupRole_result = CombineGDU(groupRole_result, result);
                    }
                    // World is tested separately from the chain above, so a world entry that
                    // matches is always recorded, independent of the earlier branches.
                    if (entryData.Type.Equals(Enums.EAccessControlListEntryScope.World))
                    {
                        world_result = CombineGDU(world_result, result);
                    }
                }
                // ignore if no match
            }

            // the first category with a result decides, in this order: user, group, user role, group role, world
            if (user_result != null)
            {
                return (bool)user_result;
            }
            if (group_result != null)
            {
                return (bool)group_result;
            }
            if (userRole_result != null)
            {
                return (bool)userRole_result;
            }
            if (groupRole_result != null)
            {
                return (bool)groupRole_result;
            }
            if (world_result != null)
            {
                return (bool)world_result;
            }
            // in case no ACL entry mached or did not grant the permission check whether any of the user's user/user-group-specific rules does apply
            return await HasUserPermission(user, right, resource, objectType);
        }

        /// <summary>
        /// Obtains all ACL roles assigned to the specified user on the specified instance.
        /// </summary>
        /// <param name="user">the code of the user</param>
        /// <param name="aclInstanceInfo">the instance on which the roles should be resolved</param>
        /// <returns></returns>
        public Task<IList<string>> ResolveUserRolesForUser(MCode user, MAccessControlListInstanceInfo aclInstanceInfo)
        {
            // Entries without a user are assignments to groups and are handled by
            // ResolveGroupRolesForUser.
            IList<string> roles = new List<string>();
            foreach (var role in aclInstanceInfo.Roles)
            {
                if (role.User != null)
                {
                    if (role.User.Code.Equals(user.Code))
                    {
                        roles.Add(role.Role.Code);
                    }
                }
            }

            // Nothing here awaits, so the list is wrapped in a completed task to match the async
            // signature.
            return Task.FromResult(roles);
        }
        /// <summary>
        /// Obtains all ACL roles assigned to a group of which the specified user is a member on the specified instance.
        /// </summary>
        /// <param name="user">the code of the user</param>
        /// <param name="aclInstanceInfo">the instance on which the roles should be resolved</param>
        /// <returns></returns>
        public async Task<IList<string>> ResolveGroupRolesForUser(MCode user, MAccessControlListInstanceInfo aclInstanceInfo)
        {
            IList<string> roles = new List<string>();
            foreach (var role in aclInstanceInfo.Roles)
            {
                if (role.Group != null)
                {
                    if (await IsUserMemberOfGroup(user, role.Group))
                    {
                        roles.Add(role.Role.Code);
                    }
                }
            }

            return roles;
        }
        /// <summary>
        /// Tests whether the specified user is member of the specified user group
        /// </summary>
        /// <param name="user">the code of the user</param>
        /// <param name="group">the user group to be checked</param>
        /// <returns></returns>
        public async Task<bool> IsUserMemberOfGroup(MCode user, MCode group)
        {
            var info = await userService.LoadAsync(user);
            // Membership is read only from the user's directly listed groups; nesting of groups is
            // not followed.
            foreach (var userGroup in info.Data.UserGroups)
            {
                if (userGroup.Code.Equals(group.Code))
                {
                    return true;
                }
            }

            // group not found
            return false;
        }
        /// <summary>
        /// Tests if the specified user has read-only rights.
        /// </summary>
        /// <param name="user">the code of the user</param>
        /// <returns><tt>true</tt> if the user has read-only rights</returns>
        public async Task<bool> HasReadOnlyRights(MCode user)
        {
            var info = await userService.LoadAsync(user);
            // Only the two read-only licence types count; every other licence type returns false.
            return info.Data.UserLicenseType == Enums.EUserLicenseType.ConcurrentReadOnly || info.Data.UserLicenseType == Enums.EUserLicenseType.GuaranteedReadOnly;
        }

        /// <summary>
        /// Combines two permissions (with <tt>null</tt> meaning no rule ability). The
        /// combination is defined as follows:
        /// - Unless given in path A and path B disjunctively, any of the two given permissions applies. No exceptions.
        /// - Path A: There is one permission given only.
        /// - Path B: Both are given and equal.
        ///
        ///             |   (no)      |   READ   |   DENY   |     (no)      |   READ   |   DENY   |
        /// ------------+-------------+----------+----------+---------------+----------+----------+
        ///   (no)      |   (no)      |   -      |   -      |     (no)      |   READ   |   DENY   |
        /// ------------+-------------+----------+----------+---------------+----------+----------+
        ///   READ      |       -     | (READ)   | DENY  A) |     READ      |   READ   |   READ   |
        /// ------------+-------------+----------+----------+---------------+----------+----------+
        ///   DENY      |       -     | DENY  A) | (DENY)   |     DENY      |   READ   |   DENY   |
        /// ------------+-------------+----------+----------+---------------+----------+----------+
        ///         user/group level             |           object level (overwrites)
        /// </summary>
        /// <param name="a">result of a rule evaluation (or <tt>null</tt>)</param>
        /// <param name="b">result of another rule evaluation (or <tt>null</tt>)</param>
        /// <returns></returns>
        private bool? CombineGDU(bool? a, bool? b)
        {
            // Null means the rule gave no result, so the other value passes through unchanged.
            // When both are set the result is their AND, so false outweighs true: (true, false)
            // gives false, and (true, true) gives true.
            if (a == null)
            {
                return b;
            }
            if (b == null)
            {
                return a;
            }
            return a.Value && b.Value;
        }

        /// <summary>
        /// Tests a list of rules against the specified situation.
        /// </summary>
        /// <param name="rules">the rules to be checked (all further rules are ignored once a rule matched)</param>
        /// <param name="right">the right</param>
        /// <param name="resource">the resource</param>
        /// <param name="objectType">the type of the object on which the rule should be applied</param>
        /// <returns><tt>true</tt> if the user has the specified right, <tt>false</tt> if he does explicitly not have the right, <tt>null</tt> if no rules apply for that right</returns>
        private async Task<bool?> EvalListOfRulesAgainstRight(IList<MSecurityRule> rules, BaseRight right, BaseResource resource, MCode objectType)
        {
            // Rules are evaluated in list order and the first rule that gives a result decides. A
            // later deny is never reached once an earlier rule grants.
            foreach (var rule in rules)
            {
                var result = await EvalRuleAgainstRight(rule, right, resource, objectType);
                if (result != null)
                {
                    return result;
                }
                // ignore if rule did not match
                // else continue with next rule -> next rule may specify a DENY permission
            }
            // ignore if none matched
            return null;
        }
        /// <summary>
        /// Tests a rule against a specific situation (type of object, class of object, kind of resource, right).
        /// </summary>
        /// <param name="rule">the rule to be checked</param>
        /// <param name="right">the right to be checked</param>
        /// <param name="resource">the resource to be checked</param>
        /// <param name="objectType">the type of the object to be checked</param>
        /// <returns><tt>true</tt> if the rule applies and grants the specified right in the specified situation,
        /// <tt>false</tt> if the rule applies but denies the right, or
        /// <tt>null</tt> if the rule does not apply (and no conclusion can be drawn)</returns>
        private async Task<bool?> EvalRuleAgainstRight(MSecurityRule rule, BaseRight right, BaseResource resource, MCode objectType)
        {
            if (!await IsRuleCoveringResource(rule, resource, objectType))
            {
                return null;
            }
            MPermission perm = null;
            if (right == BaseRight.Create)
            {
                perm = rule.CreatePermission;
            }
            else if (right == BaseRight.Read)
            {
                perm = rule.ReadPermission;
            }
            else if (right == BaseRight.Update)
            {
                perm = rule.UpdatePermission;
            }
            else if (right == BaseRight.Delete)
            {
                perm = rule.DeletePermission;
            }
            else if (right == BaseRight.Move)
            {
                perm = rule.MovePermission;
            }
            else if (right == BaseRight.Execute)
            {
                perm = rule.ExecutePermission;
            }
            else
            {
                throw new NotSupportedException($"The right {right.Code} does not exist in the database.");
            }
            // A rule has to hold a permission object for every right; a null permission here
            // throws instead of being treated as not applicable.
            if (perm.Value == EPermissionMode.Grant)
            {
                return true;
            }
            if (perm.Value == EPermissionMode.Deny)
            {
                return false;
            }
            // Any mode other than Grant or Deny means this rule states nothing for the right, so
            // evaluation continues with the next rule.
            return null;
        }
        /// <summary>
        /// Checks if the specified rule covers the specified resource.
        /// Assuming the rule is not trivially inapplicable from its scope and its right.
        /// </summary>
        /// <param name="rule">the rule to be tested</param>
        /// <param name="resource">the resource to be tested</param>
        /// <param name="objectType">the object type on which the resource is requested from (only required for resource based on object types)</param>
        /// <returns><tt>true</tt> if the rule does cover the specified resource</returns>
        private async Task<bool> IsRuleCoveringResource(MSecurityRule rule, BaseResource resource, MCode objectType)
        {
            Enums.ESecurityResourceSelection dr = rule.ResourceSelection;
            if (dr == Enums.ESecurityResourceSelection.AllResources)
            {
                return true;
            }
            // Object resources are recognised by their serialized enum value starting with "OBJ".
            // Every other resource is treated as an admin resource.
            var resource_isObject = resource.Resource.ToEnumMemberValue<string>().StartsWith("OBJ");
            if (dr == Enums.ESecurityResourceSelection.AllAdminResources)
            {
                return !resource_isObject;
            }
            if (dr == Enums.ESecurityResourceSelection.AdminResource)
            {
                if (resource_isObject)
                {
                    return false;
                }
                return rule.Resource == resource.Resource;
            }
            if (!resource_isObject)
            {
                // all object-based resource rules don't apply on class-independent resources
                return false;
            }
            // now the rule applies to the resource, but the object type has to be checked still
            if (rule.Resource != null)
            {
                if (rule.Resource != resource.Resource)
                {
                    return false;
                }
            }
            if (dr == Enums.ESecurityResourceSelection.ObjectResources)
            {
                return true;
            }
            if (dr == Enums.ESecurityResourceSelection.ObjectClassResources)
            {
                // Class-based rules cost an object-type load per evaluation, so the class is
                // resolved from the type on every call.
                var objectTypeInfo = await objectTypeService.LoadAsync(objectType);
                return rule.ObjectClass.Code.Equals(objectTypeInfo.ObjectClass.Code);
            }
            if (dr == Enums.ESecurityResourceSelection.ObjectTypeResources)
            {
                return rule.ObjectType.Code.Equals(objectType.Code);
            }
            throw new NotSupportedException($"The resource {dr} does not exist in the database.");
        }

        /// <summary>
        /// Checks if the user is allow to perform this action based on his license right.
        /// </summary>
        /// <param name="right">the right (must be a base right)</param>
        /// <param name="resource">the resource </param>
        /// <param name="user">the code of the user</param>
        /// <returns></returns>
        private async Task<bool> CheckLicenseType(BaseRight right, BaseResource resource, MCode user)
        {
            // Check right block
            var user_check = await userService.LoadAsync(user);
            if (user_check == null || user_check.Data == null)
            {
                return false;
            }
            // Read-only licences block every right except Read, including Execute and Move.
            if (right != BaseRight.Read)
            {
                if (user_check.Data.UserLicenseType == Enums.EUserLicenseType.ConcurrentReadOnly || user_check.Data.UserLicenseType == Enums.EUserLicenseType.GuaranteedReadOnly)
                {
                    return false;

                }
            }
            // The no-workflow licence types are refused all four workflow resources, whatever the
            // right, including Read.
            if (resource == BaseResource.Workflow || resource == BaseResource.WorkflowExecution || resource == BaseResource.WorkflowTasksOnObjects || resource == BaseResource.WorkflowExecutionForceDelete)
            {
                if (user_check.Data.UserLicenseType == Enums.EUserLicenseType.GuaranteedNoWorkflow || user_check.Data.UserLicenseType == Enums.EUserLicenseType.ConcurrentNoWorkflow)
                {
                    return false;

                }
            }

            return true;
        }
    }
}
