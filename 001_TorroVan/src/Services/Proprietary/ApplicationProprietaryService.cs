/*
 * Forwards IApplicationService calls to API.Application using the Connection given at
 * construction. These calls cover zip import and export, the startup page, and license import,
 * request and retrieval. Binary payloads travel as BinaryData in both directions, and nothing is
 * checked or transformed here.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary;

class ApplicationProprietaryService : IApplicationService
{
  Connection dcc;

  public ApplicationProprietaryService(Connection dcc)
  {
    this.dcc = dcc;
  }

  public
  void
  ImportFromZip(MApplicationImport options_)
  {
    API.Application.ImportFromZip(options_, dcc);
  }

  public
  BinaryData
  ExportToZip(MApplicationExportOptions options_)
  {
    return API.Application.ExportToZip(options_, dcc);
  }

  public
  MString
  GetStartupPage()
  {
    return API.Application.GetStartupPage(dcc);
  }

  public
  void
  ImportLicense(BinaryData uploadedFile_)
  {
    API.Application.ImportLicense(uploadedFile_, dcc);
  }

  public
  BinaryData
  GetLicenseRequest()
  {
    return API.Application.GetLicenseRequest(dcc);
  }

  public
  BinaryData
  GetLicense()
  {
    return API.Application.GetLicense(dcc);
  }
}
