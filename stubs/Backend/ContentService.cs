// Stand-in for the Sitecore content service (SSC item API and media) and its auth login/logout, which the
// app's own sign-in (LoginApi) uses too: customers in the "extranet" domain, content accounts in theirs.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
    public static class ContentService
    {
        public record LoginBody(string Domain, string Username, string Password);

        public static void Map(WebApplication app, Store store)
        {
            app.MapPost("/sitecore/api/ssc/auth/login", (LoginBody body, HttpResponse response) =>
            {
                var session = body == null ? null : store.Login(body.Domain, body.Username, body.Password);
                if (session == null)
                {
                    return Results.Unauthorized();
                }
                response.Cookies.Append(Store.SessionCookie, session.Token, new CookieOptions { HttpOnly = true, Path = "/" });
                return Results.Json(new { Token = session.Token });
            });

            app.MapPost("/sitecore/api/ssc/auth/logout", (HttpRequest request, HttpResponse response) =>
            {
                store.Logout(request);
                response.Cookies.Delete(Store.SessionCookie);
                return Results.Ok();
            });

            app.MapGet("/sitecore/api/ssc/item/{id}", (string id, string language, bool? includeStandardTemplateFields, HttpRequest request) =>
                Read(store, request, () => store.ItemById(id), item => ToSsc(item, language, includeStandardTemplateFields == true)));

            app.MapGet("/sitecore/api/ssc/item/{id}/children", (string id, string language, bool? includeStandardTemplateFields, HttpRequest request) =>
                Read(store, request, () => store.ItemById(id), item => item.Children.Select(c => ToSsc(c, language, includeStandardTemplateFields == true)).ToList()));

            // An editor's change to an item's fields (SSC item update), such as posting a maintenance notice;
            // content accounts only, customers may not edit.
            app.MapMethods("/sitecore/api/ssc/item/{id}", new[] { "PATCH" }, (string id, Dictionary<string, string> fields, HttpRequest request) =>
            {
                var session = store.SessionOf(request);
                if (session == null || session.Customer != null)
                {
                    return Results.Unauthorized();
                }
                var item = store.ItemById(id);
                if (item == null)
                {
                    return Results.NotFound();
                }
                foreach (var field in fields)
                {
                    item.Fields[field.Key] = field.Value;
                }
                item.Revision = System.Guid.NewGuid().ToString();
                return Results.NoContent();
            });

            app.MapGet("/sitecore/api/ssc/item", (string path, string language, bool? includeStandardTemplateFields, HttpRequest request) =>
                Read(store, request, () => store.ItemByPath(path), item => ToSsc(item, language, includeStandardTemplateFields == true)));

            // Media by ID ("~/media/{id}.ashx") or by path under the media library ("-/media/Mobile/name.png").
            foreach (var prefix in new[] { "/-/media/{**media}", "/~/media/{**media}", "/media/{**media}" })
            {
                app.MapGet(prefix, (string media) =>
                {
                    var withoutExtension = media.Contains('.') ? media.Substring(0, media.LastIndexOf('.')) : media;
                    var lastSegment = withoutExtension.Substring(withoutExtension.LastIndexOf('/') + 1);
                    var item = store.ItemById(lastSegment) ?? store.ItemByPath("/sitecore/media library/" + withoutExtension);
                    if (item?.Blob == null)
                    {
                        return Results.NotFound();
                    }
                    item.Fields.TryGetValue("MimeType", out var mimeType);
                    return Results.Bytes(item.Blob, mimeType ?? "application/octet-stream");
                });
            }
        }

        // Item reads need a signed-in session (the cookie the login answers with).
        private static IResult Read(Store store, HttpRequest request, System.Func<Item> find, System.Func<Item, object> answer)
        {
            if (store.SessionOf(request) == null)
            {
                return Results.Unauthorized();
            }
            var item = find();
            return item == null ? Results.NotFound() : Results.Json(answer(item));
        }

        // The SSC item object: item properties plus each field; "__" fields only when standard fields are asked for.
        private static Dictionary<string, object> ToSsc(Item item, string language, bool includeStandardFields)
        {
            // ItemLanguage only echoes the language asked for (or "en"), and the fields are the
            // same whatever the language, unlike Sitecore, which reads them from that language's
            // version of the item. ItemVersion is always 1 here, where Sitecore gives the number
            // of the version read. DisplayName is always the item name, where Sitecore gives the
            // display name field when it is set.
            var json = new Dictionary<string, object>
            {
                ["ItemID"] = item.Id,
                ["ItemName"] = item.Name,
                ["ItemPath"] = item.Path,
                ["ParentID"] = item.Parent?.Id ?? "",
                ["TemplateID"] = Store.NameGuid(item.Template ?? ""),
                ["TemplateName"] = item.Template,
                ["DisplayName"] = item.Name,
                ["HasChildren"] = item.Children.Count > 0,
                ["ItemLanguage"] = string.IsNullOrEmpty(language) ? "en" : language,
                ["ItemVersion"] = 1
            };
            foreach (var field in item.Fields)
            {
                json[field.Key] = field.Value;
            }
            if (includeStandardFields)
            {
                json["__Revision"] = item.Revision;
            }
            return json;
        }
    }
}
