using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;
using Microsoft.Win32;

namespace CyvaTixApi
{
    /// <summary>
    /// What the installers of the services (project server, batch service) set up on Windows:
    /// rights on the service's data folders and on the service itself, its recovery options, its stop.
    /// </summary>
    public static class ServiceInstallHelper
    {
        private const int ServiceQueryConfig = 0x1, ServiceQueryStatus = 0x4, ServiceStart = 0x10, ServiceStop = 0x20, ServiceInterrogate = 0x80, ReadControl = 0x20000;

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool QueryServiceObjectSecurity(SafeHandle service, SecurityInfos information, byte[] descriptor, uint size, out uint needed);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool SetServiceObjectSecurity(SafeHandle service, SecurityInfos information, byte[] descriptor);

        /// <summary>
        /// Gives the account full control of the folder (created when asked) in the service's shared data folder,
        /// which is named after its program.
        /// </summary>
        public static void SetFolderPermissions(string serviceName, string folderName, WellKnownSidType account, bool create)
        {
            string image;
            using (var key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + serviceName))
                image = ((string)key.GetValue("ImagePath")).Trim('"');
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.GetFileNameWithoutExtension(image), folderName);
            if (create)
                Directory.CreateDirectory(folder);
            if (!Directory.Exists(folder))
                return;
            DirectorySecurity security = Directory.GetAccessControl(folder);
            security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(account, null), FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
            Directory.SetAccessControl(folder, security);
        }

        /// <summary>Lets the account query, start and stop the service.</summary>
        public static void SetServicePermissions(string serviceName, WellKnownSidType account)
        {
            using (var controller = new ServiceController(serviceName))
            {
                QueryServiceObjectSecurity(controller.ServiceHandle, SecurityInfos.DiscretionaryAcl, new byte[0], 0, out uint needed);
                var buffer = new byte[needed];
                if (!QueryServiceObjectSecurity(controller.ServiceHandle, SecurityInfos.DiscretionaryAcl, buffer, needed, out needed))
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                var descriptor = new RawSecurityDescriptor(buffer, 0);
                var acl = new DiscretionaryAcl(false, false, descriptor.DiscretionaryAcl);
                acl.AddAccess(AccessControlType.Allow, new SecurityIdentifier(account, null),
                    ServiceQueryConfig | ServiceQueryStatus | ServiceStart | ServiceStop | ServiceInterrogate | ReadControl, InheritanceFlags.None, PropagationFlags.None);
                var raw = new byte[acl.BinaryLength];
                acl.GetBinaryForm(raw, 0);
                descriptor.DiscretionaryAcl = new RawAcl(raw, 0);
                buffer = new byte[descriptor.BinaryLength];
                descriptor.GetBinaryForm(buffer, 0);
                if (!SetServiceObjectSecurity(controller.ServiceHandle, SecurityInfos.DiscretionaryAcl, buffer))
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        /// <summary>Restarts the service a minute after each failure; the failure count resets after a day.</summary>
        public static void SetRecoveryOptions(string serviceName)
        {
            using (var sc = Process.Start(new ProcessStartInfo("sc.exe", "failure \"" + serviceName + "\" reset= 86400 actions= restart/60000/restart/60000/restart/60000")
                   { UseShellExecute = false, CreateNoWindow = true }))
            {
                sc.WaitForExit();
                if (sc.ExitCode != 0)
                    throw new InvalidOperationException("sc failure " + serviceName + ": " + sc.ExitCode);
            }
        }

        /// <summary>Stops the service and waits (at most a minute) until it has stopped.</summary>
        public static void StopService(string serviceName)
        {
            using (var controller = new ServiceController(serviceName))
            {
                if (controller.Status == ServiceControllerStatus.Stopped)
                    return;
                controller.Stop();
                controller.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(1));
            }
        }
    }
}
