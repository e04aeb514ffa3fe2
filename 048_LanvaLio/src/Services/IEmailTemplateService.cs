using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Messages;

namespace LanvaLio.Services
{
    /// <summary>
    /// Interface for the EmailTemplate service
    /// </summary>
    public interface IEmailTemplateService : IService
    {
        /// <summary>
        /// Create a EmailTemplate
        /// </summary>
        /// <param name="pEmailTemplate">EmailTemplate Creation parameters</param>
        /// <returns>Created EmailTemplate instance id</returns>
        /// <exception cref="HttpException">Duplicated name</exception>
        MCode Create(MEmailTemplateCreateData pEmailTemplate);

        /// <summary>
        /// Create a EmailTemplate
        /// </summary>
        /// <param name="pEmailTemplate">EmailTemplate Creation parameters</param>
        /// <returns>Created EmailTemplate instance id</returns>
        /// <exception cref="HttpException">Duplicated name</exception>
        Task<MCode> CreateAsync(MEmailTemplateCreateData pEmailTemplate);

        /// <summary>
        /// List the  defined EmailTemplates
        /// </summary>
        /// <returns>List of EmailTemplate</returns>
        IList<MEmailTemplateInfo> Search(MEmailTemplateSearchCriteria pCriteria);

        /// <summary>
        /// List the  defined EmailTemplates
        /// </summary>
        /// <returns>List of EmailTemplate</returns>
        Task<IList<MEmailTemplateInfo>> SearchAsync(MEmailTemplateSearchCriteria pCriteria);

        /// <summary>
        /// Return the number of EmailTemplates
        /// </summary>
        /// <returns>Number of EmailTemplates</returns>
        MInteger Count(MEmailTemplateSearchCriteria pCriteria);

        /// <summary>
        /// Return the number of EmailTemplates
        /// </summary>
        /// <returns>Number of EmailTemplates</returns>
        Task<MInteger> CountAsync(MEmailTemplateSearchCriteria pCriteria);
        
        /// <summary>
        /// Load an EmailTemplate
        /// </summary>
        /// <param name="pEmailtemplate">EmailTemplate instance identifier</param>
        /// <returns>EmailTemplate information</returns>
        /// <exception cref="HttpException">EmailTemplate instance does not exist</exception>
        MEmailTemplateInfo Load(MCode pEmailtemplate);

        /// <summary>
        /// Load an EmailTemplate
        /// </summary>
        /// <param name="pEmailtemplate">EmailTemplate instance identifier</param>
        /// <returns>EmailTemplate information</returns>
        /// <exception cref="HttpException">EmailTemplate instance does not exist</exception>
        Task<MEmailTemplateInfo> LoadAsync(MCode pEmailtemplate);

        /// <summary>
        /// Update an EmailTemplate
        /// </summary>
        /// <param name="pInstance">EmailTemplate instance identifier</param>
        /// <param name="pEmailtempl">New EmailTemplate data</param>
        /// <exception cref="HttpException">EmailTemplate instance does not exist / Duplicated Value</exception>
        void Update(MCode pInstance, MEmailTemplateData pEmailtempl);

        /// <summary>
        /// Update an EmailTemplate
        /// </summary>
        /// <param name="pInstance">EmailTemplate instance identifier</param>
        /// <param name="pEmailtempl">New EmailTemplate data</param>
        /// <exception cref="HttpException">EmailTemplate instance does not exist / Duplicated Value</exception>
        Task UpdateAsync(MCode pInstance, MEmailTemplateData pEmailtempl);

        /// <summary>
        /// Desactivate an EmailTemplate
        /// </summary>
        /// <param name="pInstance">EmailTemplate instance identifier</param>
        /// <exception cref="HttpException">EmailTemplate instance does not exist</exception>
        void Desactivate(MCode pInstance);

        /// <summary>
        /// Desactivate an EmailTemplate
        /// </summary>
        /// <param name="pInstance">EmailTemplate instance identifier</param>
        /// <exception cref="HttpException">EmailTemplate instance does not exist</exception>
        Task DesactivateAsync(MCode pInstance);

        /// <summary>
        /// Reactivate an EmailTemplate
        /// </summary>
        /// <param name="pInstance">EmailTemplate instance identifier</param>
        /// <exception cref="HttpException">EmailTemplate instance does not exist</exception>
        void Reactivate(MCode pInstance);

        /// <summary>
        /// Reactivate an EmailTemplate
        /// </summary>
        /// <param name="pInstance">EmailTemplate instance identifier</param>
        /// <exception cref="HttpException">EmailTemplate instance does not exist</exception>
        Task ReactivateAsync(MCode pInstance);

        /// <summary>
        /// Delete an EmailTemplate
        /// </summary>
        /// <param name="pInstance">EmailTemplate instance identifier</param>
        /// <exception cref="HttpException">EmailTemplate instance does not exist</exception>
        void Delete(MCode pInstance);

        /// <summary>
        /// Delete an EmailTemplate
        /// </summary>
        /// <param name="pInstance">EmailTemplate instance identifier</param>
        /// <exception cref="HttpException">EmailTemplate instance does not exist</exception>
        Task DeleteAsync(MCode pInstance);
    }
}
