/*
 * Integration tests for the generated API client. The login test runs against the backend child
 * process. The other tests point a Configuration at a RecordingServer on a free loopback port,
 * then check the exact request line, headers and body sent, and how statuses and bodies become
 * results or ApiException. Each RecordingServer answers with the reply set last, and Requests
 * indexes count every request in that test, so adding or reordering calls shifts the expected
 * indexes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Models;
using RestSharp.Portable;
using Xunit;

namespace DRALEVIA.Tests
{
    public class ClientTests
    {
        public ClientTests()
        {
            BackendProcess.EnsureStarted();
            // xUnit builds a new instance per test, so this runs before each one. EnsureStarted
            // returns at once after the first start, and the shared default BasePath lets the
            // parameterless LoginApi reach the backend.
            Configuration.Default.BasePath = BackendProcess.Url;
        }

        [Fact]
        public async Task Login_gives_a_token_and_a_wrong_password_becomes_ApiException_401()
        {
            var api = new LoginApi();
            var entity = await api.LoginAsync(new LoginRequest("jsmith", "Energy#2024", "extranet"));
            Assert.False(string.IsNullOrEmpty(entity.Token));

            // A rejected password must surface as ApiException carrying 401 and the response body,
            // not as an empty token.
            var error = await Assert.ThrowsAsync<ApiException>(() => api.LoginAsync(new LoginRequest("jsmith", "wrong", "extranet")));
            Assert.Equal(401, error.ErrorCode);
            Assert.NotNull(error.ErrorContent);
        }

        [Fact]
        public async Task Api_calls_check_required_arguments_then_send_them_as_query_or_json_body()
        {
            using var server = new RecordingServer();
            var config = new Configuration { BasePath = server.Url };
            // The Authorization check below shows this default header is sent on every call made
            // with this config.
            config.AddDefaultHeader("Authorization", "Bearer abc");
            var billing = new BillingApi(config);

            // A null required argument fails with 400 before anything is sent, which the still
            // empty Requests list proves.
            var missing = await Assert.ThrowsAsync<ApiException>(() => billing.BillingGetBillHistoryAsync("0042", null));
            Assert.Equal(400, missing.ErrorCode);
            Assert.Empty(server.Requests);

            // NotInTheModel checks that unknown JSON members are ignored rather than failing
            // deserialization.
            server.Reply(200, "application/json", "{\"RewardPoints\":7,\"NotInTheModel\":1}");
            var history = await billing.BillingGetBillHistoryAsync("00 42&x", 3);
            Assert.Equal(7, history.RewardPoints);
            // Space and ampersand become %20 and %26, so the value cannot split into another query
            // parameter.
            Assert.Equal("GET /api/Billing/GetBillHistory?contractAccountNumber=00%2042%26x&numInvoices=3", server.Requests[0].Line);
            Assert.Equal("Bearer abc", server.Requests[0].Headers["Authorization"]);
            Assert.Equal("application/json", server.Requests[0].Headers["Accept"]);

            // Null arguments are left out of the query, the DateTime goes out without offset with
            // colons as %3A, and the enum is sent by member name.
            await new ConsumptionApi(config).ConsumptionGetSizzleSavingsBreakdownAsync("bp1", null, "esi", new DateTime(2024, 3, 5, 14, 7, 9), null, GetUsageInfoRequest.GranularityEnum.Hourly);
            Assert.Equal("GET /api/Consumption/GetSizzleSavingsBreakdown?partnerNumber=bp1&esiId=esi&startDate=2024-03-05T14%3A07%3A09&granularity=Hourly", server.Requests[1].Line);
            await new PlanApi(config).PlanGetRenewalPlanAsync("bp1", requestIsContractSpecific: true);
            // A bool is written lower case.
            Assert.Equal("GET /api/Plan/GetRenewalPlan?requestBusinessPartnerNumber=bp1&requestIsContractSpecific=true", server.Requests[2].Line);

            // This is the fourth recorded request, since the rejected 400 call sent nothing.
            await new PaymentMethodsApi(config).PaymentMethodsUpdateCardAsync(new UpdateCardProfileRequest { ProfileId = "p1", ExpirationDate = new DateTime(2026, 9, 30) });
            Assert.Equal("POST /api/PaymentMethods/UpdateCard", server.Requests[3].Line);
            Assert.StartsWith("application/json", server.Requests[3].Headers["Content-Type"]);
            Assert.Contains("\"ProfileId\":\"p1\"", server.Requests[3].Body);
            // Body dates keep their time part, unlike the date-only SwaggerDateConverter form.
            Assert.Contains("\"ExpirationDate\":\"2026-09-30T00:00:00\"", server.Requests[3].Body);
        }

        [Fact]
        public async Task Error_status_becomes_ApiException_and_Stream_or_byte_results_come_back_raw()
        {
            using var server = new RecordingServer();
            var billing = new BillingApi(new Configuration { BasePath = server.Url });

            server.Reply(404, "text/plain", "no such account");
            var error = await Assert.ThrowsAsync<ApiException>(() => billing.BillingGetBillingTypeAsync("1"));
            Assert.Equal(404, error.ErrorCode);
            // For a failure status, ErrorContent holds the raw body text and the message names the
            // operation.
            Assert.Equal("no such account", (string)error.ErrorContent);
            Assert.Contains("BillingGetBillingType", error.Message);

            server.Reply(200, "application/json", "not json");
            // A 200 whose body cannot be parsed still throws, reported as 500.
            Assert.Equal(500, (await Assert.ThrowsAsync<ApiException>(() => billing.BillingGetBillingTypeAsync("1"))).ErrorCode);

            var pdf = new byte[] { 0x25, 0x50, 0x44, 0x46, 0xFF, 0x00, 0x80 };
            // A binary content type checks that Stream results hand back the body bytes unchanged.
            server.Reply(200, "application/pdf", pdf);
            var stream = await billing.BillingGetCurrentBillAsync("1", "doc");
            var copy = new MemoryStream();
            await stream.CopyToAsync(copy);
            Assert.Equal(pdf, copy.ToArray());

            // The area value replaces {area} in the template and the leading ./ resolves against
            // BasePath.
            var bytes = await billing.Configuration.ApiClient.CallApiAsync<byte[]>(billing, "GetDocument", Method.GET, "./api/{area}/Document",
                new Dictionary<string, string> { { "area", "Bill ing" } }, null, null);
            // Index 3 follows the 404, unparsable and Stream calls; the last reply still applies,
            // so the bytes match again.
            Assert.Equal("GET /api/Bill%20ing/Document", server.Requests[3].Line);
            Assert.Equal(pdf, bytes.Data);
        }

        /// <summary>An HTTP server on loopback that records each request and answers with the last reply set.</summary>
        private sealed class RecordingServer : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            private (int Status, string Type, byte[] Body) reply = (200, "application/json", Encoding.UTF8.GetBytes("{}"));

            public RecordingServer()
            {
                // Binding port 0 lets the OS pick a free port, which is read and released for
                // HttpListener.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
                probe.Stop();
                listener.Prefixes.Add(Url);
                listener.Start();
                _ = Task.Run(Serve);
            }

            public string Url { get; }

            /// <summary>
            /// Each entry is added before the response closes, so after an API call returns its
            /// request is already listed.
            /// </summary>
            public List<(string Line, WebHeaderCollection Headers, string Body)> Requests { get; } = new List<(string, WebHeaderCollection, string)>();

            public void Reply(int status, string type, string body) => Reply(status, type, Encoding.UTF8.GetBytes(body));

            public void Reply(int status, string type, byte[] body) => reply = (status, type, body);

            private async Task Serve()
            {
                while (true)
                {
                    HttpListenerContext context;
                    // GetContextAsync fails once Dispose closes the listener, which is the loop's
                    // only exit.
                    try { context = await listener.GetContextAsync(); }
                    catch (Exception) { return; }
                    var request = context.Request;
                    var body = new StreamReader(request.InputStream).ReadToEnd();
                    // RawUrl keeps escape sequences as the client sent them, which the tests
                    // compare.
                    Requests.Add((request.HttpMethod + " " + request.RawUrl, (WebHeaderCollection)request.Headers, body));
                    // The reply is read per request, so Reply affects every later request until it
                    // is called again.
                    context.Response.StatusCode = reply.Status;
                    context.Response.ContentType = reply.Type;
                    await context.Response.OutputStream.WriteAsync(reply.Body, 0, reply.Body.Length);
                    context.Response.Close();
                }
            }

            public void Dispose() => listener.Close();
        }
    }
}
