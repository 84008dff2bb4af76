/*
 * Keeps the signed-in session as one shared instance whose settable properties raise change
 * notifications through Prism's SetProperty. Login clears any previous session, asks ApiService to
 * log in, and treats a non-empty string from the credentials call as failure. On success it stores
 * the user, caches the credentials and starts loading three profile caches in the background.
 * Every failure path resets the cached credentials and reaches the caller as a LoginException.
 * UpdateUserWorkingGroupId puts a new working group on a user and saves that user through the same
 * service.
 */
using System;
using LiveCaptureCommons.Domain;
using LiveCaptureCommons.Exceptions;
using Prism.Mvvm;
using RangeProfiles = LiveCaptureCommons.CacheManager.RangeCacheManager.Profile;
using MeasurementCategoryProfiles = LiveCaptureCommons.CacheManager.MeasurementCategoryCacheManager.Profile;
using MeasurementTypeProfiles = LiveCaptureCommons.CacheManager.MeasurementTypeCacheManager.Profile;
using LiveCaptureCommons.Services;

namespace LiveCaptureCommons.Helpers
{
    public class UserHelper : BindableBase
    {
        private static UserHelper _instance;

        private User currentUser;
        private User currentDoctor;
        private UserGroup currentWorkingGroup;
        private bool workingGroupSelectedOnLogin;

        /// <summary>
        /// Created on first read, and the same instance is returned afterwards; the private
        /// constructor leaves this as the only way to get one.
        /// </summary>
        public static UserHelper Instance { get => _instance != null ? _instance : (_instance = new UserHelper()); }

        public User CurrentUser { get => currentUser; set => SetProperty(ref currentUser, value); }
        /// <summary>
        /// Write-only, as are the next two; SetProperty stores the value and raises PropertyChanged
        /// only when it differs from the current one.
        /// </summary>
        public User CurrentDoctor { set => SetProperty(ref currentDoctor, value); }
        public UserGroup CurrentWorkingGroup { set => SetProperty(ref currentWorkingGroup, value); }
        public bool WorkingGroupSelectedOnLogin { set => SetProperty(ref workingGroupSelectedOnLogin, value); }

        private UserHelper() { }

        public async System.Threading.Tasks.Task<bool> Login(string username, string password)
        {
            try
            {
                // Clearing first means a failed attempt leaves CurrentUser null rather than the
                // previous user; with the default argument it also sets
                // WorkingGroupSelectedOnLogin to true.
                Logout();
                User user = await ApiService.Instance.Login(username, password);
                // A non-empty string here means failure: the thrown Exception is caught below and
                // rewrapped as a LoginException carrying the same text.
                string error = await ApiService.Instance.Credentials<User>();
                if (!string.IsNullOrEmpty(error))
                    throw new Exception(error);

                CurrentUser = user;
                
                SaveCredentials(username, password);

                // Not awaited, so Login returns true while the range, category and type profiles
                // may still be loading.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    RangeProfiles.LoadProfiles();
                    MeasurementCategoryProfiles.LoadProfiles();
                    MeasurementTypeProfiles.LoadProfiles();
                });

                return true;
            }
            catch (LoginException e)
            {
                // ResetCredentials runs on this path and on the one below, so a failed login never
                // ends with SaveCredentials as the last cache write.
                ResetCredentials();
                throw e;
            }
            catch (Exception e)
            {
                ResetCredentials();
                throw new LoginException(e.Message);
            }
        }

        public void SaveCredentials(string username, string password) => Cache.CacheManager.SaveUserCredentials(username, password, true);

        public void ResetCredentials() => Cache.CacheManager.SaveUserCredentials();

        public void Logout(bool clearWorkingGroup = true)
        {
            CurrentUser = null;
            if (clearWorkingGroup)
                CurrentWorkingGroup = null;
            
            // The flag takes the argument's value directly, so a plain Logout() sets it to true.
            WorkingGroupSelectedOnLogin = clearWorkingGroup;

            MeventService.Instance.DisconnectHub();
        }

        public async System.Threading.Tasks.Task<User> UpdateUserWorkingGroupId(UserGroup userGroup, User user = null)
        {
            // Defaults to CurrentUser; if both are null, the next line throws
            // NullReferenceException.
            User updatedUser = user == null ? CurrentUser : user;
            updatedUser.WorkingGroup = new UserGroup
            {
                Id = userGroup.Id,
                Name = userGroup.Name
            };
            string error = await ApiService.Instance.SaveObject(updatedUser);
            // The message is UnknownError when that is set, otherwise the fixed text; the returned
            // error string is not part of it.
            if (!string.IsNullOrEmpty(error))
                throw new Exception(ApiService.Instance.UnknownError ??
                    "Unable to update user's working group!");
            return updatedUser;
        }
    }
}
