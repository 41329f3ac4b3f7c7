/*
 * Exercises the entity types on their own, with no back end. It covers JSON and data-reader
 * loading, the tree queries and flag setters of FontList, and tag filtering in FontTagList. It
 * also covers file and preview path building, the preview-tag rules in ConfigItem, membership
 * status in UserItem and header checks in RequestHeaderItem. Fonts builds a new tree for each
 * test, because several tests change flags on it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using IxleTia;
using Xunit;

namespace Tests
{
    public class EntityTests
    {
        /// <summary>
        /// Builds a tree with leaf 3 at the top, a group holding leaves 1 and 2, and an empty
        /// group, so every query must descend through groups and skip the group nodes.
        /// </summary>
        private static FontList Fonts()
        {
            return new FontList
            {
                new FontItem { Id = 3, ProductName = "Cc", ProductSetName = "SetB", IsActivated = true, IsFree = true, FontTagIdList = new List<int> { 1, 2 } },
                new FontItem
                {
                    IsGroup = true,
                    Children = new FontList
                    {
                        new FontItem { Id = 1, ProductName = "Aa", ProductFileName = "aa.ttf", IsFavorited = true, IsAuthed = true, FontTagIdList = new List<int> { 1 } },
                        new FontItem { Id = 2, ProductName = "Bb", IsActivated = true, IsMemberFont = true, IsFree = true, FreeTag = "personal", FontTagIdList = new List<int> { 2 } }
                    }
                },
                new FontItem { IsGroup = true }
            };
        }

        [Fact]
        public void GetEntityByJsonReadsGoodTextAndFlagsBlankOrBrokenText()
        {
            var user = UserItem.GetEntityByJson("{\"Tel\":\"138\",\"Id\":5,\"Exception\":false}");
            Assert.Equal("138", user.Tel);
            Assert.Equal(5, user.Id);
            Assert.False(user.Exception);

            // Whitespace-only text is expected to give an item with Exception set and a message
            // mentioning json, not a thrown error.
            var blank = FontItem.GetEntityByJson(" ");
            Assert.True(blank.Exception);
            Assert.Contains("json", blank.ExceptionMessage);

            // Truncated JSON likewise comes back as an error item with a message.
            var broken = ConfigItem.GetEntityByJson("{\"Autorun\":");
            Assert.True(broken.Exception);
            Assert.False(string.IsNullOrEmpty(broken.ExceptionMessage));
        }

        [Fact]
        public void DataReaderConstructorCopiesEachColumnOfTheRow()
        {
            var table = new DataTable();
            table.Columns.Add("Id", typeof(long));
            table.Columns.Add("ProductName", typeof(string));
            table.Columns.Add("ProductFileSize", typeof(int));
            table.Columns.Add("IsFree", typeof(bool));
            table.Columns.Add("Version", typeof(string));
            // A column with no matching property must not stop the row from being read.
            table.Columns.Add("NotAProperty", typeof(string));
            // The DBNull in Version is expected to become null on the item.
            table.Rows.Add(7L, "Song", 1024, true, DBNull.Value, "x");

            using (var reader = table.CreateDataReader())
            {
                Assert.True(reader.Read());
                var font = new FontItem(reader);
                Assert.Equal(7, font.Id);
                Assert.Equal("Song", font.ProductName);
                // The int column is read into a long property, hence 1024L.
                Assert.Equal(1024L, font.ProductFileSize);
                Assert.True(font.IsFree);
                Assert.Null(font.Version);
            }
        }

        [Fact]
        public void FontListCountsAndFiltersLeafFontsThroughGroups()
        {
            var fonts = Fonts();
            // Only leaves are counted, so the result is 3 (fonts 3, 1 and 2); the group nodes add
            // nothing, and the empty group has no leaves.
            Assert.Equal(3, fonts.FontCount);
            Assert.Equal(2, fonts.ActivatedFontCount);
            // Results follow tree order: the top-level leaf first, then the group's children.
            Assert.Equal(new[] { 3, 2 }, fonts.ActivatedFontList.Select(f => f.Id));
            Assert.Equal(new[] { 1 }, fonts.FavoritedFontList.Select(f => f.Id));
            Assert.Equal(new[] { 1 }, fonts.AuthorizedFontList.Select(f => f.Id));
            // Fonts 3 and 2 are both free, but only 3 is expected here; font 2 differs by
            // IsMemberFont and by its FreeTag of personal.
            Assert.Equal(new[] { 3 }, fonts.CommercialFreeList.Select(f => f.Id));
            Assert.Equal(new[] { 2 }, fonts.MemberFontList.Select(f => f.Id));
        }

        [Fact]
        public void FontListSearchesByNameKeyIdAndTag()
        {
            var fonts = Fonts();
            // With true, "a" finds only Aa; with false, "aa" finds nothing even though Aa exists,
            // so the flag changes how names are matched.
            Assert.Equal(new[] { 1 }, fonts.GetFontListByName("a", true).Select(f => f.Id));
            Assert.Empty(fonts.GetFontListByName("aa", false));
            // Key search reaches the set name and the file name: setb matches SetB, and .TTF
            // matches aa.ttf.
            Assert.Equal(new[] { 3 }, fonts.GetFontListByKey("setb", false).Select(f => f.Id));
            Assert.Equal(new[] { 1 }, fonts.GetFontListByKey(".TTF", true).Select(f => f.Id));
            // The ids are requested as 1, 3 but returned as 3, 1, so the list keeps tree order
            // rather than request order.
            Assert.Equal(new[] { 3, 1 }, fonts.GetFontListByIdList(new List<int> { 1, 3 }).Select(f => f.Id));
            Assert.Equal("Bb", fonts.GetFontItemById(2).ProductName);
            Assert.Null(fonts.GetFontItemById(9));
            Assert.Null(fonts.GetFontItem(1, "Aa", false));
            // Tag Id 2 appears in the FontTagIdList of fonts 3 and 2, returned in tree order.
            Assert.Equal(new[] { 3, 2 }, fonts.GetFontListByFontTagList(new FontTagList { new FontTagItem { Id = 2 } }).Select(f => f.Id));
        }

        [Fact]
        public void FontListSetsFlagsByIdAndPrivacyOrByNameAndSorts()
        {
            var fonts = Fonts();
            fonts.Add(new FontItem { ProductName = "Ab" });
            // Font 1 is matched by Id; the added Ab keeps the default Id, so it is matched by
            // ProductName.
            fonts.SetActivated(new FontList { new FontItem { Id = 1 }, new FontItem { ProductName = "Ab" } });
            Assert.True(fonts.GetFontItemById(1).IsActivated);
            Assert.True(fonts.Last().IsActivated);

            // The entry for 2 is marked private while font 2 is not, and font 2 stays unfavorited,
            // so privacy must match as well as Id.
            fonts.SetFavorited(new FontList { new FontItem { Id = 2, IsPrivate = true }, new FontItem { Id = 3 } });
            Assert.False(fonts.GetFontItemById(2).IsFavorited);
            Assert.True(fonts.GetFontItemById(3).IsFavorited);

            // SetFavoritedFontList matches by ProductName alone, so Bb now marks font 2 as
            // favorited.
            fonts.SetFavoritedFontList(new FontList { new FontItem { ProductName = "Bb" } });
            Assert.True(fonts.GetFontItemById(2).IsFavorited);

            var sorted = new FontList { new FontItem { ProductName = "b" }, new FontItem { ProductName = "a" } };
            sorted.SortByProductName();
            Assert.Equal(new[] { "a", "b" }, sorted.Select(f => f.ProductName));
        }

        [Fact]
        public void FontTagListFiltersIdsThroughOrAndAndGroups()
        {
            var tags = new FontTagList
            {
                new FontTagItem
                {
                    IsGroup = true, SubTagFilterType = "Or",
                    Children = new FontTagList
                    {
                        new FontTagItem { Name = "Serif", IsChecked = true, FontIdList = new List<int> { 1, 2 } },
                        new FontTagItem { Name = "Sans", IsChecked = true, FontIdList = new List<int> { 2, 3 } }
                    }
                },
                new FontTagItem
                {
                    IsGroup = true, SubTagFilterType = "And",
                    Children = new FontTagList
                    {
                        new FontTagItem { Name = "Bold", IsChecked = true, FontIdList = new List<int> { 1, 2, 3, 4 } },
                        new FontTagItem { Name = "Thin", IsChecked = true, FontIdList = new List<int> { 1, 3 } }
                    }
                },
                new FontTagItem { Name = "Empty", IsChecked = true, FontIdList = new List<int>() }
            };

            // The Or group gives the union of {1,2} and {2,3}, which is {1,2,3}. The And group
            // gives the intersection of {1,2,3,4} and {1,3}, which is {1,3}. Across groups the
            // result is {1,3}, and the checked Empty tag with no ids does not empty it.
            Assert.Equal(new[] { 1, 3 }, tags.GetCheckedFontTagFontIdList(new List<int> { 1, 2, 3, 4, 5 }));
            // The five leaf tags are counted as checked; the two group nodes are not.
            Assert.Equal(5, tags.CheckedFontTagList.Count);
            // With true, the partial name "ans" finds Sans; with false it finds nothing.
            Assert.Equal("Sans", tags.GetFontTagItemByName("ans", true).Name);
            Assert.Null(tags.GetFontTagItemByName("ans", false));
            Assert.Equal(new List<int> { 1, 3 }, tags.GetFontIdListByFontTag("Thin"));

            tags.SetFontTagItemCheck(false);
            // With every tag unchecked, the candidate list comes back whole.
            Assert.Equal(new[] { 9 }, tags.GetCheckedFontTagFontIdList(new List<int> { 9 }));
        }

        [Fact]
        public void FontAndTeamFontItemsBuildFileAndPreviewPaths()
        {
            var font = new FontItem { ProductSetName = "Set", Version = "1.0", ProductFileName = "a.b.ttf", PreviewFileUrl = "p/" };
            // A public font's URL is root, set name, version and file name. Preview names drop
            // only the last extension, so a.b.ttf gives a.b, which is then joined with style, tag
            // and size by underscores.
            Assert.Equal("h/Set/1.0/a.b.ttf", font.GetRemoteFileUrl("h/", "ph/", "u"));
            // True picks the first preview root, f/, and false picks the second, v/.
            Assert.Equal("f/Set/1.0/a.b_S_B_32.png", font.GetRemotePreviewFile(true, "S", "B", 32, "f/", "v/", "pv/", "u"));
            Assert.Equal("v/Set/1.0/a.b_S_B_32.png", font.GetRemotePreviewFile(false, "S", "B", 32, "f/", "v/", "pv/", "u"));
            // The short overload names the preview by the lowercase hex MD5 of the same base name,
            // placed under PreviewFileUrl.
            var hashed = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("a.b_S_B_32"))).ToLowerInvariant();
            Assert.Equal("p/" + hashed + ".png", font.GetRemotePreviewFile(false, "S", "B", 32));
            Assert.EndsWith("a.b_S_B_32.png", font.GetLocalPreviewFile(true, "S", "B", 32));
            Assert.EndsWith(hashed + ".png", font.GetLocalPreviewFile(false, "S", "B", 32));

            // A private font uses the private roots, with the user segment in place of set and
            // version.
            font.IsPrivate = true;
            Assert.Equal("ph/u/a.b.ttf", font.GetRemoteFileUrl("h/", "ph/", "u"));
            Assert.Equal("pv/u/a.b_S_B_32.png", font.GetRemotePreviewFile(true, "S", "B", 32, "f/", "v/", "pv/", "u"));

            var team = new TeamFontItem { ProductFileName = "it's.otf" };
            // TeamFontItem drops the apostrophe from the file name and puts files under the user
            // segment.
            Assert.Equal("h/u/its.otf", team.GetRemoteFileUrl("h/", "u"));
            Assert.Equal("t/u/its_F_R_12.png", team.GetRemotePreviewFile("F", "R", 12, "t/", "u"));
            Assert.EndsWith("its_F_R_12.png", team.GetLocalPreviewFile("F", "R", 12));
        }

        [Fact]
        public void ConfigItemSetsPreviewTagsInRangeOnly()
        {
            var config = new ConfigItem();
            // A new ConfigItem starts out using a fixed preview tag.
            Assert.True(config.UseFixPreviewTag);
            // Index 2 selects Q and keeps the fixed-tag flag, while the team-font flag stays
            // false.
            Assert.True(config.SetPreviewTag(2));
            Assert.Equal("Q", config.PreviewTag);
            Assert.True(config.UseFixPreviewTag);
            Assert.False(config.TeamFontUseFixPreviewTag);
            // 6 and -1 are refused and leave the tag as it was.
            Assert.False(config.SetPreviewTag(6));
            Assert.False(config.SetPreviewTag(-1));
            Assert.Equal("Q", config.PreviewTag);
            // Writing a tag directly clears UseFixPreviewTag.
            config.PreviewTag = "X";
            Assert.False(config.UseFixPreviewTag);
        }

        [Theory]
        [InlineData(10, null, 1)]
        [InlineData(-10, null, -1)]
        [InlineData(10, "EnterpriseAdmin", 2)]
        [InlineData(-10, "EnterpriseAdmin", -2)]
        [InlineData(10, "EnterpriseMember", 3)]
        [InlineData(-10, "EnterpriseMember", -3)]
        [InlineData(-10, "Personal", -1)]
        public void UserItemUpdatesMembershipStatusFromTheStamp(int days, string tag, int statusEx)
        {
            // Stamps ten days either side of today keep the result clear of the day boundary.
            var stamp = DateTime.Now.AddDays(days).ToString("yyyyMMdd");
            var user = new UserItem { MemberLimitTimeStamp = stamp, MembershipIdentifyTag = tag };
            user.UpdateMembershipStatus();
            // UpdateMembershipStatus gives 1 for a future stamp and -1 for a past one, whatever
            // the tag. UpdateMembershipStatusEx scales the result by tag: no tag or Personal gives
            // 1, EnterpriseAdmin 2 and EnterpriseMember 3, with the sign taken from the stamp.
            Assert.Equal(days > 0 ? 1 : -1, user.MembershipStatus);
            user.UpdateMembershipStatusEx();
            Assert.Equal(statusEx, user.MembershipStatus);

            // With only the trial stamp set, UpdateMembershipStatusEx is expected to copy it into
            // MemberLimitTimeStamp and reach the same status.
            var trial = new UserItem { TrialMemberLimitTimeStamp = stamp, MembershipIdentifyTag = tag };
            trial.UpdateMembershipStatusEx();
            Assert.Equal(stamp, trial.MemberLimitTimeStamp);
            Assert.Equal(statusEx, trial.MembershipStatus);
        }

        [Fact]
        public void UserItemWithoutStampHasNoMembership()
        {
            // With no stamp, both methods reset the status to 0, whatever it was before.
            var user = new UserItem { MembershipStatus = 1 };
            user.UpdateMembershipStatus();
            Assert.Equal(0, user.MembershipStatus);
            user.MembershipStatus = 2;
            user.UpdateMembershipStatusEx();
            Assert.Equal(0, user.MembershipStatus);
        }

        [Theory]
        [InlineData("0", "SN", "1.0", true, false)]
        [InlineData("1", " ", "1.0", false, true)]
        [InlineData("0", "SN", null, false, true)]
        [InlineData("3", "SN", "1.0", false, true)]
        [InlineData("x", "SN", "1.0", false, true)]
        [InlineData("2", null, null, true, true)]
        public void RequestHeaderItemChecksTheHeaders(string platformId, string diskSn, string clientVersion, bool valid, bool invalid)
        {
            // PlatformId 0 with a disk serial and a version passes. A whitespace serial, a missing
            // version, platform 3 or a non-number fails. Platform 2 with no serial or version is
            // expected to be both valid and invalid, so the two flags are not opposites and are
            // checked separately.
            var headers = new NameValueCollection { { "PlatformId", platformId }, { "DiskSn", diskSn }, { "ClientVersion", clientVersion }, { "UserGuid", "g" } };
            var item = new RequestHeaderItem(headers);
            Assert.Equal(valid, item.IsValid);
            Assert.Equal(invalid, item.IsInvalid);
            Assert.Equal(invalid, item.IsInvalidWithUserGuid);
        }
    }
}
