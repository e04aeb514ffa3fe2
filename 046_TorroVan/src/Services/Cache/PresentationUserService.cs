/*
 * Wraps a user service with three caches: per-user Load results keyed by MCode, the current user
 * under one fixed key, and the full short-info list under the empty-string key. SearchShortInfo
 * with no effective filter returns the full list, which FillCacheIfRequired fetches once. Several
 * changes to a single user drop that user's per-code entry, and only Create and Delete also clear
 * the full list. The remaining calls, including the certificate, photo and configuration ones, are
 * forwarded without touching any cache.
 */
using System.Collections.Generic;
using TorroVan.DataCache;
using TorroVan.Messages;
using TorroVan.Types;

namespace TorroVan.Services.Cache
{
	public class PresentationUserService : IUserService
	{
		private IUserService userService;
		private Cache<MCode, MUserInfo> cache;
		/// <summary>
		/// Holds the result of LoadCurrentUser under the CURRENT_USER key. No method in this class
		/// removes that entry.
		/// </summary>
		private Cache<string, MUserInfo> cacheCurrentUser;
		/// <summary>
		/// Holds the unfiltered short-info list under string.Empty. Create and Delete are the only
		/// methods here that clear it.
		/// </summary>
		private Cache<string, IList<MUserShortInfo>> cacheFull;
		private const string CURRENT_USER = "CU";

		public PresentationUserService(IUserService userService)
		{
			this.userService = userService;
			this.cache = new Cache<MCode, MUserInfo>();
			this.cacheCurrentUser = new Cache<string, MUserInfo>();
			this.cacheFull = new Cache<string, IList<MUserShortInfo>>();
		}

		/// <summary>
		/// Returns the cached full list. On a miss, it asks the wrapped SearchShortInfo with a new,
		/// default MUserSearchCriteria and stores the answer under string.Empty. It calls the
		/// wrapped service directly rather than this class's SearchShortInfo, so the empty criteria
		/// cannot loop back here.
		/// </summary>
		private IList<MUserShortInfo> FillCacheIfRequired()
		{
			IList<MUserShortInfo> entry = this.cacheFull.Get(string.Empty);
			if (entry == null)
			{
				entry = this.userService.SearchShortInfo(new MUserSearchCriteria());
				this.cacheFull.Put(string.Empty, entry);
			}
			return entry;
		}

		public MUserCreateData PrepareCreate(MUserCreateData paramuser)
		{
			return this.userService.PrepareCreate(paramuser);
		}
		/// <summary>
		/// A user created after the list was cached would be missing from it, so the list is
		/// dropped once the wrapped create succeeds. The next unfiltered SearchShortInfo rebuilds
		/// it.
		/// </summary>
		public MCode Create(MUserCreateData paramuser)
		{
			MCode created = this.userService.Create(paramuser);
			this.cacheFull.Remove(string.Empty);
			return created;
		}
		public MInteger Count(MUserSearchCriteria paramcriteria)
		{
			return this.userService.Count(paramcriteria);
		}
		public IList<MCode> SearchCode(MUserSearchCriteria paramcriteria)
		{
			return this.userService.SearchCode(paramcriteria);
		}

		/// <summary>
		/// A null criteria, or one with every filter and the paging null and both Ids and States
		/// empty, is answered from the cached full list. Any other filter or a paging goes to the
		/// wrapped service.
		/// </summary>
		public IList<MUserShortInfo> SearchShortInfo(MUserSearchCriteria criteria)
		{
			// Worked case: a criteria with only LabelContaining set fails the second test and goes
			// to the wrapped search, and its result is not stored.
			if (criteria== null) return FillCacheIfRequired();
			// The Ids and States lists are read without a null check, so criteria with either set
			// to null throws NullReferenceException here.
			if (criteria.CodeContaining == null && criteria.LabelContaining == null && criteria.DescriptionContaining == null && criteria.Language == null
				&& criteria.Email == null && criteria.Id == null && criteria.Ids.Count == 0 && criteria.State == null && criteria.States.Count == 0 
				&& criteria.InGroup == null	&& criteria.BasketAllowed == null && criteria.BasketAllowedDirectly == null && criteria.BasketAllowedIndirectly == null
				&& criteria.BasketSupervised == null && criteria.BasketSupervisedDirectly == null && criteria.BasketSupervisedIndirectly == null
				&& criteria.BasketCreatable == null && criteria.BasketCreatableDirectly == null && criteria.BasketCreatableIndirectly == null
				&& criteria.FilterOnIndexCard == null && criteria.Paging == null) return FillCacheIfRequired();

			return this.userService.SearchShortInfo(criteria);
		}
		public IList<MUserInfo> SearchInfo(MUserSearchCriteria paramcriteria)
		{
			return this.userService.SearchInfo(paramcriteria);
		}
		/// <summary>
		/// Test is forwarded on every call, and its answer is not stored.
		/// </summary>
		public MBool Test(MCode paramuser)
		{
			return this.userService.Test(paramuser);
		}
		/// <summary>
		/// The per-code entries are separate from the current-user entry. Load(code) for the
		/// signed-in user and LoadCurrentUser each fill their own cache, and the removals in this
		/// class affect only the MCode one.
		/// </summary>
		public MUserInfo Load(MCode paramuser)
		{
			MUserInfo entry = this.cache.Get(paramuser);
			if (entry != null) return entry;

			entry = this.userService.Load(paramuser);
			this.cache.Put(paramuser, entry);

			return entry;
		}
		/// <summary>
		/// The first call stores the wrapped result under CURRENT_USER, and later calls return it
		/// without reaching the wrapped service.
		/// </summary>
		public MUserInfo LoadCurrentUser()
		{
			MUserInfo entry = this.cacheCurrentUser.Get(CURRENT_USER);
			if (entry != null) return entry;

			entry = this.userService.LoadCurrentUser();
			this.cacheCurrentUser.Put(CURRENT_USER, entry);

			return entry;
		}
		/// <summary>
		/// Update removes only the per-code entry; the full short-info list and the current-user
		/// entry keep what they held.
		/// </summary>
		public void Update(MCode thisinstance, MUserUpdateData paramdata)
		{
			this.userService.Update(thisinstance, paramdata);
			this.cache.Remove(thisinstance);
		}
		public void UpdateLicenseType(MCode thisinstance, MString paramdata)
		{
			this.userService.UpdateLicenseType(thisinstance, paramdata);
			this.cache.Remove(thisinstance);
		}
		public void ChangePassword(MCode thisinstance, MPasswordChange paramdata)
		{
			this.userService.ChangePassword(thisinstance, paramdata);
			this.cache.Remove(thisinstance);
		}
		public void Desactivate(MCode thisinstance)
		{
			this.userService.Desactivate(thisinstance);
			this.cache.Remove(thisinstance);
		}
		public void Reactivate(MCode thisinstance)
		{
			this.userService.Reactivate(thisinstance);
			this.cache.Remove(thisinstance);
		}
		/// <summary>
		/// Delete is the only change that clears both the per-code entry and the full list, so a
		/// rebuilt unfiltered SearchShortInfo no longer reflects the deleted user from the cache.
		/// </summary>
		public void Delete(MCode thisinstance)
		{
			this.userService.Delete(thisinstance);
			this.cache.Remove(thisinstance);
			this.cacheFull.Remove(string.Empty);
		}
		/// <summary>
		/// The users configuration is forwarded on every call and never cached.
		/// </summary>
		public MUsersConfiguration LoadConfiguration()
		{
			return userService.LoadConfiguration();
		}
		public void SaveConfiguration(MUsersConfiguration usersConfiguration)
		{
			userService.SaveConfiguration(usersConfiguration);
		}
		/// <summary>
		/// Unlock drops the user's per-code entry after the wrapped call, as the other account
		/// changes above do.
		/// </summary>
		public void Unlock(MCode user)
		{
			userService.Unlock(user);
			this.cache.Remove(user);
		}
		public MIndexModelInfo UpdateIndexModelBasedOnContext(MUserContextUpdateIndexModelData data)
		{
			return userService.UpdateIndexModelBasedOnContext(data);
		}
		/// <summary>
		/// UpdateIndexCard and the photo, license and certificate calls below remove no entry, so a
		/// MUserInfo already cached by Load is still returned unchanged after them.
		/// </summary>
		public void UpdateIndexCard(MCode thisinstance, MIndexCard card)
		{
			userService.UpdateIndexCard(thisinstance, card);
		}

		/// <summary>
		/// Call the scripts which can process the label's searching
		/// </summary>
		public MCode CallSearchOnlabelScript()
		{
			return userService.CallSearchOnlabelScript();
		}

		public BinaryData DownloadSigningCertificate(MCode thisinstance, MCode certificateCode)
		{
			return userService.DownloadSigningCertificate(thisinstance, certificateCode);
		}
		public MUserSigningCertificateBaseInfo AddSigningCertificate(MCode thisinstance, MUserSigningCertificateCreateData certificate)
		{
			return userService.AddSigningCertificate(thisinstance, certificate);
		}
		public void RemoveSigningCertificate(MCode tmpthisinstance, MCode certificateCode)
		{
			userService.RemoveSigningCertificate(tmpthisinstance, certificateCode);
		}
		public void InvalidLicense(MCode tmpthisinstance)
		{
			userService.InvalidLicense(tmpthisinstance);
		}
		public void UpdatePhoto(MCode thisinstance, MUserPhotoInfo photo)
		{
			userService.UpdatePhoto(thisinstance, photo);
		}

		public BinaryData LoadPhoto(MCode thisinstance)
		{
			return userService.LoadPhoto(thisinstance);
		}
	}
}
