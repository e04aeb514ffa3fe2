/*
 * Four factories each pair a scanner kind with a settings object and an options control: two take
 * a caller-given DLL name through BridgeCFactory, and two pass a fixed name to Scan32Factory. Each
 * CreateSettings hands the factory itself to the new settings, and each CreateUserInterface builds
 * a ScannerOptionsMiniControl from settings viewed as IInputScanSettings.
 */
using RenvaVel;
using IPSxCore;
using System.Windows.Controls;

namespace RenvaVel
{
    public class InputScanFactory : BridgeCFactory
    {
        public InputScanFactory(string dllName) : base(dllName)
        {
            Description.NiceName = "Input scanner";
        }

        public override Settings CreateSettings()
        {
            return new InputScanSettings(this);
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            // The direct cast throws InvalidCastException when the settings do not implement
            // IInputScanSettings.
            return new ScannerOptionsMiniControl((IInputScanSettings)settings);
        }
    }

    public class InputScanIsisFactory : BridgeCFactory
    {
        public InputScanIsisFactory(string dllName) : base(dllName)
        {
        }

        public override Settings CreateSettings()
        {
            return new InputScanSettings(this);
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            // Unlike the other factories, as yields null instead of throwing, so the control
            // receives null for settings of another type.
            return new ScannerOptionsMiniControl(settings as IInputScanSettings);
        }
    }

    public class InputScan32Factory : Scan32Factory
    {
        public InputScan32Factory() : base("InputScan32")
        {
            Description.NiceName = "Input scanner 32";
        }

        public override Settings CreateSettings()
        {
            return new InputScan32Settings(this);
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            return new ScannerOptionsMiniControl((IInputScanSettings)settings);
        }
    }

    public class InputScanIsis32Factory : Scan32Factory
    {
        /// <summary>
        /// Only this fixed name and the NiceName set it apart from InputScan32Factory.
        /// </summary>
        public InputScanIsis32Factory() : base("InputScanIsis32")
        {
            Description.NiceName = "Input scanner ISIS 32";
        }

        public override Settings CreateSettings()
        {
            return new InputScan32Settings(this);
        }

        public override Control CreateUserInterface(Settings settings, object parameter = null)
        {
            return new ScannerOptionsMiniControl((IInputScanSettings)settings);
        }
    }
}
