/*
 * Exposes IDCObjectClassService over one connection by delegating each call to the static
 * DCObjectClass API method of the same name. It keeps no state beyond that connection, and results
 * and exceptions pass straight through.
 */
using Newtonsoft.Json.Linq;
using TorroVan.Types;
using TorroVan.Messages;
using System.Collections.Generic;

namespace TorroVan.Services.Proprietary
{
	/// <summary>
	/// Implements IDCObjectClassService by passing each call to the static
	/// TorroVan.Services.API.DCObjectClass methods with the stored connection.
	/// </summary>
	internal class DCObjectClassProprietaryService : IDCObjectClassService
	{
		/// <summary>
		/// Set only by the constructor and passed as the final argument of each API call.
		/// </summary>
		private LowLevel.Connection dcc;
		public DCObjectClassProprietaryService(LowLevel.Connection dcc)
		{
			this.dcc = dcc;
		}

		/// <summary>
		/// Create returns the MCode supplied by the API, while the update, activation and delete
		/// methods take an MCode as tmpthisinstance.
		/// </summary>
		public MCode Create(MDCObjectClassCreateData data_)
		{
			return TorroVan.Services.API.DCObjectClass.Create(data_, dcc);
		}
		
		public IList<MDCObjectClassInfo> Search(MDCObjectClassSearchCriteria criteria_)
		{
			return TorroVan.Services.API.DCObjectClass.Search(criteria_, dcc);
		}
		
		/// <summary>
		/// Count takes the same criteria type as Search, so one criteria object can serve both.
		/// </summary>
		public MInteger Count(MDCObjectClassSearchCriteria criteria_)
		{
			return TorroVan.Services.API.DCObjectClass.Count(criteria_, dcc);
		}
		
		public MDCObjectClassInfo Load(MCode dcobjectclass_)
		{
			return TorroVan.Services.API.DCObjectClass.Load(dcobjectclass_, dcc);
		}
		
		public void Update(MCode tmpthisinstance, MDCObjectClassUpdateData data_)
		{
			TorroVan.Services.API.DCObjectClass.Update(tmpthisinstance, data_, dcc);
		}
		
		/// <summary>
		/// Desactivate, Reactivate and Delete are separate calls, and this class enforces no order
		/// between them.
		/// </summary>
		public void Desactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.DCObjectClass.Desactivate(tmpthisinstance, dcc);
		}
		
		public void Reactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.DCObjectClass.Reactivate(tmpthisinstance, dcc);
		}
		
		public void Delete(MCode tmpthisinstance)
		{
			TorroVan.Services.API.DCObjectClass.Delete(tmpthisinstance, dcc);
		}
	}
}
