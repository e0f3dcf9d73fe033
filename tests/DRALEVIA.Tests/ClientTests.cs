using System.Threading.Tasks;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using Xunit;

namespace DRALEVIA.Tests
{
    public class ClientTests : IClassFixture<BackendFixture>
    {
        private readonly BackendFixture backend;

        public ClientTests(BackendFixture backend)
        {
            this.backend = backend;
            Configuration.Default.BasePath = backend.Url;
        }

        [Fact]
        public async Task Login_gives_a_token_and_a_wrong_password_becomes_ApiException_401()
        {
            var api = new LoginApi();
            var entity = await api.LoginAsync(new LoginRequest("jsmith", "Energy#2024", "extranet"));
            Assert.False(string.IsNullOrEmpty(entity.Token));

            var error = await Assert.ThrowsAsync<ApiException>(() => api.LoginAsync(new LoginRequest("jsmith", "wrong", "extranet")));
            Assert.Equal(401, error.ErrorCode);
            Assert.NotNull(error.ErrorContent);
        }
    }
}
