/*
 * Turns each operation on x service applications and their sub-resources (versions, master data
 * tables, master data upload configurations, compiled files and configurations) into one call on
 * the shared IConnection. Each call is a route template plus two index-paired arrays of
 * placeholder names and values, and for reads, a second pair of query names and values. The
 * connection set at construction is the only state, so every method on one instance sends through
 * it. Every operation has a synchronous form and a Task-returning form. The FromFile and ToFile
 * helpers check a local path first, then delegate to the in-memory BinaryData method and dispose
 * the data when it is done.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;

using LanvaLio.Connection;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services.API
{
    /// <summary>
    /// Provides both sync and async operations to manage x service applications. 
    /// 
    /// All operations are thread-safe, so threads can safely interact with services at the same time. 
    /// However, it has to be noted that, in case of an update from one thread and a read access from another one, results are not predictable (they depend
    /// on how quickly one thread operates compared to the other one).
    /// 
    /// Thanks to the lightweight constructor, this service is quite cheap to instantiate. However, for performance consideration, it is often interesting
    /// to have a singleton service per user session (to avoid unneeded instantiation) rather than singleton service for the whole application.
    /// 
    /// General user rights are that user have the right manage program and have the right to edit, delete object from X service applications he owns or 
    /// created. A few specific operations on X service applications may require more specific user rights, they are referenced in their documentation.
    /// </summary>
    /// <seealso cref="IXServiceApplicationService"/>
    internal sealed class XServiceApplicationService : IXServiceApplicationService
    {
        /// <summary>
        /// Stores the connection and nothing else, so creating the service sends no request. The
        /// argument is not checked: a null connection is accepted here and only fails, with a
        /// NullReferenceException, when an operation first reads Connection.
        /// </summary>
        public XServiceApplicationService(IConnection pConnection)
        {
            this.Connection = pConnection;
        }

        /// <summary>
        /// Read-only after construction, so all requests from an instance go through this one
        /// object. Every route starts with code({database}), yet no method here passes a name or
        /// value for database; this class supplies nothing for that placeholder.
        /// </summary>
        public IConnection Connection { get; }

        #region Application Management

        /// <summary>
        /// Count and Search send the same SendGet route with the same criteria and differ only in
        /// the format query value. Here it is the code "count", and the reply is read as an
        /// MInteger instead of a list. The query arrays pair by index: "format" goes with new
        /// MCode("count") and "criteria" with pCriteria.
        /// </summary>
        public MInteger Count(MXServiceApplicationSearchCriteria pCriteria)
        {
            return this.Connection.SendGet<MInteger>("/database/code({database})/xserviceapplication", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Nothing is awaited: the connection's Task is returned as is, so its completion and any
        /// error it carries are exactly those of that Task.
        /// </summary>
        public Task<MInteger> CountAsync(MXServiceApplicationSearchCriteria pCriteria)
        {
            return this.Connection.SendGetAsync<MInteger>("/database/code({database})/xserviceapplication", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Same route and criteria as Count, but format is "info", so the reply is read as
        /// IList&lt;MXServiceApplicationInfo&gt;. A caller who only needs the total can call Count
        /// with the same criteria and avoid building the list.
        /// </summary>
        public IList<MXServiceApplicationInfo> Search(MXServiceApplicationSearchCriteria pCriteria)
        {
            return this.Connection.SendGet<IList<MXServiceApplicationInfo>>("/database/code({database})/xserviceapplication", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        public Task<IList<MXServiceApplicationInfo>> SearchAsync(MXServiceApplicationSearchCriteria pCriteria)
        {
            return this.Connection.SendGetAsync<IList<MXServiceApplicationInfo>>("/database/code({database})/xserviceapplication", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        /// <summary>
        /// A plain SendPost of pData to the collection route, with empty placeholder arrays because
        /// only database appears in the route. The reply is read as an MCode. Versions, master data
        /// tables and configurations use SendPostMultipart for creation instead, so the two calls
        /// are not interchangeable.
        /// </summary>
        public MCode Create(MXServiceApplicationCreateData pData)
        {
            return this.Connection.SendPost<MCode>("/database/code({database})/xserviceapplication", new string[0], new IMessage[0], pData);
        }

        public Task<MCode> CreateAsync(MXServiceApplicationCreateData pData)
        {
            return this.Connection.SendPostAsync<MCode>("/database/code({database})/xserviceapplication", new string[0], new IMessage[0], pData);
        }

        /// <summary>
        /// The single name "xserviceapplication" matches the code({xserviceapplication})
        /// placeholder and is paired by index with pXserviceapplication. Both query arrays are
        /// empty, so no format or criteria go with this request.
        /// </summary>
        public MXServiceApplicationInfo Load(MCode pXserviceapplication)
        {
            return this.Connection.SendGet<MXServiceApplicationInfo>("/database/code({database})/xserviceapplication/code({xserviceapplication})", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, new string[0], new IMessage[0]);
        }

        public Task<MXServiceApplicationInfo> LoadAsync(MCode pXserviceapplication)
        {
            return this.Connection.SendGetAsync<MXServiceApplicationInfo>("/database/code({database})/xserviceapplication/code({xserviceapplication})", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Updates go through SendPost to the resource route with an /update suffix, not through
        /// SendPut. The reply is typed as Object and discarded, so the caller gets no reply value.
        /// </summary>
        public void Update(MCode pXserviceapplication, MXServiceApplicationUpdateData pData)
        {
            this.Connection.SendPost<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/update", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, pData);
        }

        /// <summary>
        /// The Task&lt;Object&gt; from the connection is returned as a plain Task, which hides the
        /// reply value, as the void Update does.
        /// </summary>
        public Task UpdateAsync(MCode pXserviceapplication, MXServiceApplicationUpdateData pData)
        {
            return this.Connection.SendPostAsync<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/update", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, pData);
        }

        /// <summary>
        /// Sends a null body. The action is carried only by the /desactivate route segment, and
        /// Reactivate below sends the same request with /reactivate, so the two differ by one path
        /// segment.
        /// </summary>
        public void Desactivate(MCode pXserviceapplication)
        {
            this.Connection.SendPost<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/desactivate", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, null);
        }

        public Task DesactivateAsync(MCode pXserviceapplication)
        {
            return this.Connection.SendPostAsync<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/desactivate", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, null);
        }

        public void Reactivate(MCode pXserviceapplication)
        {
            this.Connection.SendPost<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/reactivate", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, null);
        }

        public Task ReactivateAsync(MCode pXserviceapplication)
        {
            return this.Connection.SendPostAsync<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/reactivate", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, null);
        }

        /// <summary>
        /// Uses the same route as Load, but through SendDelete. That method takes no query arrays,
        /// so no criteria can be attached to a deletion.
        /// </summary>
        public void Delete(MCode pXserviceapplication)
        {
            this.Connection.SendDelete<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication });
        }

        public Task DeleteAsync(MCode pXserviceapplication)
        {
            return this.Connection.SendDeleteAsync<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication });
        }

        #endregion Application Management

        #region Version Management

        /// <summary>
        /// Mirrors the top-level Search one level down. The route is scoped to one application by
        /// code({xserviceapplication}), format "info" asks for the list, and CountVersions sends
        /// the identical request with "count".
        /// </summary>
        public IList<MXSAVersionInfo> SearchVersions(MCode pXserviceapplication, MXSAVersionSearchCriteria pCriteria)
        {
            return this.Connection.SendGet<IList<MXSAVersionInfo>>("/database/code({database})/xserviceapplication/code({xserviceapplication})/version", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        public Task<IList<MXSAVersionInfo>> SearchVersionsAsync(MCode pXserviceapplication, MXSAVersionSearchCriteria pCriteria)
        {
            return this.Connection.SendGetAsync<IList<MXSAVersionInfo>>("/database/code({database})/xserviceapplication/code({xserviceapplication})/version", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        public MInteger CountVersions(MCode pXserviceapplication, MXSAVersionSearchCriteria pCriteria)
        {
            return this.Connection.SendGet<MInteger>("/database/code({database})/xserviceapplication/code({xserviceapplication})/version", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        public Task<MInteger> CountVersionsAsync(MCode pXserviceapplication, MXSAVersionSearchCriteria pCriteria)
        {
            return this.Connection.SendGetAsync<MInteger>("/database/code({database})/xserviceapplication/code({xserviceapplication})/version", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Versions are created through SendPostMultipart rather than SendPost. pData is handed
        /// over whole, and how its content is split into parts is decided inside the connection.
        /// </summary>
        public MCode CreateVersion(MCode pXserviceapplication, MXSAVersionCreateData pData)
        {
            return this.Connection.SendPostMultipart<MCode>("/database/code({database})/xserviceapplication/code({xserviceapplication})/version", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, pData);
        }

        public Task<MCode> CreateVersionAsync(MCode pXserviceapplication, MXSAVersionCreateData pData)
        {
            return this.Connection.SendPostMultipartAsync<MCode>("/database/code({database})/xserviceapplication/code({xserviceapplication})/version", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, pData);
        }

        /// <summary>
        /// Two placeholders are filled, so each array has two entries, paired by index:
        /// "xserviceapplication" with pXserviceapplication and "xsaversion" with pXsaversion.
        /// Swapping the two MCode arguments addresses a different version and raises no error in
        /// this method.
        /// </summary>
        public MXSAVersionInfo LoadVersion(MCode pXserviceapplication, MCode pXsaversion)
        {
            return this.Connection.SendGet<MXSAVersionInfo>("/database/code({database})/xserviceapplication/code({xserviceapplication})/version/code({xsaversion})", new[] { "xserviceapplication", "xsaversion" }, new IMessage[] { pXserviceapplication, pXsaversion }, new string[0], new IMessage[0]);
        }

        public Task<MXSAVersionInfo> LoadVersionAsync(MCode pXserviceapplication, MCode pXsaversion)
        {
            return this.Connection.SendGetAsync<MXSAVersionInfo>("/database/code({database})/xserviceapplication/code({xserviceapplication})/version/code({xsaversion})", new[] { "xserviceapplication", "xsaversion" }, new IMessage[] { pXserviceapplication, pXsaversion }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Reads the version's content from the /file sub-route as a BinaryData. The caller is
        /// responsible for disposing it, as the ToFile helpers below do with a using block.
        /// </summary>
        public BinaryData DownloadVersion(MCode pXserviceapplication, MCode pXsaversion)
        {
            return this.Connection.SendGet<BinaryData>("/database/code({database})/xserviceapplication/code({xserviceapplication})/version/code({xsaversion})/file", new[] { "xserviceapplication", "xsaversion" }, new IMessage[] { pXserviceapplication, pXsaversion }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Validates the destination, downloads the whole version through DownloadVersion, ensures
        /// the parent folder exists, and then copies the bytes to disk. Nothing is written until
        /// the download has returned.
        /// </summary>
        public void DownloadVersionToFile(MCode pXserviceapplication, MCode pXsaversion, String pDestinationFile)
        {
            // Checks arguments
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                // The destination is checked before any request. A null, empty or whitespace-only
                // name such as "  " fails at once and never reaches the connection.
                throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
            }

            // Downloads the file
            using (BinaryData downloaded = this.DownloadVersion(pXserviceapplication, pXsaversion))
            {
                // Creates path
                String destinationPath = Path.GetDirectoryName(pDestinationFile);
                // Path.GetDirectoryName returns an empty string for a bare name like "out.zip", so
                // creation is skipped and the file goes to the current directory. For
                // "C:\tmp\a\out.zip" it returns "C:\tmp\a", and CreateDirectory builds every
                // missing level. The folder is made before the copy, so the write does not depend
                // on it already existing.
                if (!String.IsNullOrWhiteSpace(destinationPath) && !System.IO.Directory.Exists(destinationPath))
                {
                    Directory.CreateDirectory(destinationPath);
                }

                // Writes it
                downloaded.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Async form of DownloadVersion. The BinaryData in the Task belongs to whoever awaits it
        /// and must be disposed by them.
        /// </summary>
        public Task<BinaryData> DownloadVersionAsync(MCode pXserviceapplication, MCode pXsaversion)
        {
            return this.Connection.SendGetAsync<BinaryData>("/database/code({database})/xserviceapplication/code({xserviceapplication})/version/code({xsaversion})/file", new[] { "xserviceapplication", "xsaversion" }, new IMessage[] { pXserviceapplication, pXsaversion }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Because the method is async, the ArgumentException below is not thrown at the call. It
        /// is stored in the returned Task and seen when that Task is awaited. The download is
        /// awaited inside the using header, so the data is disposed only after the copy, whether
        /// the copy succeeds or throws.
        /// </summary>
        public async Task DownloadVersionToFileAsync(MCode pXserviceapplication, MCode pXsaversion, String pDestinationFile)
        {
            // Checks arguments
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
            }

            // Downloads the file
            using (BinaryData downloaded = await this.DownloadVersionAsync(pXserviceapplication, pXsaversion))
            {
                // Creates path
                String destinationPath = Path.GetDirectoryName(pDestinationFile);
                // Same folder handling as the synchronous helper. The copy below is a synchronous
                // call even on this async path.
                if (!String.IsNullOrWhiteSpace(destinationPath) && !System.IO.Directory.Exists(destinationPath))
                {
                    Directory.CreateDirectory(destinationPath);
                }

                // Writes it
                downloaded.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Same route as LoadVersion sent through SendDelete. The two placeholder names and values
        /// are paired by index, as in LoadVersion.
        /// </summary>
        public void DeleteVersion(MCode pXserviceapplication, MCode pXsaversion)
        {
            this.Connection.SendDelete<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/version/code({xsaversion})", new[] { "xserviceapplication", "xsaversion" }, new IMessage[] { pXserviceapplication, pXsaversion });
        }

        public Task DeleteVersionAsync(MCode pXserviceapplication, MCode pXsaversion)
        {
            return this.Connection.SendDeleteAsync<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/version/code({xsaversion})", new[] { "xserviceapplication", "xsaversion" }, new IMessage[] { pXserviceapplication, pXsaversion });
        }

        #endregion Version Management

        #region MDT Management

        /// <summary>
        /// Master data tables, under the mdt segment, follow the version pattern. Search and count
        /// share this SendGet route and differ only in format "info" versus "count", the latter
        /// used by CountMasterDataTables.
        /// </summary>
        public IList<MXSAMasterDataTableInfo> SearchMasterDataTables(MCode pXserviceapplication, MXSAMasterDataTableSearchCriteria pCriteria)
        {
            return this.Connection.SendGet<IList<MXSAMasterDataTableInfo>>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        public Task<IList<MXSAMasterDataTableInfo>> SearchMasterDataTablesAsync(MCode pXserviceapplication, MXSAMasterDataTableSearchCriteria pCriteria)
        {
            return this.Connection.SendGetAsync<IList<MXSAMasterDataTableInfo>>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        public MInteger CountMasterDataTables(MCode pXserviceapplication, MXSAMasterDataTableSearchCriteria pCriteria)
        {
            return this.Connection.SendGet<MInteger>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        public Task<MInteger> CountMasterDataTablesAsync(MCode pXserviceapplication, MXSAMasterDataTableSearchCriteria pCriteria)
        {
            return this.Connection.SendGetAsync<MInteger>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Created by a multipart post to the mdt collection of one application, as versions are.
        /// The reply is read as an MCode.
        /// </summary>
        public MCode CreateMasterDataTable(MCode pXserviceapplication, MXSAMasterDataTableCreateData pData)
        {
            return this.Connection.SendPostMultipart<MCode>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, pData);
        }

        public Task<MCode> CreateMasterDataTableAsync(MCode pXserviceapplication, MXSAMasterDataTableCreateData pData)
        {
            return this.Connection.SendPostMultipartAsync<MCode>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, pData);
        }

        /// <summary>
        /// Fills two placeholders, xserviceapplication and xsamasterdatatable, paired by index with
        /// the two MCode arguments. The query arrays are empty.
        /// </summary>
        public MXSAMasterDataTableInfo LoadMasterDataTable(MCode pXserviceapplication, MCode pXsamasterdatatable)
        {
            return this.Connection.SendGet<MXSAMasterDataTableInfo>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})", new[] { "xserviceapplication", "xsamasterdatatable" }, new IMessage[] { pXserviceapplication, pXsamasterdatatable }, new string[0], new IMessage[0]);
        }

        public Task<MXSAMasterDataTableInfo> LoadMasterDataTableAsync(MCode pXserviceapplication, MCode pXsamasterdatatable)
        {
            return this.Connection.SendGetAsync<MXSAMasterDataTableInfo>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})", new[] { "xserviceapplication", "xsamasterdatatable" }, new IMessage[] { pXserviceapplication, pXsamasterdatatable }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Unlike the application Update, this post goes to the table's own route with no /update
        /// suffix. Load uses that route through SendGet and Delete through SendDelete, so only the
        /// send method tells the three apart.
        /// </summary>
        public void UpdateMasterDataTable(MCode pXserviceapplication, MCode pXsamasterdatatable, MXSAMasterDataTableUpdateData pData)
        {
            this.Connection.SendPost<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})", new[] { "xserviceapplication", "xsamasterdatatable" }, new IMessage[] { pXserviceapplication, pXsamasterdatatable }, pData);
        }

        public Task UpdateMasterDataTableAsync(MCode pXserviceapplication, MCode pXsamasterdatatable, MXSAMasterDataTableUpdateData pData)
        {
            return this.Connection.SendPostAsync<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})", new[] { "xserviceapplication", "xsamasterdatatable" }, new IMessage[] { pXserviceapplication, pXsamasterdatatable }, pData);
        }

        /// <summary>
        /// Sends pData as a multipart post to the /advanced sub-route. UploadMasterDataTable uses
        /// the /csv route through SendPutFile, so the two uploads differ in send method, body and
        /// route.
        /// </summary>
        public void AdvancedUploadMasterDataTable(MCode pXserviceapplication, MCode pXsamasterdatatable, MXSAMasterDataTableUploadData pData)
        {
            this.Connection.SendPostMultipart<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})/advanced", new[] { "xserviceapplication", "xsamasterdatatable" }, new IMessage[] { pXserviceapplication, pXsamasterdatatable }, pData);
        }

        public Task AdvancedUploadMasterDataTableAsync(MCode pXserviceapplication, MCode pXsamasterdatatable, MXSAMasterDataTableUploadData pData)
        {
            return this.Connection.SendPostMultipartAsync<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})/advanced", new[] { "xserviceapplication", "xsamasterdatatable" }, new IMessage[] { pXserviceapplication, pXsamasterdatatable }, pData);
        }

        /// <summary>
        /// Sends raw bytes through SendPutFile to the /csv sub-route, the same route
        /// DownloadMasterDataTable reads. pDataToUpload is not disposed here and stays with the
        /// caller.
        /// </summary>
        public void UploadMasterDataTable(MCode pXserviceapplication, MCode pXsamasterdatatable, BinaryData pDataToUpload)
        {
            this.Connection.SendPutFile<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})/csv", new[] { "xserviceapplication", "xsamasterdatatable" }, new IMessage[] { pXserviceapplication, pXsamasterdatatable }, pDataToUpload);
        }

        /// <summary>
        /// Turns a local path into a BinaryData and hands it to UploadMasterDataTable. Both checks
        /// below run before the file is opened and before any request is sent.
        /// </summary>
        public void UploadMasterDataTableFromFile(MCode pXserviceapplication, MCode pXsamasterdatatable, String pFileToUpload)
        {
            // Checks arguments
            if (String.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", "pFileToUpload");
            }

            // Checks that file exists
            if (!File.Exists(pFileToUpload))
            {
                // The FileNotFoundException carries pFileToUpload as its file name, so the caller
                // can report which path was missing.
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }

            // Reads data
            using (BinaryData bd = new BinaryData(pFileToUpload, false))
            {
                // The upload runs inside the using block, so the BinaryData is disposed once the
                // request returns or throws.
                this.UploadMasterDataTable(pXserviceapplication, pXsamasterdatatable, bd);
            }
        }

        /// <summary>
        /// The Task is returned without awaiting, so this method cannot dispose pDataToUpload;
        /// disposal stays with the caller.
        /// </summary>
        public Task UploadMasterDataTableAsync(MCode pXserviceapplication, MCode pXsamasterdatatable, BinaryData pDataToUpload)
        {
            return this.Connection.SendPutFileAsync<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})/csv", new[] { "xserviceapplication", "xsamasterdatatable" }, new IMessage[] { pXserviceapplication, pXsamasterdatatable }, pDataToUpload);
        }

        /// <summary>
        /// The argument and existence checks run at entry. Because this is an async method, their
        /// exceptions reach the caller through the returned Task rather than at the call.
        /// </summary>
        public async Task UploadMasterDataTableFromFileAsync(MCode pXserviceapplication, MCode pXsamasterdatatable, String pFileToUpload)
        {
            // Checks arguments
            if (String.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", "pFileToUpload");
            }

            // Checks that file exists
            if (!File.Exists(pFileToUpload))
            {
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }

            // Reads data
            using (BinaryData bd = new BinaryData(pFileToUpload, false))
            {
                // Awaiting inside the using block means the block is left only after the upload
                // Task finishes. Returning the Task without awaiting would dispose the BinaryData
                // while that Task might still be running.
                await this.UploadMasterDataTableAsync(pXserviceapplication, pXsamasterdatatable, bd);
            }
        }

        /// <summary>
        /// Reads through SendGet the same /csv route that UploadMasterDataTable writes through
        /// SendPutFile. The reply comes back as a BinaryData the caller must dispose.
        /// </summary>
        public BinaryData DownloadMasterDataTable(MCode pXserviceapplication, MCode pXsamasterdatatable)
        {
            return this.Connection.SendGet<BinaryData>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})/csv", new[] { "xserviceapplication", "xsamasterdatatable" }, new IMessage[] { pXserviceapplication, pXsamasterdatatable }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Applies the same steps as DownloadVersionToFile (validate, download, ensure the folder,
        /// copy) to the table's /csv content.
        /// </summary>
        public void DownloadMasterDataTableToFile(MCode pXserviceapplication, MCode pXsamasterdatatable, String pDestinationFile)
        {
            // Checks arguments
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
            }

            // Downloads the file
            using (BinaryData downloaded = this.DownloadMasterDataTable(pXserviceapplication, pXsamasterdatatable))
            {
                // Creates path
                String destinationPath = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(destinationPath) && !System.IO.Directory.Exists(destinationPath))
                {
                    Directory.CreateDirectory(destinationPath);
                }

                // Writes it
                downloaded.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Async form of DownloadMasterDataTable. The Task is returned straight from the
        /// connection.
        /// </summary>
        public Task<BinaryData> DownloadMasterDataTableAsync(MCode pXserviceapplication, MCode pXsamasterdatatable)
        {
            return this.Connection.SendGetAsync<BinaryData>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})/csv", new[] { "xserviceapplication", "xsamasterdatatable" }, new IMessage[] { pXserviceapplication, pXsamasterdatatable }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// As in the other async ToFile helpers, a bad destination surfaces from the awaited Task,
        /// and the downloaded data is disposed after the copy.
        /// </summary>
        public async Task DownloadMasterDataTableToFileAsync(MCode pXserviceapplication, MCode pXsamasterdatatable, String pDestinationFile)
        {
            // Checks arguments
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
            }

            // Downloads the file
            using (BinaryData downloaded = await this.DownloadMasterDataTableAsync(pXserviceapplication, pXsamasterdatatable))
            {
                // Creates path
                String destinationPath = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(destinationPath) && !System.IO.Directory.Exists(destinationPath))
                {
                    Directory.CreateDirectory(destinationPath);
                }

                // Writes it
                downloaded.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// SendDelete on the table route shared with LoadMasterDataTable and UpdateMasterDataTable.
        /// </summary>
        public void DeleteMasterDataTable(MCode pXserviceapplication, MCode pXsamasterdatatable)
        {
            this.Connection.SendDelete<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})", new[] { "xserviceapplication", "xsamasterdatatable" }, new IMessage[] { pXserviceapplication, pXsamasterdatatable });
        }

        public Task DeleteMasterDataTableAsync(MCode pXserviceapplication, MCode pXsamasterdatatable)
        {
            return this.Connection.SendDeleteAsync<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/code({xsamasterdatatable})", new[] { "xserviceapplication", "xsamasterdatatable" }, new IMessage[] { pXserviceapplication, pXsamasterdatatable });
        }

        #endregion MDT Management

        #region MDT CSV Import Configuration

        /// <summary>
        /// Upload configurations live under mdt/upload/config, beside the per-table mdt/code(...)
        /// routes, so they are scoped to the application rather than to one table. Creation is a
        /// plain SendPost, not multipart, of the MXSAMasterDataTableUploadConfig itself. The reply
        /// is read as an MCode.
        /// </summary>
        public MCode CreateMasterDataTableUploadConfig(MCode pXserviceapplication, MXSAMasterDataTableUploadConfig pData)
        {
            return this.Connection.SendPost<MCode>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/upload/config", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, pData);
        }

        public Task<MCode> CreateMasterDataTableUploadConfigAsync(MCode pXserviceapplication, MXSAMasterDataTableUploadConfig pData)
        {
            return this.Connection.SendPostAsync<MCode>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/upload/config", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, pData);
        }

        /// <summary>
        /// "config" is paired by index with pConfig. The object loaded is the same type that Create
        /// and Update take, so a load, modify and update round trip needs no conversion.
        /// </summary>
        public MXSAMasterDataTableUploadConfig LoadMasterDataTableUploadConfig(MCode pXserviceapplication, MCode pConfig)
        {
            return this.Connection.SendGet<MXSAMasterDataTableUploadConfig>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/upload/config/code({config})", new[] { "xserviceapplication", "config" }, new IMessage[] { pXserviceapplication, pConfig }, new string[0], new IMessage[0]);
        }

        public Task<MXSAMasterDataTableUploadConfig> LoadMasterDataTableUploadConfigAsync(MCode pXserviceapplication, MCode pConfig)
        {
            return this.Connection.SendGetAsync<MXSAMasterDataTableUploadConfig>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/upload/config/code({config})", new[] { "xserviceapplication", "config" }, new IMessage[] { pXserviceapplication, pConfig }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// This group updates through SendPut with a whole MXSAMasterDataTableUploadConfig, while
        /// the other update methods in this class use SendPost. Keep the send method with the route
        /// when editing either.
        /// </summary>
        public void UpdateMasterDataTableUploadConfig(MCode pXserviceapplication, MCode pConfig, MXSAMasterDataTableUploadConfig pData)
        {
            this.Connection.SendPut<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/upload/config/code({config})", new[] { "xserviceapplication", "config" }, new IMessage[] { pXserviceapplication, pConfig }, pData);
        }

        public Task UpdateMasterDataTableUploadConfigAsync(MCode pXserviceapplication, MCode pConfig, MXSAMasterDataTableUploadConfig pData)
        {
            return this.Connection.SendPutAsync<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/upload/config/code({config})", new[] { "xserviceapplication", "config" }, new IMessage[] { pXserviceapplication, pConfig }, pData);
        }

        /// <summary>
        /// Uses the route that Load and Update use, through SendDelete; only the send method
        /// differs.
        /// </summary>
        public void DeleteMasterDataUploadConfig(MCode pXserviceapplication, MCode pConfig)
        {
            this.Connection.SendDelete<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/upload/config/code({config})", new[] { "xserviceapplication", "config" }, new IMessage[] { pXserviceapplication, pConfig });
        }

        public Task DeleteMasterDataUploadConfigAsync(MCode pXserviceapplication, MCode pConfig)
        {
            return this.Connection.SendDeleteAsync<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/upload/config/code({config})", new[] { "xserviceapplication", "config" }, new IMessage[] { pXserviceapplication, pConfig });
        }

        /// <summary>
        /// Returns full MXSAMasterDataTableUploadConfig objects rather than a separate info type,
        /// even though the format value sent is still "info".
        /// </summary>
        public IList<MXSAMasterDataTableUploadConfig> SearchMasterDataUploadConfig(MCode pXserviceapplication, MXSAMasterDataTableUploadConfigSearchCriteria pCriteria)
        {
            return this.Connection.SendGet<IList<MXSAMasterDataTableUploadConfig>>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/upload/config", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        public Task<IList<MXSAMasterDataTableUploadConfig>> SearchMasterDataUploadConfigAsync(MCode pXserviceapplication, MXSAMasterDataTableUploadConfigSearchCriteria pCriteria)
        {
            return this.Connection.SendGetAsync<IList<MXSAMasterDataTableUploadConfig>>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/upload/config", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        #endregion MDT CSV Import Configuration

        #region MDT Compilation

        /// <summary>
        /// Posts a null body to mdt/compile. Only the application code is filled in, so the request
        /// names no particular table. The reply is read as an MBool and returned unchanged.
        /// </summary>
        public MBool TriggerMasterDataCompilation(MCode pXserviceapplication)
        {
            return this.Connection.SendPost<MBool>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/compile", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, null);
        }

        public Task<MBool> TriggerMasterDataCompilationAsync(MCode pXserviceapplication)
        {
            return this.Connection.SendPostAsync<MBool>("/database/code({database})/xserviceapplication/code({xserviceapplication})/mdt/compile", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, null);
        }

        #endregion MDT Compilation

        #region Compiled Resources

        /// <summary>
        /// Compiled resources are addressed by a path, not a code. The route ends in {*path}, and
        /// pPath, an MString, is paired with the name "path". Listing, metadata and content use
        /// three prefixes: /compiled/list, /compiled/info and /compiled/file.
        /// </summary>
        public IList<MXSACompiledFileInfo> ListCompiledFiles(MCode pXserviceapplication, MString pPath)
        {
            return this.Connection.SendGet<IList<MXSACompiledFileInfo>>("/database/code({database})/xserviceapplication/code({xserviceapplication})/compiled/list/{*path}", new[] { "xserviceapplication", "path" }, new IMessage[] { pXserviceapplication, pPath }, new string[0], new IMessage[0]);
        }

        public Task<IList<MXSACompiledFileInfo>> ListCompiledFilesAsync(MCode pXserviceapplication, MString pPath)
        {
            return this.Connection.SendGetAsync<IList<MXSACompiledFileInfo>>("/database/code({database})/xserviceapplication/code({xserviceapplication})/compiled/list/{*path}", new[] { "xserviceapplication", "path" }, new IMessage[] { pXserviceapplication, pPath }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Same {*path} binding as ListCompiledFiles but under /compiled/info. It returns one
        /// MXSACompiledFileInfo instead of a list.
        /// </summary>
        public MXSACompiledFileInfo LoadCompiledFile(MCode pXserviceapplication, MString pPath)
        {
            return this.Connection.SendGet<MXSACompiledFileInfo>("/database/code({database})/xserviceapplication/code({xserviceapplication})/compiled/info/{*path}", new[] { "xserviceapplication", "path" }, new IMessage[] { pXserviceapplication, pPath }, new string[0], new IMessage[0]);
        }

        public Task<MXSACompiledFileInfo> LoadCompiledFileAsync(MCode pXserviceapplication, MString pPath)
        {
            return this.Connection.SendGetAsync<MXSACompiledFileInfo>("/database/code({database})/xserviceapplication/code({xserviceapplication})/compiled/info/{*path}", new[] { "xserviceapplication", "path" }, new IMessage[] { pXserviceapplication, pPath }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// The /compiled/file/{*path} route is shared by upload (SendPutFile), download (SendGet)
        /// and delete (SendDelete). pDataToUpload is not disposed here.
        /// </summary>
        public void UploadCompiledFile(MCode pXserviceapplication, MString pPath, BinaryData pDataToUpload)
        {
            this.Connection.SendPutFile<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/compiled/file/{*path}", new[] { "xserviceapplication", "path" }, new IMessage[] { pXserviceapplication, pPath }, pDataToUpload);
        }

        /// <summary>
        /// Wraps UploadCompiledFile with the same checks and disposal as
        /// UploadMasterDataTableFromFile. pPath names the remote location and pFileToUpload the
        /// local one, and nothing here ties the two together.
        /// </summary>
        public void UploadCompiledFileFromFile(MCode pXserviceapplication, MString pPath, String pFileToUpload)
        {
            // Checks arguments
            if (String.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", "pFileToUpload");
            }

            // Checks that file exists
            if (!System.IO.File.Exists(pFileToUpload))
            {
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }

            // Reads data
            using (BinaryData bd = new BinaryData(pFileToUpload, false))
            {
                // Disposal of bd waits for the synchronous upload to return or throw.
                this.UploadCompiledFile(pXserviceapplication, pPath, bd);
            }
        }

        /// <summary>
        /// Async form of UploadCompiledFile. The caller keeps ownership of pDataToUpload.
        /// </summary>
        public Task UploadCompiledFileAsync(MCode pXserviceapplication, MString pPath, BinaryData pDataToUpload)
        {
            return this.Connection.SendPutFileAsync<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/compiled/file/{*path}", new[] { "xserviceapplication", "path" }, new IMessage[] { pXserviceapplication, pPath }, pDataToUpload);
        }

        /// <summary>
        /// The await inside the using block keeps the BinaryData alive for the whole upload.
        /// Argument and missing-file errors arrive through the returned Task.
        /// </summary>
        public async Task UploadCompiledFileFromFileAsync(MCode pXserviceapplication, MString pPath, String pFileToUpload)
        {
            // Checks arguments
            if (String.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", "pFileToUpload");
            }

            // Checks that file exists
            if (!System.IO.File.Exists(pFileToUpload))
            {
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }

            // Reads data
            using (BinaryData bd = new BinaryData(pFileToUpload, false))
            {
                await this.UploadCompiledFileAsync(pXserviceapplication, pPath, bd);
            }
        }

        /// <summary>
        /// SendGet on the shared file route. The content comes back as a BinaryData the caller must
        /// dispose.
        /// </summary>
        public BinaryData DownloadCompiledFile(MCode pXserviceapplication, MString pPath)
        {
            return this.Connection.SendGet<BinaryData>("/database/code({database})/xserviceapplication/code({xserviceapplication})/compiled/file/{*path}", new[] { "xserviceapplication", "path" }, new IMessage[] { pXserviceapplication, pPath }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// pPath is the remote location and pDestinationFile the local one. Only the local one is
        /// validated here, and only its folder is created.
        /// </summary>
        public void DownloadCompiledFileToFile(MCode pXserviceapplication, MString pPath, String pDestinationFile)
        {
            // Checks arguments
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
            }

            // Downloads the file
            using (BinaryData downloaded = this.DownloadCompiledFile(pXserviceapplication, pPath))
            {
                // Creates path
                String destinationPath = Path.GetDirectoryName(pDestinationFile);
                // An empty directory name, as for a bare file name, skips creation. Otherwise
                // every missing level of the folder path is created.
                if (!String.IsNullOrWhiteSpace(destinationPath) && !Directory.Exists(destinationPath))
                {
                    Directory.CreateDirectory(destinationPath);
                }

                // Writes it
                downloaded.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        public Task<BinaryData> DownloadCompiledFileAsync(MCode pXserviceapplication, MString pPath)
        {
            return this.Connection.SendGetAsync<BinaryData>("/database/code({database})/xserviceapplication/code({xserviceapplication})/compiled/file/{*path}", new[] { "xserviceapplication", "path" }, new IMessage[] { pXserviceapplication, pPath }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Same validate, download, ensure-folder and copy sequence. Exceptions from any step reach
        /// the caller through the returned Task.
        /// </summary>
        public async Task DownloadCompiledFileToFileAsync(MCode pXserviceapplication, MString pPath, String pDestinationFile)
        {
            // Checks arguments
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
            }

            // Downloads the file
            using (BinaryData downloaded = await this.DownloadCompiledFileAsync(pXserviceapplication, pPath))
            {
                // Creates path
                String destinationPath = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(destinationPath) && !Directory.Exists(destinationPath))
                {
                    Directory.CreateDirectory(destinationPath);
                }

                // Writes it
                downloaded.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// SendDelete on the same {*path} route used to upload and download the file.
        /// </summary>
        public void DeleteCompiledFile(MCode pXserviceapplication, MString pPath)
        {
            this.Connection.SendDelete<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/compiled/file/{*path}", new[] { "xserviceapplication", "path" }, new IMessage[] { pXserviceapplication, pPath });
        }

        public Task DeleteCompiledFileAsync(MCode pXserviceapplication, MString pPath)
        {
            return this.Connection.SendDeleteAsync<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/compiled/file/{*path}", new[] { "xserviceapplication", "path" }, new IMessage[] { pXserviceapplication, pPath });
        }

        #endregion Compiled Resources

        #region Configurations

        /// <summary>
        /// Configurations follow the application-scoped pattern. Search and count share the
        /// /configuration SendGet route, with format "info" here and "count" in
        /// CountApplicationConfiguration.
        /// </summary>
        public IList<MXSAConfigurationInfo> SearchApplicationConfiguration(MCode pXserviceapplication, MXSAConfigurationSearchCriteria pCriteria)
        {
            return this.Connection.SendGet<IList<MXSAConfigurationInfo>>("/database/code({database})/xserviceapplication/code({xserviceapplication})/configuration", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        public Task<IList<MXSAConfigurationInfo>> SearchApplicationConfigurationAsync(MCode pXserviceapplication, MXSAConfigurationSearchCriteria pCriteria)
        {
            return this.Connection.SendGetAsync<IList<MXSAConfigurationInfo>>("/database/code({database})/xserviceapplication/code({xserviceapplication})/configuration", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        public MInteger CountApplicationConfiguration(MCode pXserviceapplication, MXSAConfigurationSearchCriteria pCriteria)
        {
            return this.Connection.SendGet<MInteger>("/database/code({database})/xserviceapplication/code({xserviceapplication})/configuration", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        public Task<MInteger> CountApplicationConfigurationAsync(MCode pXserviceapplication, MXSAConfigurationSearchCriteria pCriteria)
        {
            return this.Connection.SendGetAsync<MInteger>("/database/code({database})/xserviceapplication/code({xserviceapplication})/configuration", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, new[] { "format", "criteria" }, new IMessage[] { new MCode("count"), pCriteria });
        }

        /// <summary>
        /// Created by a multipart post, as versions and master data tables are. The reply is read
        /// as an MCode.
        /// </summary>
        public MCode CreateApplicationConfiguration(MCode pXserviceapplication, MXSAConfigurationCreateData pData)
        {
            return this.Connection.SendPostMultipart<MCode>("/database/code({database})/xserviceapplication/code({xserviceapplication})/configuration", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, pData);
        }

        public Task<MCode> CreateApplicationConfigurationAsync(MCode pXserviceapplication, MXSAConfigurationCreateData pData)
        {
            return this.Connection.SendPostMultipartAsync<MCode>("/database/code({database})/xserviceapplication/code({xserviceapplication})/configuration", new[] { "xserviceapplication" }, new IMessage[] { pXserviceapplication }, pData);
        }

        /// <summary>
        /// The "xserviceapplication" and "configuration" names are paired by index with the two
        /// MCode arguments. No query values are sent.
        /// </summary>
        public MXSAConfigurationInfo LoadApplicationConfiguration(MCode pXserviceapplication, MCode pConfiguration)
        {
            return this.Connection.SendGet<MXSAConfigurationInfo>("/database/code({database})/xserviceapplication/code({xserviceapplication})/configuration/code({configuration})", new[] { "xserviceapplication", "configuration" }, new IMessage[] { pXserviceapplication, pConfiguration }, new string[0], new IMessage[0]);
        }

        public Task<MXSAConfigurationInfo> LoadApplicationConfigurationAsync(MCode pXserviceapplication, MCode pConfiguration)
        {
            return this.Connection.SendGetAsync<MXSAConfigurationInfo>("/database/code({database})/xserviceapplication/code({xserviceapplication})/configuration/code({configuration})", new[] { "xserviceapplication", "configuration" }, new IMessage[] { pXserviceapplication, pConfiguration }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Posts to the configuration's own route with no suffix, as UpdateMasterDataTable does,
        /// rather than to an /update sub-route.
        /// </summary>
        public void UpdateApplicationConfiguration(MCode pXserviceapplication, MCode pConfiguration, MXSAConfigurationUpdateData pData)
        {
            this.Connection.SendPost<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/configuration/code({configuration})", new[] { "xserviceapplication", "configuration" }, new IMessage[] { pXserviceapplication, pConfiguration }, pData);
        }

        public Task UpdateApplicationConfigurationAsync(MCode pXserviceapplication, MCode pConfiguration, MXSAConfigurationUpdateData pData)
        {
            return this.Connection.SendPostAsync<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/configuration/code({configuration})", new[] { "xserviceapplication", "configuration" }, new IMessage[] { pXserviceapplication, pConfiguration }, pData);
        }

        /// <summary>
        /// SendDelete on the route shared with LoadApplicationConfiguration and
        /// UpdateApplicationConfiguration.
        /// </summary>
        public void DeleteApplicationConfiguration(MCode pXserviceapplication, MCode pConfiguration)
        {
            this.Connection.SendDelete<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/configuration/code({configuration})", new[] { "xserviceapplication", "configuration" }, new IMessage[] { pXserviceapplication, pConfiguration });
        }

        public Task DeleteApplicationConfigurationAsync(MCode pXserviceapplication, MCode pConfiguration)
        {
            return this.Connection.SendDeleteAsync<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/configuration/code({configuration})", new[] { "xserviceapplication", "configuration" }, new IMessage[] { pXserviceapplication, pConfiguration });
        }

        public void UploadApplicationConfiguration(MCode pXserviceapplication, MCode pConfiguration, BinaryData pDataToUpload)
        {
            this.Connection.SendPutFile<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/configuration/code({configuration})/file/**", new[] { "xserviceapplication", "configuration" }, new IMessage[] { pXserviceapplication, pConfiguration }, pDataToUpload);
        }

        /// <summary>
        /// Follows the same validate, open, upload and dispose sequence as the other FromFile
        /// helpers, delegating to UploadApplicationConfiguration.
        /// </summary>
        public void UploadApplicationConfigurationFromFile(MCode pXserviceapplication, MCode pConfiguration, String pFileToUpload)
        {
            // Checks arguments
            if (String.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", "pFileToUpload");
            }

            // Checks that file exists
            if (!System.IO.File.Exists(pFileToUpload))
            {
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }

            // Reads data
            using (BinaryData bd = new BinaryData(pFileToUpload, false))
            {
                this.UploadApplicationConfiguration(pXserviceapplication, pConfiguration, bd);
            }
        }

        /// <summary>
        /// Async form of the upload above. It returns the connection's Task without awaiting, so
        /// pDataToUpload stays the caller's to dispose.
        /// </summary>
        public Task UploadApplicationConfigurationAsync(MCode pXserviceapplication, MCode pConfiguration, BinaryData pDataToUpload)
        {
            return this.Connection.SendPutFileAsync<Object>("/database/code({database})/xserviceapplication/code({xserviceapplication})/configuration/code({configuration})/file/**", new[] { "xserviceapplication", "configuration" }, new IMessage[] { pXserviceapplication, pConfiguration }, pDataToUpload);
        }

        /// <summary>
        /// Argument and existence failures are stored in the returned Task rather than thrown at
        /// the call.
        /// </summary>
        public async Task UploadApplicationConfigurationFromFileAsync(MCode pXserviceapplication, MCode pConfiguration, String pFileToUpload)
        {
            // Checks arguments
            if (String.IsNullOrWhiteSpace(pFileToUpload))
            {
                throw new ArgumentException("File name to upload is null or empty", "pFileToUpload");
            }

            // Checks that file exists
            if (!System.IO.File.Exists(pFileToUpload))
            {
                throw new FileNotFoundException("File to upload not found", pFileToUpload);
            }

            // Reads data
            using (BinaryData bd = new BinaryData(pFileToUpload, false))
            {
                // Awaiting here keeps bd from being disposed until the upload Task has finished.
                await this.UploadApplicationConfigurationAsync(pXserviceapplication, pConfiguration, bd);
            }
        }

        public BinaryData DownloadApplicationConfiguration(MCode pXserviceapplication, MCode pConfiguration)
        {
            return this.Connection.SendGet<BinaryData>("/database/code({database})/xserviceapplication/code({xserviceapplication})/configuration/code({configuration})/file/**", new[] { "xserviceapplication", "configuration" }, new IMessage[] { pXserviceapplication, pConfiguration }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Validates the local destination before downloading, creates its folder if one is named
        /// and missing, then copies the bytes. The downloaded data is disposed even when the copy
        /// throws.
        /// </summary>
        public void DownloadApplicationConfigurationToFile(MCode pXserviceapplication, MCode pConfiguration, String pDestinationFile)
        {
            // Checks arguments
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
            }

            // Downloads the file
            using (BinaryData downloaded = this.DownloadApplicationConfiguration(pXserviceapplication, pConfiguration))
            {
                // Creates path
                String destinationPath = Path.GetDirectoryName(pDestinationFile);
                if (!String.IsNullOrWhiteSpace(destinationPath) && !Directory.Exists(destinationPath))
                {
                    Directory.CreateDirectory(destinationPath);
                }

                // Writes it
                downloaded.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// Async form of DownloadApplicationConfiguration, returning the connection's Task
        /// directly.
        /// </summary>
        public Task<BinaryData> DownloadApplicationConfigurationAsync(MCode pXserviceapplication, MCode pConfiguration)
        {
            return this.Connection.SendGetAsync<BinaryData>("/database/code({database})/xserviceapplication/code({xserviceapplication})/configuration/code({configuration})/file/**", new[] { "xserviceapplication", "configuration" }, new IMessage[] { pXserviceapplication, pConfiguration }, new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Async form of the helper above. Exceptions from the destination check, the download or
        /// the copy all reach the caller through the returned Task.
        /// </summary>
        public async Task DownloadApplicationConfigurationToFileAsync(MCode pXserviceapplication, MCode pConfiguration, String pDestinationFile)
        {
            // Checks arguments
            if (String.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", "pDestinationFile");
            }

            // Downloads the file
            using (BinaryData downloaded = await this.DownloadApplicationConfigurationAsync(pXserviceapplication, pConfiguration))
            {
                // Creates path
                String destinationPath = Path.GetDirectoryName(pDestinationFile);
                // A destination like "cfg.xml" has no folder part, so nothing is created and the
                // copy targets the current directory.
                if (!String.IsNullOrWhiteSpace(destinationPath) && !Directory.Exists(destinationPath))
                {
                    Directory.CreateDirectory(destinationPath);
                }

                // Writes it
                downloaded.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        #endregion Configurations

    }
}
