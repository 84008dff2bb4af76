/*
 * Starts a fresh backend replacement on a free loopback port before each test and points the
 * shared ApiService at it. The app's own client calls then exercise login and the caches it fills,
 * a paged list, and a file upload and download. xUnit calls InitializeAsync before and
 * DisposeAsync after every test, so each test talks to its own server.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LiveCaptureCommons.CacheManager;
using LiveCaptureCommons.Domain;
using LiveCaptureCommons.Exceptions;
using LiveCaptureCommons.Helpers;
using LiveCaptureCommons.Network;
using LiveCaptureCommons.Services;
using Microsoft.AspNetCore.Builder;
using Xunit;

// Runs the app's user and file calls against the backend replacement on loopback.
public class BackendTests : IAsyncLifetime
{
    Microsoft.AspNetCore.Builder.WebApplication server;
    string url;

    public async Task InitializeAsync()
    {
        // Port 0 lets the system choose a free port. server.Urls then holds the address actually
        // bound, and "/" is added so relative paths can follow.
        server = Backend.Build(new[] { "--urls", "http://127.0.0.1:0" });
        await server.StartAsync();
        url = server.Urls.First() + "/";
        // Set on the shared instance, so calls given no url, such as CommonPagedListAsync and
        // DownloadMeasurementStream, go to this server too.
        ApiService.Instance.ApiUrl = url;
    }

    public async Task DisposeAsync() => await server.StopAsync();

    [Fact]
    public async Task LoginFillsTheCachesAndAWrongPasswordFails()
    {
        // A wrong password must raise LoginException with this message and leave no current user.
        var refused = await Assert.ThrowsAsync<LoginException>(() => UserHelper.Instance.Login("demo", "wrong"));
        Assert.Equal("Wrong credentials or this user does not exist", refused.Message);
        Assert.Null(UserHelper.Instance.CurrentUser);
        // A refused answer is an error, not an empty result.
        await Assert.ThrowsAsync<HttpWebException>(() => RestServices.CommonAsync<User>("account/user", "demo", "wrong", url));

        Assert.True(await UserHelper.Instance.Login("demo", "demo"));
        Assert.Equal("Demo", UserHelper.Instance.CurrentUser.FirstName);
        // The caches may fill after Login returns, so this polls up to 100 times at 50 ms, five
        // seconds in all, before reading them.
        for (int i = 0; i < 100 && MeasurementTypeCacheManager.Profile.Items.Count == 0; i++) await Task.Delay(50);
        Assert.Equal("systole", MeasurementTypeCacheManager.Profile.Items[0].Code);
        Assert.Equal(new[] { "Blood pressure", "User information" }, MeasurementCategoryCacheManager.Profile.Items.Select(c => c.TranslatedName));

        // The new working group must be saved on the server; it is read back there directly.
        await UserHelper.Instance.UpdateUserWorkingGroupId(new UserGroup { Id = "2", Name = "Ward B" });
        var saved = await RestServices.CommonAsync<User>("account/user", "demo", "demo", url);
        Assert.Equal("2", saved.WorkingGroup.Id);
    }

    [Fact]
    public async Task APagedListReadsItsPageAndPaging()
    {
        // Adds user2 to user6, five users, which with demo makes six. In pages of 2 that is 3
        // pages; page 1 is the second, since numbering starts at 0, and holds user3 and user4.
        for (int i = 2; i <= 6; i++)
            await RestServices.CommonUpDownSync<User>("users", new User { Username = "user" + i }, url);
        var page = await RestServices.CommonPagedListAsync<User>("users?page=1&size=2");
        Assert.Equal(new[] { "user3", "user4" }, page.Select(u => u.Username));
        Assert.Equal(new[] { 3, 6, 2, 1 }, new[] { page.TotalPages, page.TotalElements, page.Size, page.Number });
        Assert.False(page.First);
    }

    [Fact]
    public async Task AnUploadedFileDownloadsByteForByte()
    {
        // The upload sends the session the login opened, within a 30 s timeout.
        await RestServices.LoginToServerAsync("demo", "demo", url);
        // 3000 bytes of i × 7 cut to a byte, so values wrap: i = 37 gives 259, stored as 3.
        var bytes = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray();
        // Returns the id the download asks for.
        string id = await RestServices.UploadMeasurementStream("measurementFile/upload", bytes, "demo", "demo", "{\"name\":\"ecg\"}", url, timeout: 30000);
        using var stream = await RestServices.DownloadMeasurementStream("api/measurementFile/download?id=" + id);
        var back = new MemoryStream();
        await stream.CopyToAsync(back);
        Assert.Equal(bytes, back.ToArray());
    }
}
