/*
 * Collects, through chained calls, the parts of a request that creates a DCObject or one of its
 * versions, and then sends it through an IDCObjectService. Each add method gets or lazily creates
 * the sub-object it needs through a private get or resolve accessor, changes it and returns the
 * same builder. The build methods read the collected fields and copy over only those that were
 * set. The create methods send that result to the service. A single binary content object is
 * shared by the object-create and version-create payloads. A later call for the same setting
 * overwrites the earlier one.
 */
using TorroVan.Messages;
using TorroVan.Services;
using TorroVan.Types;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;

namespace TorroVan.Tools
{
    public class DCObjectBuilder
    {
        /// <summary>
        /// Never null inside the data returned by buildCreateData, because that method calls
        /// getPosition and creates an empty position when addPosition was never called.
        /// </summary>
        private MDCObjectPosition position;
        private MDCObjectBaseProperties baseProperties;
        /// <summary>
        /// One instance that buildCreateData, buildVersionCreateData and buildVersionUpdateData all
        /// attach by reference, so a change made after building also shows in payloads built
        /// earlier.
        /// </summary>
        private MBinaryContentCreateData binaryContentCreateDate;
        private MDCObjectSecurityData securityData;
        private MIndexCard indexCard;
        private MDCObjectRetentionData retentionData;
        /// <summary>
        /// Set only through buildMcode, so passing a null code stores null, and the build methods
        /// then leave the matching target field unset.
        /// </summary>
        private MCode shortcutData;
        private MCode versionBase;

        private string versionLanguage;
        private bool versionInProgress;
        private bool versionGenerateBarcode;
        /// <summary>
        /// Defaults used by buildVersionCreateData when the matching add method is never called:
        /// the version is marked original and typed as root.
        /// </summary>
        private bool versionOriginal = true;
        private string versionType = MDCObjectVersionData.VERSIONTYPE_ROOT;

        /// <summary>
        /// Private, so callers must start from getNewInstance.
        /// </summary>
        private DCObjectBuilder()
        {
        }

        public static DCObjectBuilder getNewInstance()
        {
            return new DCObjectBuilder();
        }

        public DCObjectBuilder addObjectType(string type)
        {
            getBaseProperties().ObjectType = buildMcode(type);
            return this;
        }

        /// <summary>
        /// Replaces the value of the first label whose language matches, or appends a new label
        /// otherwise. For example, with labels [de:"A"], addLabel("de","B") turns "A" into "B", and
        /// addLabel("en","C") adds a second entry. If the Labels list is null, the call changes
        /// nothing.
        /// </summary>
        public DCObjectBuilder addLabel(string language, string label)
        {
            IList<MLocalizedDescription> labels = getBaseProperties().Labels;
            if (labels != null)
            {
                if (labels.Count >= 0)
                {
                    IEnumerable<MLocalizedDescription> matches = labels.Where(desc => desc.Language == language);
                    if (matches.Count() > 0)
                    {
                        matches.First().Value = label;
                        return this;
                    }
                }
                var l = new MLocalizedDescription();
                l.Language = language;
                l.Value = label;
                labels.Add(l);
            }
            return this;
        }

        /// <summary>
        /// Unlike the FileInfo overloads, this one records no file name or MIME type, so call
        /// addBinaryInfo separately if they are needed.
        /// </summary>
        public DCObjectBuilder addBinaryData(Stream inputStream, string binaryDataName)
        {
            BinaryData data = new BinaryData();
            data.SetFromStream(inputStream, true, binaryDataName);
            return addBinaryData(data);
        }

        public DCObjectBuilder addBinaryData(FileInfo file)
        {
            return addBinaryData(file, false);
        }

        /// <summary>
        /// The deleteFileOnRelease flag is passed straight to BinaryData.SetFromFile together with
        /// the full path. The short file name feeds addBinaryInfo.
        /// </summary>
        public DCObjectBuilder addBinaryData(FileInfo file, bool deleteFileOnRelease)
        {
            BinaryData data = new BinaryData();
            data.SetFromFile(file.FullName, deleteFileOnRelease);
            addBinaryInfo(file.Name); // automatically add binary info about the file too
            return addBinaryData(data);
        }

        /// <summary>
        /// Replaces any earlier raw data and switches storage to internal, so the last
        /// addBinaryData, addBinaryDataExternal or addBinaryDataHyperLink call decides the storage
        /// mode.
        /// </summary>
        public DCObjectBuilder addBinaryData(BinaryData binaryData)
        {
            MBinaryContentCreateData bin = getBinaryContentCreateData();
            bin.DataAsRawBinary = binaryData;
            bin.Storage = MBinaryContentCreateData.STORAGE_INTERNAL;
            return this;
        }

        /// <summary>
        /// Stores only a path reference with external storage. No bytes are read here.
        /// </summary>
        public DCObjectBuilder addBinaryDataExternal(string path)
        {
            MBinaryContentCreateData bin = getBinaryContentCreateData();
            bin.DataAsPath = path;
            bin.Storage = MBinaryContentCreateData.STORAGE_EXTERNAL;
            return this;
        }

        public DCObjectBuilder addBinaryDataHyperLink(string path)
        {
            MBinaryContentCreateData bin = getBinaryContentCreateData();
            bin.DataAsPath = path;
            bin.Storage = MBinaryContentCreateData.STORAGE_HYPERLINK;
            return this;
        }

        /// <summary>
        /// Takes the MIME type from the file name through getMimeType. For example, a name with an
        /// unknown extension ends up as application/octet-stream.
        /// </summary>
        public DCObjectBuilder addBinaryInfo(string fileName)
        {
            return addBinaryInfo(fileName, getMimeType(fileName));
        }

        public DCObjectBuilder addBinaryInfo(string fileName, string contentType)
        {
            MBinaryContentBaseInfo info = new MBinaryContentBaseInfo();
            info.OriginalFileName = fileName;
            info.MimeType = contentType;
            getBinaryContentCreateData().BaseInfo = info;
            return this;
        }

        /// <summary>
        /// Writes the values into consecutive value positions of one field, from 0 to n-1. For
        /// example, values "a","b" go to indices 0 and 1 of fieldCode in group groupCode at
        /// groupIdx. With no values, the card is still created.
        /// </summary>
        public DCObjectBuilder addIndexValue(string groupCode, int groupIdx, string fieldCode, params string[] values)
        {
            MIndexCard card = getIndexCard();
            for (int i = 0; i < values.Length; i++)
            {
                card.SetValueForField(groupCode, groupIdx, fieldCode, i, values[i]);
            }
            return this;
        }

        /// <summary>
        /// Forces an empty index card to exist so that buildCreateData sends one.
        /// </summary>
        public DCObjectBuilder addIndexValue()
        {
            getIndexCard();
            return this;
        }

        public DCObjectBuilder addAclInstance(string aclInstance)
        {
            getSecurityData().AclInstance = buildMcode(aclInstance);
            return this;
        }

        /// <summary>
        /// Goes through resolveAclInstanceData, which creates both the security data and its ACL
        /// instance data when either is missing.
        /// </summary>
        public DCObjectBuilder addAclInstanceData(string acl)
        {
            resolveAclInstanceData().Acl = buildMcode(acl);
            return this;
        }

        public DCObjectBuilder addAclInstanceDataRoleGroup(string role, params string[] group)
        {
            return addAclInstanceDataRole(role, group, null);
        }

        public DCObjectBuilder addAclInstanceDataRoleUser(string role, params string[] user)
        {
            return addAclInstanceDataRole(role, null, user);
        }

        /// <summary>
        /// Adds one role entry per group and one per user, and each entry carries only a group or
        /// only a user. For example, role "r" with groups g1 and g2 and users u1 gives three
        /// entries. A null array is skipped.
        /// </summary>
        public DCObjectBuilder addAclInstanceDataRole(string role, string[] group, string[] user)
        {
            MAccessControlListInstanceData aclData = resolveAclInstanceData();
            if (group != null)
            {
                foreach (string g in group)
                {
                    aclData.Roles.Add(buildRoleInstance(role, g, null));
                }
            }
            if (user != null)
            {
                foreach (string u in user)
                {
                    aclData.Roles.Add(buildRoleInstance(role, null, u));
                }
            }
            return this;
        }

        public DCObjectBuilder addRetentionDefinition(string code)
        {
            getRetentionData().RetentionDefinition = buildMcode(code);
            return this;
        }

        /// <summary>
        /// Also sets Held, which the one-argument overload leaves as it was.
        /// </summary>
        public DCObjectBuilder addRetentionDefinition(string code, bool held)
        {
            getRetentionData().RetentionDefinition = buildMcode(code);
            getRetentionData().Held = held;
            return this;
        }

        public DCObjectBuilder addShortcutData(string code)
        {
            shortcutData = buildMcode(code);
            return this;
        }

        /// <summary>
        /// The same code serves as the parent version in buildVersionCreateData and as the version
        /// to update in buildVersionUpdateData and createUpdateVersion.
        /// </summary>
        public DCObjectBuilder addBaseVersion(string code)
        {
            versionBase = buildMcode(code);
            return this;
        }

        public DCObjectBuilder addVersionLanguage(string language)
        {
            versionLanguage = language;
            return this;
        }

        public DCObjectBuilder addVersionOriginal(bool orig)
        {
            versionOriginal = orig;
            return this;
        }

        public DCObjectBuilder addVersionType(string type)
        {
            versionType = type;
            return this;
        }

        public DCObjectBuilder addVersionWorkInProgress(bool wip)
        {
            versionInProgress = wip;
            return this;
        }

        public DCObjectBuilder addGenerateBarcode(bool generateBarcode)
        {
            versionGenerateBarcode = generateBarcode;
            return this;
        }

        /// <summary>
        /// Defaults to placing the object as the last child of the reference.
        /// </summary>
        public DCObjectBuilder addPosition(string reference)
        {
            return addPosition(reference, MDCObjectPosition.POSITION_LAST_CHILD_OF);
        }

        public DCObjectBuilder addPosition(string reference, string pos)
        {
            MDCObjectPosition p = getPosition();
            p.Reference = buildMcode(reference);
            p.Position = pos;
            return this;
        }

        /// <summary>
        /// Build a <see cref="MDCObjectVersionCreateData"/> which can be used in
        /// <see cref="TorroVan.Services.IDCObjectService.CreateVersion(MCode, MDCObjectVersionCreateData)"/>.
        /// Use this only if you know, what you are doing. For better convinience use
        /// <see cref="createNewVersion(string, IDCObjectService)"/> or <see cref="createUpdateVersion(string, IDCObjectService)"/>.
        /// </summary>
        /// <returns>Version create data for really low level version operations.</returns>
        public MDCObjectVersionCreateData buildVersionCreateData()
        {
            // Barcode, work-in-progress and original flags are always copied. The remaining fields
            // are copied only when set, so the payload's own defaults apply otherwise.
            MDCObjectVersionCreateData data = new MDCObjectVersionCreateData();
            data.GenerateBarcode = versionGenerateBarcode;
            data.WorkInProgress = versionInProgress;
            data.Vo = versionOriginal;

            // Only null when addVersionType(null) was called, because the field starts as the root
            // type.
            if (versionType != null)
            {
                data.VersionType = versionType;
            }
            if (versionLanguage != null)
            {
                data.Language = versionLanguage;
            }
            if (binaryContentCreateDate != null)
            {
                data.Data = binaryContentCreateDate;
            }
            if (versionBase != null)
            {
                data.ParentVersion = versionBase;
            }
            return data;
        }

        /// <summary>
        /// Carries only the barcode and work-in-progress flags, the target version and the binary
        /// content. Language, type and the original flag are not sent on updates.
        /// </summary>
        public MDCObjectVersionUpdateData buildVersionUpdateData()
        {
            MDCObjectVersionUpdateData data = new MDCObjectVersionUpdateData();
            data.GenerateBarcode = versionGenerateBarcode;
            data.WorkInProgress = versionInProgress;
            data.VersionToUpdate = versionBase;
            if (binaryContentCreateDate != null)
            {
                data.Data = binaryContentCreateDate;
            }
            return data;
        }

        /// <summary>
        /// Build a <see cref="MDCObjectCreateData"/> which can be used in
        /// <see cref="TorroVan.Services.IDCObjectService.Create(MDCObjectCreateData)"/>.
        /// Use this only if you know, what you are doing. For better convinience use
        /// <see cref="create(IDCObjectService)"/>.
        /// </summary>
        /// <returns>Create data for really low level DCObject create.</returns>
        public MDCObjectCreateData buildCreateData()
        {
            MDCObjectCreateData data = new MDCObjectCreateData();

            // Version settings such as language or barcode reach the create payload only through
            // BinaryContent, so without binary data they are dropped.
            if (binaryContentCreateDate != null)
            {
                data.BinaryContent = buildVersionCreateData();
            }

            if (securityData != null)
            {
                data.SecurityData = securityData;
            }
            if (retentionData != null)
            {
                data.RetentionData = retentionData;
            }
            if (shortcutData != null)
            {
                data.ShortcutData = shortcutData;
            }
            if (indexCard != null)
            {
                data.IndexCard = indexCard;
            }
            if (baseProperties != null)
            {
                data.Properties = baseProperties;
            }
            // Always set, even when it is empty (see the position field).
            data.Position = getPosition();

            return data;
        }

        /// <summary>
        /// Create a new DCObject in server.
        /// </summary>
        /// <param name="service"></param>
        /// <returns>Instance code of created instance.</returns>
        public MCode create(IDCObjectService service)
        {
            // The builder is not reset, so calling create again sends the same collected state
            // once more.
            return service.Create(buildCreateData());
        }

        /// <summary>
        /// Create new versions from <see cref="buildVersionCreateData()"/>.
        /// </summary>
        /// <param name="instanceCode"></param>
        /// <param name="service"></param>
        /// <returns>Instance of created version.</returns>
        public MDCObjectVersionInfo createNewVersion(string instanceCode, IDCObjectService service)
        {
            // The instance code is wrapped with buildMcode, so a null code reaches the service as
            // null.
            return service.CreateVersion(buildMcode(instanceCode), buildVersionCreateData());
        }

        /// <summary>
        /// Create new versions from <see cref="buildVersionUpdateData()"/>.
        /// </summary>
        /// <param name="instanceCode"></param>
        /// <param name="service"></param>
        /// <returns>Instance of created version.</returns>
        public MDCObjectVersionInfo createUpdateVersion(string instanceCode, IDCObjectService service)
        {
            // versionBase is passed both as a separate argument and inside the update data as
            // VersionToUpdate.
            return service.UpdateVersion(buildMcode(instanceCode), versionBase, buildVersionUpdateData());
        }

        /// <summary>
        /// Passing null through as null lets the ACL role helpers leave either the group or the
        /// user empty.
        /// </summary>
        private MCode buildMcode(string code)
        {
            MCode result = null;
            if (code != null)
            {
                result = new MCode(code);
            }
            return result;
        }

        /// <summary>
        /// All three parts go through buildMcode, so a role instance built for a group has a null
        /// User, and the reverse holds for a user.
        /// </summary>
        private MAccessControlListRoleInstance buildRoleInstance(string role, string group, string user)
        {
            MAccessControlListRoleInstance result = new MAccessControlListRoleInstance();
            result.Role = buildMcode(role);
            result.Group = buildMcode(group);
            result.User = buildMcode(user);
            return result;
        }

        /// <summary>
        /// Falls back to the generic binary type when the mapping lookup returns null.
        /// </summary>
        private static String getMimeType(String fileUrl)
        {
            String type = MimeMapping.MimeUtility.GetMimeMapping(fileUrl);
            if (type == null)
            {
                type = "application/octet-stream";
            }

            return type;
        }

        /// <summary>
        /// Calling this lazily creates the security data as well, so buildCreateData will then send
        /// security data even if no ACL instance code was set.
        /// </summary>
        private MAccessControlListInstanceData resolveAclInstanceData()
        {
            MAccessControlListInstanceData aclInstanceData = getSecurityData().AclInstanceData;
            if (aclInstanceData == null)
            {
                aclInstanceData = new MAccessControlListInstanceData();
                getSecurityData().AclInstanceData = aclInstanceData;
            }
            return aclInstanceData;
        }

        /// <summary>
        /// Lazy accessor: it creates the properties on first use, so buildCreateData sends them
        /// only after some call has touched them. The getters below follow the same pattern for
        /// their own fields.
        /// </summary>
        private MDCObjectBaseProperties getBaseProperties()
        {
            if (baseProperties == null)
            {
                baseProperties = new MDCObjectBaseProperties();
            }
            return baseProperties;
        }

        private MBinaryContentCreateData getBinaryContentCreateData()
        {
            if (binaryContentCreateDate == null)
            {
                binaryContentCreateDate = new MBinaryContentCreateData();
            }
            return binaryContentCreateDate;
        }

        private MDCObjectSecurityData getSecurityData()
        {
            if (securityData == null)
            {
                securityData = new MDCObjectSecurityData();
            }
            return securityData;
        }

        private MIndexCard getIndexCard()
        {
            if (indexCard == null)
            {
                indexCard = new MIndexCard();
            }
            return indexCard;
        }

        private MDCObjectRetentionData getRetentionData()
        {
            if (retentionData == null)
            {
                retentionData = new MDCObjectRetentionData();
            }
            return retentionData;
        }

        /// <summary>
        /// Also called by buildCreateData, not only by addPosition.
        /// </summary>
        private MDCObjectPosition getPosition()
        {
            if (position == null)
            {
                position = new MDCObjectPosition();
            }
            return position;
        }
    }
}
