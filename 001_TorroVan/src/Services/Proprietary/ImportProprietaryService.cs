/*
 * Adapts the import-job operations of IImportService onto the static TorroVan.Services.API.Import
 * calls. The Connection is given once at construction and kept in dcc. Each method forwards its
 * arguments unchanged and in the same order, appends dcc last, and hands back whatever the API
 * call returns. No state besides dcc is kept, so the calls here need no particular order and
 * nothing is cached between them.
 */
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Proprietary
{
	internal class ImportProprietaryService : IImportService
	{
		/// <summary>
		/// Set by the constructor and passed as the last argument of every forwarded call, so all
		/// calls made through one instance share this connection.
		/// </summary>
		private Connection dcc;

		public ImportProprietaryService(Connection dcc)
		{
			this.dcc = dcc;
		}

		public MCode Create(MImportJobCreateData job_)
		{
			return TorroVan.Services.API.Import.Create(job_, this.dcc);
		}

		public MInteger CountJobs(MImportJobSearchCriteria criteria_)
		{
			return TorroVan.Services.API.Import.CountJobs(criteria_, this.dcc);
		}

		public IList<MImportJobInfo> SearchJobs(MImportJobSearchCriteria criteria_)
		{
			return TorroVan.Services.API.Import.SearchJobs(criteria_, this.dcc);
		}

		public MImportJobInfo Load(MCode import_)
		{
			return TorroVan.Services.API.Import.Load(import_, this.dcc);
		}

		public MInteger CountRuns(MImportJobRunSearchCriteria criteria_)
		{
			return TorroVan.Services.API.Import.CountRuns(criteria_, this.dcc);
		}

		public IList<MImportJobRunInfo> SearchRuns(MImportJobRunSearchCriteria criteria_)
		{
			return TorroVan.Services.API.Import.SearchRuns(criteria_, this.dcc);
		}

		/// <summary>
		/// tmpthisinstance is passed first and any further arguments after it, which keeps the
		/// parameter order of the API method.
		/// </summary>
		public void Run(MCode tmpthisinstance)
		{
			TorroVan.Services.API.Import.Run(tmpthisinstance, this.dcc);
		}

		public void Update(MCode tmpthisinstance, MImportJobUpdateData job_)
		{
			TorroVan.Services.API.Import.Update(tmpthisinstance, job_, this.dcc);
		}

		public void Desactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.Import.Desactivate(tmpthisinstance, this.dcc);
		}

		public void Reactivate(MCode tmpthisinstance)
		{
			TorroVan.Services.API.Import.Reactivate(tmpthisinstance, this.dcc);
		}

		public void Delete(MCode tmpthisinstance)
		{
			TorroVan.Services.API.Import.Delete(tmpthisinstance, this.dcc);
		}

		public void CleanAllRuns(MCode tmpthisinstance)
		{
			TorroVan.Services.API.Import.CleanAllRuns(tmpthisinstance, this.dcc);
		}

		public void CleanRun(MCode tmpthisinstance, MCode run_)
		{
			TorroVan.Services.API.Import.CleanRun(tmpthisinstance, run_, this.dcc);
		}

		public BinaryData DownloadRunLog(MCode tmpthisinstance, MCode run_)
		{
			return TorroVan.Services.API.Import.DownloadRunLog(tmpthisinstance, run_, this.dcc);
		}

		public MLong GetRunLogSize(MCode tmpthisinstance, MCode run_)
		{
			return TorroVan.Services.API.Import.GetRunLogSize(tmpthisinstance, run_, this.dcc);
		}
	}
}
