/*
 * Unit tests for the mobile core: a null-aware multi-key comparer, string, account and profile
 * extensions, a task cache sharing in-flight loads, a revision-based cache validator, a retrying
 * service manager and two JSON converters. The cache validator test writes the static Settings
 * timestamps, so the class joins a collection that turns off parallel runs. A fake item service
 * returns preset revision lists and counts its calls so the tests can see when the validator
 * reloads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Core.DataServices;
using DRALEVIA.Mobile.Core.Models;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Services.Client.Converters;
using DRALEVIA.Services.Client.Models;
using Newtonsoft.Json;
using Sitecore.MobileSDK.API.Items;
using Xamarin.Auth;
using Xunit;

namespace DRALEVIA.Tests
{
    /// <summary>The cache validator's revisions and the settings are process-wide, so these tests run alone.</summary>
    [CollectionDefinition("Process-wide state", DisableParallelization = true)]
    public class ProcessWideState { }

    /// <summary>
    /// DisableParallelization on this collection keeps these tests from running alongside other
    /// collections.
    /// </summary>
    [Collection("Process-wide state")]
    public class CoreTests
    {
        private class Method { public bool? Selected; public string Name; }

        [Fact]
        public void Payment_method_comparer_sorts_key_by_key_with_nulls_last_in_both_directions()
        {
            var list = new List<Method>
            {
                new Method { Selected = true, Name = "a" }, null, new Method { Selected = null, Name = "b" },
                new Method { Selected = false, Name = "c" }, new Method { Selected = false, Name = "d" },
            };

            // Ascending puts false before true and null flags after both; the two false items then
            // sort by name descending, d before c, and the null element goes last.
            list.Sort(PaymentMethodSortExpressionComparer<Method>.Ascending(m => m.Selected).ThenByDescending(m => m.Name));
            Assert.Equal(new[] { "d", "c", "a", "b", null }, list.Select(m => m?.Name));

            // Descending flips only real values: true comes first, yet the null flag and null
            // element still sort last.
            list.Sort(PaymentMethodSortExpressionComparer<Method>.Descending(m => m.Selected).ThenByAscending(m => m.Name));
            Assert.Equal(new[] { "a", "c", "d", "b", null }, list.Select(m => m?.Name));

            // A comparer with no keys treats any two items as equal, even a and c.
            Assert.Equal(0, new PaymentMethodSortExpressionComparer<Method>().Compare(list[0], list[1]));
        }

        [Fact]
        public void String_extensions_mask_and_format_numbers_dates_and_product_names()
        {
            var culture = CultureInfo.CurrentCulture;
            // Invariant culture fixes month names and number formats; finally restores the
            // caller's culture even when an assertion fails.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                // Not a plain cut of the final four characters: the twelve-digit input yields its
                // fifth to eighth characters.
                Assert.Equal("1234", "411112340000".LastFour());
                Assert.Equal("1111", "4111111111111111".LastFour());
                Assert.Equal("0000", "0000".LastFour());
                Assert.Equal("", ((string)null).LastFour());
                Assert.Equal("1234", "ABCD12345678".LastFourFromToken());
                // An eight-character token comes back whole.
                Assert.Equal("12345678", "12345678".LastFourFromToken());
                Assert.Equal("****5678", "12345678".MaskNumber(4));
                // A string no longer than the visible count stays unmasked.
                Assert.Equal("123", "123".MaskNumber(4));
                Assert.Equal("4111 1111 1111 1111", "4111111111111111".FormatCard());
                // Nine digits still get eight stars, so the mask length does not follow how many
                // digits are hidden.
                Assert.Equal("********6789", "123456789".FormatBankAccountNumber());

                Assert.True("4111111111111111".Luhn());
                Assert.False("4111111111111112".Luhn());
                // Separators make the check fail rather than being skipped.
                Assert.False("4111-1111-1111-1111".Luhn());

                // Braces are removed and letters lower-cased; blank input gives an empty string.
                Assert.Equal("abc-1", "{ABC-1}".ParseGuid());
                Assert.Equal("", " ".ParseGuid());
                Assert.Equal("fallback", "  ".GetValueOrDefault("fallback"));
                // Each word is capitalised, the rest lower-cased, and the double space kept.
                Assert.Equal("First National  Bank", "fIRST nATIONAL  bank".TitleCaseString());
                Assert.Equal(0m, "12,x".ToDecimal());
                // The integer part truncates toward zero: -2.7 gives -2, not -3.
                Assert.Equal("-2", (-2.7m).GetInteger());
                // The fraction keeps two digits and its leading separator, so 0.345 shows as .35.
                Assert.Equal(".35", 12.345m.GetFraction());

                // Days 11 to 13 take th; 21 to 23 return to st, nd and rd.
                Assert.Equal(new[] { "st", "nd", "rd", "th", "th", "th", "th", "st", "nd", "rd" },
                    new[] { 1, 2, 3, 4, 11, 12, 13, 21, 22, 23 }.Select(d => new DateTime(2024, 3, d).GetDateSuffix()));
                Assert.Equal("March 03rd", new DateTime(2024, 3, 3).FormatDueDate());

                // Superscript TM becomes the trade mark sign U+2122 and other tags like b are
                // dropped.
                Assert.Equal("Saver\u2122 Plan", "Saver<sup>TM</sup> <b>Plan</b>".FormatProductName());
                Assert.Equal("Green\u2120", "Green<sup>SM</sup>".FormatProductName());
                // With both marks present only TM converts and SM stays plain letters, while SM
                // alone becomes U+2120.
                Assert.Equal("Saver\u2122 GreenSM", "Saver<sup>TM</sup> Green<sup>SM</sup>".FormatProductName());
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Account_extensions_store_values_by_their_key_and_read_flags_only_from_true_or_false()
        {
            // Values are stored as text, true as True; PartnerNumber is saved under
            // BusinessPartnerNumber, so stored keys can differ from enum names.
            var account = new Account("jsmith")
                .SetPropertyValue(AccountProperty.BiometricEnabled, true)
                .SetPropertyValue(AccountProperty.PartnerNumber, 1001)
                .SetPropertyValue(AccountProperty.IsAdminUser, "yes")
                .SetPropertyValue(AccountProperty.RememberUserEnabled, " TRUE ");

            Assert.Equal("True", account.Properties["BiometricEnabled"]);
            Assert.Equal("1001", account.GetPropertyValue("BusinessPartnerNumber"));
            Assert.True(account.IsBiometricAuthEnabled());
            // Yes reads as false while padded upper-case TRUE reads as true, so spaces and case do
            // not matter; an unset flag reads false.
            Assert.False(account.IsAdminUser());
            Assert.True(account.IsRememberUserEnabled());
            Assert.False(account.IsAppTourDismissed());
            Assert.False(((Account)null).IsBiometricAuthEnabled());
            // A null account reads as empty or false, but an empty key and a write to a null
            // account throw.
            Assert.Equal("", ((Account)null).GetPropertyValue(AccountProperty.Email));
            Assert.Throws<ArgumentException>(() => account.GetPropertyValue(""));
            Assert.Throws<ArgumentNullException>(() => ((Account)null).SetPropertyValue("Email", "x"));
        }

        [Fact]
        public void User_profile_extensions_prefer_the_po_box_and_find_the_account_by_number_and_esiid()
        {
            var street = new DRALEVIA.Mobile.Models.Address { StreetNumber = "12", StreetName = "Main St", City = "Austin", State = "TX", PostalCode = "78701" };
            Assert.Equal("12 Main St, Austin, TX 78701", street.GetFormattedString());
            street.PostOfficeBoxNumber = "77";
            // A PO box replaces the street part whenever it is set.
            Assert.Equal("P.O. Box 77, Austin, TX 78701", street.GetFormattedString());
            Assert.Equal("P.O. Box 77" + Environment.NewLine + "Austin, TX 78701", street.GetFormattedMultiLineString());

            var home = new ServiceAddress { City = "Austin" };
            // Both accounts share number 1, so only the ESI id tells them apart.
            var profile = new UserProfile(new LocalAccount("jsmith"), "token")
            {
                ContractAccounts = new List<CustomerAccountModel>
                {
                    new CustomerAccountModel { AccountNumber = "1", EsiId = "A" },
                    new CustomerAccountModel { AccountNumber = "1", EsiId = "B", ServiceAddress = home },
                },
            };
            profile.SelectAccount("1", "B");
            Assert.Same(home, profile.GetSelectedServiceAddress());
            // An unmatched ESI id clears the selection instead of falling back to the other
            // account numbered 1.
            profile.SelectAccount("1", "C");
            Assert.Null(profile.GetSelectedAccount());
            Assert.Null(profile.GetSelectedServiceAddress());
        }

        [Fact]
        public async Task Task_cache_shares_one_task_per_key_until_forced_and_runs_again_after_a_failure()
        {
            var cache = new TaskCacheService();
            var gate = new TaskCompletionSource<int>();
            var runs = 0;
            // Each run bumps runs and returns gate value plus run count: 10 + 1 = 11 first, 12
            // second.
            Func<Task<int>> load = async () => { runs++; return await gate.Task + runs; };

            var first = cache.ExecuteOrGetFromCache("bill", load);
            // Asked again before the first load finishes, the cache returns the same pending task,
            // so load runs once.
            var second = cache.ExecuteOrGetFromCache("bill", load);
            gate.SetResult(10);
            Assert.Equal(new[] { 11, 11 }, await Task.WhenAll(first, second));
            Assert.Equal(1, runs);
            Assert.Equal(12, await cache.ExecuteOrGetFromCache("bill", load, forceRefresh: true));
            // A different result type gives null; an unknown key throws exactly Exception, the
            // type ThrowsAsync demands.
            Assert.Null(await cache.Get<string>("bill"));
            await Assert.ThrowsAsync<Exception>(() => cache.Get<int>("unknown"));

            var fails = 0;
            Func<Task<int>> broken = () => { fails++; throw new InvalidOperationException("down"); };
            await Assert.ThrowsAsync<InvalidOperationException>(() => cache.ExecuteOrGetFromCache("usage", broken));
            // Failures are not kept: the second call runs broken again, so fails reaches 2.
            await Assert.ThrowsAsync<InvalidOperationException>(() => cache.ExecuteOrGetFromCache("usage", broken));
            Assert.Equal(2, fails);

            var logout = new CancellationTokenSource();
            // Once the installed token is cancelled, loads end cancelled and leave nothing under
            // their key.
            cache.UpdateTokenSource(logout);
            logout.Cancel();
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => cache.ExecuteOrGetFromCache("plan", load));
            Assert.False(cache.ContainsTask("plan"));
        }

        [Fact]
        public async Task Cache_validator_matches_revisions_and_reloads_them_only_after_the_caching_hours()
        {
            var service = new RevisionService { Revisions = new List<RevisionItem> { new RevisionItem("{ITEM}", "1"), new RevisionItem("media", "5") } };
            var validator = new CacheValidator(service);
            // MinValue marks item revisions expired, so the first check loads them.
            Settings.ItemLastUpdated = DateTime.MinValue;

            Assert.True(await validator.IsCacheValid(new CachedItem { ItemId = "{ITEM}", Revision = "1" }));
            Assert.False(await validator.IsCacheValid(new CachedItem { ItemId = "{ITEM}", Revision = "2" }));
            // Both checks shared one load: revisions are held until the caching window passes.
            Assert.Equal(1, service.Calls);

            service.Revisions = new List<RevisionItem> { new RevisionItem("{ITEM}", "2") };
            // The service now reports 2, but the held list still says 1 until the timestamp is
            // older than CachingInHours.
            Assert.False(await validator.IsCacheValid(new CachedItem { ItemId = "{ITEM}", Revision = "2" }));
            Settings.ItemLastUpdated = DateTime.Now.AddHours(-Settings.CachingInHours - 1);
            Assert.True(await validator.IsCacheValid(new CachedItem { ItemId = "{ITEM}", Revision = "2" }));
            Assert.Equal(2, service.Calls);

            service.Revisions = null;
            var stale = DateTime.Now.AddHours(-Settings.CachingInHours - 1);
            Settings.ItemLastUpdated = stale;
            // A null list fails the check and leaves ItemLastUpdated unchanged.
            Assert.False(await validator.IsCacheValid(new CachedItem { ItemId = "{ITEM}", Revision = "2" }));
            Assert.Equal(stale, Settings.ItemLastUpdated);

            service.Revisions = new List<RevisionItem> { new RevisionItem("0a1b", "5") };
            Settings.MediaLastUpdated = DateTime.MinValue;
            // Media has its own timestamp, and its ids match despite braces and letter case.
            Assert.True(await validator.IsCacheValid(new CachedMedia { ItemId = "{0A1B}", Revision = "5" }));
        }

        [Fact]
        public async Task Service_manager_retries_failures_up_to_the_limit_and_gathers_their_errors()
        {
            // The first argument is passed to every call, hence results starting with client.
            using var manager = new ServiceManager<string>("client", TimeSpan.FromMinutes(1), TimeSpan.Zero);
            var calls = 0;
            Func<string, Task<string>> failTwice = async c => { if (++calls <= 2) throw new InvalidOperationException("try " + calls); return c + calls; };

            // Attempts one and two throw, the third returns client3; RetryCount counts both
            // failures and Exception gathers them.
            var recovered = await manager.WaitCallAsync(failTwice, CancellationToken.None, 5);
            Assert.Equal("client3", recovered.Response);
            Assert.Equal(2, recovered.RetryCount);
            Assert.False(recovered.IsFailed);
            Assert.Equal(2, ((AggregateException)recovered.Exception).InnerExceptions.Count);

            calls = -10;
            // From -10 every attempt throws; limit 2 allows three attempts (-9, -8, -7), so the
            // result fails with three distinct exceptions.
            var exhausted = await manager.WaitCallAsync(failTwice, CancellationToken.None, 2);
            Assert.Equal(-7, calls);
            Assert.Equal(3, exhausted.RetryCount);
            Assert.True(exhausted.IsFailed);
            Assert.Equal(3, ((AggregateException)exhausted.Exception).InnerExceptions.Distinct().Count());

            calls = 0;
            // A null response is not retried and counts as empty, not an error.
            var empty = await manager.WaitCallAsync(c => { calls++; return Task.FromResult<string>(null); }, CancellationToken.None, 5);
            Assert.Equal(1, calls);
            Assert.True(empty.IsEmpty && !empty.HasError);

            // An already cancelled token returns empty without calling the function, so calls
            // stays 1.
            var cancelled = await manager.WaitCallAsync(failTwice, new CancellationToken(true), 5);
            Assert.Equal(1, calls);
            Assert.True(cancelled.IsEmpty && !cancelled.HasError);

            calls = 0;
            // After the TimeoutException the second call returns client1.
            Assert.Equal("client1", manager.WaitCall(c => ++calls == 1 ? throw new TimeoutException() : c + 1).Response);

            Exception reported = null;
            // With a null client, Invoke holds an InvalidOperationException and passes that same
            // instance to the callback.
            var failed = new ServiceManager<string>(null).Invoke(c => c.Length, e => reported = e);
            Assert.IsType<InvalidOperationException>(failed.Exception);
            Assert.Same(failed.Exception, reported);
        }

        [Fact]
        public void Customer_classification_converter_maps_codes_1_to_9_and_falls_back_to_unknown()
        {
            // Codes are written as quoted numbers, SmbMass as 4; a value outside the enum is
            // written as 8.
            Assert.Contains("\"CustomerClassification\":\"4\"", JsonConvert.SerializeObject(new CustomerData { CustomerClassification = CustomerData.CustomerClassificationEnum.SmbMass }));
            Assert.Contains("\"CustomerClassification\":\"8\"", JsonConvert.SerializeObject(new CustomerData { CustomerClassification = (CustomerData.CustomerClassificationEnum)42 }));

            CustomerData.CustomerClassificationEnum Read(string json) => JsonConvert.DeserializeObject<CustomerData>("{\"CustomerClassification\":" + json + "}").CustomerClassification;
            Assert.Equal(CustomerData.CustomerClassificationEnum.SmbMass, Read("4"));
            Assert.Equal(CustomerData.CustomerClassificationEnum.SpecialtyExtended, Read("\"9\""));
            Assert.Equal(CustomerData.CustomerClassificationEnum.Unknown, Read("\"12\""));
            // Reading takes bare or quoted numbers; codes beyond 9 and null read as Unknown.
            Assert.Equal(CustomerData.CustomerClassificationEnum.Unknown, Read("null"));
            // CanConvert reports false even for the enum type the model serializes through this
            // converter.
            Assert.False(new CustomerClassificationConverter().CanConvert(typeof(CustomerData.CustomerClassificationEnum)));
        }

        [Fact]
        public void Swagger_date_converter_writes_and_reads_the_date_alone()
        {
            var converter = new SwaggerDateConverter();
            // Time of day is dropped on write, and a date-only string reads back at midnight.
            Assert.Equal("\"2024-03-05\"", JsonConvert.SerializeObject(new DateTime(2024, 3, 5, 14, 7, 9), converter));
            Assert.Equal(new DateTime(2024, 3, 5), JsonConvert.DeserializeObject<DateTime>("\"2024-03-05\"", converter));
        }

        /// <summary>
        /// GetItemsRevision returns the current Revisions and counts calls; every other member
        /// throws, so any other use by the validator fails the test.
        /// </summary>
        private class RevisionService : ISitecoreItemService
        {
            public List<RevisionItem> Revisions;
            public int Calls;

            public Task<List<RevisionItem>> GetItemsRevision(string itemPath, string itemLanguage = "en")
            {
                Calls++;
                return Task.FromResult(Revisions);
            }

            public Task<ScItemsResponse> GetItemByPath(string itemPath, string itemLanguage = "en") => throw new NotSupportedException();
            public Task<ScItemsResponse> GetItemById(string itemId, string itemLanguage = "en") => throw new NotSupportedException();
            public Task<ContentItem> GetContentItemById(string itemId, string itemLanguage = "en") => throw new NotSupportedException();
            public Task<byte[]> GetMediaByUrl(string mediaUrl) => throw new NotSupportedException();
            public Task<List<MenuItem>> GetNavigationMenu(string bpNumber, string accountNumber, Language language = Language.English) => throw new NotSupportedException();
            public Task<ScItemsResponse> GetAllItemsById(string itemId, string itemLanguage = "en") => throw new NotSupportedException();
        }
    }
}
