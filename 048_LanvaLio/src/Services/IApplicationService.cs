using System.IO;
using LanvaLio.Messages;

namespace LanvaLio.Services
{
    #region Service Interface

    /// <summary>
    /// Interface of type 'Application'
    /// </summary>
    public interface IApplicationService : IService
    {
        /// <summary>
        /// Imports a full zip archive containing all necessary files for an application
        /// </summary>
        /// <param name="pOptions">Import options and archive file</param>
        void ImportFromZip(MApplicationImport pOptions);

        /// <summary>
        /// Imports a full zip archive containing all necessary files for an application
        /// </summary>
        /// <param name="pOptions">Import options and archive file</param>
        System.Threading.Tasks.Task ImportFromZipAsync(MApplicationImport pOptions);

        /// <summary>
        /// Exports a full zip archive containing all application related data from the server.
        /// Data to federate to another instance of PULSE or for backup purposes..
        /// </summary>
        /// <param name="pOptions">Export options defining the application to export</param>
        /// <returns>File as binary data.</returns>
        TorroVan.Types.BinaryData ExportToZip(LanvaLio.Messages.MApplicationExportOptions pOptions);

        /// <summary>
        /// Exports a full zip archive containing all application related data from the server.
        /// Data to federate to another instance of PULSE or for backup purposes..
        /// </summary>
        /// <param name="pOptions">Export options defining the application to export</param>
        /// <returns>File as binary data.</returns>
        System.Threading.Tasks.Task<TorroVan.Types.BinaryData> ExportToZipAsync(LanvaLio.Messages.MApplicationExportOptions pOptions);

        /// <summary>
        /// Exports a full zip archive containing all application related data from the server.
        /// Data to federate to another instance of PULSE or for backup purposes..
        /// </summary>
        /// <param name="pOptions">Export options defining the application to export</param>
        /// <param name="pDestinationFile">The file to save the archive to.</param>
        void ExportToZipToFile(LanvaLio.Messages.MApplicationExportOptions pOptions, string pDestinationFile);

        /// <summary>
        /// Exports a full zip archive containing all application related data from the server.
        /// Data to federate to another instance of PULSE or for backup purposes..
        /// </summary>
        /// <param name="pOptions">Export options defining the application to export</param>
        /// <param name="pDestinationFile">The file to save the archive to.</param>
        System.Threading.Tasks.Task ExportToZipToFileAsync(LanvaLio.Messages.MApplicationExportOptions pOptions, string pDestinationFile);
        
        /// <summary>
        /// Returns the page (PULSE URL) the user will be redirected to on login.
        /// </summary>
        LanvaLio.Messages.MString GetStartupPage();

        /// <summary>
        /// Returns the page (PULSE URL) the user will be redirected to on login.
        /// </summary>
        System.Threading.Tasks.Task<LanvaLio.Messages.MString> GetStartupPageAsync();
    }

    #endregion
}
