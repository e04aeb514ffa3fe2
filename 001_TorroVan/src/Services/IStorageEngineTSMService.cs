/*
 * Declares TSM configuration and management classes. Search lists the classes,
 * GetManagementClassCode returns a class code for a retention definition code, and Link and Unlink
 * attach a class to a retention definition or detach it.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services
{
    public interface IStorageEngineTSMService : IService
    {
        MTSMConfiguration LoadConfiguration();
        void StoreConfiguration(MTSMConfiguration configuration_);
        IList<MTSMManagementClass> Search();
        MCode GetManagementClassCode(MCode retdef_);
        void Link(MCode mgmtclass_, MCode retentionDefinition_);
        void Unlink(MCode mgmtclass_);
    }
}
