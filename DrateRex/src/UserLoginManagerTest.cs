/*
 * Offers a task-based third-party login that passes a caller-supplied HttpClient to CallWebApi and
 * is awaited, rather than run on a BackgroundWorker. Failures, including those surfacing during
 * the await, are caught and returned as a UserItem carrying the exception message.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace DrateRex
{
    /// <summary>
    /// 验证User管理
    /// </summary>
    public class UserLoginManagerTest : BaseClient2
    {


        /// <summary>
        /// 使用第三方登录系统验证登录
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        public static async Task<UserItem> LoginByThirdPartyAsync(HttpClient httpClient,UserItem userItem, ParamModel paramModel)
        {
            try
            {
                return await CallWebApi<UserItem>(httpClient,userItem, Config.UserLoginManagerApiUrl, "LoginByThirdParty", Config.AppKey, paramModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }
        }

    }
}
