using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace DRALEVIA.Tests
{
    /// <summary>The backend stand-in, started in this process on a free loopback port.</summary>
    public sealed class BackendFixture : IAsyncLifetime
    {
        public WebApplication App { get; private set; }
        public string Url { get; private set; }

        public async Task InitializeAsync()
        {
            App = Backend.BackendServer.Build(Array.Empty<string>(), 0);
            await App.StartAsync();
            Url = App.Urls.First().TrimEnd('/') + "/";
        }

        public Task DisposeAsync() => App.StopAsync();
    }
}
