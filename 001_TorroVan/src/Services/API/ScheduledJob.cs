/*
 * Wraps the scheduled job endpoints of the current database, with each call issuing a single
 * request on the supplied Connection. Jobs are addressed by the MCode that Create returns, placed
 * in the code({scheduledjob}) segment. Runs have two views: collection-wide counting and searching
 * under /scheduledjob/run with criteria, and per-job calls under code({scheduledjob})/run that
 * need both a job code and a run code. Job types are only read here, listed with format "info" or
 * loaded by code. Calls whose reply type is object discard the reply.
 */
using System.Collections.Generic;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.API
{
    public class ScheduledJob
    {
        /// <summary>
        /// Private, so the class is never instantiated and only its static calls are used.
        /// </summary>
        private ScheduledJob()
        {
        }

        public static MCode Create(MScheduledJobCreateData job_, Connection connection_)
        {
            return connection_.SendPost<MCode>("/database/code({database})/scheduledjob", new string[0], new IMessage[0], job_);
        }

        public static MInteger Count(MScheduledJobSearchCriteria criteria_, Connection connection_)
        {
            // format=count with the criteria yields an MInteger; Search sends format=info with the
            // same criteria to get the full list.
            return connection_.SendGet<MInteger>("/database/code({database})/scheduledjob", new string[0], new IMessage[0], new []{"format", "criteria"}, new IMessage[]{new MCode("count"), criteria_});
        }

        public static IList<MScheduledJobInfo> Search(MScheduledJobSearchCriteria criteria_, Connection connection_)
        {
            return connection_.SendGet<IList<MScheduledJobInfo>>("/database/code({database})/scheduledjob", new string[0], new IMessage[0], new []{"format", "criteria"}, new IMessage[]{new MCode("info"), criteria_});
        }

        public static MScheduledJobInfo Load(MCode scheduledjob_, Connection connection_)
        {
            return connection_.SendGet<MScheduledJobInfo>("/database/code({database})/scheduledjob/code({scheduledjob})", new []{"scheduledjob"}, new IMessage[]{scheduledjob_}, new string[0], new IMessage[0]);
        }

        public static MInteger CountRuns(MScheduledJobRunSearchCriteria criteria_, Connection connection_)
        {
            // This path carries no job code, so which runs are counted depends on criteria_ alone.
            return connection_.SendGet<MInteger>("/database/code({database})/scheduledjob/run", new string[0], new IMessage[0], new []{"format", "criteria"}, new IMessage[]{new MCode("count"), criteria_});
        }

        public static IList<MScheduledJobRunInfo> SearchRuns(MScheduledJobRunSearchCriteria criteria_, Connection connection_)
        {
            return connection_.SendGet<IList<MScheduledJobRunInfo>>("/database/code({database})/scheduledjob/run", new string[0], new IMessage[0], new []{"format", "criteria"}, new IMessage[]{new MCode("info"), criteria_});
        }

        public static IList<MScheduledJobTypeInfo> SearchJobTypes(Connection connection_)
        {
            // Only the format query is sent, so the whole list of job types is requested with no
            // filter.
            return connection_.SendGet<IList<MScheduledJobTypeInfo>>("/database/code({database})/scheduledjob/type", new string[0], new IMessage[0], new []{"format"}, new IMessage[]{new MCode("info")});
        }

        public static MScheduledJobTypeInfo LoadJobType(MCode jobtype_, Connection connection_)
        {
            return connection_.SendGet<MScheduledJobTypeInfo>("/database/code({database})/scheduledjob/type/code({jobtype})", new []{"jobtype"}, new IMessage[]{jobtype_}, new string[0], new IMessage[0]);
        }

        public static void Run(MCode scheduledjob_, Connection connection_)
        {
            // POST with a null body to the run subpath; nothing is returned to the caller.
            connection_.SendPost<object>("/database/code({database})/scheduledjob/code({scheduledjob})/run", new []{"scheduledjob"}, new IMessage[]{scheduledjob_}, null);
        }

        public static void CleanAllRuns(MCode scheduledjob_, Connection connection_)
        {
            // Sends DELETE to run/all under one job, covering every run of that job, while
            // CleanRun removes a single run.
            connection_.SendDelete<object>("/database/code({database})/scheduledjob/code({scheduledjob})/run/all", new []{"scheduledjob"}, new IMessage[]{scheduledjob_});
        }

        public static void CleanRun(MCode scheduledjob_, MCode run_, Connection connection_)
        {
            // Names and values pair by position: scheduledjob_ fills code({scheduledjob}) and run_
            // fills code({run}); swapping the two arguments would address a different path.
            connection_.SendDelete<object>("/database/code({database})/scheduledjob/code({scheduledjob})/run/code({run})", new []{"scheduledjob", "run"}, new IMessage[]{scheduledjob_, run_});
        }

        public static BinaryData DownloadRunLog(MCode scheduledjob_, MCode run_, Connection connection_)
        {
            // Returns the run log as BinaryData, using the same two path codes as CleanRun but
            // with GET on the log subpath.
            return connection_.SendGet<BinaryData>("/database/code({database})/scheduledjob/code({scheduledjob})/run/code({run})/log", new []{"scheduledjob", "run"}, new IMessage[]{scheduledjob_, run_}, new string[0], new IMessage[0]);
        }

        public static void Update(MCode scheduledjob_, MScheduledJobUpdateData job_, Connection connection_)
        {
            connection_.SendPost<object>("/database/code({database})/scheduledjob/code({scheduledjob})", new []{"scheduledjob"}, new IMessage[]{scheduledjob_}, job_);
        }

        public static void Desactivate(MCode scheduledjob_, Connection connection_)
        {
            // Bodyless POST; Reactivate uses the same shape on the reactivate subpath.
            connection_.SendPost<object>("/database/code({database})/scheduledjob/code({scheduledjob})/desactivate", new []{"scheduledjob"}, new IMessage[]{scheduledjob_}, null);
        }

        public static void Reactivate(MCode scheduledjob_, Connection connection_)
        {
            connection_.SendPost<object>("/database/code({database})/scheduledjob/code({scheduledjob})/reactivate", new []{"scheduledjob"}, new IMessage[]{scheduledjob_}, null);
        }

        public static void Delete(MCode scheduledjob_, Connection connection_)
        {
            connection_.SendDelete<object>("/database/code({database})/scheduledjob/code({scheduledjob})", new []{"scheduledjob"}, new IMessage[]{scheduledjob_});
        }
    
    }
}
