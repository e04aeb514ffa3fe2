/*
 * Link categories are created, searched and loaded here, and Create returns an MCode of the type
 * the later calls take. Data and rules are changed by two separate calls, Update and UpdateRules,
 * each taking the category's MCode first.
 */
using System.Collections.Generic;
using System.ServiceModel;

using TorroVan.Messages;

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
