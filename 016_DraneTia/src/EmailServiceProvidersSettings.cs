/*
 * A lazily created singleton that holds the provider collection loaded from
 * emailserviceproviders.xml in the settings directory. The first access to Instance reads the file
 * and throws a UserException if it is missing. WriteEmailServiceProviders serialises every
 * provider under one root element and clears the change flags, which UpdateFrom relies on after
 * merging.
 */
using IPSxCore;
using IPSxCore.Exceptions;
using System.IO;
using System.Linq;
using System.Xml;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
	public class EmailServiceProvidersSettings
	{
		private const string emailServiceProvidersFile = "emailserviceproviders.xml";

		private static EmailServiceProvidersSettings instance;
		private EmailServiceProviderCollection emailServiceProviders;

		private EmailServiceProvidersSettings() { }

		public static EmailServiceProvidersSettings Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new EmailServiceProvidersSettings();
					instance.readEmailServiceProviders();
				}

				return instance;
			}
		}
		public EmailServiceProviderCollection EmailServiceProviders => emailServiceProviders;
		public EmailServiceProvider DefaultEmailServiceProvider
		{
			get
			{
				if (EmailServiceProviders == null || !EmailServiceProviders.Any()) throw new UserException(Babl.GetString("NoMailServiceConfig"));

				// The first provider marked default wins. Otherwise the first provider is
				// returned. A null or empty collection throws.
				return EmailServiceProviders.FirstOrDefault(p => p.IsDefault) ?? EmailServiceProviders.First();
			}
		}
		private void readEmailServiceProviders()
		{
			string path = Path.Combine(SystemVariables.SettingsDir, emailServiceProvidersFile);
			emailServiceProviders = new EmailServiceProviderCollection();
			XmlReader reader = null;

			// A missing file throws before any XML reading starts.
			if (!File.Exists(path)) throw new UserException(string.Format(Babl.GetString("InvalidProviderSettings0"), Babl.GetString("FileNotFound")) + $": {emailServiceProvidersFile}");

			try
			{
				reader = XmlReader.Create(path);
				reader.MoveToContent();

				while (reader.Read())
				{
					// Only EmailServiceProvider elements that have attributes are read. Each one
					// builds a provider from the reader's current position.
					if (reader.NodeType == XmlNodeType.Element && !reader.Name.Equals("EmailServiceProviders", System.StringComparison.InvariantCultureIgnoreCase) && reader.Name.Equals("EmailServiceProvider", System.StringComparison.InvariantCultureIgnoreCase) && reader.HasAttributes)
					{
						emailServiceProviders.Add(new EmailServiceProvider(reader));
					}
				}

				reader.Close();
			}
			finally { reader?.Dispose(); }
		}
		public void WriteEmailServiceProviders()
		{
			string path = Path.Combine(SystemVariables.SettingsDir, emailServiceProvidersFile);
			// The output is indented, with no XML declaration.
			XmlWriterSettings settings = new XmlWriterSettings { Indent = true, NewLineOnAttributes = false, OmitXmlDeclaration = true };
			XmlWriter writer = null;

			try
			{
				writer = XmlWriter.Create(path, settings);

				writer.WriteStartElement("EmailServiceProviders");

				foreach (EmailServiceProvider provider in EmailServiceProviders)
				{
					provider.Write(writer);
					// Provider flags are cleared here, so the collection's HasChanges getter does
					// not find them again after saving.
					provider.HasChanges = false;
				}

				writer.WriteEndElement();

				writer.Close();

				EmailServiceProviders.HasChanges = false;
			}
			finally { writer?.Dispose(); }
		}
	}
}
