/*
 * Keeps one shared HttpClient for the process and checks server responses before callers use them.
 * The first read of Instance builds the handler and client into static fields that later calls
 * reuse. A response has its status checked first, which throws on failure. Only a response that
 * passes and carries Set-Cookie headers goes on to cookie parsing, which keeps its cookies in the
 * handler's container and copies the XSRF-TOKEN value into a default header sent with later
 * requests.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using LiveCaptureCommons.Domain;
using Newtonsoft.Json;

namespace LiveCaptureCommons.Network
{
    public class HttpServices
    {
        #region const

        /// <summary>
        /// Cookie names are matched with case-sensitive ordinal Equals, so a cookie named
        /// jsessionid would not match.
        /// </summary>
        private const string JSessionIdCookieKey = "JSESSIONID";
        private const string XsrfTokenCookieKey = "XSRF-TOKEN";

        #endregion

        #region private

        private static HttpServices instance;
        private static HttpClient httpClient;
        private static HttpClientHandler httpClientHandler;
        private static Uri uri;

        private static TimeSpan DefaultTimeOut;

        #endregion
        
        #region Singleton

        public static HttpServices Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Later reads return the stored instance instead of building a new client.
                return instance ?? (instance = new HttpServices());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private HttpServices()
        {
            // Redirects are not followed, so a 3xx response reaches the status check unchanged;
            // gzip bodies are decompressed, and with UseCookies false the handler does not send or
            // store cookies itself.
            httpClientHandler = new HttpClientHandler
            {
                AllowAutoRedirect = false,
                UseCookies = false,
                AutomaticDecompression = DecompressionMethods.GZip
            };


            httpClient = new HttpClient(httpClientHandler);
        }

        #endregion

        #region public Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetTokens()
        {
            // The handler's container can't be replaced once it has sent a request, so the cookies
            // kept for the last answer's address expire, and the X-XSRF-Token header goes too.
            if (uri != null)
                foreach (Cookie cookie in httpClientHandler.CookieContainer.GetCookies(uri))
                    cookie.Expired = true;
            httpClient.DefaultRequestHeaders.Remove("X-XSRF-Token");
        }
        
        #endregion
        
        #region private methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnsureSuccessStatusOrThrowException(HttpResponseMessage result)
        {
            // Success means 200 to 299, so a 404, or a 302 since redirects are not followed,
            // throws with that status.
            if (!result.IsSuccessStatusCode)
            {
                throw new HttpWebException
                {
                    HttpStatusCode = result.StatusCode
                };
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureSuccessStatusAndParseCookies(HttpResponseMessage result)
        {
            // Runs first, so a failing response throws before any cookie is read.
            EnsureSuccessStatusOrThrowException(result);
            if (result.Headers.TryGetValues("Set-Cookie", out _))
            {
                ParseResponseCookies(result);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ParseResponseCookies(HttpResponseMessage response)
        {
            // With UseCookies false the handler stores nothing itself, so the answer's Set-Cookie
            // headers are put in its container here, under the address that was asked.
            uri = response.RequestMessage.RequestUri;
            foreach (var setCookie in response.Headers.GetValues("Set-Cookie"))
                httpClientHandler.CookieContainer.SetCookies(uri, setCookie);
            foreach (Cookie cookie in httpClientHandler.CookieContainer.GetCookies(uri))
            {
                System.Diagnostics.Debug.WriteLine($@"Detected cookie: '{cookie.Name}'");
                switch (cookie)
                {
                    case Cookie _ when cookie.Name.Equals(JSessionIdCookieKey):
                        System.Diagnostics.Debug.WriteLine("Session cookie received");

                        break;
                    case Cookie _ when cookie.Name.Equals(XsrfTokenCookieKey):
                        // DefaultRequestHeaders.Add appends to an existing header, so the old
                        // token is removed first to send one current value.
                        if (httpClient.DefaultRequestHeaders.Contains("X-XSRF-Token"))
                        {
                            httpClient.DefaultRequestHeaders.Remove("X-XSRF-Token");
                        }

                        httpClient.DefaultRequestHeaders.Add("X-XSRF-Token", cookie.Value);
                        break;
                }
            }
        }

        #endregion
    }
}
