/*
 * Keeps one shared set of service settings, loads it from ServiceSettings.xml in the local
 * repository folder and writes it back. The static Settings property builds and loads the instance
 * on first use. Load reads the XML through Read, and Save writes the instance through Write. Most
 * setters change a field, raise change notifications through UpdateUi and save the whole file at
 * once, so the file follows each edit made through these properties. The visibility and enabled
 * properties are computed for the bindings in the user interface.
 */
using IPSxCore;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using System.Xml;
using WPFLocalizeExtension.Engine;

namespace CyvaTixApi
{
    public class ManagedProjectServiceSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// Unicode encoding with indenting and each attribute on its own line;
        /// ConformanceLevel.Auto lets Write begin with WriteStartDocument.
        /// </summary>
        static XmlWriterSettings xmlSettings = new XmlWriterSettings()
        {
            Encoding = Encoding.Unicode,
            Indent = true,
            NewLineOnAttributes = true,
            ConformanceLevel = ConformanceLevel.Auto,
        };

        /// <summary>
        /// Set once, when the type is first used, from ProjectManager.LocalRepositoryPath; a later
        /// change to that path does not move this file.
        /// </summary>
        static string serviceSettingsPath =
            Path.Combine(ProjectManager.LocalRepositoryPath, "ServiceSettings.xml");
        public static string ServiceSettingsPath
        {
            get
            {
                return serviceSettingsPath;
            }
        }      

        /// <summary>
        /// The shared instance; it stays null until Load runs, and Save throws while it is null.
        /// </summary>
        static ManagedProjectServiceSettings settings;

        /// <summary>
        /// The getter calls Load the first time, so any read of Settings may touch the disk.
        /// </summary>
        public static ManagedProjectServiceSettings Settings
        {
            get
            {
                if (settings == null)
                    Load();

                return settings;
            }
        }

        /// <summary>
        /// The first call creates the instance and its server list, email service and notification
        /// marker path; a later call reuses the instance and clears its servers before reading the
        /// file again.
        /// </summary>
        public static void Load()
        {
            if (settings == null)
            {
                settings = new ManagedProjectServiceSettings();
                settings.servers = new ObservableCollection<ManagedProjectServer>();
                settings._emailService = new EmailService();
                settings._notificationPath = Path.Combine(ProjectManager.LocalRepositoryPath, ".notify");
            }
            else if(settings.servers != null)
            {
                settings.servers.Clear();
            }

            // With no file yet, defaults are written at once and the read is skipped; settings is
            // already assigned here, so Save does not throw.
            if (!File.Exists(serviceSettingsPath))
            {
                Save();
                return;
            }

            // Read closes the reader itself before it may call Save on the same path.
            using (XmlReader reader = XmlReader.Create(serviceSettingsPath))
                settings.Read(reader);

            // Unless the data is shared, the user's own UseRemoteServer choice wins over the
            // stored one, e.g. stored true and user false gives false. The setter then saves the
            // file again.
            if (settings.UseRemoteServer && !SystemVariables.IsSharedData && !UserSettings.Current.UseRemoteServer)
                settings.UseRemoteServer = false;

            if (!settings.UseRemoteServer && !SystemVariables.IsSharedData && UserSettings.Current.UseRemoteServer)
                settings.UseRemoteServer = true;
        }

        /// <summary>
        /// Save is static and writes the shared instance, so this only persists the reset when
        /// called on that instance.
        /// </summary>
        public void ResetWarningsLicense()
        {
            LastLicenseMailCheckDate = DateTime.MinValue;
            WarnedFeatures80 = new List<string>();
            Save();
        }

        /// <summary>
        /// Rewrites the whole file from the shared instance.
        /// </summary>
        public static void Save()
        {
            if (settings == null)
                throw new InvalidOperationException(Babl.GetString("ServiceSettingsNotLoadedError"));

            // The repository's folder may not be there yet (the first start of a program on the machine).
            Directory.CreateDirectory(Path.GetDirectoryName(serviceSettingsPath));
            // Creating the writer overwrites any existing file at this path.
            using (XmlWriter writer = XmlWriter.Create(serviceSettingsPath, xmlSettings))
                settings.Write(writer);
        }

        ObservableCollection<ManagedProjectServer> servers;
        /// <summary>
        /// Creates an empty list on first access if none exists yet.
        /// </summary>
        public ObservableCollection<ManagedProjectServer> Servers
        {
            get
            {
                if (servers == null)
                    servers = new ObservableCollection<ManagedProjectServer>();

                return servers;
            }
        }

        ManagedProjectServer currentServer;
        /// <summary>
        /// A server with the same host and port as the current one is ignored, so a changed name
        /// alone is not applied.
        /// </summary>
        public ManagedProjectServer CurrentServer
        {
            get
            {
                return currentServer;
            }
            set
            {
                if (currentServer != null && currentServer.Host == value.Host && currentServer.Port == value.Port)
                    return;

                currentServer = value;
            }
        }

        bool useRemoteServer;

        /// <summary>
        /// Only a real change updates the bindings and saves.
        /// </summary>
        public bool UseRemoteServer
        {
            get
            {
                return useRemoteServer;
            }
            set
            {
                if (useRemoteServer == value)
                    return;

                useRemoteServer = value;
                UpdateUi();
                Save();
            }
        }

        /// <summary>
        /// True when a currentUser.ipmx file exists in the application settings folder; nothing
        /// here writes that file.
        /// </summary>
        public bool RemoteUserConnected
        {
            get
            {
                return File.Exists(Path.Combine(SystemVariables.AppSettingsDir, "currentUser.ipmx"));
            }
        }

        bool _useSsl;

        /// <summary>
        /// Unlike the other setters, this one updates the bindings and saves even when the value is
        /// unchanged.
        /// </summary>
        public bool UseSsl
        {
            get
            {
                return _useSsl;
            }
            set
            {
                _useSsl = value;
                UpdateUi();
                Save();
            }
        }

        /// <summary>
        /// Read only keeps a stored value above zero; otherwise 1000 stays.
        /// </summary>
        int serviceDelay = 1000;
        public int ServiceDelay
        {
            get
            {
                return serviceDelay;
            }
            set
            {
                if (serviceDelay == value)
                    return;

                serviceDelay = value;
                UpdateUi();
                Save();
            }
        }

        /// <summary>
        /// Read only keeps stored log limits above zero; otherwise these defaults stay. No code
        /// here assigns them outside Read.
        /// </summary>
        int serviceTasks = TaskManager.DefaultTasks;
        public int ServiceLogMaxMb { get; private set; }  = 100;
        public int ServiceLogMaxDays { get; private set; } = 7;
        public int ServiceLogCleanupMinutes { get; private set; } = 720;

        bool _emailOnError = false;
        /// <summary>
        /// Same pattern as ServiceDelay: compare, store, notify, save.
        /// </summary>
        public bool EmailOnError
        {
            get
            {
                return _emailOnError;
            }
            set
            {
                if (_emailOnError == value)
                    return;

                _emailOnError = value;
                UpdateUi();
                Save();
            }
        }

        bool _emailOnBatchError = false;
        public bool EmailOnBatchError
        {
            get
            {
                return _emailOnBatchError;
            }
            set
            {
                if (_emailOnBatchError == value)
                    return;

                _emailOnBatchError = value;
                UpdateUi();
                Save();
            }
        }


        EmailService _emailService;

        public EmailService EmailService
        {
            get { return _emailService; }
        }

        /// <summary>
        /// Read appends Feature entries from the file to this list; Write stores it under the
        /// WarnedFeatures80 element.
        /// </summary>
        public List<string> WarnedFeatures80 = new List<string>();
        public DateTime LastLicenseMailCheckDate = DateTime.MinValue;

        /// <summary>
        /// Goes through the shared instance rather than this one, so reading it may call Load
        /// first.
        /// </summary>
        public int ServiceTasks
        {
            get
            {
                return Settings.serviceTasks;
            }
            set
            {
                if (Settings.serviceTasks == value)
                    return;

                Settings.serviceTasks = value;

                UpdateUi();
                Save();
            }
        }

        /// <summary>
        /// Set by Read and by ServiceLogLevelAsInteger; the number is cast straight to the enum.
        /// </summary>
        public IPSxCore.LogLevel ServiceLogLevel;

        /// <summary>
        /// This value is used in the XAML as binding source that's why it is named like this.
        /// </summary>
        public int AppLogLevelAsInteger
        {
            // Passes through to the global Log level; setting it neither saves this file nor
            // raises a change notification.
            get
            {
                return (int)Log.LogLevel;
            }
            set
            {
                Log.LogLevel = (IPSxCore.LogLevel)value;
            }
        }

        /// <summary>
        /// This value is used in the XAML as binding source that's why it is named like this.
        /// </summary>
        public int ServiceLogLevelAsInteger
        {
            get
            {
                return (int)ServiceLogLevel;
            }
            // Raises its own change notification and saves, because UpdateUi does not name this
            // property.
            set
            {
                if ((int)ServiceLogLevel == value)
                    return;

                ServiceLogLevel = (IPSxCore.LogLevel)value;
                OnPropertyChanged("ServiceLogLevelAsInteger");
                Save();
            }
        }

        /// <summary>
        /// Raises change notifications for the three visibility properties, ServerListEnabled and
        /// UseSsl, since they depend on useRemoteServer and UseSsl.
        /// </summary>
        public void UpdateUi()
        {
            OnPropertyChanged("ConnectServiceVisibility");
            OnPropertyChanged("DisconnectServiceVisibility"); 
            OnPropertyChanged("ServerSettingsVisibility");
            OnPropertyChanged("ServerListEnabled");
            OnPropertyChanged("UseSsl");
        }

        /// <summary>
        /// Shown only with the share feature while no remote server is in use;
        /// DisconnectServiceVisibility is its opposite under the same feature check.
        /// </summary>
        public Visibility ConnectServiceVisibility
        {
            get
            {
                if (Feature.HasShare())
                {
                    if (!useRemoteServer)
                        return Visibility.Visible;
                    else
                        return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public Visibility DisconnectServiceVisibility
        {
            get
            {
                if (Feature.HasShare())
                {
                    if (!useRemoteServer)
                        return Visibility.Collapsed;
                    else
                        return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Depends only on the share feature, not on useRemoteServer.
        /// </summary>
        public Visibility ServerSettingsVisibility
        {
            get
            {
                if (Feature.HasShare())
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// The local server list can be edited only while no remote server is used.
        /// </summary>
        public bool ServerListEnabled
        {
            get
            {
                return !UseRemoteServer;
            }
        }

        /// <summary>
        /// Stored as the existence of the .notify marker file, not in the XML; when the state
        /// already matches, nothing happens and no notification is raised.
        /// </summary>
        public bool EnableTrayIconNotification
        {
            get
            {
                return File.Exists(_notificationPath);
            }
            set
            {
                if (File.Exists(_notificationPath) == value)
                    return;

                if (value)
                {
                    // The empty file is disposed at once so its handle does not stay open.
                    if (!File.Exists(_notificationPath))
                        File.Create(_notificationPath).Dispose();
                }
                else if (File.Exists(_notificationPath))
                {
                    File.Delete(_notificationPath);
                }

                OnPropertyChanged("EnableTrayIconNotification");
            }
        }

        /// <summary>
        /// Hidden when SystemVariables.IRISmart() is true.
        /// </summary>
        public Visibility TrayIconNotificationVisibility
        {
            get
            {
                if (!SystemVariables.IRISmart())
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Scans every element in document order; the root element's attributes are read before its
        /// children, so UseSsl is known when server ports are defaulted.
        /// </summary>
        private void Read(XmlReader xml)
        {
            // Without a non-empty safe attribute on the root, the file is rewritten after reading;
            // Write always adds safe="true", so this happens once for that file.
            bool safe = true;

            while (xml.Read())
            {
                if (xml.NodeType != XmlNodeType.Element)
                    continue;

                string readVal;
                if (xml.Name == "ManagedProjectServiceSettings")
                {
                    safe = !string.IsNullOrEmpty(xml.GetAttribute("safe"));
                    // Case-insensitive compare, so the "True" written by bool.ToString matches.
                    useRemoteServer = string.Equals(xml.GetAttribute("useRemoteServer"), "true", StringComparison.InvariantCultureIgnoreCase);

                    readVal = xml.GetAttribute("useSsl");
                    if (!string.IsNullOrEmpty(readVal))
                    {
                        bool result;
                        if (bool.TryParse(readVal, out result))
                            _useSsl = result;
                    }

                    // For each numeric attribute, a missing, empty, unparsable or non-positive
                    // value leaves the current field as it is; serviceLogLevel below takes any
                    // integer.
                    readVal = xml.GetAttribute("serviceDelay");
                    if (!string.IsNullOrEmpty(readVal))
                    {
                        int result;
                        if (int.TryParse(readVal, out result) && result > 0)
                            serviceDelay = result;
                    }

                    readVal = xml.GetAttribute("serviceLogLevel");
                    if (!string.IsNullOrEmpty(readVal))
                    {
                        int result;
                        if (int.TryParse(readVal, out result))
                            ServiceLogLevel = (IPSxCore.LogLevel)result;
                    }

                    readVal = xml.GetAttribute("serviceLogMaxMb");
                    if (!string.IsNullOrEmpty(readVal))
                    {
                        int result;
                        if (int.TryParse(readVal, out result) && result > 0)
                            ServiceLogMaxMb = result;
                    }

                    readVal = xml.GetAttribute("serviceLogMaxDays");
                    if (!string.IsNullOrEmpty(readVal))
                    {
                        int result;
                        if (int.TryParse(readVal, out result) && result > 0)
                            ServiceLogMaxDays = result;
                    }

                    readVal = xml.GetAttribute("serviceLogCleanupMinutes");
                    if (!string.IsNullOrEmpty(readVal))
                    {
                        int result;
                        if (int.TryParse(readVal, out result) && result > 0)
                            ServiceLogCleanupMinutes = result;
                    }

                    readVal = xml.GetAttribute("serviceTasks");
                    if (!string.IsNullOrEmpty(readVal))
                    {
                        int result;
                        if (int.TryParse(readVal, out result) && result > 0)
                            serviceTasks = result;
                    }

                    readVal = xml.GetAttribute("emailOnError");
                    if (!string.IsNullOrEmpty(readVal))
                    {
                        bool result;
                        if (bool.TryParse(readVal, out result))
                            _emailOnError = result;
                    }

                    readVal = xml.GetAttribute("emailOnBatchError");
                    if (!string.IsNullOrEmpty(readVal))
                    {
                        bool result;
                        if (bool.TryParse(readVal, out result))
                            _emailOnBatchError = result;
                    }

                    // Parsed with the invariant culture to match how Write formats it.
                    readVal = xml.GetAttribute("lastLicenseMailCheckDate");
                    if (!string.IsNullOrEmpty(readVal))
                    {
                        DateTime result;
                        if (DateTime.TryParse(readVal, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.None, out result))
                            LastLicenseMailCheckDate = result;
                    }
                }
                else if (xml.Name == "EmailService")
                {
                    // The email service reads its own element from the same reader.
                    _emailService.Read(xml);
                }
                else if (xml.Name == "WarnedFeatures80")
                {
                    // Reads only while the reader is deeper than this element, so the loop stops
                    // at its end tag; each non-empty Feature text is appended.
                    int depth = xml.Depth;
                    while (xml.Read() && xml.Depth > depth)
                    {
                        if (xml.Name == "Feature")
                        {
                            readVal = xml.ReadElementContentAsString();
                            if (!string.IsNullOrEmpty(readVal))
                            {
                                WarnedFeatures80.Add(readVal);
                            }
                        }
                    }
                }
                else
                {
                    // Any other element lands here. The port defaults to 8443 with SSL and to 8080
                    // without, unless a port attribute parses, e.g. useSsl="True" and no port
                    // gives 8443, port="9000" gives 9000.
                    int port = 0;
                    int defaultPort = UseSsl ? 8443 : 8080;
                    if (int.TryParse(xml.GetAttribute("port"), out port))
                        defaultPort = port;

                    string host = xml.GetAttribute("host");
                    string name = xml.GetAttribute("name");

                    // Elements with other names, such as the ManagedProjectServers wrapper,
                    // compute a port but add nothing.
                    if (xml.Name == "CurrentManagedProjectServer")
                    {
                        Settings.currentServer = new ManagedProjectServer(host, defaultPort, name);
                    }
                    else if (xml.Name == "ManagedProjectServer")
                    {
                        Settings.servers.Add(new ManagedProjectServer(host, defaultPort, name));
                    }
                }
            }

            // Closing here releases the file before Save below writes to the same path.
            xml.Close();

            if (!safe)
                Save();
        }

        /// <summary>
        /// Writes the root with all scalar settings as attributes, then the current server, warned
        /// features, the server list and the email service as child elements.
        /// </summary>
        private void Write(XmlWriter xml)
        {
            xml.WriteStartDocument();
            xml.WriteStartElement("ManagedProjectServiceSettings");
            // Marks the file as written by this code, which stops Read from saving it again.
            xml.WriteAttributeString("safe", "true");
            xml.WriteAttributeString("useRemoteServer", UseRemoteServer.ToString());
            xml.WriteAttributeString("useSsl", UseSsl.ToString());
            xml.WriteAttributeString("serviceDelay", ServiceDelay.ToString());
            xml.WriteAttributeString("serviceTasks", ServiceTasks.ToString());
            xml.WriteAttributeString("serviceLogLevel", ((int)ServiceLogLevel).ToString());
            xml.WriteAttributeString("serviceLogMaxMb", ServiceLogMaxMb.ToString());
            xml.WriteAttributeString("serviceLogMaxDays", ServiceLogMaxDays.ToString());
            xml.WriteAttributeString("serviceLogCleanupMinutes", ServiceLogCleanupMinutes.ToString());
            xml.WriteAttributeString("emailOnError", EmailOnError.ToString());
            xml.WriteAttributeString("emailOnBatchError", EmailOnBatchError.ToString());
            // Invariant culture, so Read can parse it back on any machine.
            xml.WriteAttributeString("lastLicenseMailCheckDate", LastLicenseMailCheckDate.ToString(CultureInfo.InvariantCulture));

            // Left out when no current server is set; Read then leaves currentServer unchanged.
            if (currentServer != null)
            {
                xml.WriteStartElement("CurrentManagedProjectServer");
                xml.WriteAttributeString("host", currentServer.Host);
                xml.WriteAttributeString("name", currentServer.Name);
                xml.WriteAttributeString("port", currentServer.Port.ToString());
                xml.WriteEndElement();
            }

            xml.WriteStartElement("WarnedFeatures80");
            foreach (string feature in WarnedFeatures80)
            {
                xml.WriteElementString("Feature", feature);
            }
            xml.WriteEndElement();

            // Each server sits under a ManagedProjectServers wrapper, which Read passes over while
            // reading the servers inside it.
            xml.WriteStartElement("ManagedProjectServers");
            foreach (ManagedProjectServer server in Servers)
            {
                xml.WriteStartElement("ManagedProjectServer");
                xml.WriteAttributeString("host", server.Host);
                xml.WriteAttributeString("port", server.Port.ToString());
                xml.WriteAttributeString("name", server.Name);
                xml.WriteEndElement();
            }
            xml.WriteEndElement();

            // The email service writes its own element inside the root, before the root is closed.
            _emailService.Write(xml);

            xml.WriteEndElement();
            xml.WriteEndDocument();
            xml.Close();
        }

        string _notificationPath;
        
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the handler to a local first, so a handler removed between the null check and the
        /// call cannot cause a null call.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler changed = PropertyChanged;

            if (changed != null)
                changed(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
