/*
 * Passes the admin user item to the inherited CallService, using the admin user endpoint from
 * Config and the action name "Login", and returns the typed reply.
 */
using IxleTia;
using System.Net.Http;

namespace DrateRex
{
    /// <summary>
    /// 后台用户管理器
    /// </summary>
    public class AdminUserManager : iHawkAppLibrary.BaseClient
    {
        public static AdminUserItem Login(AdminUserItem adminUserItem)
        {
            return CallService<AdminUserItem>(adminUserItem, Config.AdminUserManagerUrl, "Login");
        }
    }
}
