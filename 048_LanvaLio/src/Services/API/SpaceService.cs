/*
 * Wraps the space endpoints of a remote database API around one stored connection. Each operation
 * is a single POST, GET or DELETE on a route under the database path, and each has a sync and an
 * async twin that use identical arguments. Values for path placeholders are passed as a names
 * array with a matching array of messages. GET calls add a second pair of arrays for query
 * parameters. The two to-file methods fetch the check report first, then create the target folder
 * if needed and copy the data to disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services.API
{
    internal sealed class SpaceService : ISpaceService
    {
        public SpaceService(IConnection pConnection)
        {
            this.Connection = pConnection;
        }

        /// <summary>
        /// Set once in the constructor and read by every method; the service keeps no other state.
        /// </summary>
        public IConnection Connection { get; }

        public void Create(MChunkCreateData pChunkData)
        {
            // Create targets the collection route, which has no placeholder of its own, so both
            // arrays are empty; the object-typed response is discarded.
            this.Connection.SendPost<object>("/database/code({database})/space", new string[0], new IMessage[0], pChunkData);
        }

        public Task CreateAsync(MChunkCreateData pChunkData)
        {
            return this.Connection.SendPostAsync<object>("/database/code({database})/space", new string[0], new IMessage[0], pChunkData);
        }

        public IList<MChunkInfo> Search(MChunkSearchCriteria pCriteria)
        {
            // The query arrays pair by position: "format" goes with the fixed code "info" and
            // "criteria" goes with pCriteria, so any reordering must change both arrays together.
            return this.Connection.SendGet<IList<MChunkInfo>>("/database/code({database})/space", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        public Task<IList<MChunkInfo>> SearchAsync(MChunkSearchCriteria pCriteria)
        {
            return this.Connection.SendGetAsync<IList<MChunkInfo>>("/database/code({database})/space", new string[0], new IMessage[0], new[] { "format", "criteria" }, new IMessage[] { new MCode("info"), pCriteria });
        }

        public MChunkInfo Load(MCode pSpace)
        {
            // Load, Update and Delete all target the same item route, filling {space} from pSpace,
            // and differ only in the verb.
            return this.Connection.SendGet<MChunkInfo>("/database/code({database})/space/code({space})", new[] { "space" }, new IMessage[] { pSpace }, new string[0], new IMessage[0]);
        }

        public Task<MChunkInfo> LoadAsync(MCode pSpace)
        {
            return this.Connection.SendGetAsync<MChunkInfo>("/database/code({database})/space/code({space})", new[] { "space" }, new IMessage[] { pSpace }, new string[0], new IMessage[0]);
        }

        public void Update(MCode pSpace, MChunkData pChunkData)
        {
            // Unlike Create, which posts to the collection route, Update posts to the item route
            // named by pSpace.
            this.Connection.SendPost<object>("/database/code({database})/space/code({space})", new[] { "space" }, new IMessage[] { pSpace }, pChunkData);
        }

        public Task UpdateAsync(MCode pSpace, MChunkData pChunkData)
        {
            return this.Connection.SendPostAsync<object>("/database/code({database})/space/code({space})", new[] { "space" }, new IMessage[] { pSpace }, pChunkData);
        }

        public void Desactivate(MCode pSpace)
        {
            // Desactivate and Reactivate post a null body; the action is carried by the route
            // suffix alone.
            this.Connection.SendPost<object>("/database/code({database})/space/code({space})/desactivate", new[] { "space" }, new IMessage[] { pSpace }, null);
        }

        public Task DesactivateAsync(MCode pSpace)
        {
            return this.Connection.SendPostAsync<object>("/database/code({database})/space/code({space})/desactivate", new[] { "space" }, new IMessage[] { pSpace }, null);
        }

        public void Reactivate(MCode pSpace)
        {
            this.Connection.SendPost<object>("/database/code({database})/space/code({space})/reactivate", new[] { "space" }, new IMessage[] { pSpace }, null);
        }

        public Task ReactivateAsync(MCode pSpace)
        {
            return this.Connection.SendPostAsync<object>("/database/code({database})/space/code({space})/reactivate", new[] { "space" }, new IMessage[] { pSpace }, null);
        }

        public BinaryData GenerateCheckReportDirectly(MCode pSpace, MBool pAdvanced)
        {
            // The GET variant returns the report content itself as BinaryData, with the advanced
            // flag sent as a query value.
            return this.Connection.SendGet<BinaryData>("/database/code({database})/space/code({space})/checkreport", new[] { "space" }, new IMessage[] { pSpace }, new[] { "advanced" }, new IMessage[] { pAdvanced });
        }

        public void GenerateCheckReportDirectlyToFile(MCode pSpace, MBool pAdvanced, string pDestinationFile)
        {
            // Validation runs before any request, so a blank name throws without reaching the
            // server.
            if (string.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            // The using block disposes the report data even when creating the folder or copying
            // the file throws.
            using (BinaryData vData = this.GenerateCheckReportDirectly(pSpace, pAdvanced))
            {
                // For a bare name such as "report.bin", GetDirectoryName returns an empty string,
                // so no folder is created and the relative path resolves against the current
                // directory.
                string vDir = Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(vDir) && !Directory.Exists(vDir))
                {
                    Directory.CreateDirectory(vDir);
                }
                vData.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        public Task<BinaryData> GenerateCheckReportDirectlyAsync(MCode pSpace, MBool pAdvanced)
        {
            return this.Connection.SendGetAsync<BinaryData>("/database/code({database})/space/code({space})/checkreport", new[] { "space" }, new IMessage[] { pSpace }, new[] { "advanced" }, new IMessage[] { pAdvanced });
        }

        public async Task GenerateCheckReportDirectlyToFileAsync(MCode pSpace, MBool pAdvanced, string pDestinationFile)
        {
            if (string.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            // Only the fetch is awaited; creating the folder and copying the file run
            // synchronously afterwards.
            using (BinaryData vData = await this.GenerateCheckReportDirectlyAsync(pSpace, pAdvanced))
            {
                string vDir = Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(vDir) && !Directory.Exists(vDir))
                {
                    Directory.CreateDirectory(vDir);
                }
                vData.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        public MCode GenerateCheckReport(MCode pSpace, MBool pAdvanced)
        {
            // The POST variant sends pAdvanced as the body and returns an MCode instead of the
            // report content.
            return this.Connection.SendPost<MCode>("/database/code({database})/space/code({space})/checkreport", new[] { "space" }, new IMessage[] { pSpace }, pAdvanced);
        }

        public Task<MCode> GenerateCheckReportAsync(MCode pSpace, MBool pAdvanced)
        {
            return this.Connection.SendPostAsync<MCode>("/database/code({database})/space/code({space})/checkreport", new[] { "space" }, new IMessage[] { pSpace }, pAdvanced);
        }

        public void Delete(MCode pSpace)
        {
            this.Connection.SendDelete<object>("/database/code({database})/space/code({space})", new[] { "space" }, new IMessage[] { pSpace });
        }

        public Task DeleteAsync(MCode pSpace)
        {
            return this.Connection.SendDeleteAsync<object>("/database/code({database})/space/code({space})", new[] { "space" }, new IMessage[] { pSpace });
        }
    }
}
