/*
 * Exposes the remote dcobjectclass resource as static wrappers, each building one request on the
 * Connection it is given and returning the reply as the type the caller expects. No state is kept
 * between calls, so the methods can run in any order. Every route starts with a code({database})
 * segment, and none of these methods supplies a value for it. Search and Count use the same
 * collection route and differ only in the format query value.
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
	public class DCObjectClass
	{
		/// <summary>
		/// Private, so the class cannot be instantiated; every member is static.
		/// </summary>
		private DCObjectClass() { }

		/// <summary>
		/// Posts the create data as the request body to the collection route and returns the MCode
		/// in the reply. The empty name and value arrays mean no placeholder besides {database} is
		/// filled here.
		/// </summary>
		public static MCode
			Create(MDCObjectClassCreateData data_, Connection connection_)
			=> connection_.SendPost<MCode>
				($"/database/code({{database}})/dcobjectclass"
				, new string[] {}
				, new TorroVan.LowLevel.IMessage [] { }
				, data_);
		
		/// <summary>
		/// The names array and the values array are read by position: format pairs with the MCode
		/// "info" and criteria with criteria_. Reordering only one of the arrays would mismatch
		/// them.
		/// </summary>
		public static IList<MDCObjectClassInfo> Search
			(  MDCObjectClassSearchCriteria criteria_, Connection connection_)
			=> connection_.SendGet<IList<MDCObjectClassInfo>>
				($"/database/code({{database}})/dcobjectclass", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "format","criteria" }
				, new TorroVan.LowLevel.IMessage [] { new MCode("info"),criteria_});

		/// <summary>
		/// Same route and criteria as Search; only the format value "count" differs, and the reply
		/// is read as an MInteger rather than a list.
		/// </summary>
		public static MInteger Count
			(  MDCObjectClassSearchCriteria criteria_, Connection connection_)
			=> connection_.SendGet<MInteger>
				($"/database/code({{database}})/dcobjectclass", new string[] {}
				, new TorroVan.LowLevel.IMessage [] { },new string [] { "format","criteria" }
				, new TorroVan.LowLevel.IMessage [] { new MCode("count"),criteria_});
		
		/// <summary>
		/// The doubled braces escape the interpolation, so the route keeps a literal
		/// {dcobjectclass} placeholder. It is paired by position with dcobjectclass_ through the
		/// name "dcobjectclass".
		/// </summary>
		public static MDCObjectClassInfo Load
			  ( MCode dcobjectclass_, Connection connection_)
			=> connection_.SendGet<MDCObjectClassInfo>
				($"/database/code({{database}})/dcobjectclass/code({{dcobjectclass}})"
				, new string[] { "dcobjectclass" }
				, new TorroVan.LowLevel.IMessage [] { dcobjectclass_}, new string[] { }
				, new TorroVan.LowLevel.IMessage [] { });

		/// <summary>
		/// Posts to the item route itself, not to a sub-route; the reply is typed as object and
		/// discarded.
		/// </summary>
		public static void
			  Update
			  ( MCode dcobjectclass_, MDCObjectClassUpdateData data_, Connection connection_)
			=>   connection_.SendPost<object>
				($"/database/code({{database}})/dcobjectclass/code({{dcobjectclass}})"
				, new string[] { "dcobjectclass" }
				, new TorroVan.LowLevel.IMessage [] { dcobjectclass_}, data_);

		/// <summary>
		/// Sends a null body; only the /desactivate suffix tells this call apart from Update.
		/// </summary>
		public static void
			  Desactivate
			  ( MCode dcobjectclass_, Connection connection_)
			=>   connection_.SendPost<object>
				($"/database/code({{database}})/dcobjectclass/code({{dcobjectclass}})/desactivate"
				, new string[] { "dcobjectclass" }
				, new TorroVan.LowLevel.IMessage [] { dcobjectclass_}, null);

		/// <summary>
		/// Mirrors Desactivate with the /reactivate suffix and a null body.
		/// </summary>
		public static void
			  Reactivate
			  ( MCode dcobjectclass_, Connection connection_)
			=>   connection_.SendPost<object>
				($"/database/code({{database}})/dcobjectclass/code({{dcobjectclass}})/reactivate"
				, new string[] { "dcobjectclass" }
				, new TorroVan.LowLevel.IMessage [] { dcobjectclass_}, null);

		/// <summary>
		/// SendDelete takes no body and no query arrays, only the path placeholder pair.
		/// </summary>
		public static void
			  Delete
			  ( MCode dcobjectclass_, Connection connection_)
			=>   connection_.SendDelete<object>
				($"/database/code({{database}})/dcobjectclass/code({{dcobjectclass}})"
				, new string[] { "dcobjectclass" }
				, new TorroVan.LowLevel.IMessage [] { dcobjectclass_});
	}
	
}
