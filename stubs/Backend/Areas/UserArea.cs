// Stand-in for the DRALEVIA REST services, area User (IUserApi): the sign-in ticket check.
using System.Collections.Generic;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend.Areas
{
    public static class UserArea
    {
        public static void Map(WebApplication app, Store store)
        {
            var area = app.MapGroup("/api/User");

            // Success = expired: the bearer token is missing, unknown, signed out or past its lifetime.
            area.MapGet("/IsAuthorizationTicketExpired", (HttpRequest request) =>
                Results.Json(new { Success = store.SessionOf(request) == null, Messages = new List<string>() }));
        }
    }
}
