/*
 * Task-based calls built on BaseClient2, where the caller supplies the HttpClient used for each
 * request. GetHotFontListAsync uses the same URL and action as HotFontManager, and
 * LoginByThirdParty sends a UserItem with a ParamModel to Config.UserLoginManagerApiUrl. Both
 * catch exceptions and return a result object carrying the message, and LoginByThirdPartyAsync
 * adapts the login to the BackgroundWorker-and-handler style.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace DrateRex
{
    public class HotFontManager2 : BaseClient2
    {
        public static async Task<FontList> GetHotFontListAsync(HttpClient httpClient, FontItem fontItem)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of this method resume on any thread instead
                // of going back to the caller's context.
                return await CallWebApi<FontList>(httpClient,fontItem
                    , Config.HotFontManagerApiUrl, "GetHotFontList", Config.AppKey).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new FontList(true, ex.Message);
            }
        }

        #region 根据登录类型，第三方登录
        public delegate void LoginByThirdPartyHandler(UserItem userItem);

        /// <summary>
        /// There is no ConfigureAwait here, so when it is awaited from a UI thread, the
        /// continuation returns to that thread.
        /// </summary>
        public static async Task<UserItem> LoginByThirdParty(HttpClient httpClient, UserItem userItem, ParamModel paramModel)
        {
            try
            {
                return await CallWebApi<UserItem>(httpClient, userItem
                    , Config.UserLoginManagerApiUrl, "LoginByThirdParty", Config.AppKey, paramModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }
        }

        public static void LoginByThirdPartyAsync(HttpClient httpClient, UserItem userItem, ParamModel paramModel, LoginByThirdPartyHandler handler)
        {
            System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();

            bw.DoWork += (sender, e) =>
            {
                // Blocking on .Result happens inside DoWork on a pool thread, so the caller's
                // thread is not held. Because LoginByThirdParty catches its own exceptions, the
                // task yields a UserItem rather than faulting.
                e.Result = LoginByThirdParty(httpClient, userItem, paramModel).Result;
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                { return; }

                handler(e.Result as UserItem);
            };

            bw.RunWorkerAsync();
        }
        #endregion
    }
}
