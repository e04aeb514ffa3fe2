using System.Collections.Generic;
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Threading.Tasks;
//!!! Do not modify, this code is generated !!!

namespace LanvaLio.Services.API
{
    /// <summary>
    /// <p>This service allows you to manage data retention policies.</p>
    /// <p>You can create retention policies that describe data retention under specific conditions. The goal is to minimize the amount of data stored.<br /> The retention policy will be processed by a processor with the type : <code>RetentionHandler</code>. <br/><br />WARNING:<br /> You can only have one online retention policy at a time. If you create a new one, the previous one will automatically be deleted.<br />Moreover, deprecated related functionalities causing personal data retention (notification, share, report) are deleted/deactivated and linked data are deleted.</p>
    /// <p>This service functions in POST mode.</p>
    /// </summary>
    internal sealed class RetentionDefinitionService : IRetentionDefinitionService
    {
        /// <summary>
        /// The connection is the only state kept, so this service can be shared by everyone using
        /// that connection.
        /// </summary>
        public RetentionDefinitionService(IConnection pConnection)
        {
            this.Connection = pConnection;
        }

        public IConnection Connection { get; }

        /// <summary>
        /// <p>Create a new data retention policy.</p>
        /// <p>If no retention period is specified, the value from the application settings is used.</p>
        /// </summary>
        public MCode Create(MRetentionDefinitionCreateData pDefinition)
        {
            // Creating a policy can delete the online policy that already exists, since only one
            // may be online at a time; callers should not expect older codes to stay valid.
            return Connection.SendPost<MCode>("/database/code({database})/retentiondefinition", new string[] {}, new IMessage[] {}, pDefinition);
        }

        /// <summary>
        /// <p>Create a new data retention policy.</p>
        /// <p>If no retention period is specified, the value from the application settings is used.</p>
        /// </summary>
        public Task<MCode> CreateAsync(MRetentionDefinitionCreateData pDefinition)
        {
            return Connection.SendPostAsync<MCode>("/database/code({database})/retentiondefinition", new string[] {}, new IMessage[] {}, pDefinition);
        }
        /// <summary>
        /// <p>Searches for data retention policies matching specified search criteria.</p>
        /// <p>Use this method to retrieve information about data retention policies that match specific search criteria.</p>
        /// </summary>
        public IList<MRetentionDefinitionInfo> Search(MRetentionDefinitionSearchCriteria pSearchCriteria)
        {
            // The query key here is "searchCriteria", not "criteria" as in the other services, and
            // it must match what the server expects.
            return Connection.SendGet<IList<MRetentionDefinitionInfo>>("/database/code({database})/retentiondefinition", new string[] {}, new IMessage[] {}, new string[] {"format", "searchCriteria"}, new IMessage[] {new MCode("info"), pSearchCriteria});
        }

        /// <summary>
        /// <p>Searches for data retention policies matching specified search criteria.</p>
        /// <p>Use this method to retrieve information about data retention policies that match specific search criteria.</p>
        /// </summary>
        public Task<IList<MRetentionDefinitionInfo>> SearchAsync(MRetentionDefinitionSearchCriteria pSearchCriteria)
        {
            return Connection.SendGetAsync<IList<MRetentionDefinitionInfo>>("/database/code({database})/retentiondefinition", new string[] {}, new IMessage[] {}, new string[] {"format", "searchCriteria"}, new IMessage[] {new MCode("info"), pSearchCriteria});
        }
        /// <summary>
        /// Gets the total count of all data retention policies.
        /// </summary>
        public MInteger Count(MRetentionDefinitionSearchCriteria pSearchCriteria)
        {
            // This shares the route and "searchCriteria" key with Search; the "count" format makes
            // it return an integer.
            return Connection.SendGet<MInteger>("/database/code({database})/retentiondefinition", new string[] {}, new IMessage[] {}, new string[] {"format", "searchCriteria"}, new IMessage[] {new MCode("count"), pSearchCriteria});
        }

        /// <summary>
        /// Gets the total count of all data retention policies.
        /// </summary>
        public Task<MInteger> CountAsync(MRetentionDefinitionSearchCriteria pSearchCriteria)
        {
            return Connection.SendGetAsync<MInteger>("/database/code({database})/retentiondefinition", new string[] {}, new IMessage[] {}, new string[] {"format", "searchCriteria"}, new IMessage[] {new MCode("count"), pSearchCriteria});
        }
        /// <summary>
        /// Retrieves the specified retention definition.
        /// </summary>
        public MRetentionDefinitionInfo Load(MCode pRetentiondefinition)
        {
            // The policy code fills the {retentiondefinition} placeholder, paired by position with
            // the name array.
            return Connection.SendGet<MRetentionDefinitionInfo>("/database/code({database})/retentiondefinition/code({retentiondefinition})", new string[] {"retentiondefinition"}, new IMessage[] {pRetentiondefinition}, new string[] {}, new IMessage[] {});
        }

        /// <summary>
        /// Retrieves the specified retention definition.
        /// </summary>
        public Task<MRetentionDefinitionInfo> LoadAsync(MCode pRetentiondefinition)
        {
            return Connection.SendGetAsync<MRetentionDefinitionInfo>("/database/code({database})/retentiondefinition/code({retentiondefinition})", new string[] {"retentiondefinition"}, new IMessage[] {pRetentiondefinition}, new string[] {}, new IMessage[] {});
        }
        /// <summary>
        /// <p>Update a data retention policy.</p>
        /// <p>You can modify a data retention policy when it is deactivated (you need to call the <code>Desactivate</code> method) or still awaiting processing. Only data retention parameters can be modified, not the data retention service setup.</p>
        /// </summary>
        public void Update(MCode pRetentiondefinition, MRetentionDefinitionUpdateData pDefinition)
        {
            // The server only accepts this while the policy is deactivated or still waiting, so
            // call Desactivate first if it is running.
            Connection.SendPost<object>("/database/code({database})/retentiondefinition/code({retentiondefinition})", new string[] {"retentiondefinition"}, new IMessage[] {pRetentiondefinition}, pDefinition);
        }

        /// <summary>
        /// <p>Update a data retention policy.</p>
        /// <p>You can modify a data retention policy when it is deactivated (you need to call the <code>Desactivate</code> method) or still awaiting processing. Only data retention parameters can be modified, not the data retention service setup.</p>
        /// </summary>
        public Task UpdateAsync(MCode pRetentiondefinition, MRetentionDefinitionUpdateData pDefinition)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/retentiondefinition/code({retentiondefinition})", new string[] {"retentiondefinition"}, new IMessage[] {pRetentiondefinition}, pDefinition);
        }
        /// <summary>
        /// <p>Desactivates a  data retention policy</p>
        /// <p>Use this method to desactivate the  execution of the data retention policy. A desactivated policy cannot be executed by a processor. However, you can change any parameters of this policy by calling the  <code>Update</code> method, and call the <code>Reactivate</code> method to activate it again. <br />WARNING: Related deprecated functionalities and data are deleted with the policy (see the official description of this service for more information).<br /></p>
        /// </summary>
        public void Desactivate(MCode pRetentiondefinition)
        {
            // Deactivating can also delete linked deprecated features and their data, so it is not
            // a pure pause.
            Connection.SendPost<object>("/database/code({database})/retentiondefinition/code({retentiondefinition})/desactivate", new string[] {"retentiondefinition"}, new IMessage[] {pRetentiondefinition}, null);
        }

        /// <summary>
        /// <p>Desactivates a  data retention policy</p>
        /// <p>Use this method to desactivate the  execution of the data retention policy. A desactivated policy cannot be executed by a processor. However, you can change any parameters of this policy by calling the  <code>Update</code> method, and call the <code>Reactivate</code> method to activate it again. <br />WARNING: Related deprecated functionalities and data are deleted with the policy (see the official description of this service for more information).<br /></p>
        /// </summary>
        public Task DesactivateAsync(MCode pRetentiondefinition)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/retentiondefinition/code({retentiondefinition})/desactivate", new string[] {"retentiondefinition"}, new IMessage[] {pRetentiondefinition}, null);
        }
        /// <summary>
        /// <p>Reactivates a data retention policy</p>
        /// <p>Use this method to reactivate the  execution of the data retention policy. A reactivated policy can be executed by a processor. If embargo end date is already passed, or running/deleting jobs are already present, it will be executed immediately by a processor.<br />WARNING: You can only have one online retention policy at a time. If you reactivate an online policy, the previous one will automatically be deleted. <br /></p>
        /// </summary>
        public void Reactivate(MCode pRetentiondefinition)
        {
            // Reactivating an online policy deletes the previous one, and the processor may run it
            // at once if the embargo date has passed or jobs are already present.
            Connection.SendPost<object>("/database/code({database})/retentiondefinition/code({retentiondefinition})/reactivate", new string[] {"retentiondefinition"}, new IMessage[] {pRetentiondefinition}, null);
        }

        /// <summary>
        /// <p>Reactivates a data retention policy</p>
        /// <p>Use this method to reactivate the  execution of the data retention policy. A reactivated policy can be executed by a processor. If embargo end date is already passed, or running/deleting jobs are already present, it will be executed immediately by a processor.<br />WARNING: You can only have one online retention policy at a time. If you reactivate an online policy, the previous one will automatically be deleted. <br /></p>
        /// </summary>
        public Task ReactivateAsync(MCode pRetentiondefinition)
        {
            return Connection.SendPostAsync<object>("/database/code({database})/retentiondefinition/code({retentiondefinition})/reactivate", new string[] {"retentiondefinition"}, new IMessage[] {pRetentiondefinition}, null);
        }
        /// <summary>
        /// <p>Deletes a data retention policy</p>
        /// <p>A deleted retention policy cannot be retrieved. If the description of the retention reactivity contains additional data and is  still running, the data are deleted. Please note that you can delete a <code>Done</code> <br /> or a <code>Failed</code> policy.<br /></p>
        /// </summary>
        public void Delete(MCode pRetentiondefinition)
        {
            // Deletion is final; the policy cannot be loaded again afterwards, and its extra data
            // is removed too if it is still running.
            Connection.SendDelete<object>("/database/code({database})/retentiondefinition/code({retentiondefinition})", new string[] {"retentiondefinition"}, new IMessage[] {pRetentiondefinition});
        }

        /// <summary>
        /// <p>Deletes a data retention policy</p>
        /// <p>A deleted retention policy cannot be retrieved. If the description of the retention reactivity contains additional data and is  still running, the data are deleted. Please note that you can delete a <code>Done</code> <br /> or a <code>Failed</code> policy.<br /></p>
        /// </summary>
        public Task DeleteAsync(MCode pRetentiondefinition)
        {
            return Connection.SendDeleteAsync<object>("/database/code({database})/retentiondefinition/code({retentiondefinition})", new string[] {"retentiondefinition"}, new IMessage[] {pRetentiondefinition});
        }
    }
}
