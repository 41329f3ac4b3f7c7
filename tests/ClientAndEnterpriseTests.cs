/*
 * Checks the client's URL, OEM, phone prefix, version, operation, message, notice and enterprise
 * managers against the back end that the shared fixture runs in-process. Most tests pass a
 * manager's async method a handler through the fixture. The fixture waits for the answer and
 * checks that the request arrived under the expected action; EchoEach also checks that the
 * returned item carries the sent Guid. List results are compared with values from
 * backend-data.json. One test stops the server to see failures reported as error items, and a
 * separate test switches the process time zone to check the header time stamps.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DrateRex;
using DrateRex.EnterpriseManager;
using DrateRex.ESManager;
using IxleTia;
using IxleTia.Enterprise;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Joining the BackEnd collection gives this class the same single fixture instance as the font
    /// tests, so stopping the server in one test cannot break a call made by another.
    /// </summary>
    [Collection("BackEnd")]
    public class ClientAndEnterpriseTests
    {
        private readonly BackEndFixture _backEnd;

        public ClientAndEnterpriseTests(BackEndFixture backEnd)
        {
            _backEnd = backEnd;
        }

        [Fact]
        public async Task CommonAndUserCentreUrlsAreListed()
        {
            var common = await _backEnd.Receive<UrlList>("CommonUrlList", h => UrlManager.GetCommonUrlListAsync(h.Invoke));
            Assert.Equal("Help", Assert.Single(common.List).Name);
            var userCentre = await _backEnd.Receive<UrlList>("UserCenterUrlList", h => UrlManager.GetUserCenterUrlListAsync(new UrlItem { UserGuid = "u3" }, h.Invoke));
            Assert.Equal("Profile", Assert.Single(userCentre.List).Name);
            // Bodies holds the raw request text for each action, so finding u3 there shows that
            // the UrlItem's UserGuid was sent, not only that the action was hit.
            Assert.Contains("u3", _backEnd.Server.Bodies["UserCenterUrlList"]);
        }

        [Fact]
        public async Task FailedUrlCallsComeBackAsErrorItems()
        {
            // With the server stopped, calls cannot connect, and the test expects the managers to
            // turn that into an item with Exception set rather than throwing.
            _backEnd.Server.Stop();
            try
            {
                // The Receive overload without an action is used because nothing can reach the
                // back end, so there is no request body to check.
                Assert.True((await BackEndFixture.Receive<UrlList>(h => UrlManager.GetCommonUrlListAsync(h.Invoke))).Exception);
                Assert.True(UrlManager.GetUserCenterUrlList(new UrlItem()).Exception);
            }
            finally
            {
                // Start builds a new BackEndServer from the data file, so later tests get a
                // running server with empty Bodies.
                _backEnd.Start();
            }
        }

        [Fact]
        public async Task OemUrlIsLogged()
        {
            var log = new OemUrlLogItem { Guid = "c1", Url = "http://localhost:5080/oem" };
            await _backEnd.EchoEach(log, ("AddOemUrlLogItem", h => new OemManager().AddOemUrlLogItemAsync(log, h.Invoke)));
        }

        [Fact]
        public async Task PhonePrefixesAreListed()
        {
            var prefixes = await _backEnd.Receive<PhoneNumberPrefixList>("GetPhoneNumberPrefixList", h => PhoneNumberPrefixManager.GetPhoneNumberPrefixListAsync(h.Invoke));
            // The prefix list is itself the collection, so Assert.Single works on it directly; 86
            // is the Id given in the test data.
            Assert.Equal(86, Assert.Single(prefixes).Id);
        }

        [Fact]
        public async Task ClientVersionsAreInsertedUpdatedAndRead()
        {
            var version = new ClientVersionItem { Guid = "c2" };
            // The three version calls run in this order, and each is checked for its own action
            // and for the echoed Guid c2.
            await _backEnd.EchoEach(version,
                ("InsertClientVersionItem", h => ClientVersionManager.InsertClientVersionItemAsync(version, h.Invoke)),
                ("UpdateClientVersionItem", h => ClientVersionManager.UpdateClientVersionItemAsync(version, h.Invoke)),
                ("GetLatestClientVersionItem", h => ClientVersionManager.GetLatestClientVersionItemAsync(version, h.Invoke)));
            var history = await _backEnd.Receive<ClientVersionList>("GetHistoryClientVersionList", h => new ClientVersionManager().GetHistoryClientVersionListAsync(version, h.Invoke));
            // The history list is expected in the order the test data gives it: Id 1, then 2.
            Assert.Equal(new[] { 1, 2 }, history.Select(i => i.Id));
        }

        [Fact]
        public async Task OperationIsLogged()
        {
            var opera = new ClientOperaItem { Guid = "c3" };
            await _backEnd.EchoEach(opera, ("AddClientOperaItem", h => ClientOperaManager.AddClientOperaItemAsync(opera, AccountTests.Param, h.Invoke)));
        }

        [Fact]
        public async Task MessagesAreFetchedAndRecorded()
        {
            // The message is fetched with a UserItem and is expected to come back carrying that
            // user's Guid, c4.
            var message = await _backEnd.Receive<MessageItem>("MessageItem", h => ClientMessageManager.MessageItemAsync(new UserItem { Guid = "c4" }, h.Invoke));
            Assert.Equal("c4", message.Guid);
            var record = new UserMessageRecordItem { Guid = "c5", MessageId = 4 };
            await _backEnd.EchoEach(record, ("AddUserMessageRecordItem", h => ClientMessageManager.AddUserMessageRecordItemAsync(record, h.Invoke)));
        }

        [Fact]
        public async Task StartupNoticeIsFetched()
        {
            var notice = await _backEnd.Receive<ClientStartupNoticeItem>("GetClientStartupNoticeItem", h => ClientStartupNoticeManager.GetClientStartupNoticeItemAsync(h.Invoke));
            Assert.Equal(31, notice.Id);
        }

        [Fact]
        public async Task EnterpriseUserSignsInWithSignedHeaders()
        {
            var user = new EsUserItem { Guid = "e1" };
            await _backEnd.EchoEach(user, ("EsUserLogin", h => EsAuthManager.EsUserLoginAsync(user, h.Invoke)));
        }

        [Fact]
        public async Task LicensedFontsAreRefused()
        {
            var fonts = await _backEnd.Receive<EsFontList>("EsAuthFontList", h => EsFontAuthManager.EsAuthFontListAsync(new EsFontList(), h.Invoke));
            // For this action the test data makes the back end answer with an error: the item has
            // Exception set, carries a message and has no List.
            Assert.True(fonts.Exception);
            Assert.False(string.IsNullOrEmpty(fonts.ExceptionMessage));
            Assert.Null(fonts.List);
        }

        [Fact]
        public async Task PurchasableFontsAreListedAndRequested()
        {
            var fonts = new EsFontList { Guid = "e2", List = new System.Collections.Generic.List<FontItem> { new FontItem { ProductName = "Buy" } } };
            var purchasable = await _backEnd.Receive<EsFontList>("EsPurchasableFontList", h => EsFontPurchaseManager.EsPurchasableFontListAsync(fonts, h.Invoke));
            Assert.Equal("Buy", Assert.Single(purchasable.List).ProductName);
            var request = new EsFontPurchaseRequestItem { Guid = "e3" };
            await _backEnd.EchoEach(request, ("AddEsFontPurchaseRequest", h => EsFontPurchaseManager.EsAddEsFontPurchaseRequestAsync(request, h.Invoke)));
        }

        [Fact]
        public async Task EnterpriseFontsAreSearched()
        {
            var found = await _backEnd.Receive<EsFontList>("EsSearchFontList", h => EsFontSearchManager.EsFontSearchListAsync(new EsFontSearchItem(), h.Invoke));
            Assert.Equal("Found", Assert.Single(found.List).ProductName);
        }

        [Fact]
        public async Task EnterpriseFontsAreActivatedAndDeactivated()
        {
            var activate = new EsFontActivateItem { Guid = "e4" };
            await _backEnd.EchoEach(activate,
                ("AddEsFontActivate", h => EsFontActivateManager.EsAddEsFontActivateAsync(activate, h.Invoke)),
                ("RemoveEsFontActivate", h => EsFontActivateManager.EsRemoveFontActivateAsync(activate, h.Invoke)));
        }

        [Fact]
        public async Task LicenceRangeIsListed()
        {
            var ranges = await _backEnd.Receive<EsFontAuthRangeList>("EsFontAuthRangeList", h => EsDictionaryManager.GetEsFontAuthRangeListAsync(new EsFontAuthRangeItem(), h.Invoke));
            Assert.Equal(51, Assert.Single(ranges.List).Id);
        }

        [Fact]
        public async Task EnterpriseMessagesAreListedAndLogged()
        {
            var messages = await _backEnd.Receive<EsMessageList>("EsMessageList", h => EMessageManager.EsMessageListAsync(new EsMessageItem(), h.Invoke));
            Assert.Equal(new[] { 61, 62 }, messages.List.Select(m => m.Id));
            var log = new EsMessageLogItem { Guid = "e5" };
            await _backEnd.EchoEach(log, ("AddEsMessageLog", h => EMessageManager.EsAddEsMessageLogAsync(log, h.Invoke)));
        }

        [Fact]
        public async Task LatestEnterpriseClientVersionIsFetched()
        {
            var version = await _backEnd.Receive<EsClientVersionItem>("LatestClientVersion", h => EsClientVersionManager.EsGetLatestClientVersionItemAsync(new EsClientVersionItem(), h.Invoke));
            Assert.Equal(71, version.Id);
        }
    }

    /// <summary>
    /// DisableParallelization keeps this collection from running beside any other. The TZ variable
    /// and the cleared time zone cache are process-wide and would shift local time for tests
    /// running at the same moment.
    /// </summary>
    [CollectionDefinition("Local time", DisableParallelization = true)]
    public class LocalTimeCollection
    {
    }

    [Collection("Local time")]
    public class TimeStampTests
    {
        /// <summary>
        /// Between them the two zones keep daylight saving time on every day of the year, which
        /// they did not on 1 January 1970.
        /// </summary>
        [Fact]
        public void SignedHeadersCarryMillisecondsSince1970InAnyTimeZone()
        {
            var timeZone = Environment.GetEnvironmentVariable("TZ");
            try
            {
                foreach (var zone in new[] { "Europe/Berlin", "Australia/Sydney" })
                {
                    Environment.SetEnvironmentVariable("TZ", zone);
                    // Clearing the cache makes TimeZoneInfo.Local be worked out again from the new
                    // TZ value; without it, the first zone read would serve for both.
                    TimeZoneInfo.ClearCachedData();
                    foreach (var config in new[] { "DrateRex.Config", "DrateRex.EnterpriseManager.EsConfig" })
                    {
                        // Each config type is reached by name through reflection on the managers'
                        // assembly; GetTimeStamp is invoked as a static, parameterless method
                        // whose result is cast to string.
                        var timeStamp = typeof(UrlManager).Assembly.GetType(config).GetMethod("GetTimeStamp").Invoke(null, null);
                        // Both bounds are read after the call, so the stamp must lie within the
                        // 60000 ms before now. A stamp off by even one hour of zone offset, which
                        // is 3600000 ms, would fall outside.
                        Assert.InRange(long.Parse((string)timeStamp), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - 60000, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
                    }
                }
            }
            finally
            {
                // Restoring the old value, including null, and clearing the cache again puts local
                // time back for whatever runs next.
                Environment.SetEnvironmentVariable("TZ", timeZone);
                TimeZoneInfo.ClearCachedData();
            }
        }
    }
}
