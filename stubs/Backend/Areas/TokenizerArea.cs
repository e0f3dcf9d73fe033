// Stand-in for the card tokenizer (the payment service's page that the app loads from its PaymetricTokenizerUrl, and the
// service behind it): a card number becomes a token, the same number always the same token. The store remembers each
// token, so the payment services take it for a card that isn't saved.
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend.Areas
{
    public static class TokenizerArea
    {
        // The page the app's web view loads: Tokenize(n) hands the number to the service and keeps the token,
        // TokenCallBack() gives it back.
        private const string Page = @"<!DOCTYPE html>
<html><body><script>
var token = null;
function Tokenize(n) {
  var request = new XMLHttpRequest();
  request.open('POST', 'tokenize', false);
  request.send(String(n));
  token = request.status == 200 ? request.responseText : null;
}
function TokenCallBack() { return token; }
</script></body></html>";

        public static void Map(WebApplication app, Store store)
        {
            app.MapGet("/paymetric/", () => Results.Content(Page, "text/html"));

            // The body is the card number.
            app.MapPost("/paymetric/tokenize", async (HttpRequest request) =>
            {
                var number = (await new StreamReader(request.Body).ReadToEndAsync()).Trim();
                if (number.Length < 13 || number.Length > 19 || !number.All(char.IsDigit) || !Luhn(number))
                {
                    return PaymentSide.Bad("The card number is not valid.");
                }
                lock (store)
                {
                    var token = store.CardTokens.FirstOrDefault(t => t.Value == number).Key;
                    if (token == null)
                    {
                        token = "-E803-" + number.Substring(number.Length - 4) + "-" + RandomNumberGenerator.GetString("ABCDEFGHJKLMNPQRSTUVWXYZ0123456789", 14);
                        store.CardTokens[token] = number;
                    }
                    return Results.Text(token);
                }
            });
        }

        // The card number's check digit.
        private static bool Luhn(string number) =>
            number.Reverse().Select((c, i) => (c - '0') * (i % 2 == 1 ? 2 : 1)).Sum(d => d > 9 ? d - 9 : d) % 10 == 0;
    }
}
