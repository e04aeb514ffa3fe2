/*
 * ImportLicense takes uploaded binary data, and the other calls read back the license request, the
 * license itself and two kinds of license information.
 */
using System.ServiceModel;

using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services
{
    public interface ILicenseService : IService
    {
        void ImportLicense(BinaryData uploadedFile_);
        BinaryData GetLicenseRequest();
        BinaryData GetLicense();
        MLicenseInformation GetLicenseInformation();
        MLicenseRuntimeInformation GetLicenseRuntimeInformation();
    }
}
