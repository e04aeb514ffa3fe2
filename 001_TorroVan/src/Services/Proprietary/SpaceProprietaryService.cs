/*
 * Forwards ISpaceService calls to the static TorroVan.Services.API.Space methods and appends the
 * Connection held in dcc. The values exchanged are chunk types: Create takes MChunkCreateData,
 * Update takes MChunkData, and Search and Load return MChunkInfo.
 */
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
	internal class SpaceProprietaryService : ISpaceService
	{
		private Connection dcc;

		public SpaceProprietaryService(Connection dcc)
		{
			this.dcc = dcc;
		}

		/// <summary>
		/// Returns nothing, so no code for the created chunk comes back from this call.
		/// </summary>
		public void Create(MChunkCreateData chunkData_)
		{
			TorroVan.Services.API.Space.Create(chunkData_, this.dcc);
		}

		public IList<MChunkInfo> Search(MChunkSearchCriteria criteria_)
		{
			return TorroVan.Services.API.Space.Search(criteria_, this.dcc);
		}

		public MChunkInfo Load(MCode space_)
		{
			return TorroVan.Services.API.Space.Load(space_, this.dcc);
		}

		public void Update(MCode tmpthisinstance, MChunkData chunkData_)
		{
			TorroVan.Services.API.Space.Update(tmpthisinstance, chunkData_, this.dcc);
		}

		public void Desactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.Space.Desactivate(tmpthisinstance, this.dcc);
		}

		public void Reactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.Space.Reactivate(tmpthisinstance, this.dcc);
		}

		/// <summary>
		/// There are two ways to get a check report: this one returns the report itself as
		/// BinaryData, while GenerateCheckReport returns an MCode. Both pass the advanced_ flag on
		/// unchanged.
		/// </summary>
		public BinaryData GenerateCheckReportDirectly(MCode tmpthisinstance, MBool advanced_)
		{
			return TorroVan.Services.API.Space.GenerateCheckReportDirectly(tmpthisinstance, advanced_, this.dcc);
		}

		public MCode GenerateCheckReport(MCode tmpthisinstance, MBool advanced_)
		{
			return TorroVan.Services.API.Space.GenerateCheckReport(tmpthisinstance, advanced_, this.dcc);
		}

		public void Delete(MCode tmpthisinstance)
		{
			TorroVan.Services.API.Space.Delete(tmpthisinstance, this.dcc);
		}
	}
}
