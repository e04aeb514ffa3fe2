/*
 * Holds email address book providers and marks itself changed on any add, remove or other
 * collection change, and also when any contained provider reports changes. A deep copy from Cloned
 * can be edited separately and then merged back by UpdateFrom, which matches providers by Id,
 * adds, updates and removes accordingly, and then saves through the settings singleton.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using RenvaVel;
using IPSxCore;

namespace DraneTia
{
	/// <summary>
	/// Collection of email address book providers that tracks changes.
	/// </summary>
	public class EmailAddressBookProviderCollection : ObservableCollectionEx<EmailAddressBookProvider>, ICloneable
	{
		private bool hasChanges;
		
		public EmailAddressBookProviderCollection()
		{
			this.CollectionChanged += OnCollectionChanged;
		}
		
		private EmailAddressBookProviderCollection(IEnumerable<EmailAddressBookProvider> collection): base(collection)
		{
			this.CollectionChanged += OnCollectionChanged;
		}
		
		/// <summary>
		/// Every collection change, including the adds and removes done by UpdateFrom, sets the
		/// flag.
		/// </summary>
		void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			this.HasChanges = true;
		}
		
		public EmailAddressBookProviderCollection Cloned
		{
			get { return (EmailAddressBookProviderCollection)this.Clone(); }
		}
		
		public void UpdateFrom(EmailAddressBookProviderCollection source)
		{
			if (!source.HasChanges)
			{
				// Nothing changed, so nothing to do!
				return;
			}
			
			// First check for changes and new or deleted ones
			foreach (var provider in source)
			{
				// Providers are matched by Id; one with no match here is added as the same
				// instance, not a copy.
				var existing = (from p in this where p.Id.Equals(provider.Id) select p).FirstOrDefault();
				if (existing != null)
				{
					existing.Copy(provider);
				}
				else
				{
					this.Add(provider);
				}
			}

			// Loops over a snapshot because removing from this collection while enumerating it
			// would break the enumerator.
			foreach (var provider in new ObservableCollectionEx<EmailAddressBookProvider>(this))
			{
				var existing = (from p in source where p.Id.Equals(provider.Id) select p).FirstOrDefault();
				if (existing == null)
				{
					this.Remove(provider);
				}
			}
			
			// Saving clears the change flags of the settings' own collection and its providers.
			EmailAddressBookProvidersSettings.Instance.WriteEmailAddressBookProviders();
		}
		
		public bool HasChanges
		{
			get
			{
				// Once any provider reports changes the flag latches to true; only the setter
				// clears it.
				if (!this.hasChanges)
				{
					foreach (EmailAddressBookProvider provider in this)
					{
						if (provider.HasChanges)
						{
							this.hasChanges = true;
							break;
						}
					}
				}
				return this.hasChanges;
			}
			set
			{
				if (this.hasChanges == value)
					return;
				this.hasChanges = value;
			}
		}
		
		//
		// ICloneable members
		//
		public object Clone()
		{
			// Each provider is cloned, so edits on the copy leave the originals untouched until
			// merged.
			return new EmailAddressBookProviderCollection(this.Select(x => (EmailAddressBookProvider)x.Clone()));
		}
	}
}
