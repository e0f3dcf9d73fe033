// Stand-in for the DRALEVIA REST services, area Sitecore (ISitecoreApi): the content the app caches, the menu,
// the maintenance notice, the taxonomy lists (security questions among them), whether a user name is taken, the
// outage numbers and the energy-saving tips.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend.Areas
{
    public static class SitecoreArea
    {
        public static void Map(WebApplication app, Store store)
        {
            var area = app.MapGroup("/api/Sitecore");

            // Every content item (not the media library), as the app's ContentItem.
            area.MapGet("/RefreshContent", (string language) =>
                Results.Json(store.Roots.Where(r => !r.Path.StartsWith("/sitecore/media library")).SelectMany(Store.SelfAndDescendants).Select(ToContentItem).ToList()));

            area.MapGet("/GetContentById", (string itemId, string language) =>
            {
                var item = store.ItemById(itemId);
                return item == null ? Results.NotFound() : Results.Json(ToContentItem(item));
            });

            // The item (by ID or path) and everything under it, with their revisions.
            area.MapGet("/GetRevisionItems", (string itemPath, string language) =>
            {
                var item = store.FindItem(itemPath);
                return item == null
                    ? Results.NotFound()
                    : Results.Json(Store.SelfAndDescendants(item).Select(i => new { ItemId = i.Id, Revision = i.Revision }).ToList());
            });

            area.MapGet("/GetMenuItems", (string businessPartnerNumber, string accountNumber, string language, string channel, HttpRequest request) =>
            {
                if (store.SessionOf(request) == null)
                {
                    return Results.Unauthorized();
                }
                var customer = store.CustomerByBp(businessPartnerNumber);
                var menu = store.ItemByPath(store.MenuPath);
                if (customer == null || customer.Accounts.All(a => a.Ca != accountNumber) || menu == null)
                {
                    return Results.NotFound();
                }
                // Staff entries only for the admin build of the app (the IsAdminClient header).
                var adminClient = request.Headers["IsAdminClient"] == "true";
                return Results.Json(menu.Children.Where(i => adminClient || !i.Fields.ContainsKey("AdminOnly")).Select(ToMenuItem).ToList());
            });

            // The notice is the maintenance content item's fields.
            area.MapGet("/CheckForMaintenanceModeAndRedirect", () =>
            {
                var fields = store.ItemByPath(store.MaintenanceItemPath)?.Fields ?? new Dictionary<string, string>();
                fields.TryGetValue("MaintenanceType", out var type);
                fields.TryGetValue("ReleaseDate", out var releaseDate);
                return Results.Json(new
                {
                    IsMaintenancePosted = fields.TryGetValue("MaintenancePosted", out var posted) && posted == "1",
                    MaintenanceType = string.IsNullOrEmpty(type) ? "none" : type,
                    ReleaseMaintenanceDate = string.IsNullOrEmpty(releaseDate) ? null : releaseDate
                });
            });

            area.MapGet("/GetTaxonomyItemsByNode", (string node) =>
                Results.Json(node != null && store.Seed.Taxonomy.TryGetValue(node, out var names) ? names : new List<string>()));

            // Success when an online account has the user name (registration: the name is taken).
            area.MapGet("/FindUserByName", (string userName) =>
                string.IsNullOrWhiteSpace(userName) ? CustomerArea.Fail(400, "The user name is missing.")
                : PaymentSide.Status(store.CustomerByUsername(userName.Trim()) != null));

            area.MapGet("/GetSecurityQuestions", () =>
                Results.Json(store.Seed.Taxonomy.TryGetValue("Security Questions", out var questions) ? questions : new List<string>()));

            area.MapGet("/GetReportOutages", () => Results.Json(store.Seed.Outages));

            area.MapGet("/GetBrightIdeas", () => Results.Json(store.Seed.BrightIdeas));
        }

        // The app's ContentItem: the item's fields, "__Revision" among them.
        private static object ToContentItem(Item item)
        {
            var fields = new Dictionary<string, string>(item.Fields) { ["__Revision"] = item.Revision };
            return new { Id = item.Id, Fields = fields };
        }

        private static object ToMenuItem(Item item)
        {
            item.Fields.TryGetValue("Text", out var text);
            item.Fields.TryGetValue("NavigationPath", out var navigationPath);
            return new
            {
                ItemId = item.Id,
                Text = text ?? item.Name,
                NavigationPath = navigationPath,
                Parent = item.Parent?.Id,
                HasChildren = item.Children.Count > 0,
                SubMenu = item.Children.Select(ToMenuItem).ToList(),
                NotificationMessage = (string)null,
                NotificationType = (string)null,
                ShowMessage = false
            };
        }
    }
}
