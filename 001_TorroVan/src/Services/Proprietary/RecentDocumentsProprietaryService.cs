/*
 * Forwards IRecentDocumentsService calls to the static TorroVan.Services.API.RecentDocuments
 * methods with the stored Connection. Create takes only an MCode, Search returns codes rather than
 * info records, and neither Search nor Count takes criteria.
 */
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
	internal class RecentDocumentsProprietaryService : IRecentDocumentsService
	{
		private Connection dcc;

		public RecentDocumentsProprietaryService(Connection dcc)
		{
			this.dcc = dcc;
		}

		public void Create(MCode recentDocument_)
		{
			TorroVan.Services.API.RecentDocuments.Create(recentDocument_, this.dcc);
		}

		public IList<MCode> Search()
		{
			return TorroVan.Services.API.RecentDocuments.Search(this.dcc);
		}

		public MInteger Count()
		{
			return TorroVan.Services.API.RecentDocuments.Count(this.dcc);
		}
	}
}
