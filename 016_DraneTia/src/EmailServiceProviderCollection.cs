/*
 * An observable collection of email service providers that records whether the list or any
 * provider changed, and merges an edited clone back into itself. Clone builds a new collection of
 * cloned providers. UpdateFrom matches providers by Id, copying or adding them and removing the
 * ones that are gone, then saves through the settings singleton.
 */
using IPSxCore;
using System.Collections.Generic;
using System.Linq;

namespace DraneTia
{
	public class EmailServiceProviderCollection : ObservableCollectionEx<EmailServiceProvider>, System.ICloneable
	{
		private bool hasChanges = false;

		public EmailServiceProviderCollection() { this.CollectionChanged += OnCollectionChanged; }
		private EmailServiceProviderCollection(IEnumerable<EmailServiceProvider> collection) : base(collection) { this.CollectionChanged += OnCollectionChanged; }

		private void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) { this.HasChanges = true; }

		public EmailServiceProviderCollection Cloned => (EmailServiceProviderCollection)this.Clone();
		public void UpdateFrom(EmailServiceProviderCollection source)
		{
			// If the source has no changes, nothing is merged and nothing is written.
			if (!source.HasChanges) return;

			foreach (EmailServiceProvider provider in source)
			{
				EmailServiceProvider existing = this.FirstOrDefault(p => p.Id.Equals(provider.Id));

				if (existing != null)
				{
					existing.Copy(provider);

					continue;
				}

				this.Add(provider);
			}

			// Removal iterates over a snapshot copy, because Remove changes this collection.
			foreach (EmailServiceProvider old in new ObservableCollectionEx<EmailServiceProvider>(this))
			{
				if (source.FirstOrDefault(p => p.Id.Equals(old.Id)) == null) this.Remove(old);
			}

			EmailServiceProvidersSettings.Instance.WriteEmailServiceProviders();
		}

		public bool HasChanges
		{
			get
			{
				// Once true, the flag stays true until it is set false, as
				// WriteEmailServiceProviders does after saving.
				if (!hasChanges)
				{
					foreach (EmailServiceProvider provider in this) { if (provider.HasChanges) { hasChanges = true; break; } }
				}

				return hasChanges;
			}
			set
			{
				if (hasChanges == value) return;

				hasChanges = value;
			}
		}

		public object Clone() => new EmailServiceProviderCollection(this.Select(x => x.Cloned));
	}
}
