/*
 * Link categories change through two separate calls, Update for category data and UpdateRules for
 * rules. Each applies to the category named by tmpthisinstance.
 */
using TorroVan.LowLevel;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services
{
    public interface ILinkCategoryService : IService
    {
        MCode Create(MLinkCategoryCreateData category_);
        MInteger Count(MLinkCategorySearchCriteria criteria_);
        IList<MLinkCategoryInfo> Search(MLinkCategorySearchCriteria criteria_);
        MLinkCategoryInfo Load(MCode linkcategory_);
        void Update(MCode tmpthisinstance, MLinkCategoryData category_);
        void UpdateRules(MCode tmpthisinstance, MLinkCategoryRules rules_);
        void Desactivate(MCode tmpthisinstance);
        void Reactivate(MCode tmpthisinstance);
        void Delete(MCode tmpthisinstance);
    }
}
