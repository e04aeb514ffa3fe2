using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Tools;
using log4net;
using System.Collections.Generic;

namespace TorroVan.Security {

    public class BaseSecurityServiceImpl : ISecurityService {

        private readonly Connection dcc;
        private readonly IAccessControlListService accessControlListService;
        private readonly IUserGroupService userGroupService;
        private readonly IUserService userService;
        private readonly IDCObjectTypeService objectTypeService;

        public BaseSecurityServiceImpl(Connection dcc, IAccessControlListService accessControlListService,
                                       IUserGroupService userGroupService, IUserService userService, IDCObjectTypeService objectTypeService) {

            this.dcc = dcc;
            this.accessControlListService = accessControlListService;
            this.userGroupService = userGroupService;
            this.userService = userService;
            this.objectTypeService = objectTypeService;
        }

        public void ForbidAnonymousAccess() {

            SessionInformation si = dcc.GetSessionInformation();

            if (si.IsAnonymous()) {
                throw new BadAPIUsageServiceException("blmsg.security.notanonymous");
            }

        }

        public void ForbidNonDbsaAccess() {

            SessionInformation si = dcc.GetSessionInformation();

            // Only a session logged on the administration database passes; every other session,
            // including anonymous, throws.
            if (si.isLoggedOnAdminDatabase()) {

                return;
            }

            throw new BadAPIUsageServiceException("blmsg.security.notdbsa");
        }

        public void CheckPermission(BaseRight right, BaseResource ressource, MCode objectType) {

            // Any rule outcome other than grant, including no matching rule, raises access denied.
            if (!HasPermission(right, ressource, objectType)) {

                throw new BadAPIUsageServiceException("blmsg.security.accesdenied");
            }

         }

        public void CheckPermissionOnObject(MDCObjectShortInfo oi, BaseRight right, BaseResource ressource, MCode objectType) {
            
            if (!HasPermissionOnObject(oi, right, ressource, objectType)) {

                throw new BadAPIUsageServiceException("blmsg.security.accesdenied");
            }

        }

        public bool HasPermission(BaseRight right, BaseResource resource, MCode objectType) {

            MUserInfo user = GetUserInfo();

            if (user == null) {
                return false;
            }

            // System administrator has all rights
            if (user.Code.Code.Equals(ReservedObjects.RESERVED_USER_SYSTEM_ADMINISTRATOR.Code)) {
                return true;
            }

            // The delegation and licence gates run before any rules, so a rule can never grant
            // past them.
            if (!CheckDelegate(resource, right)) {
                return false;
            }

            if (!CheckLicenseType(right, resource, user.Code)) {
                return false;
            }

            // The user's own rules take precedence over every group rule. The first of the user's
            // rules that covers the resource decides, and groups are never consulted after it.
            bool? combined = EvalListOfRulesAgainstRight(user.Data.SecurityRules, right, resource, objectType);

            if (combined != null) {
                return combined ?? false;
            }

            foreach (MCode group in user.Data.UserGroups) {

                MUserGroupInfo ugi = userGroupService.Load(group);

                bool? gr = EvalListOfRulesAgainstRight(ugi.Data.SecurityRules, right, resource, objectType);

                // The group results are combined with AND, with no opinion ignored. For example,
                // group grant plus group deny gives deny, and a single group granting with the
                // others silent gives grant.
                combined = CombineGDU(combined, gr);
            }

            // With no covering rule on the user or any group, the right is denied.
            return combined != null ? (bool)combined : false;
        }

        public bool HasPermissionOnObject(MDCObjectShortInfo oi, BaseRight right, BaseResource resource, MCode objectType) {
            
            MUserInfo user = GetUserInfo();

            if (user == null) {
                return false;
            }

            // System administrator has all rights
            if (user.Code.Code.Equals(ReservedObjects.RESERVED_USER_SYSTEM_ADMINISTRATOR.Code)) {
                return true;
            }

            if (!CheckDelegate(resource, right)) {
                return false;
            }

            if (!CheckLicenseType(right, resource, user.Code)) {
                return false;
            }

            // Both the ACL instance and its ACL definition are loaded for every call. The instance
            // supplies the role assignments, and the definition supplies the entries that are
            // evaluated.
            MAccessControlListInstanceInfo aclInstanceInfo = accessControlListService.LoadInstance(oi.AclInstance);            
            MAccessControlListInfo aclInfo = accessControlListService.Load(aclInstanceInfo.Acl);


            // ------------------------------------------------------------
            // OPTIMIZATION: PRE-RESOLVE ONCE FOR ALL ACL ROLE ENTRIES
            // ------------------------------------------------------------
            bool isAnonymous = dcc.GetSessionInformation().IsAnonymous();
            // Both role lists are resolved once here and passed in, so the entry loop does no
            // per-entry lookups for roles.
            IList<string> userRoles = ResolveUserRolesForCurrentUser(aclInstanceInfo);
            IList<string> groupRoles = ResolveGroupRolesForCurrentUser(aclInstanceInfo);

            // Passes the ACL definition as the data argument of HasPermissionOptimized, whose
            // parameter type is MAccessControlListData.
            return HasPermissionOptimized(right, resource, objectType, aclInfo, isAnonymous, userRoles, groupRoles);


        }


        public bool HasBasePermissionOnObject(MDCObjectShortInfo shortInfo, BaseRight right) {
            
            return HasPermissionOnObject(shortInfo, right, BaseResource.OBJECTS, shortInfo.Properties.ObjectType);
        }

        /// <summary>
        /// OPTIMIZED VERSION OF HasPermissionOnObject
        /// Avoids repeated role/group lookups per ACL entry
        /// </summary>
        public bool HasPermissionOptimized(
            BaseRight right,
            BaseResource resource,
            MCode objectType,
            MAccessControlListData data,
            bool isAnonymous,
            IList<string> userRoles,
            IList<string> groupRoles) {
            // ------------------------------------------------------------
            // 1. Fetch current user info
            // ------------------------------------------------------------
            MUserInfo user = GetUserInfo();
            if (user == null)
                return false;

            // ------------------------------------------------------------
            // 2. Admin & delegation & license checks
            // ------------------------------------------------------------
            if (user.Code.Code.Equals(ReservedObjects.RESERVED_USER_SYSTEM_ADMINISTRATOR.Code))
                return true;

            if (!CheckDelegate(resource, right))
                return false;

            if (!CheckLicenseType(right, resource, user.Code))
                return false;

            // ============================================================
            // 3. ACL LOGIC (loop ACL entries)
            //    Roles/groups are pre-resolved, not queried per entry.
            // ============================================================

            bool? uu = null;      // User entry
            bool? gg = null;      // Group entry
            bool? rr = null;      // Role entry (pre-resolved list)
            bool? gr2 = null;     // Group-role entry
            bool? ww = null;      // World entry

            // Each ACL entry is first reduced to grant, deny or no opinion for this right; entries
            // that give no opinion are dropped before their type is looked at.
            foreach (MAccessControlListEntryData e in data.Entries) {

                bool? x = EvalRuleAgainstRight(e, right, resource, objectType);
                if (x == null)
                    continue;

                // ----------------- ANONYMOUS CHECK -----------------
                if (!isAnonymous) {

                    // ------------------ USER ENTRY ------------------
                    if (e.Type.Equals(MAccessControlListEntryData.TYPE_USER)) {
                        if (user.Code.Code.Equals(e.User.Code)) {
                            uu = CombineGDU(uu, x);
                        }

                        // A user entry for another user still ends processing of this entry, so it
                        // can never also count as a world entry.
                        continue;
                    }

                    // ------------------ GROUP ENTRY ------------------
                    if (e.Type.Equals(MAccessControlListEntryData.TYPE_USER_GROUP) && IsCurrentUserMemberOfGroup(e.Group)) {                        
                        gg = CombineGDU(gg, x);
                        continue;
                    }

                    // ------------------ ROLE ENTRY (OPTIMIZED) ------------------
                    // Use pre-resolved userRoles & groupRoles
                    if (e.Type.Equals(MAccessControlListEntryData.TYPE_ROLE) && userRoles.Contains(e.Role.Code)) {
                        
                        rr = CombineGDU(rr, x);
                        continue;
                    }

                    // A role held both directly and through a group counts only in rr, because the
                    // direct-role branch matches first and continues.
                    if (e.Type.Equals(MAccessControlListEntryData.TYPE_ROLE) && groupRoles.Contains(e.Role.Code)) {
                        
                        gr2 = CombineGDU(gr2, x);
                        continue;
                    }
                }

                // ------------------ WORLD ENTRY ------------------
                if (e.Type.Equals(MAccessControlListEntryData.TYPE_WORLD)) {
                    ww = CombineGDU(ww, x);
                }
            }

            // ============================================================
            // 4. Return FIRST explicit GRANT/DENY found
            // ============================================================

            if (!isAnonymous) {
                // Precedence is user entry, then group entry, then user role, then group role,
                // then world. The first bucket holding a value wins even when a later one says the
                // opposite, so a user-level grant overrides a group deny.
                if (uu != null) return uu.Value;
                if (gg != null) return gg.Value;
                if (rr != null) return rr.Value;
                if (gr2 != null) return gr2.Value;
            }

            if (ww != null)
                return ww.Value;

            // ============================================================
            // 5. Fallback: global HasPermission
            // ============================================================
            return HasPermission(right, resource, objectType);
        }

        /// <summary>
        /// PRE-RESOLVE ROLES FOR CURRENT USER (ONLY ONCE)
        /// </summary>
        public IList<string> ResolveUserRolesForCurrentUser(MAccessControlListInstanceInfo aclInstanceInfo) {
           
            IList<string> result = new List<string>();

            bool isAnonymous = dcc.GetSessionInformation().IsAnonymous();

            if (isAnonymous)
                return result;

            // For each role gant/deny the current user should have
            foreach (MAccessControlListRoleInstance roleRight in aclInstanceInfo.Roles) {

                // SINGLE USER
                if (roleRight.User != null && roleRight.User.Code.Equals(GetUser())) {                    
                    
                    result.Add(roleRight.Role.Code);
                }

            }

            return result;
        }

        public IList<string> ResolveGroupRolesForCurrentUser(MAccessControlListInstanceInfo aclInstanceInfo) {
            
            IList<string> result = new List<string>();

            bool isAnonymous = dcc.GetSessionInformation().IsAnonymous();

            if (isAnonymous) {
                return result;
            }

            // For each role gant/deny the current user should have
            foreach (MAccessControlListRoleInstance roleRight in aclInstanceInfo.Roles) {

                // GROUP MEMBERSHIP
                if (roleRight.Group != null && IsCurrentUserMemberOfGroup(roleRight.Group)) {

                    result.Add(roleRight.Role.Code);
                }

            }

            return result;
        }

        public bool IsCurrentUserMemberOfGroup(MCode group) {
            
            // Group membership is read from the effective user, which is the delegated user when
            // one is set. It reloads the user on every call.
            foreach (MCode g in GetUserInfo().Data.UserGroups) {
                
                if (g.Code.Equals(group.Code)) {
                    
                    return true;
                }
            }

            return false;
        }

        public bool HasReadOnlyRights() {

            // Read-only status is checked for the effective user, which is the delegated user when
            // one is set.
            return HasReadOnlyRights(new MCode(GetUser()));
        }

        public bool HasReadOnlyRights(MCode user) {

            MUserInfo ui = userService.Load(user);

            return string.Equals(ui.Data.UserLicenseType, MUserBaseData.USERLICENSETYPE_CONCURRENT_READ_ONLY) ||
                   string.Equals(ui.Data.UserLicenseType, MUserBaseData.USERLICENSETYPE_GUARANTEED_READ_ONLY);
        }

        /// <summary>
        /// Combine a bunch of grant/deny into one using the and boolean operator.
        /// Null argument are ignored and the other one that is not null is returned unchanged.
        /// The truth table of this operator does not follow the process of associating booleans with grant/deny.
        /// It is thus normal for the result of this operator to say grant when one of the two arguments says deny.
        /// </summary>
        /// <param name="a">The previously computed combination</param>
        /// <param name="b">The additional combination</param>
        /// <returns>Result of the combination of all the booleans (for example a && b && c ... && k)</returns>
        private bool? CombineGDU(bool? a, bool? b) {

            if (a == null) {
                return b;
            }

            if (b == null) {
                return a;
            }

            return a.Value && b.Value;
        }

        /// <summary>
        /// Evaluates a list of rules and returns the result of the first rule that grants or denies the right on a given resource.
        /// </summary>
        /// <param name="rules">Rules to evaluate</param>
        /// <param name="right">Right to evaluate</param>
        /// <param name="resource">Resource to evaluate</param>
        /// <param name="objectType">Object type to eval if resource is of type objects</param>
        /// <returns>whether the right is granted on the resource</returns>
        private bool? EvalListOfRulesAgainstRight(IList<MSecurityRule> rules, BaseRight right, BaseResource resource, MCode objectType) {

            bool? combined = null;

            // Forall the rules attach to the user
            foreach (MSecurityRule rule in rules) {

                // Rule order matters, because the first covering rule returns. A rule that covers
                // the resource but leaves this right unset yields null, so the loop continues to
                // later rules.
                combined = EvalRuleAgainstRight(rule, right, resource, objectType);
                
                // A rule that does not cover this resource is skipped
                if (combined != null) {
                   
                    return combined;
                }

            }

            return null;
        }

        /// <summary>
        /// Evaluates a rule to see if the rule's permission for a given right allows/deny/not cover the right to be granted or denied on a given resource.
        /// </summary>
        /// <param name="rule">Rule to evaluate</param>
        /// <param name="right">Right to evaluate</param>
        /// <param name="resource">Resource to evaluate</param>
        /// <param name="objectType">Object type to eval if resource is of type objects</param>
        /// <returns>whether the right is granted or denied on the resource</returns>
        private bool? EvalRuleAgainstRight(MSecurityRule rule, BaseRight right, BaseResource resource, MCode objectType) {

            // Does not cover this resource, move on to the next rule
            if (!IsRuleCoveringResource(rule, resource, objectType)) {

                return null;
            }

            string permission;

            // Check if the given rule gives the right
            if (right == BaseRight.CREATE) {
                permission = rule.CreatePermission;
            } else if (right == BaseRight.READ) {
                permission = rule.ReadPermission;
            } else if (right == BaseRight.UPDATE) {
                permission = rule.UpdatePermission;
            } else if (right == BaseRight.DELETE) {
                permission = rule.DeletePermission;
            } else if (right == BaseRight.MOVE) {
                permission = rule.MovePermission;
            } else if (right == BaseRight.EXECUTE) {
                permission = rule.ExecutePermission;
            } else {
                throw new BadAPIUsageServiceException("blmsg.right.notexist");
            }
            
            // Permission strings other than "G" and "D" mean no opinion. The right being asked
            // about must be one of the six listed rights, or the method throws.
            if (permission.Equals("G")) {
                return true;
            }
            
            if (permission.Equals("D")) {
                return false;
            }
            
            return null;
        }

        /// <summary>
        /// Check whether the rule is covering the resource given
        /// </summary>
        /// <param name="rule">Rule to check</param>
        /// <param name="resource">Resource to check</param>
        /// <param name="objectType">The object type to check</param>
        /// <returns>whether the rule is covering the given resource</returns>
        private bool IsRuleCoveringResource(MSecurityRule rule, BaseResource resource, MCode objectType) {

            int resSel = rule.ResourceSelection;

            if (resSel == MSecurityRule.RESOURCESELECTION_ALL_RESOURCES) {
                
                return true;
            }

            // The resource kind is decided by its code prefix alone. Codes beginning with "OBJ"
            // are object resources and all others are administrative.
            bool resIsObj = resource.Code.StartsWith("OBJ");

            if (resSel == MSecurityRule.RESOURCESELECTION_ALL_ADMIN_RESOURCES) {

                return !resIsObj;
            }

            if (resSel == MSecurityRule.RESOURCESELECTION_ADMIN_RESOURCE) {

                if (resIsObj) {
                    
                    return false;
                }

                return rule.Resource.Equals(resource.Code);
            }

            // From here on only object-resource selections remain, so a rule of this kind never
            // covers an administrative resource.
            if (!resIsObj) {

                return false;
            }

            // A null Resource on an object rule means it covers every object resource. A set
            // Resource narrows the rule to that resource only.
            if (rule.Resource != null && !rule.Resource.Equals(resource.Code)) {

                return false;
            }

            if (resSel == MSecurityRule.RESOURCESELECTION_OBJECT_RESOURCES) {
                
                return true;
            }

            if (resSel == MSecurityRule.RESOURCESELECTION_OBJECT_CLASS_RESOURCES) {

                // Object class matching loads the object type on every evaluation, so objectType
                // must refer to an existing type here.
                MDCObjectTypeInfo oti = objectTypeService.Load(objectType);

                return rule.ObjectClass.Code.Equals(oti.ObjectClass.Code);
            }

            if (resSel == MSecurityRule.RESOURCESELECTION_OBJECT_TYPE_RESOURCES) {
                
                return rule.ObjectType.Code.Equals(objectType.Code);

            }

            // Any unrecognised selection value makes the whole permission check throw, rather than
            // deny.
            throw new BadAPIUsageServiceException("blmsg.ressource.notexist");
        }

        /// <summary>
        /// Checks if the call is a delegated call (means rights have to be intersected between login user and delegate user)
        /// </summary>
        /// <param name="resource">the ressource of the call</param>
        /// <param name="right">the right of the call</param>
        /// <returns>whether the call is a delegate call instead of a regular call</returns>
        private bool CheckDelegate(BaseResource resource, BaseRight right) {

            // When acting on behalf of someone, only object-related resources and read access to
            // other resources pass. Any other right on an administrative resource is refused
            // before any rules are consulted.
            if (IsConnectedOnBehalfOf()) {

                if (BaseResource.isResourceObjectRelated(resource)) {
                    return true;
                }

                if (right.Equals(BaseRight.READ)) {
                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Get the current user
        /// If delegate is active => returns the delegate
        /// Otherwise => returns the true login
        /// </summary>
        /// <returns>login if no delegation is found otherwise the delegation login</returns>
        private string GetUser() {

            SessionInformation si = dcc.GetSessionInformation();

            // With no session, the user is the empty string, and HasReadOnlyRights loads a user
            // with that code.
            if (si == null) {

                return string.Empty;
            }

            if (!string.IsNullOrEmpty(si.getOnBehalfOf())) {

                return si.getOnBehalfOf();
            }

            return si.getLogin();
        }

        /// <summary>
        /// Returns the control list user
        /// </summary>
        /// <returns>Control list user</returns>
        private MUserInfo GetUserInfo() {

            SessionInformation si = dcc.GetSessionInformation();

            if (si == null) {
              

                return null;
            }

            // The delegated user's identity replaces the login's for every rule, ACL and licence
            // check in this class.
            if (!string.IsNullOrEmpty(si.getOnBehalfOf())) {

                return userService.Load(new MCode(si.getOnBehalfOf()));
            }

            return userService.LoadCurrentUser();
        }

        /// <summary>
        /// Returns whether if the session user is connected on behalf of another user
        /// </summary>
        /// <returns>true is a user is connected on behalf of another</returns>
        private bool IsConnectedOnBehalfOf() {

            SessionInformation si = dcc.GetSessionInformation();

            if (si == null) {

                return false;
            }

            return !string.IsNullOrEmpty(si.getOnBehalfOf());
        }

        /// <summary>
        /// Checks if the current user is allowed to modify data based on its license type
        /// Read only users are denied every right other than read
        /// </summary>
        /// <param name="right">the current right to check</param>
        /// <param name="resource">the current resource to check</param>
        /// <param name="user">the current user</param>
        /// <returns>whether the user's license type allows the right on the resource</returns>
        private bool CheckLicenseType(BaseRight right, BaseResource resource, MCode user) {

            MUserInfo control = userService.Load(user);

            // SHOULDN'T ENDED UP THERE => ALL EXCEPTIONS ARE THROW BEFORE THAT
            // HOWEVER FOR SECURITY WE RETURN NO RIGHTS INSTEAD OF NULL POINTER EXCEPTION
            if (control == null || control.Data == null) {
                return false;
            }

            string userLicenseType = control.Data.UserLicenseType;

            // Read only user cannot modify data :(
            if (right != BaseRight.READ) {

                if (string.Equals(userLicenseType, MUserBaseData.USERLICENSETYPE_CONCURRENT_READ_ONLY) ||
                    string.Equals(userLicenseType, MUserBaseData.USERLICENSETYPE_GUARANTEED_READ_ONLY)) {

                    return false;
                }

            }

            // No Workflows dude
            if (resource == BaseResource.WORKFLOW || resource == BaseResource.WORKFLOW_EXECUTION || resource == BaseResource.WORKFLOW_TASKS_ON_OBJECTS || resource == BaseResource.WORKFLOW_EXECUTION_FORCE_DELETE) {

                if (string.Equals(userLicenseType, MUserBaseData.USERLICENSETYPE_GUARANTEED_NO_WORKFLOW) || string.Equals(userLicenseType, MUserBaseData.USERLICENSETYPE_CONCURRENT_NO_WORKFLOW)) {

                    return false;
                }
            }

            return true;
        }
    }
}
