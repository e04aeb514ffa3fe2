using LanvaLio.Messages;
using TorroVan.Types;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services
{
    /// <summary>
    /// A class managing methods related to chunks and their states
    /// </summary>
    public interface ISpaceService : IService
    {

        /// <summary>
        /// Create a chunk on a specific server location
        /// </summary>
        void Create(MChunkCreateData pChunkData);


        /// <summary>
        /// Create a chunk on a specific server location
        /// </summary>
        Task CreateAsync(MChunkCreateData pChunkData);

        /// <summary>
        /// Search chunks matching a specific criterion
        /// </summary>
        /// <param name="pCriteria">Search criterion</param>
        /// <returns>The chunks found</returns>
        IList<MChunkInfo> Search(MChunkSearchCriteria pCriteria);

        /// <summary>
        /// Search chunks matching a specific criterion 
        /// </summary>
        /// <param name="pCriteria">Search criterion</param>
        /// <returns>The chunks found</returns>
        Task<IList<MChunkInfo>> SearchAsync(MChunkSearchCriteria pCriteria);

        /// <summary>
        /// Load chunk information from a chunk unique id
        /// </summary>
        /// <param name="pSpace">Chunk unique identifier</param>
        /// <returns>The chunk found</returns>
        MChunkInfo Load(MCode pSpace);

        /// <summary>
        /// Load chunk information from a chunk unique id
        /// </summary>
        /// <param name="pSpace">Chunk unique identifier</param>
        /// <returns>The chunk found</returns>
        Task<MChunkInfo> LoadAsync(MCode pSpace);

        /// <summary>
        /// Update the information of a chunk
        /// </summary>
        /// <param name="pInstance">The chunk</param>
        /// <param name="pChunkData">The change to apply to the chunk</param>
        void Update(MCode pInstance, MChunkData pChunkData);

        /// <summary>
        /// Update the information of a chunk
        /// </summary>
        /// <param name="pInstance">The chunk</param>
        /// <param name="pChunkData">The change to apply to the chunk</param>
        Task UpdateAsync(MCode pInstance, MChunkData pChunkData);

        /// <summary>
        /// Desactivate a chunk
        /// </summary>
        /// <param name="pInstance">The chunk to desactivate</param>
        void Desactivate(MCode pInstance);

        /// <summary>
        /// Desactivate a chunk
        /// </summary>
        /// <param name="pInstance">The chunk to desactivate</param>
        Task DesactivateAsync(MCode pInstance);

        /// <summary>
        /// Reactivate a chunk
        /// </summary>
        /// <param name="pInstance">The chunk to reactivate</param>
        void Reactivate(MCode pInstance);

        /// <summary>
        /// Reactivate a chunk
        /// </summary>
        /// <param name="pInstance">The chunk to reactivate</param>
        Task ReactivateAsync(MCode pInstance);

        /// <summary>
        /// Generate chunk check report for a specific chunk (Directly)
        /// </summary>
        /// <param name="pInstance">The chunk unique identifier</param>
        /// <param name="pAdvanced">Use DM Desktop 7.2 version of the report, or advanced DM Desktop 8.6 version</param>
        /// <returns>The report in PDF</returns>
        BinaryData GenerateCheckReportDirectly(MCode pInstance, MBool pAdvanced);

        /// <summary>
        /// Generate chunk check report for a specific chunk (Directly)
        /// </summary>
        /// <param name="pInstance">The chunk unique identifier</param> 
        /// <param name="pAdvanced">Use DM Desktop 7.2 version of the report, or advanced DM Desktop 8.6 version</param>
        /// <returns>The report in PDF</returns>
        Task<BinaryData> GenerateCheckReportDirectlyAsync(MCode pInstance, MBool pAdvanced);


        /// <summary>
        /// Generate chunk check report for a specific chunk and write it to a file (Directly)
        /// </summary>
        /// <param name="pInstance">The chunk unique identifier</param>
        /// <param name="pAdvanced">Use DM Desktop 7.2 version of the report, or advanced DM Desktop 8.6 version</param>
        /// <param name="pDestinationFile">Destination file</param>
        void GenerateCheckReportDirectlyToFile(MCode pInstance, MBool pAdvanced, string pDestinationFile);

        /// <summary>
        /// Generate chunk check report for a specific chunk and write it to a file (Directly)
        /// </summary>
        /// <param name="pInstance">The chunk unique identifier</param>
        /// <param name="pAdvanced">Use DM Desktop 7.2 version of the report, or advanced DM Desktop 8.6 version</param>
        /// <param name="pDestinationFile">Destination file</param>
        Task GenerateCheckReportDirectlyToFileAsync(MCode pInstance, MBool pAdvanced, string pDestinationFile);

        /// <summary>
        /// Generate a chunk check report for a specific chunk
        /// </summary>
        /// <param name="pInstance">The chunk unique identifier</param>
        /// <param name="pAdvanced">Use DM Desktop 7.2 version of the report, or advanced DM Desktop 8.6 version</param>
        /// <returns>The report file unique identifier</returns>
        MCode GenerateCheckReport(MCode pInstance, MBool pAdvanced);

        /// <summary>
        /// Generate a chunk check report for a specific chunk
        /// </summary>
        /// <param name="pInstance">The chunk unique identifier</param>
        /// <param name="pAdvanced">Use DM Desktop 7.2 version of the report, or advanced DM Desktop 8.6 version</param>
        /// <returns>The report file unique identifier</returns>
        Task<MCode> GenerateCheckReportAsync(MCode pInstance, MBool pAdvanced);

        /// <summary>
        /// Delete a chunk
        /// </summary>
        /// <param name="pInstance">The chunk to delete</param>
        void Delete(MCode pInstance);

        /// <summary>
        /// Delete a chunk
        /// </summary>
        /// <param name="pInstance">The chunk to delete</param>
        Task DeleteAsync(MCode pInstance);

    }
}
