namespace CyvaTixApi
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using IPSxCore;

    /// <summary>
    /// An event-handler plug-in of a project: the folder Plugins/&lt;Target&gt; holds an assembly
    /// named after the folder whose public type has Initialize(string) and SendEvent(ref CsEvent).
    /// </summary>
    public class CsEventHandler
    {
        private object instance;
        private MethodInfo initialize;
        private MethodInfo sendEvent;

        /// <summary>Folder name of the plug-in under the project's Plugins folder.</summary>
        public string Target { get; set; }

        /// <summary>Folder holding the plug-in; the project sets it, else the current folder's Plugins.</summary>
        public string Folder { get; set; }

        public bool Load()
        {
            try
            {
                string dir = Folder ?? Path.Combine("Plugins", Target);
                string file = Path.Combine(dir, Target + ".dll");
                if (!File.Exists(file))
                    return false;
                Type type = Assembly.LoadFrom(file).GetExportedTypes()
                    .FirstOrDefault(t => t.GetMethod("SendEvent") != null && t.GetMethod("Initialize") != null);
                if (type == null)
                    return false;
                instance = Activator.CreateInstance(type);
                initialize = type.GetMethod("Initialize");
                sendEvent = type.GetMethod("SendEvent");
                return true;
            }
            catch (Exception ex)
            {
                Log.TraceException(ex);
                return false;
            }
        }

        public bool Initialize(string language)
        {
            object result = initialize?.Invoke(instance, new object[] { language });
            return result is bool ok ? ok : initialize != null;
        }

        public void SendEvent(ref CsEvent e)
        {
            if (sendEvent == null)
                return;
            object[] args = { e };
            sendEvent.Invoke(instance, args);
            e = (CsEvent)args[0];
        }
    }
}
