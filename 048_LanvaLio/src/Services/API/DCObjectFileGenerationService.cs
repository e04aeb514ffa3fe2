/*
 * Exposes report and file-generation endpoints for a database's dcobject data, again as paired
 * blocking and Task-returning calls over the injected connection. Most methods post a request
 * object to a route under dcobjectfilegeneration and return the server's MCode or nothing. The
 * overview file methods instead return binary content. The two ToFile methods add local work: they
 * check the path, fetch the content through the matching in-memory method, make sure the target
 * folder exists, copy the bytes to disk and dispose the content. The configuration methods read
 * with GET and write with PUT on one route, forming a load-edit-save pair.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using LanvaLio.Connection;
using LanvaLio.Messages;
using LanvaLio.Services.API;
using TorroVan.Types;

namespace LanvaLio.Services.API
{
    internal sealed class DCObjectFileGenerationService : IDCObjectFileGenerationService
    {
        public DCObjectFileGenerationService(IConnection pConnection){
			Connection = pConnection;
		}

        public IConnection Connection { get; }

        /// <summary>
        /// Posts to /overview and gets an MCode back, whereas GenerateOverviewDirectly posts the
        /// same create data to /overview/file and gets the file content itself.
        /// </summary>
        public MCode SubmitOverviewReport(MOverviewCreateData pCreateData)
        {
            return Connection.SendPost<MCode>(
                "/database/code({database})/dcobjectfilegeneration/overview",
                new string[]{},
                new IMessage[]{},
                pCreateData
            );
        }
        public Task<MCode> SubmitOverviewReportAsync(MOverviewCreateData pCreateData)
        {
            return Connection.SendPostAsync<MCode>(
                "/database/code({database})/dcobjectfilegeneration/overview",
                new string[]{},
                new IMessage[]{},
                pCreateData
            );
        }

        /// <summary>
        /// The mail object is the whole request body, and the reply is typed as object and
        /// discarded.
        /// </summary>
        public void SendMail(MDCObjectMail pMail)
        {
            Connection.SendPost<object>(
                "/database/code({database})/dcobjectfilegeneration/overview/mail",
                new string[]{},
                new IMessage[]{},
                pMail
            );
        }
        public Task SendMailAsync(MDCObjectMail pMail)
        {
            return Connection.SendPostAsync<object>(
                "/database/code({database})/dcobjectfilegeneration/overview/mail",
                new string[]{},
                new IMessage[]{},
                pMail
            );
        }

        /// <summary>
        /// The link is sent as the request body, wrapped in MString, rather than as a query value.
        /// </summary>
        public void CheckLinkValidity(MString pLink)
        {
            Connection.SendPost<object>(
                "/database/code({database})/dcobjectfilegeneration/overview/linkvalidity",
                new string[]{},
                new IMessage[]{},
                pLink
            );
        }
        public Task CheckLinkValidityAsync(MString pLink)
        {
            return Connection.SendPostAsync<object>(
                "/database/code({database})/dcobjectfilegeneration/overview/linkvalidity",
                new string[]{},
                new IMessage[]{},
                pLink
            );
        }

        /// <summary>
        /// The returned BinaryData belongs to the caller to dispose, as the ToFile methods do with
        /// a using block.
        /// </summary>
        public BinaryData GenerateOverviewDirectly(MOverviewCreateData pCreateData)
        {
            return Connection.SendPost<BinaryData>(
                "/database/code({database})/dcobjectfilegeneration/overview/file",
                new string[]{},
                new IMessage[]{},
                pCreateData
            );
        }
        public void GenerateOverviewDirectlyToFile(MOverviewCreateData pCreateData, string pDestinationFile)
        {
            // The path is checked before any request is sent, so a null, empty or whitespace name
            // fails with ArgumentException and no request reaches the server.
            if (string.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            // The using block disposes the content after the copy, and also when directory
            // creation or the copy throws.
            using (BinaryData content = GenerateOverviewDirectly(pCreateData))
            {
                // For "out/reports/a.pdf" dirName is "out/reports", which is created together with
                // any missing parents; for a bare "a.pdf" it is empty, and for a root path it is
                // null, so in both cases no folder is created.
                string dirName = Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(dirName)&&(!Directory.Exists(dirName)))
                {
                    Directory.CreateDirectory(dirName);
                }
                content.CopyToUnmanagedFile(pDestinationFile);
            }
        }
        public Task<BinaryData> GenerateOverviewDirectlyAsync(MOverviewCreateData pCreateData)
        {
            return Connection.SendPostAsync<BinaryData>(
                "/database/code({database})/dcobjectfilegeneration/overview/file",
                new string[]{},
                new IMessage[]{},
                pCreateData
            );
        }
        public async Task GenerateOverviewDirectlyToFileAsync(MOverviewCreateData pCreateData, string pDestinationFile)
        {
            if (string.IsNullOrWhiteSpace(pDestinationFile))
            {
                throw new ArgumentException("Destination file name is null or empty", nameof(pDestinationFile));
            }

            // The request is awaited before the using block is entered, so the content is disposed
            // only after the copy finishes; the remaining steps match the blocking version.
            using (BinaryData content = await GenerateOverviewDirectlyAsync(pCreateData))
            {
                string dirName = Path.GetDirectoryName(pDestinationFile);
                if (!string.IsNullOrWhiteSpace(dirName)&&(!Directory.Exists(dirName)))
                {
                    Directory.CreateDirectory(dirName);
                }
                content.CopyToUnmanagedFile(pDestinationFile);
            }
        }

        /// <summary>
        /// The list of root codes is the entire request body, and the reply is typed as MCode.
        /// </summary>
        public MCode GenerateHierarchicalTreeReport(MCodeList pRoots)
        {
            return Connection.SendPost<MCode>(
                "/database/code({database})/dcobjectfilegeneration/hierarchicaltree",
                new string[]{},
                new IMessage[]{},
                pRoots
            );
        }

        public Task<MCode> GenerateHierarchicalTreeReportAsync(MCodeList pRoots)
        {
            return Connection.SendPostAsync<MCode>(
                "/database/code({database})/dcobjectfilegeneration/hierarchicaltree",
                new string[]{},
                new IMessage[]{},
                pRoots
            );
        }

        /// <summary>
        /// The hierarchical, alphabetical and inverse alphabetical thesaurus reports share one
        /// shape: a single MCode body posted to their own route, with an MCode reply.
        /// </summary>
        public MCode GenerateHierarchicalThesaurusReport(MCode pCode)
        {
            return Connection.SendPost<MCode>(
                "/database/code({database})/dcobjectfilegeneration/hierarchicalthesaurus",
                new string[]{},
                new IMessage[]{},
                pCode
            );
        }

        public Task<MCode> GenerateHierarchicalThesaurusReportAsync(MCode pCode)
        {
            return Connection.SendPostAsync<MCode>(
                "/database/code({database})/dcobjectfilegeneration/hierarchicalthesaurus",
                new string[]{},
                new IMessage[]{},
                pCode
            );
        }

        public MCode GenerateAlphabeticalThesaurusReport(MCode pCode)
        {
            return Connection.SendPost<MCode>(
                "/database/code({database})/dcobjectfilegeneration/alphabeticalthesaurus",
                new string[]{},
                new IMessage[]{},
                pCode
            );
        }

        public Task<MCode> GenerateAlphabeticalThesaurusReportAsync(MCode pCode)
        {
            return Connection.SendPostAsync<MCode>(
                "/database/code({database})/dcobjectfilegeneration/alphabeticalthesaurus",
                new string[]{},
                new IMessage[]{},
                pCode
            );
        }

        public MCode GenerateInvAlphabeticalThesaurusReport(MCode pCode)
        {
            return Connection.SendPost<MCode>(
                "/database/code({database})/dcobjectfilegeneration/inversedaphabeticalthesaurus",
                new string[]{},
                new IMessage[]{},
                pCode
            );
        }

        public Task<MCode> GenerateInvAlphabeticalThesaurusReportAsync(MCode pCode)
        {
            return Connection.SendPostAsync<MCode>(
                "/database/code({database})/dcobjectfilegeneration/inversedaphabeticalthesaurus",
                new string[]{},
                new IMessage[]{},
                pCode
            );
        }

        /// <summary>
        /// All four parameter arrays are empty, so the only placeholder in the route is {database},
        /// which this class does not bind.
        /// </summary>
        public MDatabasePdfGenerationOptions LoadConfiguration()
        {
            return Connection.SendGet<MDatabasePdfGenerationOptions>(
                "/database/code({database})/dcobjectfilegeneration/configuration",
                new string[]{ },
                new IMessage[]{},
                new string[]{},
                new IMessage[]{}
            );
        }

        public Task<MDatabasePdfGenerationOptions> LoadConfigurationAsync()
        {
            return Connection.SendGetAsync<MDatabasePdfGenerationOptions>(
                "/database/code({database})/dcobjectfilegeneration/configuration",
                new string[]{ },
                new IMessage[]{},
                new string[]{},
                new IMessage[]{}
            );
        }

        /// <summary>
        /// Writes back with PUT on the route LoadConfiguration reads, so a loaded options object
        /// can be edited and saved whole.
        /// </summary>
        public void SaveConfiguration(MDatabasePdfGenerationOptions pPdfGenerationConfiguration)
        {
            Connection.SendPut<object>(
                "/database/code({database})/dcobjectfilegeneration/configuration",
                new string[]{ },
                new IMessage[]{},
                pPdfGenerationConfiguration
            );
        }

        public Task SaveConfigurationAsync(MDatabasePdfGenerationOptions pPdfGenerationConfiguration)
        {
            return Connection.SendPutAsync<object>(
                "/database/code({database})/dcobjectfilegeneration/configuration",
                new string[]{ },
                new IMessage[]{},
                pPdfGenerationConfiguration
            );
        }
    }
}
