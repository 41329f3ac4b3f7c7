/*
 * Checks the font managers against the back end that the shared fixture runs. Each async call is
 * expected to reach its action and, through EchoEach, hand back an item with the sent Guid, while
 * list calls are compared with the fonts, sets and tags in backend-data.json. Some managers also
 * have synchronous methods, which are checked by their returned item and, for uploads, by the
 * recorded request body. The last test stops the server to see how each kind of call reports
 * failure, either as an empty list or as an item with Exception set, and then restarts the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DrateRex;
using IxleTia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The BackEnd collection shares the fixture with the other client tests and keeps their tests
    /// from overlapping, which matters because one test here stops the server.
    /// </summary>
    [Collection("BackEnd")]
    public class FontTests
    {
        private readonly BackEndFixture _backEnd;

        public FontTests(BackEndFixture backEnd)
        {
            _backEnd = backEnd;
        }

        [Fact]
        public async Task FavouritesCallTheirActions()
        {
            var item = new UserFontFavoriteMapItem { Guid = "f1", UserGuid = "u1" };
            // The synchronous Get returns the answer directly; the back end is expected to send
            // back the item it was sent, so UserGuid u1 comes round.
            Assert.Equal("u1", FontFavoriteManager.GetUserFontFavoriteMapItem(item).UserGuid);
            // Each favourite action is called in turn with the same item and must echo Guid f1
            // without an error.
            await _backEnd.EchoEach(item,
                ("GetUserFontFavoriteMapItem", h => FontFavoriteManager.GetUserFontFavoriteMapItemAsync(item, h.Invoke)),
                ("SetUserFontFavoriteMapItem", h => FontFavoriteManager.SetUserFontFavoriteMapItemAsync(item, h.Invoke)),
                ("AddUserFontFavoriteMapItem", h => FontFavoriteManager.AddUserFontFavoriteMapItemAsync(item, h.Invoke)),
                ("RemoveUserFontFavoriteMapItem", h => FontFavoriteManager.RemoveUserFontFavoriteMapItemAsync(item, h.Invoke)),
                ("SetUserFontFavoriteUserOrdinal", h => FontFavoriteManager.SetUserFontFavoriteUserOrdinalAsync(item, h.Invoke)));
        }

        [Fact]
        public async Task GroupsCallTheirActions()
        {
            var item = new UserFontGroupMapItem { Guid = "f2" };
            await _backEnd.EchoEach(item,
                ("GetUserFontGroupMapItem", h => FontGroupManager.GetUserFontGroupMapItemAsync(item, h.Invoke)),
                ("SetUserFontGroupMapItem", h => FontGroupManager.SetUserFontGroupMapItemAsync(item, h.Invoke)),
                ("AddUserFontGroupMapItem", h => FontGroupManager.AddUserFontGroupMapItemAsync(item, h.Invoke)),
                ("RemoveUserFontGroupMapItem", h => FontGroupManager.RemoveUserFontGroupMapItemAsync(item, h.Invoke)),
                ("RenameUserFontGroupMapItem", h => FontGroupManager.RenameUserFontGroupMapItemAsync(item, h.Invoke)),
                ("AddUserFontGroupFontList", h => FontGroupManager.AddUserFontGroupFontListAsync(item, h.Invoke)),
                ("RemoveUserFontGroupFontList", h => FontGroupManager.RemoveUserFontGroupFontListAsync(item, h.Invoke)));
        }

        [Fact]
        public async Task ActivationRecordsAreReadSetAddedAndRemoved()
        {
            var map = new UserFontActivateMapItem { Guid = "f3" };
            await _backEnd.EchoEach(map,
                ("GetUserFontActivateMapItem", h => FontActivateManager.GetUserFontActivateMapItemAsync(map, h.Invoke)),
                ("SetUserFontActivateMapItem", h => FontActivateManager.SetUserFontActivateMapItemAsync(map, h.Invoke)));
            // Add and remove take a FontListEx rather than a map item, yet still go to the
            // AddUserFontActivateMapItem and RemoveUserFontActivateMapItem actions.
            var fonts = new FontListEx { Guid = "f4", List = new List<FontItem> { new FontItem { Id = 8 } } };
            await _backEnd.EchoEach(fonts,
                ("AddUserFontActivateMapItem", h => FontActivateManager.AddUserFontActivateAsync(fonts, AccountTests.Param, h.Invoke)),
                ("RemoveUserFontActivateMapItem", h => FontActivateManager.RemoveUserFontActivateAsync(fonts, AccountTests.Param, h.Invoke)));
        }

        [Fact]
        public async Task PreviewImagesCallTheirActions()
        {
            var item = new FontImageItem { Guid = "f5", PreviewText = "Aa" };
            await _backEnd.EchoEach(item,
                ("GetFontImageItem", h => FontImageManager.GetFontImageItemAsync(item, h.Invoke)),
                ("GetPrivateFontImageItem", h => FontImageManager.GetPrivateFontImageItemAsync(item, h.Invoke)));
        }

        [Fact]
        public async Task CollectionsAreListed()
        {
            var list = await _backEnd.Receive<FontCollectionList>("GetFontCollectionList", h => FontCollectionManager.GetFontCollectionListAsync(new FontCollectionItem(), h.Invoke));
            // The collection list is the enumerable itself; 11 and 12 come from the test data in
            // that order.
            Assert.Equal(new[] { 11, 12 }, list.Select(i => i.Id));
        }

        [Fact]
        public async Task ProductsAreListedCommittedAndUpdated()
        {
            var sets = await _backEnd.Receive<FontSetList>("GetFontSetList", h => FontProductManager.GetFontSetListAsync(h.Invoke));
            Assert.Equal("Set", Assert.Single(sets).Name);
            // GetFontItemById is used so that font 5 is found wherever it sits in the returned
            // tree.
            var tree = await _backEnd.Receive<FontList>("GetZalveraFontProductTree", h => FontProductManager.GetZalveraFontProductTreeAsync(h.Invoke));
            Assert.Equal("Tree", tree.GetFontItemById(5).ProductName);
            // The first set from the earlier call is sent back to list its products; 9 is the
            // ProductSetId in the test data.
            var bySet = await _backEnd.Receive<FontList>("GetFontProductListBySet", h => FontProductManager.GetFontProductListBySetAsync(sets[0], h.Invoke));
            Assert.Equal(9, Assert.Single(bySet).ProductSetId);

            var font = new FontItem { Guid = "f6", ProductName = "New" };
            // CommitFontItem is synchronous and hands back the committed font.
            Assert.Equal("New", FontProductManager.CommitFontItem(font).ProductName);
            await _backEnd.EchoEach(font,
                ("UpdateFontItem", h => FontProductManager.UpdateFontItemAsync(font, h.Invoke)),
                ("SetFontProductStatus", h => FontProductManager.SetFontProductStatusAsync(font, h.Invoke)));
        }

        [Fact]
        public async Task UploadsSendTheMetadataAndTheFileBytes()
        {
            var upload = new FontUploadItem { Guid = "f7", ProductName = "Mine", FileBuffer = new byte[] { 1, 2, 250 } };
            Assert.Equal("Mine", FontManager.UploadPrivateFont(upload).ProductName);
            // The file bytes are expected in the recorded request body as Base64 text, and each
            // upload action has its own entry in Bodies.
            Assert.Contains(Convert.ToBase64String(upload.FileBuffer), _backEnd.Server.Bodies["UploadPrivateFont"]);
            Assert.Equal("Mine", FontManager.UploadPersonalFont(upload).ProductName);
            Assert.Contains(Convert.ToBase64String(upload.FileBuffer), _backEnd.Server.Bodies["UploadPersonalFont"]);
            await _backEnd.EchoEach(upload, ("UploadPrivateFont", h => new FontManager().UploadPrivateFontAsync(upload, h.Invoke)));

            // The synchronous uploads throw ArgumentNullException on null, unlike
            // GetShareQrCodeAsync, which answers a null item with an error item.
            Assert.Throws<ArgumentNullException>(() => FontManager.UploadPrivateFont(null));
            Assert.Throws<ArgumentNullException>(() => FontManager.UploadPersonalFont(null));
        }

        [Fact]
        public async Task SystemListAndShareQrCodeCallTheirActions()
        {
            var user = new UserItem { Guid = "f8" };
            await _backEnd.EchoEach(user, ("SetSystemList", h => FontManager.SetSystemListAsync(user, h.Invoke)));
            var qrCode = new QrCodeItem { Guid = "f9", PlainText = "text" };
            // GetShareQrCodeAsync posts under the GenerateQrCodeItem action.
            await _backEnd.EchoEach(qrCode, ("GenerateQrCodeItem", h => FontManager.GetShareQrCodeAsync(qrCode, h.Invoke)));
        }

        [Fact]
        public async Task EffectsAreListedCollectedAndCancelled()
        {
            var effect = new EffectItem { Guid = "f10" };
            // Effects for a font come from FontEffectList and recommended effects from EffectList;
            // the test data holds one entry and two entries respectively.
            var byFont = await _backEnd.Receive<EffectList>("FontEffectList", h => FontEffectManager.GetFontEffectByFontIdAsync(effect, h.Invoke));
            Assert.Equal(21, Assert.Single(byFont.List).Id);
            var recommended = await _backEnd.Receive<EffectList>("EffectList", h => FontEffectManager.GetRecommendFontEffectAsync(effect, h.Invoke));
            Assert.Equal(2, recommended.List.Count);
            // Collecting and cancelling an effect go to the actions Add and Remove.
            await _backEnd.EchoEach(effect,
                ("Add", h => FontEffectManager.CollectEffectFontAsync(effect, h.Invoke)),
                ("Remove", h => FontEffectManager.CancelCollectEffectFontAsync(effect, h.Invoke)));
        }

        [Fact]
        public async Task ApplicationsAreAdded()
        {
            var apply = new FontApplyItem { Guid = "f11", FontId = 3 };
            await _backEnd.EchoEach(apply, ("AddFontApplyItem", h => FontApplyManager.AddFontApplyItemAsync(apply, h.Invoke)));
        }

        [Fact]
        public async Task RecommendationAndTagsAreFetched()
        {
            var today = await _backEnd.Receive<FontItem>("GetTodayRecommendFontItem", h => FontRecommendManager.GetTodayRecommendFontItemAsync(h.Invoke));
            Assert.Equal("Today", today.ProductName);
            var tags = await _backEnd.Receive<FontTagList>("GetFontTagList", h => FontTagManager.GetFontTagListAsync(AccountTests.Param, h.Invoke));
            // The tag list from the back end maps Serif to font 3, which is read through the tag
            // tree.
            Assert.Equal(new List<int> { 3 }, tags.GetFontIdListByFontTag("Serif"));
        }

        [Fact]
        public async Task HotNewlyAndOfficialListsAreFetched()
        {
            var hot = await _backEnd.Receive<FontList>("GetHotFontList", h => HotFontManager.GetHotFontListAsync(new FontItem(), h.Invoke));
            Assert.Equal("Hot", Assert.Single(hot).ProductName);
            var newly = await _backEnd.Receive<FontList>("GetNewlyFontList", h => NewlyFontManager.GetNewlyFontListAsync(new FontItem(), h.Invoke));
            Assert.Equal("Newly", Assert.Single(newly).ProductName);
            var official = await _backEnd.Receive<FontList>("GetOfficialFontList", h => OfficialFontManager.GetOfficialFontListAsync(new UserItem(), h.Invoke));
            Assert.Equal("Official", Assert.Single(official).ProductName);
        }

        [Fact]
        public async Task ClientFontListHasOfficialThenPrivateFontsAndTheUsersMaps()
        {
            var user = new UserItem { Guid = "u2" };
            // Receive is used without an action check; the handler gets a single tuple holding the
            // font list and the user's activation, favourite and group maps.
            var info = await BackEndFixture.Receive<Tuple<FontList, UserFontActivateMapItem, UserFontFavoriteMapItem, UserFontGroupMapItem>>(h => ClientFontManager.GetClientFontListAsync(user, h.Invoke));
            // Official fonts are expected before private ones.
            Assert.Equal(new[] { "Official", "Private" }, info.Item1.Select(f => f.ProductName));
            Assert.Equal("u2", info.Item2.UserGuid);
            Assert.Equal("u2", info.Item3.UserGuid);
            Assert.Equal("u2", info.Item4.UserGuid);
        }

        [Fact]
        public async Task TeamFontsAreListedActivatedAndDeactivated()
        {
            var list = await _backEnd.Receive<TeamFontList>("GetTeamFontList4Client", h => TeamFontManager.GetTeamFontList4ClientAsync(AccountTests.Param, h.Invoke));
            Assert.Equal("Team", Assert.Single(list.List).ProductName);
            // The team list request is sent with an empty body.
            Assert.Equal("", _backEnd.Server.Bodies["GetTeamFontList4Client"]);
            var font = new TeamFontItem { Guid = "f12", ProductFileName = "team.ttf" };
            // Team activation goes to the actions Activate and Deactivate and must echo Guid f12.
            await _backEnd.EchoEach(font,
                ("Activate", h => TeamFontManager.TeamFontActivateAsync(font, AccountTests.Param, h.Invoke)),
                ("Deactivate", h => TeamFontManager.TeamFontDeactivateAsync(font, AccountTests.Param, h.Invoke)));
        }

        [Fact]
        public async Task FailedCallsComeBackAsEmptyListsOrErrorItems()
        {
            // Stopping the server makes every call below fail to connect; Start in the finally
            // block builds a new server, so later tests are unaffected.
            _backEnd.Server.Stop();
            try
            {
                var hot = await BackEndFixture.Receive<FontList>(h => HotFontManager.GetHotFontListAsync(new FontItem(), h.Invoke));
                // A failed list call is expected to give an empty FontList flagged with Exception,
                // not null.
                Assert.Empty(hot);
                Assert.True(hot.Exception);
                Assert.True((await BackEndFixture.Receive<FontCollectionList>(h => FontCollectionManager.GetFontCollectionListAsync(new FontCollectionItem(), h.Invoke))).Exception);
                Assert.True((await BackEndFixture.Receive<TeamFontList>(h => TeamFontManager.GetTeamFontList4ClientAsync(AccountTests.Param, h.Invoke))).Exception);
                Assert.True(FontFavoriteManager.GetUserFontFavoriteMapItem(new UserFontFavoriteMapItem()).Exception);
                Assert.True((await BackEndFixture.Receive<UserFontActivateMapItem>(h => FontActivateManager.GetUserFontActivateMapItemAsync(new UserFontActivateMapItem(), h.Invoke))).Exception);
                Assert.True((await BackEndFixture.Receive<FontUploadItem>(h => new FontManager().UploadPrivateFontAsync(new FontUploadItem(), h.Invoke))).Exception);
                // The ExceptionCode set on the sent item is expected on the error answer too.
                var qrCode = await BackEndFixture.Receive<QrCodeItem>(h => FontManager.GetShareQrCodeAsync(new QrCodeItem { ExceptionCode = "Q1" }, h.Invoke));
                Assert.True(qrCode.Exception);
                Assert.Equal("Q1", qrCode.ExceptionCode);
                // A null item gives an error item rather than a thrown exception.
                Assert.True((await BackEndFixture.Receive<QrCodeItem>(h => FontManager.GetShareQrCodeAsync(null, h.Invoke))).Exception);

                // The synchronous client font list fails as a tuple: an empty font list and three
                // maps, each flagged with Exception, with a message on the activation map.
                var info = ClientFontManager.GetClientFontList(new UserItem());
                Assert.Empty(info.Item1);
                Assert.True(info.Item2.Exception && info.Item3.Exception && info.Item4.Exception);
                Assert.False(string.IsNullOrEmpty(info.Item2.ExceptionMessage));
            }
            finally
            {
                _backEnd.Start();
            }
        }
    }
}
