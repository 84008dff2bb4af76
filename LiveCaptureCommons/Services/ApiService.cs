/*
 * The signed-in session's gate to the backend, over the REST client in Network.RestServices. Login
 * keeps the credentials that later calls send; ApiUrl is the backend's base URL, set from the
 * app's settings.
 */
using System;
using System.Threading.Tasks;
using LiveCaptureCommons.Domain;
using LiveCaptureCommons.Exceptions;
using LiveCaptureCommons.Extensions;
using LiveCaptureCommons.Network;

namespace LiveCaptureCommons.Services
{
    public class ApiService
    {
        private static ApiService instance;
        private string apiUrl;
        private string username;
        private string password;

        public static ApiService Instance => instance ?? (instance = new ApiService());

        /// <summary>
        /// Base URL ending in '/', e.g. "http://127.0.0.1:5080/"; also the REST client's default.
        /// </summary>
        public string ApiUrl
        {
            get => apiUrl;
            set { apiUrl = value; RestServices.SetDefaultApiUrl(value); }
        }

        /// <summary>
        /// The message of the last failed call, or null.
        /// </summary>
        public string UnknownError { get; private set; }

        public async Task<User> Login(string username, string password)
        {
            this.username = username;
            this.password = password;
            try
            {
                return await RestServices.LoginToServerAsync(username, password, ApiUrl);
            }
            // A refused login gives no user; the credentials check that follows says why.
            catch (HttpWebException)
            {
                return null;
            }
        }

        /// <summary>
        /// Checks the kept credentials against the backend's account of T: empty when they are
        /// accepted, else the error text (a refused or empty answer gives emptyAnswer's).
        /// </summary>
        public async Task<string> Credentials<T>() => await Run(() =>
            RestServices.CommonAsync<T>($"account/{typeof(T).Name.ToLowerInvariant()}", username, password, ApiUrl),
            LoginException.Code.WrongCredentials.Description());

        /// <summary>
        /// PUTs the object to api/{type name}s: empty on success, else the error text.
        /// </summary>
        public async Task<string> SaveObject<T>(T domainObject) where T : DomainBase => await Run(() =>
            RestServices.CommonUpDownSync<T>($"{typeof(T).Name.ToLowerInvariant()}s", domainObject, ApiUrl));

        private async Task<string> Run<T>(Func<Task<T>> call, string emptyAnswer = "No answer from the server")
        {
            try
            {
                if (await call() == null)
                    throw new Exception(emptyAnswer);
                UnknownError = null;
                return string.Empty;
            }
            catch (Exception e)
            {
                UnknownError = e is HttpWebException ? emptyAnswer : e.Message;
                return UnknownError;
            }
        }
    }
}
