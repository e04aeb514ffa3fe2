using System;
using System.IO;
using System.Reflection;
using System.Windows.Controls;

namespace IPSxCore
{
    /// <summary>What the scanner inputs' settings do for the window: watch the scanner's buttons while it waits.</summary>
    public interface IInputScanSettings
    {
        void StartPollingScanButtons();

        void StopPollingScanButtons();
    }

    /// <summary>
    /// The factory of a scanner input served by the scanner bridge's library (file dllName): its
    /// plug-in opens the scanner the settings name and hands each page the library scans on. The
    /// plug-in's name is the factory's class name without "Factory" (InputScanFactory: "InputScan").
    /// </summary>
    public abstract class BridgeCFactory : PluginFactory
    {
        private readonly Type library;

        protected BridgeCFactory(string dllName)
        {
            var name = GetType().Name.Replace("Factory", "");
            Description = new PluginDescription("Input", name, name, 1, 0);
            if (dllName != null && System.IO.File.Exists(dllName))
                library = Assembly.LoadFrom(dllName).GetType("DraneTia.Input.Scan.Scanner");
        }

        public override Plugin CreateInstance(IService service) => new ScanBridgeInput(this);

        /// <summary>The scanners the library finds.</summary>
        public string[] GetSources() => library == null ? new string[0] : (string[])Call("GetSources");

        /// <summary>A window message handed to the scanner's driver: IntPtr.Zero when it was the scanner's.</summary>
        public IntPtr ProcessMessage(ushort msg) => library == null ? (IntPtr)1 : (IntPtr)Call("ProcessMessage", msg);

        internal object Call(string function, params object[] args)
        {
            if (library == null)
                throw new InvalidOperationException("The scanner library is not loaded.");
            try
            {
                return library.GetMethod(function).Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                throw new Exceptions.ScannerException(e.InnerException.Message, e.InnerException);
            }
        }
    }

    /// <summary>The 32-bit scanner bridge's factory: its library is the one in the program's folder.</summary>
    public abstract class Scan32Factory : BridgeCFactory
    {
        protected Scan32Factory(string name) : base(Path.Combine(SystemVariables.GetApplicationDir(), "DraneTia.Input.Scan.dll"))
        {
            Description = new PluginDescription("Input", name, name, 1, 0);
        }
    }

    /// <summary>
    /// The scanner input: each run has the library scan the next page into the scanning folder
    /// and hands it on (a duplex scanner's second image of a sheet as its rear); the stream stops
    /// when the feeder is empty.
    /// </summary>
    internal class ScanBridgeInput : Plugin
    {
        private readonly BridgeCFactory factory;
        private int sides;

        public ScanBridgeInput(BridgeCFactory factory)
        {
            this.factory = factory;
        }

        public override PluginFactory Factory => factory;

        public override IPluginContext Begin(Settings settings)
        {
            var scan = (InputScanSettings)settings;
            factory.Call("Open", scan.ScannerCode ?? "");
            sides = 0;
            return new Context(settings);
        }

        public override void Run(IPluginContext context)
        {
            var scan = (InputScanSettings)context.Settings;
            var dir = SystemVariables.GetScanningDir();
            Directory.CreateDirectory(dir);
            var file = (string)factory.Call("ScanPage", dir);
            if (file == null)
            {
                context.Stream.Status = StreamContext.StatusStop;
                return;
            }
            context.Stream.SetImage(file, scan.Duplex && sides++ % 2 == 1);
        }

        public override void Free(IPluginContext context) => factory.Call("Close");

        private class Context : IPluginContext
        {
            public Context(Settings settings) : base(settings)
            {
            }
        }
    }
}

namespace IPSxCore.Exceptions
{
    /// <summary>A failure the scanner reported (no such scanner, a jam...): its message is shown as it is.</summary>
    [Serializable]
    public class ScannerException : Exception
    {
        public ScannerException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
