using System.Net.Http;
using System.Threading.Tasks;
using DrateRex;
using iHawkAppLibrary;
using IxleTia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The collection keeps these tests from running at the same time as others in BackEnd, which
    /// matters because one of them stops the shared server.
    /// </summary>
    [Collection("BackEnd")]
    public class AccountTests
    {
        public static readonly ParamModel Param = new ParamModel { PlatformId = 0, DiskSn = "SN", ClientVersion = "1.0", UserGuid = "u1" };

        private readonly BackEndFixture _backEnd;

        public AccountTests(BackEndFixture backEnd)
        {
            _backEnd = backEnd;
        }

        /// <summary>
        /// Each row gives phone, email, an open-id selector, password and the expected action: with
        /// a phone and password LoginAsync is expected to use LoginByTel even though email and QQ
        /// are set, without a phone LoginByEmail, with no password but an open id
        /// LoginByThirdParty, and with only a phone Trial.
        /// </summary>
        [Theory]
        [InlineData("138", "a@b.c", "qq", "pwd", "LoginByTel")]
        [InlineData(null, "a@b.c", "qq", "pwd", "LoginByEmail")]
        [InlineData("138", "a@b.c", "qq", null, "LoginByThirdParty")]
        [InlineData(null, null, "wechat", null, "LoginByThirdParty")]
        [InlineData(null, null, "zbj", null, "LoginByThirdParty")]
        [InlineData("138", null, null, null, "Trial")]
        public async Task LoginAsyncSignsInByPhoneEmailThirdPartyOrAsGuest(string tel, string email, string openId, string pwd, string action)
        {
            // The selector sets at most one of the three open-id properties; a null selector, as
            // in the phone-only row, leaves all three null.
            var user = new UserItem
            {
                Guid = "g1", Tel = tel, Email = email, Pwd = pwd,
                QqOpenId = openId == "qq" ? "q" : null, WeChatOpenId = openId == "wechat" ? "w" : null, ZbjOpenId = openId == "zbj" ? "z" : null
            };
            await _backEnd.EchoEach(user, (action, h => UserLoginManager.LoginAsync(user, Param, h.Invoke)));
        }

        [Fact]
        public async Task EachSignInVariantCallsItsOwnAction()
        {
            var user = new UserItem { Guid = "g2", Tel = "138", Pwd = "pwd" };
            // Eight variants, each expected to reach its own action; the last three take no
            // ParamModel argument.
            await _backEnd.EchoEach(user,
                ("LoginByTel", h => UserLoginManager.LoginByTelAsync(user, Param, h.Invoke)),
                ("LoginByEmail", h => UserLoginManager.LoginByEmailAsync(user, Param, h.Invoke)),
                ("LoginByZbj", h => UserLoginManager.LoginByZbjAsync(user, Param, h.Invoke)),
                ("LoginByThirdParty", h => UserLoginManager.LoginByThirdPartyAsync(user, Param, h.Invoke)),
                ("Trial", h => UserLoginManager.TrialAsync(user, Param, h.Invoke)),
                ("LoginByQq", h => UserLoginManager.LoginByQqAsync(user, h.Invoke)),
                ("LoginByWeChat", h => UserLoginManager.LoginByWeChatAsync(user, h.Invoke)),
                ("LoginByTrial", h => UserLoginManager.LoginByTrialAsync(user, h.Invoke)));
        }

        [Fact]
        public async Task ReloginCheckSendsTheUserToken()
        {
            var user = new UserItem { Guid = "g3" };
            // The method's name differs from its action: the relogin check is expected to arrive
            // as CheckUserToken.
            await _backEnd.EchoEach(user, ("CheckUserToken", h => UserLoginManager.DetectsUserReloginByIPAsync(user, Param, h.Invoke)));
        }

        [Fact]
        public async Task CallsOverTheCallersHttpClientLeaveItOpen()
        {
            // One client is reused for three calls; had any call disposed it, the next would fail
            // with ObjectDisposedException, so the later calls show it stays open.
            using (var httpClient = new HttpClient())
            {
                var fonts = await HotFontManager2.GetHotFontListAsync(httpClient, new FontItem());
                Assert.Equal("Hot", Assert.Single(fonts).ProductName);

                // The echoed body carries QqOpenId back, so the returned user keeps "q" and is
                // reused for the next call.
                var user = await UserLoginManagerTest.LoginByThirdPartyAsync(httpClient, new UserItem { Guid = "g4", QqOpenId = "q" }, Param);
                Assert.Equal("q", user.QqOpenId);

                await _backEnd.EchoEach(user, ("LoginByThirdParty", h => HotFontManager2.LoginByThirdPartyAsync(httpClient, user, Param, h.Invoke)));
            }
        }

        [Fact]
        public async Task RegistrationAndPasswordResetCallTheirActions()
        {
            var user = new UserItem { Guid = "g5", Tel = "138", Pwd = "pwd" };
            await _backEnd.EchoEach(user,
                ("RegisterPhoneUser", h => UserRegisterManager.RegisterPhoneUserAsync(user, h.Invoke)),
                ("ResetPhonePwd", h => UserRegisterManager.ResetPhonePwdAsync(user, h.Invoke)),
                ("RegisterEmailUser", h => UserRegisterManager.RegisterEmailUserAsync(user, h.Invoke)),
                ("ResetEmailPwd", h => UserRegisterManager.ResetEmailPwdAsync(user, h.Invoke)),
                ("ResendRegisterEmail", h => UserRegisterManager.ResendRegisterEmailAsync(user, h.Invoke)),
                ("ResendResetPwdEmail", h => UserRegisterManager.ResendResetPwdEmailAsync(user, h.Invoke)));
        }

        [Fact]
        public async Task SmsCodesAreRequestedWithTheParamModel()
        {
            var user = new UserItem { Guid = "g6", Tel = "138" };
            // Unlike the e-mail code calls below, each SMS code call also takes Param.
            await _backEnd.EchoEach(user,
                ("GetRegisterSmsCode", h => UserAuthSmsManager.GetRegisterSmsCodeAsync(user, Param, h.Invoke)),
                ("GetResetPwdSmsCode", h => UserAuthSmsManager.GetResetPwdSmsCodeAsync(user, Param, h.Invoke)),
                ("GetBindTelSmsCode", h => UserAuthSmsManager.GetBindTelSmsCodeAsync(user, Param, h.Invoke)),
                ("GetBindToTelSmsCode", h => UserAuthSmsManager.GetBindToTelSmsCodeAsync(user, Param, h.Invoke)),
                ("GetChangeTelSmsCode", h => UserAuthSmsManager.GetChangeTelSmsCodeAsync(user, Param, h.Invoke)));
        }

        [Fact]
        public async Task EmailCodesCallTheirActions()
        {
            var user = new UserItem { Guid = "g7", Email = "a@b.c" };
            await _backEnd.EchoEach(user,
                ("GetRegisterEmailCode", h => UserAuthEmailManager.GetRegisterEmailCodeAsync(user, h.Invoke)),
                ("GetResetPwdEmailCode", h => UserAuthEmailManager.GetResetPwdEmailCodeAsync(user, h.Invoke)),
                ("GetBindEmailCode", h => UserAuthEmailManager.GetBindEmailCodeAsync(user, h.Invoke)));
        }

        [Fact]
        public async Task BindingCallsTheirActions()
        {
            var user = new UserItem { Guid = "g8", Tel = "138", QqOpenId = "q" };
            await _backEnd.EchoEach(user,
                ("BindUserTel", h => UserBindManager.BindUserTelAsync(user, h.Invoke)),
                ("BindToTelUser", h => UserBindManager.BindToTelUserAsync(user, h.Invoke)),
                ("BindUserNewTel", h => UserBindManager.BindUserNewTelAsync(user, h.Invoke)),
                ("BindUserEmailByCode", h => UserBindManager.BindUserEmailByCodeAsync(user, h.Invoke)),
                ("UnbindUserEmail", h => UserBindManager.UnbindUserEmailAsync(user, h.Invoke)),
                ("BindUserQq", h => UserBindManager.BindUserQqAsync(user, h.Invoke)),
                ("UnbindUserQq", h => UserBindManager.UnbindUserQqAsync(user, h.Invoke)),
                ("BindUserWeChat", h => UserBindManager.BindUserWeChatAsync(user, h.Invoke)),
                ("UnbindUserWeChat", h => UserBindManager.UnbindUserWeChatAsync(user, h.Invoke)));
        }

        [Fact]
        public async Task ClosingCallsTheirActions()
        {
            // Only the Guid is set; the four close calls differ just in the action they are
            // expected to reach.
            var user = new UserItem { Guid = "g9" };
            await _backEnd.EchoEach(user,
                ("CloseTelUser", h => UserCloseManager.CloseTelUserAsync(user, h.Invoke)),
                ("CloseEmailUser", h => UserCloseManager.CloseEmailUserAsync(user, h.Invoke)),
                ("CloseQqUser", h => UserCloseManager.CloseQqUserAsync(user, h.Invoke)),
                ("CloseWeChatUser", h => UserCloseManager.CloseWeChatUserAsync(user, h.Invoke)));
        }

        [Fact]
        public async Task ProfileIsReadAndUpdated()
        {
            var user = new UserItem { Guid = "g10", Name = "Ann", IsTelBinded = true };
            // The synchronous GetUserBindState returns the echoed user, so IsTelBinded sent as
            // true comes back true; the same call throws when the back end is down, as the last
            // test shows.
            Assert.True(UserProfileManager.GetUserBindState(user).IsTelBinded);
            await _backEnd.EchoEach(user,
                ("GetUserBindState", h => UserProfileManager.GetUserBindStateAsync(user, h.Invoke)),
                ("UpdateUserItem", h => UserProfileManager.UpdateUserItemAsync(user, h.Invoke)),
                ("UploadUserPhoto", h => UserProfileManager.UploadUserPhotoAsync(user, h.Invoke)),
                ("GetUserItemByGuid", h => UserProfileManager.GetUserItemByGuidAsync(user, h.Invoke)));
        }

        [Fact]
        public async Task MembershipIsAlwaysAnsweredUnpaid()
        {
            // Every membership field is set to a non-default value so that its removal by the
            // server is visible.
            var user = new UserItem { Guid = "g11", MemberLimitTimeStamp = "20991231", MemberLimitDays = 99, MembershipStatus = 1, MembershipIdentifyTag = "Personal" };
            await _backEnd.EchoEach(user,
                ("StartTrial", h => MemberShipManager.FreeTrialMemberAsync(user, h.Invoke)),
                ("ReceiveTrial", h => MemberShipManager.ReceiveTrialAsync(user, h.Invoke)));
            // This overload names the action and yields the answer typed as MembershipTrialItem;
            // the echoed Guid shows the user was sent.
            var check = await _backEnd.Receive<MembershipTrialItem>("TrialProbableCheck", h => MemberShipManager.TrialProbableCheckAsync(user, h.Invoke));
            Assert.Equal("g11", check.Guid);
            // The server strips MemberLimitTimeStamp, MemberLimitDays, MembershipStatus and
            // MembershipIdentifyTag from its echo, so they deserialize to defaults: 99 days comes
            // back as 0 and the timestamp as null, while Guid g11 survives.
            var info = await _backEnd.Receive<UserItem>("MembershipInfo", h => MemberShipManager.GetMembershipInfoAsync(user, h.Invoke));
            Assert.Equal("g11", info.Guid);
            Assert.Null(info.MemberLimitTimeStamp);
            Assert.Equal(0, info.MemberLimitDays);
            Assert.Equal(0, info.MembershipStatus);
            Assert.Null(info.MembershipIdentifyTag);
        }

        [Fact]
        public async Task ArrivalRateStatisticsAreSet()
        {
            // EchoEach takes entities other than UserItem as well.
            var item = new UserArrivalRateStatisticsItem { Guid = "g12", UserCount = 3 };
            await _backEnd.EchoEach(item, ("SetUserArrivalRateStatisticsItem", h => UserArrivalRateStatisticsManager.SetUserArrivalRateStatisticsItemAsync(item, h.Invoke)));
        }

        [Fact]
        public void AdminSignsIn()
        {
            // Bodies keeps the last body per action, so a Login key shows the admin request
            // reached this server.
            Assert.Equal("g13", AdminUserManager.Login(new AdminUserItem { Guid = "g13" }).Guid);
            Assert.True(_backEnd.Server.Bodies.ContainsKey("Login"));
        }

        [Fact]
        public async Task InvalidParamModelComesBackAsAnErrorItem()
        {
            // PlatformId 1 without a disk serial or version is expected to fail the header check;
            // the server's Error object, with Exception true and a message, reads back as a
            // UserItem error.
            var user = await BackEndFixture.Receive<UserItem>(h => UserLoginManager.LoginAsync(new UserItem { Tel = "138", Pwd = "pwd" }, new ParamModel { PlatformId = 1 }, h.Invoke));
            Assert.True(user.Exception);
            Assert.False(string.IsNullOrEmpty(user.ExceptionMessage));
        }

        [Fact]
        public async Task MissingBackEndComesBackAsAnErrorItem()
        {
            // With the shared server stopped each call fails to connect: the async login hands
            // back an error item, while the synchronous GetUserBindState lets the
            // HttpRequestException out.
            _backEnd.Server.Stop();
            try
            {
                var user = await BackEndFixture.Receive<UserItem>(h => UserLoginManager.LoginAsync(new UserItem(), Param, h.Invoke));
                Assert.True(user.Exception);
                Assert.False(string.IsNullOrEmpty(user.ExceptionMessage));
                Assert.Throws<HttpRequestException>(() => UserProfileManager.GetUserBindState(new UserItem()));
                Assert.True((await BackEndFixture.Receive<UserItem>(h => UserProfileManager.GetUserBindStateAsync(new UserItem(), h.Invoke))).Exception);
            }
            finally
            {
                // Calls the fixture's Start even when an assertion fails, since later tests in the
                // collection need the back end.
                _backEnd.Start();
            }
        }
    }
}
