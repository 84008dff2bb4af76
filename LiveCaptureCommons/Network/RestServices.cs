using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using LiveCaptureCommons.Domain;
using Newtonsoft.Json;

namespace LiveCaptureCommons.Network
{
    public static class RestServices
    {
        #region Modifications made for .NET Standard 2.0
        private const string COOKIE_JSESSIONID_KEY = "JSESSIONID";
        private static string mCookieJSessionID;

        private const string COOKIE_XSRF_TOKEN_KEY = "XSRF-TOKEN";
        private static string mCookieXsrfToken;

        private static string mDefaultApiUrl;

        public static void SetDefaultApiUrl(string apiUrl)
        {
            mDefaultApiUrl = apiUrl;
        }

        public static void ResetTokens() {
            mCookieJSessionID = null;
            mCookieXsrfToken = null;
        }

        private static void ParseCookies(string cookieHeader) {
            //Servers may send several cookies in one header, so we need to parse
            //the JSESSIONID out from the full cookie header text.

            if (cookieHeader.Contains($"{COOKIE_JSESSIONID_KEY}="))
            {
                int start = cookieHeader.IndexOf($"{COOKIE_JSESSIONID_KEY}=");
                int end = cookieHeader.IndexOf(";", start);
                if (end < 0) end = cookieHeader.Length;
                int tokenLength = end - start;

                mCookieJSessionID = cookieHeader.Substring(start, tokenLength);
            }

            if (cookieHeader.Contains($"{COOKIE_XSRF_TOKEN_KEY}="))
            {
                int start = cookieHeader.IndexOf($"{COOKIE_XSRF_TOKEN_KEY}=");
                int end = cookieHeader.IndexOf(";", start);
                if (end < 0) end = cookieHeader.Length;
                int tokenLength = end - start;

                mCookieXsrfToken = cookieHeader.Substring(start, tokenLength);
            }
        }
        #endregion


        #region Authentication
        public static async Task<User> LoginToServerAsync(string username, string password, string apiUrl)
        {
            string response = await CommonAsync(apiUrl, "login", HttpMethods.POST,
                username: username, password: password);

            return JsonConvert.DeserializeObject<User>(response);
        }
        #endregion


        #region Methods to consume APIs

        private static async Task<string> CommonAsync(string apiUrl, string apiName, HttpMethods method,
            string postData = null, string username = null, string password = null,
            List<KeyValuePair<string, string>> customHeaders = null)
        {
            Uri uri = new Uri($"{apiUrl}api/{apiName}");
            return await Common(uri, method, postData, username, password, customHeaders: customHeaders);
        }

        public static async Task<T> CommonAsync<T>(string apiName, string username, string password, string apiUrl = null,
            List<KeyValuePair<string, string>> customHeaders = null)
        {
            Uri uri = new Uri($"{apiUrl}api/{apiName}");
            var content = await Common(uri, HttpMethods.GET, username: username, password: password, customHeaders: customHeaders);
            return await Task.Run(() => JsonConvert.DeserializeObject<T>(content));
        }

        public static async Task<List<T>> CommonListAsync<T>(string apiName) where T : DomainBase
        {
            Uri uri = new Uri($"{mDefaultApiUrl}api/{apiName}");
            var content = await Common(uri, HttpMethods.GET);
            List<T> list = null;
            await Task.Run(() =>
            {
                list = JsonConvert.DeserializeObject<List<T>>(content);
                foreach (var li in list)
                {
                    li.PostDeserialize();
                }
            });

            return list;
        }

        public static async Task<PagedList<T>> CommonPagedListAsync<T>(string apiName) where T : DomainBase
        {
            Uri uri = new Uri($"{mDefaultApiUrl}api/{apiName}");
            var content = await Common(uri, HttpMethods.GET);
            PagedList<T> list = null;
            await Task.Run(() => list = ReadPage<T>(content));

            return list;
        }

        public static async Task<PagedList<T>> CommonPagedListAsync<T>(string apiName, string apiUrl = null, string username = null, string password = null, object postData = null) where T : DomainBase
        {
            PagedList<T> list = null;
            await Task.Run(async () =>
            {
                Uri uri = new Uri($"{apiUrl}api/{apiName}");
                var content = await Common(uri, postData == null ? HttpMethods.GET : HttpMethods.POST, postData, username, password);
                list = ReadPage<T>(content);
            });

            return list;
        }

        // A page comes as RestBase's {"content":[...],"totalPages":..}: its items go into the list,
        // its numbers into the list's paging.
        private static PagedList<T> ReadPage<T>(string content) where T : DomainBase
        {
            var page = JsonConvert.DeserializeObject<RestBase<T>>(content);
            var list = new PagedList<T>();
            if (page.items != null) list.AddRange(page.items);
            list.SetPaging(page);
            return list;
        }

        public static async Task<T> CommonUpDownSync<T>(string apiName, object domainObject, string apiUrl = null, int timeout = 0)
        {
            return await CommonUpDownAsync<T>(apiName, HttpMethods.PUT, domainObject, apiUrl, timeout);
        }

        public static async Task<Stream> DownloadMeasurementStream(string apiName)
        {
            Uri uri = new Uri($"{mDefaultApiUrl}{apiName}");
            return await CommonStream(uri);
        }

        private static async Task<T> CommonUpDownAsync<T>(string apiName, HttpMethods httpMethod, object domainObject, string apiUrl = null, int timeout = 0)
        {
            Uri uri = new Uri($"{apiUrl}api/{apiName}");

            return await Task.Run(async () =>
            {
                string content = JsonConvert.SerializeObject(domainObject, Formatting.None, new JsonSerializerSettings()
                {
                    ObjectCreationHandling = ObjectCreationHandling.Replace
                });
#if DEBUG
                Console.WriteLine($"Uploading '{typeof(T).Name}', JSON Length: {content.Length}.");
#endif
                content = await Common(uri, httpMethod, content, contentType: "application/json", timeout: timeout);
                return await Task.Run(() => JsonConvert.DeserializeObject<T>(content));
            });
        }

        public static async Task<string> UploadMeasurementStream(string apiName, byte[] data, string username, string password, string json, string apiUrl, string contentDispositionNameForBytes = "data", string contentDispositionNameForMetadata = "metadata", int timeout = 0)
        {
            Uri uri = new Uri($"{apiUrl}api/{apiName}");
            return await Common(uri, HttpMethods.POST, data, username, password, "application/octet-stream", json: json,
                contentDispositionNameForBytes: contentDispositionNameForBytes, contentDispositionNameForMetadata: contentDispositionNameForMetadata, timeout: timeout);
        }

        public static async Task<bool> DeleteMeasurementStreamAsync(string measurementValueID, string username, string password, string apiUrl, string filename)
        {
            await CommonAsync(apiUrl, $"measurementFile/download/?id=" + measurementValueID, HttpMethods.GET, username: username, password: password);
            return true;
        }

        private enum HttpMethods
        {
            GET,
            POST,
            PUT
        }

        private static async Task<string> Common(Uri uri, HttpMethods method,
            object postData = null, string username = null, string password = null, string contentType = null, List<KeyValuePair<string, string>> customHeaders = null, string json = null, string contentDispositionNameForBytes = null, string contentDispositionNameForMetadata = null, int timeout = 0)
        {
            if (contentDispositionNameForBytes == null)
            {
                contentDispositionNameForBytes = "data";
            }
            if (contentDispositionNameForMetadata == null)
            {
                contentDispositionNameForMetadata = "metadata";
            }

            // GetResponse is getting hung up on 401s, which is derps
            using (var handler = new HttpClientHandler())
            {
                using (var httpClient = new HttpClient(handler))
                {
                    if (timeout > 0) httpClient.Timeout = TimeSpan.FromMilliseconds(timeout);
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes($"{username}:{password}")));

                    string postText = postData as string ?? (postData == null ? string.Empty : JsonConvert.SerializeObject(postData));

                    switch (method)
                    {
                        case HttpMethods.GET:

                            HttpResponseMessage getResponse = await httpClient.GetAsync(uri);
                            return await ReadAnswer(getResponse);
                        case HttpMethods.PUT:
                            var reqContent = new StringContent(postText, Encoding.UTF8, contentType);

                            var putResponse = await httpClient.PutAsync(uri, reqContent);

                            return await ReadAnswer(putResponse);
                        case HttpMethods.POST:

                            MultipartFormDataContent form = new MultipartFormDataContent();

                            if (postData is byte[] bytes)
                            {
                                foreach (var cookie in handler.CookieContainer.GetCookies(uri))
                                {
                                    ParseCookies(cookie.ToString());
                                }

                                if (!string.IsNullOrEmpty(mCookieJSessionID))
                                {
                                    httpClient.DefaultRequestHeaders.Add("Cookie", mCookieJSessionID);
                                }

                                if (!string.IsNullOrEmpty(mCookieXsrfToken))
                                {
                                    httpClient.DefaultRequestHeaders.Add("XSRF-TOKEN", mCookieXsrfToken);
                                }

                                if (json != null)
                                {
                                    form.Add(new StringContent(json, Encoding.UTF8), contentDispositionNameForMetadata);
                                }

                                form.Add(new ByteArrayContent(bytes), contentDispositionNameForBytes);
                            }
                            else
                            {
                                HttpContent content = new StringContent(postText, Encoding.UTF8, "application/json");
                                form.Add(content, contentDispositionNameForMetadata);
                            }

                            HttpResponseMessage rsp = await httpClient.PostAsync(uri, form);
                            return await ReadAnswer(rsp);

                    }
                }

            }

            return null;
        }

        // A failed status throws through HttpServices' check instead of handing on the error
        // body; the session and XSRF cookies an answer sets are kept for the byte uploads.
        private static async Task<string> ReadAnswer(HttpResponseMessage response)
        {
            HttpServices.EnsureSuccessStatusOrThrowException(response);
            if (response.Headers.TryGetValues("Set-Cookie", out var setCookies))
                foreach (var setCookie in setCookies) ParseCookies(setCookie);
            return await response.Content.ReadAsStringAsync();
        }

        public static async Task<byte[]> GetAsByte(string url)
        {
            using (var handler = new HttpClientHandler { })
            using (var httpClient = new HttpClient(handler))
            {
                using (HttpResponseMessage response = await httpClient.GetAsync(url))
                {
                    return await response.Content.ReadAsByteArrayAsync();
                }
            }
        }

        private static async Task<Stream> CommonStream(Uri uri, HttpMethods method = HttpMethods.GET,
            object postData = null, string username = null, string password = null, string contentType = null, List<KeyValuePair<string, string>> customHeaders = null, string json = null, string contentDispositionNameForBytes = null, string contentDispositionNameForMetadata = null, int timeout = 0)
        {
            Stream output = new MemoryStream();

            // GetResponse is getting hung up on 401s, which is derps
            using (var handler = new HttpClientHandler())
            {
                using (var httpClient = new HttpClient(handler))
                {
                    if (timeout > 0) httpClient.Timeout = TimeSpan.FromMilliseconds(timeout);
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes($"{username}:{password}")));

                    switch (method)
                    {
                        case HttpMethods.GET:
                            // Read whole before the client is disposed, so the caller can read it later.
                            await (await httpClient.GetStreamAsync(uri)).CopyToAsync(output);
                            output.Position = 0;
                            break;
                    }
                }

            }

            return output;
        }
        #endregion
    }
}
