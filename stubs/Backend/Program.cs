/*
 * Replacement for the app's REST backend, which can't be had here. It serves the api/... routes the
 * client calls: login and account with Basic auth against the users it holds, the lists (paged when
 * a page is asked for), PUT of an object into its list, and upload (in a login's session) and
 * download of measurement files.
 * It starts from the JSON file named by the "Data" setting (data.json beside it by default), keeps
 * what it is sent in memory and answers from that. Listens on loopback.
 */
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.WebUtilities;

public static class Backend
{
    public static void Main(string[] args) => Build(args).Run();

    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.WebHost.UseUrls(builder.Configuration["urls"] ?? "http://127.0.0.1:5080");
        var app = builder.Build();
        string dataFile = app.Configuration["Data"] ?? Path.Combine(AppContext.BaseDirectory, "data.json");
        var lists = JsonNode.Parse(File.ReadAllText(dataFile)).AsObject();
        var files = new Dictionary<string, byte[]>();
        var gate = new object();

        JsonObject Caller(HttpRequest request)
        {
            string header = request.Headers.Authorization.ToString();
            if (!header.StartsWith("Basic ")) return null;
            string[] pair = Encoding.ASCII.GetString(Convert.FromBase64String(header.Substring(6))).Split(':', 2);
            lock (gate)
                return lists["users"].AsArray().OfType<JsonObject>().FirstOrDefault(u =>
                    (string)u["username"] == pair[0] && (string)u["password"] == pair[1] && pair[1].Length > 0);
        }

        IResult Account(HttpRequest request)
        {
            var user = Caller(request);
            lock (gate)
                return user == null ? Results.Unauthorized() : Results.Text(user.ToJsonString(), "application/json");
        }

        // A login opens a session (the JSESSIONID cookie) that uploads have to send.
        var sessions = new HashSet<string>();
        app.MapPost("/api/login", (HttpContext context) =>
        {
            var answer = Account(context.Request);
            if (Caller(context.Request) != null)
                lock (gate)
                {
                    string session = Guid.NewGuid().ToString("N");
                    sessions.Add(session);
                    context.Response.Cookies.Append("JSESSIONID", session);
                }
            return answer;
        });
        app.MapGet("/api/account/user", Account);

        app.MapGet("/api/{name}", (string name, int? page, int? size) =>
        {
            lock (gate)
            {
                if (lists[name] is not JsonArray list) return Results.NotFound();
                if (page == null) return Results.Text(list.ToJsonString(), "application/json");
                int pageSize = size ?? 20, count = list.Count, pages = (count + pageSize - 1) / pageSize;
                var content = new JsonArray(list.Skip(page.Value * pageSize).Take(pageSize).Select(i => i.DeepClone()).ToArray());
                var paged = new JsonObject
                {
                    ["content"] = content, ["totalPages"] = pages, ["totalElements"] = count, ["size"] = pageSize,
                    ["number"] = page, ["numberOfElements"] = content.Count, ["first"] = page == 0, ["last"] = page >= pages - 1
                };
                return Results.Text(paged.ToJsonString(), "application/json");
            }
        });

        // The client PUTs to the plural of the type's name; a known id updates the fields sent (nulls
        // leave a field as it was), an unknown one adds the object.
        app.MapPut("/api/{name}", async (string name, HttpRequest request) =>
        {
            var sent = JsonNode.Parse(await new StreamReader(request.Body).ReadToEndAsync()).AsObject();
            lock (gate)
            {
                var list = lists[name] as JsonArray ?? (JsonArray)(lists[name] = new JsonArray());
                var kept = list.OfType<JsonObject>().FirstOrDefault(i => (string)i["id"] == (string)sent["id"] && sent["id"] != null);
                if (kept == null)
                {
                    sent["id"] ??= (list.Count + 1).ToString();
                    list.Add(kept = sent);
                }
                else
                    foreach (var field in sent.ToList().Where(f => f.Value != null))
                        kept[field.Key] = field.Value.DeepClone();
                return Results.Text(kept.ToJsonString(), "application/json");
            }
        });

        app.MapPost("/api/measurementFile/upload", async (HttpRequest request) =>
        {
            lock (gate)
                if (Caller(request) == null || !sessions.Contains(request.Cookies["JSESSIONID"] ?? "")) return Results.Unauthorized();
            // The client sends the file as a part with no file name, so the parts are read as they come.
            var boundary = Microsoft.Net.Http.Headers.MediaTypeHeaderValue.Parse(request.ContentType).Boundary.Value.Trim('"');
            var reader = new MultipartReader(boundary, request.Body);
            using var bytes = new MemoryStream();
            bool found = false;
            for (var part = await reader.ReadNextSectionAsync(); part != null; part = await reader.ReadNextSectionAsync())
                if (part.GetContentDispositionHeader()?.Name.Value?.Trim('"') == "data")
                {
                    await part.Body.CopyToAsync(bytes);
                    found = true;
                }
            if (!found) return Results.BadRequest();
            lock (gate)
            {
                string id = (files.Count + 1).ToString();
                files[id] = bytes.ToArray();
                return Results.Text(id);
            }
        });

        app.MapGet("/api/measurementFile/download", (string id) =>
        {
            lock (gate)
                return files.TryGetValue(id ?? "", out var bytes) ? Results.Bytes(bytes, "application/octet-stream") : Results.NotFound();
        });
        return app;
    }
}
