/*
 * Maps each delegation operation onto one HTTP call made through the injected IConnection, with a
 * blocking form and a Task-returning form per operation that share the same route and arguments.
 * Every call passes a route template under /database/code({database})/delegation, then path
 * parameter names and their values, then either query names and values for GET or a body for POST.
 * The {database} placeholder never appears among the names passed here, so its value is not
 * supplied by this class. Apart from the connection the class holds no state, so the calls need no
 * particular order.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;

namespace LanvaLio.Services.API
{
  internal sealed class DelegationService : IDelegationService
  {
    #region construction

    /// <summary>
    /// Stores the connection as given with no null check, so a null connection only fails at the
    /// first call.
    /// </summary>
    public DelegationService(IConnection pConnection)
    {
      Connection = pConnection;
    }

    #endregion

    #region properties

    public IConnection Connection { get; }

    #endregion

    #region methods

    public MCode Create(MDelegationData pData)
    {
      return Connection.SendPost<MCode>("/database/code({database})/delegation", new string[0], new IMessage[0], pData);
    }

    public Task<MCode> CreateAsync(MDelegationData pData)
    {
      return Connection.SendPostAsync<MCode>("/database/code({database})/delegation", new string[0], new IMessage[0], pData);
    }

    public IList<MDelegationInfo> Search(MDelegationSearchCriteria pCriteria)
    {
      // Search and Count use the same GET route and the same criteria, and only the "format" query
      // value differs: "info" returns a list of MDelegationInfo and "count" returns an MInteger.
      // The name and value arrays are paired by position, so "format" goes with the MCode and
      // "criteria" goes with pCriteria.
      return Connection.SendGet<IList<MDelegationInfo>>("/database/code({database})/delegation", new string[0], new IMessage[0], new[] { "format", "criteria" },  new IMessage[] { new MCode("info"), pCriteria });
    }

    public Task<IList<MDelegationInfo>> SearchAsync(MDelegationSearchCriteria pCriteria)
    {
      return Connection.SendGetAsync<IList<MDelegationInfo>>("/database/code({database})/delegation", new string[0], new IMessage[0], new[] { "format", "criteria" },  new IMessage[] { new MCode("info"), pCriteria });
    }

    public MInteger Count(MDelegationSearchCriteria pCriteria)
    {
      return Connection.SendGet<MInteger>("/database/code({database})/delegation", new string[0], new IMessage[0], new[] { "format", "criteria" },  new IMessage[] { new MCode("count"), pCriteria });
    }

    public Task<MInteger> CountAsync(MDelegationSearchCriteria pCriteria)
    {
      return Connection.SendGetAsync<MInteger>("/database/code({database})/delegation", new string[0], new IMessage[0], new[] { "format", "criteria" },  new IMessage[] { new MCode("count"), pCriteria });
    }

    public MDelegationInfo Load(MCode pDelegation)
    {
      // The delegation code goes into the path, so Load passes one name/value pair for the
      // {delegation} placeholder and empty query arrays.
      return Connection.SendGet<MDelegationInfo>("/database/code({database})/delegation/code({delegation})", new[] { "delegation" }, new IMessage[] { pDelegation }, new string[0], new IMessage[0]);
    }

    public Task<MDelegationInfo> LoadAsync(MCode pDelegation)
    {
      return Connection.SendGetAsync<MDelegationInfo>("/database/code({database})/delegation/code({delegation})", new[] { "delegation" }, new IMessage[] { pDelegation }, new string[0], new IMessage[0]);
    }

    public IList<MCode> GetAvailableOperatorsForUser(MCode pSubstitute)
    {
      // The two lookups mirror each other. A substitute is sent as the query "substitute" to the
      // operator route to list operators, and an operator is sent as the query "operator" to the
      // substitute route to list substitutes.
      return Connection.SendGet<IList<MCode>>("/database/code({database})/delegation/operator", new string[0], new IMessage[0], new[] { "substitute" },  new IMessage[] { pSubstitute });
    }

    public Task<IList<MCode>> GetAvailableOperatorsForUserAsync(MCode pSubstitute)
    {
      return Connection.SendGetAsync<IList<MCode>>("/database/code({database})/delegation/operator", new string[0], new IMessage[0], new[] { "substitute" },  new IMessage[] { pSubstitute });
    }

    public IList<MCode> GetAvailableSubsitutesForUser(MCode pOperator)
    {
      return Connection.SendGet<IList<MCode>>("/database/code({database})/delegation/substitute", new string[0], new IMessage[0], new[] { "operator" },  new IMessage[] { pOperator });
    }

    public Task<IList<MCode>> GetAvailableSubsitutesForUserAsync(MCode pOperator)
    {
      return Connection.SendGetAsync<IList<MCode>>("/database/code({database})/delegation/substitute", new string[0], new IMessage[0], new[] { "operator" },  new IMessage[] { pOperator });
    }

    public void Update(MCode pDelegation, MDelegationData pData)
    {
      // Update posts to the same single-delegation route that Load reads from, and the response is
      // requested as object and discarded.
      Connection.SendPost<object>("/database/code({database})/delegation/code({delegation})", new[] { "delegation" }, new IMessage[] { pDelegation }, pData);
    }

    public Task UpdateAsync(MCode pDelegation, MDelegationData pData)
    {
      // The Task<object> is returned as a plain Task, so callers can await completion but get no
      // result.
      return Connection.SendPostAsync<object>("/database/code({database})/delegation/code({delegation})", new[] { "delegation" }, new IMessage[] { pDelegation }, pData);
    }

    public void Delete(MCode pDelegation)
    {
      // Delete uses the same route as Load and Update but sends a DELETE, and it discards any
      // response.
      Connection.SendDelete<object>("/database/code({database})/delegation/code({delegation})", new[] { "delegation" }, new IMessage[] { pDelegation });
    }

    public Task DeleteAsync(MCode pDelegation)
    {
      return Connection.SendDeleteAsync<object>("/database/code({database})/delegation/code({delegation})", new[] { "delegation" }, new IMessage[] { pDelegation });
    }

    #endregion

  }
}
