/*
 * Loads and saves the list of email address book providers as XML in the settings directory,
 * through one lazily created shared instance. The collection is read on first access of
 * EmailAddressBookProviders, and WriteEmailAddressBookProviders writes it back and clears the
 * change flags. Provider types are found from the names of DLLs in the application directory. New
 * providers get a fresh Guid, and a default provider is chosen from the loaded list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using IPSxCore;
using IPSxCore.Exceptions;
using WPFLocalizeExtension.Engine;
using RuntimeRes = WPFLocalizeExtension.Engine;

namespace DraneTia
{
	/// <summary>
	/// Singleton class with the settings of the email address book providers
	/// </summary>
	public class EmailAddressBookProvidersSettings
	{
		const string emailAddressBookProvidersFile = "emailaddressbookproviders.xml";
		
		static EmailAddressBookProvidersSettings instance;
		EmailAddressBookProviderCollection emailAddressBookProviders;
		
		EmailAddressBookProvidersSettings()
		{
		}
		
		public static EmailAddressBookProvidersSettings Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new EmailAddressBookProvidersSettings();
				}
				return instance;
			}
		}
		
		public EmailAddressBookProviderCollection EmailAddressBookProviders
		{
			get
			{
				// Make sure not to access the private field -- always go through the getter!
				if (this.emailAddressBookProviders == null)
				{
					// If the file is missing in Pegasus mode the field stays null, so this returns
					// null and the read is retried on every access.
					instance.readEmailAddressBookProviders();
				}
				return this.emailAddressBookProviders;
			}
		}
		
		void readEmailAddressBookProviders()
		{
			var xmlEmailAddressBookProviders = Path.Combine(SystemVariables.SettingsDir, emailAddressBookProvidersFile);
			if (!File.Exists(xmlEmailAddressBookProviders))
			{
				// Outside Pegasus mode a missing file is an error, reported with a localized
				// message that names the file.
				if (ConnectorMail.IsPegasusMode)
				{
					// Currently nothing to do.
					return;
				}
				else
				{
					throw new UserException(string.Format(RuntimeRes.Babl.GetString("InvalidProviderSettings0"), RuntimeRes.Babl.GetString("FileNotFound")) 
					                        + ": " + emailAddressBookProvidersFile);
				}
			}
			
			// Created only after the file is known to exist, so a file with no provider elements
			// gives an empty collection rather than null.
			this.emailAddressBookProviders = new EmailAddressBookProviderCollection();
			
			using (XmlReader reader = XmlReader.Create(xmlEmailAddressBookProviders))
			{
				reader.MoveToContent();
				// The root element is skipped. Each element named EmailAddressBookProvider,
				// matched case-insensitively, that has attributes is passed to Read, and a null
				// result is dropped.
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						if (!reader.Name.Equals("EmailAddressBookProviders", StringComparison.InvariantCultureIgnoreCase)) 
						{
							if (reader.Name.Equals("EmailAddressBookProvider", StringComparison.InvariantCultureIgnoreCase) && reader.HasAttributes)
							{
								var emailAddressBookProvider = EmailAddressBookProvider.Read(reader);
								if (emailAddressBookProvider != null)
								{
									this.emailAddressBookProviders.Add(emailAddressBookProvider);
								}
							}
						}
					}
				}
				reader.Close();
			}
		}
		
		public void WriteEmailAddressBookProviders()
		{
			var xmlEmailAddressBookProviders = Path.Combine(SystemVariables.SettingsDir, emailAddressBookProvidersFile);
			var writerSettings = new XmlWriterSettings
			{
				Indent = true,
				NewLineOnAttributes = false,
				OmitXmlDeclaration = true
			};
			// Nothing is written when no collection exists, as in Pegasus mode with no file.
			if (this.EmailAddressBookProviders == null)
			{
				return;
			}
			using (XmlWriter writer = XmlWriter.Create(xmlEmailAddressBookProviders, writerSettings))
			{
				writer.WriteStartElement("EmailAddressBookProviders");
				foreach (var emailAddressBookProvider in this.EmailAddressBookProviders)
				{
					emailAddressBookProvider.Write(writer);
					emailAddressBookProvider.HasChanges = false;
				}
				writer.WriteEndElement();
				writer.Close();
				// Every provider was cleared above, so the getter will not set this flag again
				// from a provider right after it is cleared.
				this.EmailAddressBookProviders.HasChanges = false;
			}
		}
		
		static List<string> availableEmailAddressBookProviders;
		public static List<string> AvailableEmailAddressBookProviders
		{
			get
			{
				if (availableEmailAddressBookProviders == null)
				{
					availableEmailAddressBookProviders = new List<string>();
					foreach (var assemblyPath in Directory.EnumerateFiles(SystemVariables.GetApplicationDir(), "*EmailAddressBookProvider.dll"))
					{
						var assemblyFileName = Path.GetFileName(assemblyPath);
						// Keeps the part of the file name before the suffix; for example,
						// ExampleEmailAddressBookProvider.dll gives Example. The list is built
						// once, so DLLs added later are not seen.
						availableEmailAddressBookProviders.Add(assemblyFileName.Substring(0, assemblyFileName.IndexOf("EmailAddressBookProvider.dll")));
					}
				}
				return availableEmailAddressBookProviders;
			}
		}
		
		public EmailAddressBookProvider DefaultEmailAddressBookProvider
		{
			get
			{
				// Fails when no providers are loaded. Otherwise it returns the first provider
				// marked IsDefault, or the first provider in the list if none is marked.
				if (this.EmailAddressBookProviders == null || !this.EmailAddressBookProviders.Any())
				{
					throw new UserException(RuntimeRes.Babl.GetString("NoMailConfig"));
				}
				var defaultEmailAddressBookProvider = (from s in this.EmailAddressBookProviders where s.IsDefault select s).FirstOrDefault();
				return defaultEmailAddressBookProvider ?? this.EmailAddressBookProviders.First();
			}
		}
		
		public static EmailAddressBookProvider CreateEmailAddressBookProvider(string type = null)
		{
			// Without a type it uses the first discovered provider type, and First throws if no
			// provider DLLs exist.
			var ret = EmailAddressBookProvider.NewInstance(Guid.NewGuid(), type == null ? AvailableEmailAddressBookProviders.First() : type, null, null, null, false);
			return ret;
		}
	}
}
