/*
 * Wraps the delegation routes for creating, searching, loading, updating and deleting delegations,
 * and for listing the codes available as operators or substitutes. Each static method sends one
 * request through the supplied Connection and keeps no state. Search and Count share a route and
 * differ only in the format query value.
 */
using System.Collections.Generic;
using System;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;
using Uri = System.Uri;
using Exception = System.Exception;
using NW = System.Net;
using IO = System.IO;

namespace TorroVan.Services.API
{
	public class Delegation
	{
		/// <summary>
		/// Private constructor, so the class only holds static calls.
		/// </summary>
		private Delegation() { }

		/// <summary>
		/// Create and Update post the same MDelegationData type; Create targets the collection
		/// route and returns an MCode.
		/// </summary>
		public static MCode
			Create(MDelegationData data_, Connection connection_)
			=> connection_.SendPost<MCode>
				($"/database/code({{database}})/delegation"
				, new string[] {}
				, new TorroVan.LowLevel.IMessage [] { }
				, data_);

		/// <summary>
		/// Format "info" returns MDelegationInfo records; Count sends "count" with the same
		/// criteria.
		/// </summary>
		public static IList<MDelegationInfo>
			  Search
			  (  MDelegationSearchCriteria criteria_, Connection connection_)
			=> connection_.SendGet<IList<MDelegationInfo>>
				($"/database/code({{database}})/delegation", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "format","criteria" }
				, new TorroVan.LowLevel.IMessage [] { new MCode("info"),criteria_});

		/// <summary>
		/// Same route and criteria as Search; the "count" format makes the reply an MInteger.
		/// </summary>
		public static MInteger
			Count
			(  MDelegationSearchCriteria criteria_, Connection connection_)
			=> connection_.SendGet<MInteger>
				($"/database/code({{database}})/delegation", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "format","criteria" }
				, new TorroVan.LowLevel.IMessage [] { new MCode("count"),criteria_});

		/// <summary>
		/// Fills {delegation} from delegation_ by position and sends no query values.
		/// </summary>
		public static MDelegationInfo
			Load
			  ( MCode delegation_, Connection connection_)
			=> connection_.SendGet<MDelegationInfo>
				($"/database/code({{database}})/delegation/code({{delegation}})"
				, new string[] { "delegation" }
				, new TorroVan.LowLevel.IMessage [] { delegation_}
				, new string[] { }
				, new TorroVan.LowLevel.IMessage [] { });

		/// <summary>
		/// Takes a substitute code under the query name "substitute" on the /operator route and
		/// returns a list of codes; GetAvailableSubsitutesForUser does the reverse.
		/// </summary>
		public static IList<MCode>
			GetAvailableOperatorsForUser
			  (  MCode substitute_, Connection connection_)
			=> connection_.SendGet<IList<MCode>>
				($"/database/code({{database}})/delegation/operator", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "substitute" }
				, new TorroVan.LowLevel.IMessage [] { substitute_});

		/// <summary>
		/// The operator code goes under the query name "operator" on the /substitute route.
		/// </summary>
		public static IList<MCode>
			GetAvailableSubsitutesForUser
			  (  MCode operator_, Connection connection_)
			=> connection_.SendGet<IList<MCode>>
				($"/database/code({{database}})/delegation/substitute", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "operator" }
				, new TorroVan.LowLevel.IMessage [] { operator_});

		/// <summary>
		/// Posts the data to the item route; the reply is discarded.
		/// </summary>
		public static void
			  Update
			  ( MCode delegation_, MDelegationData data_, Connection connection_)
			=>   connection_.SendPost<object>
				($"/database/code({{database}})/delegation/code({{delegation}})"
				, new string[] { "delegation" }
				, new TorroVan.LowLevel.IMessage [] { delegation_}, data_);

		/// <summary>
		/// SendDelete on the item route, with no body.
		/// </summary>
		public static void
			  Delete( MCode delegation_, Connection connection_)
			=>   connection_.SendDelete<object>
				($"/database/code({{database}})/delegation/code({{delegation}})"
				, new string[] { "delegation" }
				, new TorroVan.LowLevel.IMessage [] { delegation_});
	}
}
