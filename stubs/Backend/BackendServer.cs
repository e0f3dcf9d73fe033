// Stand-in for the servers the app calls: builds the web application on 127.0.0.1 over the seed data.
// A test starts it in-process: var app = BackendServer.Build(args, port); await app.StartAsync(); ... await app.StopAsync();
// (port 0 takes a free port; app.Urls then holds the address bound).
using System;
using System.IO;
using System.Net;
using Backend.Areas;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Backend
{
    public static class BackendServer
    {
        public static WebApplication Build(string[] args, int? port = null)
        {
            // Settings and seed are read beside the assembly, so an in-process start finds them too.
            var directory = Path.GetDirectoryName(typeof(BackendServer).Assembly.Location);
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = directory });
            var configuration = builder.Configuration;
            var listenPort = port ?? configuration.GetValue("Port", 5080);
            builder.WebHost.ConfigureKestrel(options => options.Listen(IPAddress.Loopback, listenPort));
            // Responses keep the property names as written (the client's model names).
            builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.PropertyNamingPolicy = null);

            var store = Store.Load(
                Path.Combine(directory, configuration.GetValue("SeedFile", "seed.json")),
                TimeSpan.FromMinutes(configuration.GetValue("TokenMinutes", 20.0)));
            store.MenuPath = configuration["MenuPath"];
            store.MaintenanceItemPath = configuration["MaintenanceItemPath"];
            builder.Services.AddSingleton(store);

            var app = builder.Build();
            ContentService.Map(app, store);
            SitecoreArea.Map(app, store);
            UserArea.Map(app, store);
            CustomerArea.Map(app, store);
            CustomerAccountArea.Map(app, store);
            ProfileAndSettingsArea.Map(app, store);
            ConsumptionPreferencesArea.Map(app, store);
            BillingArea.Map(app, store);
            PaymentArea.Map(app, store);
            PaymentMethodsArea.Map(app, store);
            RewardsArea.Map(app, store);
            PlanArea.Map(app, store);
            ConsumptionArea.Map(app, store);
            EnrollmentArea.Map(app, store);
            TokenizerArea.Map(app, store);
            ChaseArea.Map(app, store);
            return app;
        }
    }
}
