using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using CyvaTixApi;
using IPSxCore;
using ExecutionContext = CyvaTixApi.ExecutionContext;

namespace IPSxConsole
{
    /// <summary>
    /// What the console's commands share: the host of the plug-ins (no window, no dispatcher) and
    /// the managed projects of this machine's project service, opened, imported and run.
    /// </summary>
    public class ConsoleApplication : IApplication
    {
        private List<ManagedProjectTO> _managedProjects = new List<ManagedProjectTO>();

        public event AppEventHandler Event;

        public void SendEvent(AppEvent appEvent)
        {
            Event?.Invoke(appEvent);
        }

        public Dispatcher Dispatcher => null;

        public IntPtr WindowHandle => IntPtr.Zero;

        /// <summary>The variables the expressions are evaluated against.</summary>
        protected VariableCollection Variables { get; set; }

        /// <summary>Reads the managed projects of the local service again.</summary>
        protected void GetManagedProjects()
        {
            var service = ManagedProjectServiceFacade.LocalService;
            service.UpdateManagedProjects();
            _managedProjects = service.ManagedProjects;
        }

        /// <summary>The managed project of that name, or null.</summary>
        protected ManagedProjectTO Find(string name)
        {
            return _managedProjects.FirstOrDefault(p => p.Name == name);
        }

        /// <summary>Imports the projects of the zip into the projects folder and registers them (021), then reads the list again.</summary>
        protected void Import(string path)
        {
            new CyvaTix.ProjectImporter(_managedProjects).ImportManagedProjects(path, SystemVariables.GetProjectDir());
            GetManagedProjects();
        }

        /// <summary>Opens the managed project and loads its project (now the current one); null when it can't.</summary>
        protected Project Load(Guid projectId)
        {
            var managedProject = ManagedProjectServiceFacade.LocalService.GetManagedProject(projectId, false);
            if (!ManagedProjectServiceFacade.OpenManagedProject(projectId, managedProject?.Name, false))
                return null;

            var task = ManagedProjectServiceFacade.LoadManagedProject();
            task.RunSynchronously();
            ManagedProjectServiceFacade.EndLoadManagedProject();

            var project = task.Result;
            if (project != null && Project.Current != project)
                project.Load();
            return project;
        }

        protected Project Load(string name)
        {
            var managedProject = Find(name);
            return managedProject == null ? null : Load(managedProject.Id);
        }

        /// <summary>The managed batch of the node's batch among the open managed project's batches, or null.</summary>
        protected ManagedBatch GetManagedBatch(Node node)
        {
            var batch = node?.GetBatch();
            var project = ManagedProjectServiceFacade.ManagedProject;
            if (batch == null || project == null)
                return null;
            return project.Batches.LockedToArray().FirstOrDefault(m => m.Id == batch.Id);
        }

        /// <summary>Checks out the batches of the managed project into the master node; false when there is none.</summary>
        protected bool Download(string name)
        {
            var managedProject = Find(name);
            if (managedProject == null)
                return false;
            var service = ManagedProjectServiceFacade.LocalService;
            var batchIds = service.GetBatchIds(managedProject.Id);
            foreach (var batchId in batchIds)
                service.BatchCheckOut(managedProject.Id, batchId, Node.Master).RunSynchronously();
            return batchIds.Length > 0;
        }

        /// <summary>Runs the context's scanning flow into its output (a new batch under the master node when none).</summary>
        protected bool Capture(ExecutionContext context)
        {
            return Run(context);
        }

        /// <summary>Runs the context's flow (an exportation) on its input.</summary>
        protected bool Process(ExecutionContext context)
        {
            return Run(context);
        }

        private static bool Run(ExecutionContext context)
        {
            var flow = context.Flow;
            if (!flow.Begin(context.Output))
                return false;
            if (!flow.Prepare(context.Input, context.Output, context.InsertPoint, context.IsRescanning, context.IsAttaching, context.Operation))
                return false;
            do
            {
                flow.RunOnce();
            }
            while (flow.IsScanning);
            flow.End();
            flow.FreeContext(false);
            return true;
        }
    }
}
