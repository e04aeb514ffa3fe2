/*
 * Forwards IRetentionDefinitionService calls to the static
 * TorroVan.Services.API.RetentionDefinition methods and appends the Connection kept in dcc. Search
 * and Count take the same MRetentionDefinitionSearchCriteria type. Update takes
 * MRetentionDefinitionUpdateData, a different type from the MRetentionDefinitionCreateData passed
 * to Create.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
	internal class RetentionDefinitionProprietaryService : IRetentionDefinitionService
	{
		/// <summary>
		/// Assigned only in the constructor, and every method passes it as its last argument.
		/// </summary>
		private Connection dcc;

		public RetentionDefinitionProprietaryService(Connection dcc)
		{
			this.dcc = dcc;
		}

		public MCode Create(MRetentionDefinitionCreateData definition_)
		{
			return TorroVan.Services.API.RetentionDefinition.Create(definition_, this.dcc);
		}

		public IList<MRetentionDefinitionInfo> Search(MRetentionDefinitionSearchCriteria searchCriteria_)
		{
			return TorroVan.Services.API.RetentionDefinition.Search(searchCriteria_, this.dcc);
		}

		public MInteger Count(MRetentionDefinitionSearchCriteria searchCriteria_)
		{
			return TorroVan.Services.API.RetentionDefinition.Count(searchCriteria_, this.dcc);
		}

		public MRetentionDefinitionInfo Load(MCode retentiondefinition_)
		{
			return TorroVan.Services.API.RetentionDefinition.Load(retentiondefinition_, this.dcc);
		}

		public void Update(MCode tmpthisinstance, MRetentionDefinitionUpdateData definition_)
		{
			TorroVan.Services.API.RetentionDefinition.Update(tmpthisinstance, definition_, this.dcc);
		}

		/// <summary>
		/// Desactivate, Reactivate and Delete take only tmpthisinstance besides the connection.
		/// </summary>
		public void Desactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.RetentionDefinition.Desactivate(tmpthisinstance, this.dcc);
		}

		public void Reactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.RetentionDefinition.Reactivate(tmpthisinstance, this.dcc);
		}

		public void Delete(MCode tmpthisinstance)
		{
			TorroVan.Services.API.RetentionDefinition.Delete(tmpthisinstance, this.dcc);
		}
	}
}
