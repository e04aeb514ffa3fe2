/*
 * Forwards IRenditionSettingsService calls to the static TorroVan.Services.API.RenditionSettings
 * methods, each with the Connection stored at construction appended. Create returns an MCode,
 * while Load and the instance methods take one. Values come back from the API unchanged.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
	internal class RenditionSettingsProprietaryService : IRenditionSettingsService
	{
		/// <summary>
		/// Held for the life of the instance and shared by all its calls.
		/// </summary>
		private Connection dcc;

		public RenditionSettingsProprietaryService(Connection dcc)
		{
			this.dcc = dcc;
		}

		public MCode Create(MRenditionSettingsCreateData renditionSettings_)
		{
			return TorroVan.Services.API.RenditionSettings.Create(renditionSettings_, this.dcc);
		}

		public IList<MRenditionSettingsInfo> Search(MRenditionSettingsSearchCriteria criteria_)
		{
			return TorroVan.Services.API.RenditionSettings.Search(criteria_, this.dcc);
		}

		public MInteger Count(MRenditionSettingsSearchCriteria criteria_)
		{
			return TorroVan.Services.API.RenditionSettings.Count(criteria_, this.dcc);
		}

		public MRenditionSettingsInfo Load(MCode renditionsettings_)
		{
			return TorroVan.Services.API.RenditionSettings.Load(renditionsettings_, this.dcc);
		}

		/// <summary>
		/// tmpthisinstance goes first, renditionSettingsData_ second and the connection last,
		/// mirroring the parameter order of the API method.
		/// </summary>
		public void Update(MCode tmpthisinstance, MRenditionSettingsData renditionSettingsData_)
		{
			TorroVan.Services.API.RenditionSettings.Update(tmpthisinstance, renditionSettingsData_, this.dcc);
		}

		public void Desactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.RenditionSettings.Desactivate(tmpthisinstance, this.dcc);
		}

		public void Reactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.RenditionSettings.Reactivate(tmpthisinstance, this.dcc);
		}

		public void Delete(MCode tmpthisinstance)
		{
			TorroVan.Services.API.RenditionSettings.Delete(tmpthisinstance, this.dcc);
		}
	}
}
