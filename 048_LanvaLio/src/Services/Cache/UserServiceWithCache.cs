/*
 * Wraps another user service and adds a cache of full user info records, keyed by the connection's
 * current database and the user code. Load and LoadAsync look in the cache first. On a miss they
 * load from the wrapped service and store the result. Methods that change a user (update, license,
 * password, activation, unlock, index card, signing certificates, photo) call the wrapped service
 * and then drop that user's entry, so the next Load fetches fresh data. Searches, counts,
 * configuration, downloads and photo reads pass straight through and never touch the cache.
 * Because every key includes the database current at call time, switching database on the
 * connection reads and evicts a separate set of entries.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using LanvaLio.Connection;
using LanvaLio.DataCache;
using LanvaLio.Messages;
using TorroVan.Types;

namespace LanvaLio.Services.Cache
{
	internal sealed class UserServiceWithCache : IUserService
	{
		/// <summary>
		/// The wrapped service does all the remote work; this class only adds cache reads and
		/// evictions around its calls.
		/// </summary>
		private readonly IUserService userService;

		/// <summary>
		/// Obtained from the factory under the name "user_info". Every Get, Put and Remove also
		/// passes a database, so the same user code in two databases maps to two separate entries.
		/// </summary>
		private readonly DatabaseCache<MCode, MUserInfo> cache =
			DatabaseCacheFactory.GetCache<MCode, MUserInfo>("user_info");

		public UserServiceWithCache(IUserService userService)
		{
			this.userService = userService;
		}
		
		/// <summary>
		/// Read through the wrapped service, so CurrentDatabase and CurrentUser used below are the
		/// wrapped service's own connection values.
		/// </summary>
		public IConnection Connection => userService.Connection;

		public MUserCreateData PrepareCreate(MUserCreateData tmpparamuser)
		{
			return userService.PrepareCreate(tmpparamuser);
		}

		public Task<MUserCreateData> PrepareCreateAsync(MUserCreateData tmpparamuser)
		{
			return userService.PrepareCreateAsync(tmpparamuser);
		}

		public MCode Create(MUserCreateData tmpparamuser)
		{
			return userService.Create(tmpparamuser);
		}

		public Task<MCode> CreateAsync(MUserCreateData tmpparamuser)
		{
			return userService.CreateAsync(tmpparamuser);
		}

		public MInteger Count(MUserSearchCriteria tmpparamcriteria)
		{
			return userService.Count(tmpparamcriteria);
		}

		public Task<MInteger> CountAsync(MUserSearchCriteria tmpparamcriteria)
		{
			return userService.CountAsync(tmpparamcriteria);
		}

		public IList<MCode> SearchCode(MUserSearchCriteria tmpparamcriteria)
		{
			return userService.SearchCode(tmpparamcriteria);
		}

		public Task<IList<MCode>> SearchCodeAsync(MUserSearchCriteria tmpparamcriteria)
		{
			return userService.SearchCodeAsync(tmpparamcriteria);
		}

		public IList<MUserShortInfo> SearchShortInfo(MUserSearchCriteria criteria)
		{
			return userService.SearchShortInfo(criteria);
		}

		public Task<IList<MUserShortInfo>> SearchShortInfoAsync(MUserSearchCriteria criteria)
		{
			return userService.SearchShortInfoAsync(criteria);
		}

		/// <summary>
		/// Returns full MUserInfo records but does not store them, so a later Load of one of these
		/// users still makes its own request the first time.
		/// </summary>
		public IList<MUserInfo> SearchInfo(MUserSearchCriteria tmpparamcriteria)
		{
			return userService.SearchInfo(tmpparamcriteria);
		}

		public Task<IList<MUserInfo>> SearchInfoAsync(MUserSearchCriteria tmpparamcriteria)
		{
			return userService.SearchInfoAsync(tmpparamcriteria);
		}

		public MBool Test(MCode tmpparamuser)
		{
			return userService.Test(tmpparamuser);
		}

		public Task<MBool> TestAsync(MCode tmpparamuser)
		{
			return userService.TestAsync(tmpparamuser);
		}

		public MUserInfo Load(MCode tmpparamuser)
		{
			// Cache-aside lookup, where a null from Get counts as a miss. For example, the first
			// Load of code "u1" in database "db1" calls the wrapped service and stores the result
			// under ("db1", "u1"). A second Load returns the stored object with no request, and it
			// does so until a changing method below removes that key.
			MUserInfo cachedInfo = cache.Get(Connection.CurrentDatabase, tmpparamuser);
			if (cachedInfo != null)
			{
				return cachedInfo;
			}

			// If the wrapped Load throws, Put is never reached and nothing is stored.
			cachedInfo = userService.Load(tmpparamuser);
			cache.Put(Connection.CurrentDatabase, tmpparamuser, cachedInfo);
			return cachedInfo;
		}

		public async Task<MUserInfo> LoadAsync(MCode tmpparamuser)
		{
			// userService.Connection is the same object the Connection property returns, so the
			// key matches the one Load would use.
			MUserInfo cachedInfo = cache.Get(userService.Connection.CurrentDatabase, tmpparamuser);
			if (cachedInfo != null)
			{
				return cachedInfo;
			}

			cachedInfo = await userService.LoadAsync(tmpparamuser);
			// The database for Put is read again after the await. If CurrentDatabase changed while
			// the load was running, the lookup and the store use different keys.
			cache.Put(Connection.CurrentDatabase, tmpparamuser, cachedInfo);
			return cachedInfo;
		}

		public MUserInfo LoadCurrentUser()
		{
			// When no current user name is set (null, empty or whitespace), this returns null
			// without any request. Otherwise it goes through Load, so the current user is also
			// served from the cache.
			if (string.IsNullOrWhiteSpace(Connection.CurrentUser))
			{
				return null;
			}

			return Load(new MCode(Connection.CurrentUser));
		}

		public async Task<MUserInfo> LoadCurrentUserAsync()
		{
			// Same rule as LoadCurrentUser, written with the test inverted.
			if (!string.IsNullOrWhiteSpace(Connection.CurrentUser))
			{
				return await LoadAsync(new MCode(Connection.CurrentUser));
			}

			return null;
		}

		public void Update(MCode tmpthisinstance, MUserUpdateData tmpparamdata)
		{
			userService.Update(tmpthisinstance, tmpparamdata);
			// Eviction runs only after the wrapped update returns. If that call throws, the cached
			// record stays as it was.
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}

		public async Task UpdateAsync(MCode tmpthisinstance, MUserUpdateData tmpparamdata)
		{
			await userService.UpdateAsync(tmpthisinstance, tmpparamdata);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}

		public void UpdateLicenseType(MCode tmpthisinstance, MString tmpparamdata)
		{
			userService.UpdateLicenseType(tmpthisinstance, tmpparamdata);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}

		public async Task UpdateLicenseTypeAsync(MCode tmpthisinstance, MString tmpparamdata)
		{
			await userService.UpdateLicenseTypeAsync(tmpthisinstance, tmpparamdata);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}

		public void ChangePassword(MCode tmpthisinstance, MPasswordChange tmpparampasswordChange)
		{
			userService.ChangePassword(tmpthisinstance, tmpparampasswordChange);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}

		public async Task ChangePasswordAsync(MCode tmpthisinstance, MPasswordChange tmpparampasswordChange)
		{
			await userService.ChangePasswordAsync(tmpthisinstance, tmpparampasswordChange);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}

		public void Desactivate(MCode tmpthisinstance)
		{
			userService.Desactivate(tmpthisinstance);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}

		public Task DesactivateAsync(MCode tmpthisinstance)
		{
			// Unlike the other async changers, this removes the entry before the wrapped call
			// starts and returns that call's task without awaiting it. The eviction therefore
			// happens even if the deactivation later fails.
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
			return userService.DesactivateAsync(tmpthisinstance);
		}

		public void Reactivate(MCode tmpthisinstance)
		{
			userService.Reactivate(tmpthisinstance);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}

		public async Task ReactivateAsync(MCode tmpthisinstance)
		{
			await userService.ReactivateAsync(tmpthisinstance);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}

		public void Delete(MCode tmpthisinstance)
		{
			userService.Delete(tmpthisinstance);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}

		public async Task DeleteAsync(MCode tmpthisinstance)
		{
			await userService.DeleteAsync(tmpthisinstance);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}
		
		/// <summary>
		/// Configuration is not tied to one user code, so it neither reads nor evicts cache
		/// entries.
		/// </summary>
		public MUsersConfiguration LoadConfiguration()
		{
			return userService.LoadConfiguration();
		}

		public Task<MUsersConfiguration> LoadConfigurationAsync()
		{
			return userService.LoadConfigurationAsync();
		}
		
		public void SaveConfiguration(MUsersConfiguration usersConfiguration)
		{
			userService.SaveConfiguration(usersConfiguration);
		}

		public Task SaveConfigurationAsync(MUsersConfiguration usersConfiguration)
		{
			return userService.SaveConfigurationAsync(usersConfiguration);
		}

		/// <summary>
		/// Drops the entry after the unlock so the next load shows the unlocked state.
		/// </summary>
		public void Unlock(MCode user)
		{
			userService.Unlock(user);
			// The entry is removed only once the wrapped unlock has returned without throwing.
			cache.Remove(Connection.CurrentDatabase, user);
		}

		public async Task UnlockAsync(MCode user)
		{
			await userService.UnlockAsync(user);
			cache.Remove(Connection.CurrentDatabase, user);
		}

		/// <summary>
		/// Passes through without eviction. The data carries no user code that this class could use
		/// as a key.
		/// </summary>
		public MIndexModelInfo UpdateIndexModelBasedOnContext(MUserContextUpdateIndexModelData data)
		{
			return userService.UpdateIndexModelBasedOnContext(data);
		}

		public Task<MIndexModelInfo> UpdateIndexModelBasedOnContextAsync(MUserContextUpdateIndexModelData data)
		{
			return userService.UpdateIndexModelBasedOnContextAsync(data);
		}

		/// <summary>
		/// An index card change counts as a change to the user, so its entry is evicted after the
		/// wrapped call.
		/// </summary>
		public void UpdateIndexCard(MCode tmpthisinstance, MIndexCard card)
		{
			userService.UpdateIndexCard(tmpthisinstance, card);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}

		public async Task UpdateIndexCardAsync(MCode tmpthisinstance, MIndexCard card)
		{
			await userService.UpdateIndexCardAsync(tmpthisinstance, card);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}

		public MCode CallSearchOnlabelScript()
		{
			return userService.CallSearchOnlabelScript();
		}

		public Task<MCode> CallSearchOnlabelScriptAsync()
		{
			return userService.CallSearchOnlabelScriptAsync();
		}

		/// <summary>
		/// Downloading a certificate only reads data, so the cached user record is left in place.
		/// </summary>
		public BinaryData DownloadSigningCertificate(MCode tmpthisinstance, MCode certificateCode)
		{
			return userService.DownloadSigningCertificate(tmpthisinstance, certificateCode);
		}

		public Task<BinaryData> DownloadSigningCertificateAsync(MCode tmpthisinstance, MCode certificateCode)
		{
			return userService.DownloadSigningCertificateAsync(tmpthisinstance, certificateCode);
		}

		public MUserSigningCertificateBaseInfo AddSigningCertificate(MCode tmpthisinstance, MUserSigningCertificateCreateData certificate)
		{
			// Adding a certificate changes the user, so the entry is evicted after the wrapped
			// call. The certificate info the wrapped service returns is passed back unchanged.
			MUserSigningCertificateBaseInfo sigingCertificate = userService.AddSigningCertificate(tmpthisinstance, certificate);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
			return sigingCertificate;
		}

		public async Task<MUserSigningCertificateBaseInfo> AddSigningCertificateAsync(MCode tmpthisinstance, MUserSigningCertificateCreateData certificate)
		{
			MUserSigningCertificateBaseInfo sigingCertificate = await userService.AddSigningCertificateAsync(tmpthisinstance, certificate);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
			return sigingCertificate;
		}

		public void DownloadSigningCertificateToFile(MCode tmpthisinstance, MCode certificateCode_, string destinationFile_)
		{
			userService.DownloadSigningCertificateToFile(tmpthisinstance, certificateCode_, destinationFile_);
		}

		public Task DownloadSigningCertificateToFileAsync(MCode tmpthisinstance, MCode certificateCode_, string destinationFile_)
		{
			return userService.DownloadSigningCertificateToFileAsync(tmpthisinstance, certificateCode_, destinationFile_);
		}

		public void RemoveSigningCertificate(MCode tmpthisinstance, MCode certificateCode)
		{
			// Removal of a certificate evicts the user for the same reason as adding one.
			userService.RemoveSigningCertificate(tmpthisinstance, certificateCode);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}

		public async Task RemoveSigningCertificateAsync(MCode tmpthisinstance, MCode certificateCode)
		{
			await userService.RemoveSigningCertificateAsync(tmpthisinstance, certificateCode);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}

		public void InvalidLicense(MCode tmpthisinstance)
		{
			// Marking a license invalid changes the user, so the stale record is dropped after the
			// call.
			userService.InvalidLicense(tmpthisinstance);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}

		public async Task InvalidLicenseAsync(MCode tmpthisinstance)
		{
			await userService.InvalidLicenseAsync(tmpthisinstance);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}

		public void UpdatePhoto(MCode tmpthisinstance, MUserPhotoInfo photo_)
		{
			// The photo is treated as part of the user, so updating it evicts the cached record.
			userService.UpdatePhoto(tmpthisinstance, photo_);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}

		public async Task UpdatePhotoAsync(MCode tmpthisinstance, MUserPhotoInfo photo_)
		{
			await userService.UpdatePhotoAsync(tmpthisinstance, photo_);
			cache.Remove(Connection.CurrentDatabase, tmpthisinstance);
		}

		public BinaryData LoadPhoto(MCode tmpthisinstance)
		{
			// Photo bytes are never held in this cache; every photo read goes to the wrapped
			// service.
			return userService.LoadPhoto(tmpthisinstance);
		}

		public Task<BinaryData> LoadPhotoAsync(MCode tmpthisinstance)
		{
			return userService.LoadPhotoAsync(tmpthisinstance);
		}

		public void LoadPhotoToFile(MCode tmpthisinstance, string destinationFile_)
		{
			userService.LoadPhotoToFile(tmpthisinstance, destinationFile_);
		}

		public Task LoadPhotoToFileAsync(MCode tmpthisinstance, string destinationFile_)
		{
			return userService.LoadPhotoToFileAsync(tmpthisinstance, destinationFile_);
		}
	}
}
