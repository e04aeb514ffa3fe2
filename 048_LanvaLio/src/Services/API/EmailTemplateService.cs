/*
 * Sends email template operations to a remote service through the IConnection given to the
 * constructor, the only state the class keeps. Each method builds one request from a route
 * template, a pair of path-parameter arrays, and either query-parameter arrays or a body.
 * Collection routes end at /emailtemplate. Item routes add code({emailtemplate}), filled from an
 * MCode argument, which is the type Create returns. Every operation has a blocking method and an
 * async twin that pass identical arguments, so a change to one must be mirrored in the other.
 */
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvaLio.Services.API
{
    #region EmailTemplateService

    /// <summary>
    /// Service for EMailTemplates
    /// </summary>
    internal sealed class EmailTemplateService : IEmailTemplateService
    {
        #region operations

        /// <summary>
        /// Create an EMailTemplate
        /// </summary>
        public MCode Create(MEmailTemplateCreateData pEmailTemplate)
        {
            // Both path arrays are empty because the {database} placeholder is not among the names
            // passed here; the create data travels as the POST body and the reply is read as an
            // MCode.
            return Connection.SendPost<MCode>("/database/code({database})/emailtemplate"
                                              , new string[0], new IMessage[0]
                                              , pEmailTemplate);
        }

        /// <summary>
        /// Create an EMailTemplate (async)
        /// </summary>
        public Task<MCode> CreateAsync(MEmailTemplateCreateData pEmailTemplate)
        {
            // Same route and body as Create, with the MCode delivered through the task.
            return Connection.SendPostAsync<MCode>("/database/code({database})/emailtemplate"
                                                   , new string[0], new IMessage[0]
                                                   , pEmailTemplate);
        }

        /// <summary>
        /// Search EMailTemplate
        /// </summary>
        public IList<MEmailTemplateInfo> Search(MEmailTemplateSearchCriteria pCriteria)
        {
            // Search and Count hit the same route with the same criteria and differ only in the
            // format value, "info" here and "count" there, which decides whether a list or a
            // number comes back; query names and values pair by position, so both arrays must keep
            // the same length and order.
            return Connection.SendGet<IList<MEmailTemplateInfo>>("/database/code({database})/emailtemplate"
                                                                 , new string[0], new IMessage[0]
                                                                 , new[] {"format", "criteria"}
                                                                 , new IMessage[] {new MCode("info"), pCriteria});
        }

        /// <summary>
        /// Search EMailTemplate (async)
        /// </summary>
        public Task<IList<MEmailTemplateInfo>> SearchAsync(MEmailTemplateSearchCriteria pCriteria)
        {
            // Async twin of Search; keep the format value and criteria in step with the blocking
            // version.
            return Connection.SendGetAsync<IList<MEmailTemplateInfo>>("/database/code({database})/emailtemplate"
                                                                      , new string[0], new IMessage[0]
                                                                      , new[] {"format", "criteria"}
                                                                      , new IMessage[] {new MCode("info"), pCriteria});
        }

        /// <summary>
        /// Count EMailTemplate
        /// </summary>
        public MInteger Count(MEmailTemplateSearchCriteria pCriteria)
        {
            // Sending format "count" turns the Search request into a count, so the reply is read
            // as an MInteger instead of a list.
            return Connection.SendGet<MInteger>("/database/code({database})/emailtemplate"
                                                , new string[0], new IMessage[0]
                                                , new[] {"format", "criteria"}
                                                , new IMessage[] {new MCode("count"), pCriteria});
        }

        /// <summary>
        /// Count EMailTemplate (async)
        /// </summary>
        public Task<MInteger> CountAsync(MEmailTemplateSearchCriteria pCriteria)
        {
            // Async twin of Count with the same query arrays.
            return Connection.SendGetAsync<MInteger>("/database/code({database})/emailtemplate"
                                                      , new string[0], new IMessage[0]
                                                      , new[] {"format", "criteria"}
                                                      , new IMessage[] {new MCode("count"), pCriteria});
        }

        /// <summary>
        /// Load an EMailTemplate
        /// </summary>
        public MEmailTemplateInfo Load(MCode pEmailtemplate)
        {
            // The single path name "emailtemplate" pairs with pEmailtemplate to fill
            // code({emailtemplate}); unlike Search, no format query value is sent, and the reply
            // is read directly as an MEmailTemplateInfo.
            return Connection.SendGet<MEmailTemplateInfo>("/database/code({database})/emailtemplate/code({emailtemplate})"
                                                          , new[] {"emailtemplate"}, new IMessage[] {pEmailtemplate}
                                                          , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Load an EMailTemplate (async)
        /// </summary>
        public Task<MEmailTemplateInfo> LoadAsync(MCode pEmailtemplate)
        {
            // Same route and path pair as Load.
            return Connection.SendGetAsync<MEmailTemplateInfo>("/database/code({database})/emailtemplate/code({emailtemplate})"
                                                               , new[] {"emailtemplate"}, new IMessage[] {pEmailtemplate}
                                                               , new string[0], new IMessage[0]);
        }

        /// <summary>
        /// Update an EMailTemplate
        /// </summary>
        public void Update(MCode pEmailtemplate, MEmailTemplateData pEmailtempl)
        {
            // Updates use POST on the item route with the data as body; the reply is typed dynamic
            // and dropped, so the caller gets nothing back from it.
            Connection.SendPost<dynamic>("/database/code({database})/emailtemplate/code({emailtemplate})"
                                         , new[] {"emailtemplate"}, new IMessage[] {pEmailtemplate}
                                         , pEmailtempl);
        }

        /// <summary>
        /// Update an EMailTemplate (async)
        /// </summary>
        public Task UpdateAsync(MCode pEmailtemplate, MEmailTemplateData pEmailtempl)
        {
            // Task<dynamic> derives from Task, so the caller can await completion but receives no
            // result through this signature.
            return Connection.SendPostAsync<dynamic>("/database/code({database})/emailtemplate/code({emailtemplate})"
                                                     , new[] {"emailtemplate"}, new IMessage[] {pEmailtemplate}
                                                     , pEmailtempl);
        }

        /// <summary>
        /// Desactivate an EMailTemplate
        /// </summary>
        public void Desactivate(MCode pEmailtemplate)
        {
            // Deactivation posts a null body to the /desactivate sub-route; the template is named
            // only through the path parameter.
            Connection.SendPost<dynamic>("/database/code({database})/emailtemplate/code({emailtemplate})/desactivate"
                                         , new[] {"emailtemplate"}, new IMessage[] {pEmailtemplate}
                                         , null);
        }

        /// <summary>
        /// Desactivate an EMailTemplate (async)
        /// </summary>
        public Task DesactivateAsync(MCode pEmailtemplate)
        {
            // Async twin of Desactivate, also with a null body.
            return Connection.SendPostAsync<dynamic>("/database/code({database})/emailtemplate/code({emailtemplate})/desactivate"
                                                     , new[] {"emailtemplate"}, new IMessage[] {pEmailtemplate}
                                                     , null);
        }

        /// <summary>
        /// Reactivate an EMailTemplate
        /// </summary>
        public void Reactivate(MCode pEmailtemplate)
        {
            // Mirrors Desactivate on the /reactivate sub-route, with a null body and the reply
            // discarded.
            Connection.SendPost<dynamic>("/database/code({database})/emailtemplate/code({emailtemplate})/reactivate"
                                         , new[] {"emailtemplate"}, new IMessage[] {pEmailtemplate}
                                         , null);
        }

        /// <summary>
        /// Reactivate an EMailTemplate (async)
        /// </summary>
        public Task ReactivateAsync(MCode pEmailtemplate)
        {
            return Connection.SendPostAsync<dynamic>("/database/code({database})/emailtemplate/code({emailtemplate})/reactivate"
                                                     , new[] {"emailtemplate"}, new IMessage[] {pEmailtemplate}
                                                     , null);
        }

        /// <summary>
        /// Delete an EMailTemplate
        /// </summary>
        public void Delete(MCode pEmailtemplate)
        {
            // Delete sends only the path pair that names the template, with no query arrays and no
            // body, and discards the reply.
            Connection.SendDelete<dynamic>("/database/code({database})/emailtemplate/code({emailtemplate})"
                                           , new[] {"emailtemplate"}, new IMessage[] {pEmailtemplate});
        }

        /// <summary>
        /// Delete an EMailTemplate (async)
        /// </summary>
        public Task DeleteAsync(MCode pEmailtemplate)
        {
            // Async twin of Delete, exposed as a plain Task.
            return Connection.SendDeleteAsync<dynamic>("/database/code({database})/emailtemplate/code({emailtemplate})"
                                                       , new[] {"emailtemplate"}, new IMessage[] {pEmailtemplate});
        }
        #endregion

        /// <summary>
        /// The connection is stored without a null check, and every method calls through
        /// Connection, so passing null here ends in a NullReferenceException on the first
        /// operation.
        /// </summary>
        public EmailTemplateService(IConnection pConnection)
        {
            Connection = pConnection;
        }

        /// <summary>
        /// Get-only and assigned once in the constructor, so all operations of one instance share
        /// the same connection.
        /// </summary>
        public IConnection Connection { get; }
    }

    #endregion
}
