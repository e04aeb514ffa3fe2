/*
 * Wraps the user endpoints of a database-scoped REST API. Each method builds one request on the
 * shared IConnection from a fixed path template, path parameter names paired by position with
 * MCode values, and either query pairs for GET or a single body message for POST, PUT or
 * multipart, then returns the decoded reply. Every request operation comes as a blocking and a
 * Task-returning twin that send identical arguments, so a change to one must be mirrored in the
 * other. The class holds no state besides the connection. Four search methods share one GET
 * endpoint and differ only in the format query value. The file helpers download binary data and
 * write it to disk.
 */
using LanvaLio.Connection;
using LanvaLio.Messages;
using TorroVan.Types;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace LanvaLio.Services.API
{
    internal sealed class UserService: IUserService
    {
        /// <summary>
        /// Stores the connection without a null check, so a null argument only surfaces as a
        /// NullReferenceException at the first request.
        /// </summary>
        public UserService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        /// <summary>
        /// Every path template starts with a {database} placeholder, and no method in this class
        /// supplies a value for it.
        /// </summary>
        public IConnection Connection { get; }

        /// <summary>
        /// Sends the draft definition as a multipart POST and gets back a message of the same type,
        /// which is also the type Create accepts.
        /// </summary>
        public MUserCreateData PrepareCreate(MUserCreateData pDefinition)
        {
            return Connection.SendPostMultipart<MUserCreateData>("/database/code({database})/user/prepareCreate", new string[0], new IMessage[0], pDefinition);
        }

        public Task<MUserCreateData> PrepareCreateAsync(MUserCreateData pDefinition)
        {
            return Connection.SendPostMultipartAsync<MUserCreateData>("/database/code({database})/user/prepareCreate", new string[0], new IMessage[0], pDefinition);
        }

        /// <summary>
        /// Posts the creation data as a plain body, not multipart, to the user collection path and
        /// returns the MCode the server answers with.
        /// </summary>
        public MCode Create(MUserCreateData pUser)
        {
            return Connection.SendPost<MCode>("/database/code({database})/user", new string[0], new IMessage[0], pUser);
        }

        public Task<MCode> CreateAsync(MUserCreateData pUser)
        {
            return Connection.SendPostAsync<MCode>("/database/code({database})/user", new string[0], new IMessage[0], pUser);
        }

        /// <summary>
        /// Count, SearchCode, SearchShortInfo and SearchInfo all GET the same collection path. The
        /// query names format and criteria are paired by position with their values, and only the
        /// format code changes the shape of the reply; here format=count yields a single MInteger
        /// instead of a list.
        /// </summary>
        public MInteger Count(MUserSearchCriteria pCriteria)
        {
            return Connection.SendGet<MInteger>("/database/code({database})/user", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        public Task<MInteger> CountAsync(MUserSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<MInteger>("/database/code({database})/user", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// format=code asks for the list of MCode values that match the same criteria.
        /// </summary>
        public IList<MCode> SearchCode(MUserSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MCode>>("/database/code({database})/user", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("code"), pCriteria });
        }

        public Task<IList<MCode>> SearchCodeAsync(MUserSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MCode>>("/database/code({database})/user", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("code"), pCriteria });
        }

        /// <summary>
        /// format=shortinfo selects MUserShortInfo items for the matching users.
        /// </summary>
        public IList<MUserShortInfo> SearchShortInfo(MUserSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MUserShortInfo>>("/database/code({database})/user", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("shortinfo"), pCriteria });
        }

        public Task<IList<MUserShortInfo>> SearchShortInfoAsync(MUserSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MUserShortInfo>>("/database/code({database})/user", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("shortinfo"), pCriteria });
        }

        /// <summary>
        /// format=info selects full MUserInfo items, the same type Load returns for a single user.
        /// </summary>
        public IList<MUserInfo> SearchInfo(MUserSearchCriteria pCriteria)
        {
            return Connection.SendGet<IList<MUserInfo>>("/database/code({database})/user", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        public Task<IList<MUserInfo>> SearchInfoAsync(MUserSearchCriteria pCriteria)
        {
            return Connection.SendGetAsync<IList<MUserInfo>>("/database/code({database})/user", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// POSTs with a null body; the only input is the user code placed in the {user} segment,
        /// and the answer comes back as an MBool.
        /// </summary>
        public MBool Test(MCode pUser)
        {
            return Connection.SendPost<MBool>("/database/code({database})/user/code({user})/test", new[] { "user" }, new IMessage[] { pUser }, null);
        }

        public Task<MBool> TestAsync(MCode pUser)
        {
            return Connection.SendPostAsync<MBool>("/database/code({database})/user/code({user})/test", new[] { "user" }, new IMessage[] { pUser }, null);
        }

        /// <summary>
        /// GETs one user by code with no query parameters. The names and values arrays must keep
        /// the same length and order, for example {"user"} with {pUser}.
        /// </summary>
        public MUserInfo Load(MCode pUser)
        {
            return Connection.SendGet<MUserInfo>("/database/code({database})/user/code({user})", new[] { "user" }, new IMessage[] { pUser }, new string[0], new IMessage[0]);
        }

        public Task<MUserInfo> LoadAsync(MCode pUser)
        {
            return Connection.SendGetAsync<MUserInfo>("/database/code({database})/user/code({user})", new[] { "user" }, new IMessage[] { pUser }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Uses the fixed segment current instead of a code, so both path parameter arrays and both
        /// query arrays are empty.
        /// </summary>
        public MUserInfo LoadCurrentUser()
        {
            return Connection.SendGet<MUserInfo>("/database/code({database})/user/current", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        public Task<MUserInfo> LoadCurrentUserAsync()
        {
            return Connection.SendGetAsync<MUserInfo>("/database/code({database})/user/current", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Reads the user configuration; SaveConfiguration writes the same type back to the same
        /// path.
        /// </summary>
        public MUsersConfiguration LoadConfiguration()
        {
            return Connection.SendGet<MUsersConfiguration>("/database/code({database})/user/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        public Task<MUsersConfiguration> LoadConfigurationAsync()
        {
            return Connection.SendGetAsync<MUsersConfiguration>("/database/code({database})/user/configuration", new string[0], new IMessage[0], new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Writes the configuration with PUT, unlike Update, which uses POST. The object-typed
        /// reply is discarded.
        /// </summary>
        public void SaveConfiguration(MUsersConfiguration pUsersConfiguration)
        {
            Connection.SendPut<object>("/database/code({database})/user/configuration", new string[0], new IMessage[0], pUsersConfiguration);
        }

        /// <summary>
        /// Returns the connection's task as a plain Task, so callers only observe completion or
        /// failure.
        /// </summary>
        public Task SaveConfigurationAsync(MUsersConfiguration pUsersConfiguration)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/user/configuration", new string[0], new IMessage[0], pUsersConfiguration);
        }

        /// <summary>
        /// Sends the context data as a multipart POST and returns the resulting MIndexModelInfo.
        /// </summary>
        public MIndexModelInfo UpdateIndexModelBasedOnContext(MUserContextUpdateIndexModelData pData)
        {
            return Connection.SendPostMultipart<MIndexModelInfo>("/database/code({database})/user/updateIndexModelBasedOnContext", new string[0], new IMessage[0], pData);
        }

        public Task<MIndexModelInfo> UpdateIndexModelBasedOnContextAsync(MUserContextUpdateIndexModelData pData)
        {
            return Connection.SendPostMultipartAsync<MIndexModelInfo>("/database/code({database})/user/updateIndexModelBasedOnContext", new string[0], new IMessage[0], pData);
        }

        /// <summary>
        /// Sends no parameters and a null body, and returns the MCode from the reply.
        /// </summary>
        public MCode CallSearchOnlabelScript()
        {
            return Connection.SendPost<MCode>("/database/code({database})/user/callsearchonlabelscript", new string[0], new IMessage[0], null);
        }

        public Task<MCode> CallSearchOnlabelScriptAsync()
        {
            return Connection.SendPostAsync<MCode>("/database/code({database})/user/callsearchonlabelscript", new string[0], new IMessage[0], null);
        }

        /// <summary>
        /// Updates through POST on the same path that Load reads with GET and Delete removes with
        /// DELETE. Only the HTTP method differs between the three.
        /// </summary>
        public void Update(MCode pUser, MUserUpdateData pData)
        {
            Connection.SendPost<object>("/database/code({database})/user/code({user})", new[] { "user" }, new IMessage[] { pUser }, pData);
        }

        public Task UpdateAsync(MCode pUser, MUserUpdateData pData)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/user/code({user})", new[] { "user" }, new IMessage[] { pUser }, pData);
        }

        /// <summary>
        /// Posts the index card as a plain body to the user's indexcard sub-path.
        /// </summary>
        public void UpdateIndexCard(MCode pUser, MIndexCard pCard)
        {
            Connection.SendPost<object>("/database/code({database})/user/code({user})/indexcard", new[] { "user" }, new IMessage[] { pUser }, pCard);
        }

        public Task UpdateIndexCardAsync(MCode pUser, MIndexCard pCard)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/user/code({user})/indexcard", new[] { "user" }, new IMessage[] { pUser }, pCard);
        }

        /// <summary>
        /// Sends the MString with PUT to the segment spelled licencetype.
        /// </summary>
        public void UpdateLicenseType(MCode pUser, MString pLicenseType)
        {
            Connection.SendPut<object>("/database/code({database})/user/code({user})/licencetype", new[] { "user" }, new IMessage[] { pUser }, pLicenseType);
        }

        public Task UpdateLicenseTypeAsync(MCode pUser, MString pLicenseType)
        {
            return Connection.SendPutAsync<object>("/database/code({database})/user/code({user})/licencetype", new[] { "user" }, new IMessage[] { pUser }, pLicenseType);
        }

        /// <summary>
        /// Photo upload goes multipart, unlike the other per-user updates. LoadPhoto reads the
        /// photo back from a separate loadPhoto segment, not from this photo path.
        /// </summary>
        public void UpdatePhoto(MCode pUser, MUserPhotoInfo pPhoto)
        {
            Connection.SendPostMultipart<object>("/database/code({database})/user/code({user})/photo", new[] { "user" }, new IMessage[] { pUser }, pPhoto);
        }

        public Task UpdatePhotoAsync(MCode pUser, MUserPhotoInfo pPhoto)
        {
            return Connection.SendPostMultipartAsync<object>("/database/code({database})/user/code({user})/photo", new[] { "user" }, new IMessage[] { pUser }, pPhoto);
        }

        /// <summary>
        /// Sends the MPasswordChange as the POST body under the user's password sub-path.
        /// </summary>
        public void ChangePassword(MCode pUser, MPasswordChange pPasswordChange)
        {
            Connection.SendPost<object>("/database/code({database})/user/code({user})/password", new[] { "user" }, new IMessage[] { pUser }, pPasswordChange);
        }

        public Task ChangePasswordAsync(MCode pUser, MPasswordChange pPasswordChange)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/user/code({user})/password", new[] { "user" }, new IMessage[] { pUser }, pPasswordChange);
        }

        /// <summary>
        /// InvalidLicense, Desactivate, Reactivate and Unlock are all body-less POSTs that differ
        /// only in the final path segment.
        /// </summary>
        public void InvalidLicense(MCode pUser)
        {
            Connection.SendPost<object>("/database/code({database})/user/code({user})/invalidlicense", new[] { "user" }, new IMessage[] { pUser }, null);
        }

        public Task InvalidLicenseAsync(MCode pUser)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/user/code({user})/invalidlicense", new[] { "user" }, new IMessage[] { pUser }, null);
        }

        public void Desactivate(MCode pUser)
        {
            Connection.SendPost<object>("/database/code({database})/user/code({user})/desactivate", new[] { "user" }, new IMessage[] { pUser }, null);
        }

        public Task DesactivateAsync(MCode pUser)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/user/code({user})/desactivate", new[] { "user" }, new IMessage[] { pUser }, null);
        }

        public void Reactivate(MCode pUser)
        {
            Connection.SendPost<object>("/database/code({database})/user/code({user})/reactivate", new[] { "user" }, new IMessage[] { pUser }, null);
        }

        public Task ReactivateAsync(MCode pUser)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/user/code({user})/reactivate", new[] { "user" }, new IMessage[] { pUser }, null);
        }

        /// <summary>
        /// DELETE takes no body argument, only the user code in the path.
        /// </summary>
        public void Delete(MCode pUser)
        {
            Connection.SendDelete<object>("/database/code({database})/user/code({user})", new[] { "user" }, new IMessage[] { pUser });
        }

        public Task DeleteAsync(MCode pUser)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/user/code({user})", new[] { "user" }, new IMessage[] { pUser });
        }

        public void Unlock(MCode pUser)
        {
            Connection.SendPost<object>("/database/code({database})/user/code({user})/unlock", new[] { "user" }, new IMessage[] { pUser }, null);
        }

        public Task UnlockAsync(MCode pUser)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/user/code({user})/unlock", new[] { "user" }, new IMessage[] { pUser }, null);
        }

        /// <summary>
        /// Multipart POST of the certificate data to the user's certificate path, returning an
        /// MUserSigningCertificateBaseInfo.
        /// </summary>
        public MUserSigningCertificateBaseInfo AddSigningCertificate(MCode pUser, MUserSigningCertificateCreateData pCertificate)
        {
            return Connection.SendPostMultipart<MUserSigningCertificateBaseInfo>("/database/code({database})/user/code({user})/certificate", new[] { "user" }, new IMessage[] { pUser }, pCertificate);
        }

        public Task<MUserSigningCertificateBaseInfo> AddSigningCertificateAsync(MCode pUser, MUserSigningCertificateCreateData pCertificate)
        {
            return Connection.SendPostMultipartAsync<MUserSigningCertificateBaseInfo>("/database/code({database})/user/code({user})/certificate", new[] { "user" }, new IMessage[] { pUser }, pCertificate);
        }

        /// <summary>
        /// Two placeholders, {user} then {certificateCode}, are filled by position from the
        /// parallel arrays, so swapping the two MCode arguments targets the wrong resource. The
        /// returned BinaryData is disposable, and a caller that keeps it must dispose it.
        /// </summary>
        public BinaryData DownloadSigningCertificate(MCode pUser, MCode pCertificateCode)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/user/code({user})/certificate/code({certificateCode})/file", new[] { "user", "certificateCode" }, new IMessage[] { pUser, pCertificateCode }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Checks the destination before any request, so a null, empty or whitespace name fails
        /// with no network traffic.
        /// </summary>
        public void DownloadSigningCertificateToFile(MCode pUser, MCode pCertificateCode, string pDestinationFile)
        {
            if (string.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            // The using block disposes the downloaded data even when directory creation or the
            // copy throws.
            using (var tmpBinaryData = DownloadSigningCertificate(pUser, pCertificateCode))
            {
                // For a bare name such as cert.pfx, GetDirectoryName returns an empty string, so
                // nothing is created and the file is written relative to the current directory.
                // For out/cert.pfx it returns out, and CreateDirectory creates that folder along
                // with any missing parents.
                var tmpDirName = Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(tmpDirName) && !Directory.Exists(tmpDirName))
                {
                    Directory.CreateDirectory(tmpDirName);
                }

                tmpBinaryData.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        public Task<BinaryData> DownloadSigningCertificateAsync(MCode pUser, MCode pCertificateCode)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/user/code({user})/certificate/code({certificateCode})/file", new[] { "user", "certificateCode" }, new IMessage[] { pUser, pCertificateCode }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Follows the same steps as the blocking version. Because the method is async, the
        /// ArgumentException is stored in the returned Task and surfaces on await, not at the call.
        /// </summary>
        public async Task DownloadSigningCertificateToFileAsync(MCode pUser, MCode pCertificateCode, string pDestinationFile)
        {
            if (string.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            // Awaiting inside the using header keeps the data undisposed until the copy below has
            // run.
            using (var tmpBinaryData = await DownloadSigningCertificateAsync(pUser, pCertificateCode))
            {
                var tmpDirName = Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(tmpDirName) && !Directory.Exists(tmpDirName))
                {
                    Directory.CreateDirectory(tmpDirName);
                }

                tmpBinaryData.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Deletes by the same two-placeholder path as the download, without the /file suffix.
        /// </summary>
        public void RemoveSigningCertificate(MCode pUser, MCode pCertificateCode)
        {
            Connection.SendDelete<object>("/database/code({database})/user/code({user})/certificate/code({certificateCode})", new[] { "user", "certificateCode" }, new IMessage[] { pUser, pCertificateCode });
        }

        public Task RemoveSigningCertificateAsync(MCode pUser, MCode pCertificateCode)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/user/code({user})/certificate/code({certificateCode})", new[] { "user", "certificateCode" }, new IMessage[] { pUser, pCertificateCode });
        }

        /// <summary>
        /// GETs the photo as disposable BinaryData from the loadPhoto segment.
        /// </summary>
        public BinaryData LoadPhoto(MCode pUser)
        {
            return Connection.SendGet<BinaryData>("/database/code({database})/user/code({user})/loadPhoto", new[] { "user" }, new IMessage[] { pUser }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Follows the same sequence as DownloadSigningCertificateToFile: validate the name,
        /// download, create the missing folder, then copy.
        /// </summary>
        public void LoadPhotoToFile(MCode pUser, string pDestinationFile)
        {
            if (string.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using (var tmpBinaryData = LoadPhoto(pUser))
            {
                var tmpDirName = Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(tmpDirName) && !Directory.Exists(tmpDirName))
                {
                    Directory.CreateDirectory(tmpDirName);
                }

                tmpBinaryData.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        public Task<BinaryData> LoadPhotoAsync(MCode pUser)
        {
            return Connection.SendGetAsync<BinaryData>("/database/code({database})/user/code({user})/loadPhoto", new[] { "user" }, new IMessage[] { pUser }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// An invalid destination is reported through the returned Task, and the download never
        /// starts.
        /// </summary>
        public async Task LoadPhotoToFileAsync(MCode pUser, string pDestinationFile)
        {
            if (string.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            using (var tmpBinaryData = await LoadPhotoAsync(pUser))
            {
                var tmpDirName = Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(tmpDirName) && !Directory.Exists(tmpDirName))
                {
                    Directory.CreateDirectory(tmpDirName);
                }

                tmpBinaryData.CopyToUnmanagedFile(pDestinationFile);
            }
        }
    }
}
