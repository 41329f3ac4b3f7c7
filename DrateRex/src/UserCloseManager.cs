/*
 * Sends account-closing requests to a web API and reports each result through a callback, using
 * the same pattern as the binding client. Each private method passes the UserItem,
 * Config.UserCloseManagerApiUrl, an operation name and Config.AppKey to the inherited CallWebApi.
 * Any exception it throws is printed and turned into a UserItem built from the message. Each
 * public ...Async method runs its private method on a new BackgroundWorker and passes the result
 * to the supplied delegate on completion. The class declares no fields.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.ComponentModel;
using System.Net.Http;

namespace DrateRex
{
    /// <summary>
    /// 注销用户管理客户端
    /// </summary>
    public class UserCloseManager:BaseClient
    {
        #region 注销手机用户

        /// <summary>
        /// 注销手机用户
        /// </summary>
        /// <param name="userItem">用户信息（用户Id）</param>
        /// <returns>用户信息（错误信息）</returns>
        private static UserItem CloseTelUser(UserItem userItem)
        {
            try
            {
                // Only the operation name differs between the close methods. Here it is
                // CloseTelUser, sent to the close-manager URL rather than the bind URL.
                return CallWebApi<UserItem>(userItem, Config.UserCloseManagerApiUrl, "CloseTelUser", Config.AppKey);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                // The caller's handler receives this item built from the message in place of a
                // thrown exception.
                return new UserItem(true, ex.Message);
            }


        }

        public delegate void CloseTelUserHandler(UserItem userItem);

        public static void CloseTelUserAsync(UserItem userItem, CloseTelUserHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (sender, e) =>
            {
                // Runs the close request on a thread-pool thread, away from the caller.
                e.Result = CloseTelUser(userItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // The handler is skipped when it is null, when the result is null, or when the
                // result's runtime type is not exactly UserItem.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };
            // Returns immediately. Completion is delivered through the context that was current
            // when this call was made.
            worker.RunWorkerAsync();

        }
        #endregion

        #region 注销EMail用户
        /// <summary>
        /// 注销EMail用户
        /// </summary>
        /// <param name="userItem">用户信息（用户ID）</param>
        /// <returns>用户信息（用户ID）</returns>
        private static UserItem CloseEmailUser(UserItem userItem)
        {
            try
            {
                // Sends the request under the operation name CloseEmailUser.
                return CallWebApi<UserItem>(userItem, Config.UserCloseManagerApiUrl, "CloseEmailUser", Config.AppKey);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }
        }

        public delegate void CloseEmailUserHandler(UserItem userItem);

        public static void CloseEmailUserAsync(UserItem userItem, CloseEmailUserHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (sender, e) =>
            {
                // The captured userItem is sent from the worker thread.
                e.Result = CloseEmailUser(userItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };
            worker.RunWorkerAsync();
        }
        #endregion
        #region 注销QQ用户
        /// <summary>
        /// 注销QQ用户
        /// </summary>
        /// <param name="userItem">用户信息（用户ID）</param>
        /// <returns>用户信息（用户ID）</returns>
        private static UserItem CloseQqUser(UserItem userItem)
        {
            try
            {
                // Sends the request under the operation name CloseQqUser.
                return CallWebApi<UserItem>(userItem, Config.UserCloseManagerApiUrl, "CloseQqUser", Config.AppKey);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }

        }

        public delegate void CloseQqUserHandler(UserItem userItem);

        public static void CloseQqUserAsync(UserItem userItem, CloseQqUserHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (sender, e) =>
            {
                // Runs the close request on the worker thread.
                e.Result = CloseQqUser(userItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };
            worker.RunWorkerAsync();
        }
        #endregion
        #region 注销微信用户
        /// <summary>
        /// 注销微信用户
        /// </summary>
        /// <param name="userItem">用户信息（用户ID）</param>
        /// <returns>用户信息（用户ID）</returns>
        private static UserItem CloseWeChatUser(UserItem userItem)
        {
            try
            {
                // Sends the request under the operation name CloseWeChatUser.
                return CallWebApi<UserItem>(userItem, Config.UserCloseManagerApiUrl, "CloseWeChatUser", Config.AppKey);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }
        }

        public delegate void CloseWeChatUserHandler(UserItem userItem);

        public static void CloseWeChatUserAsync(UserItem userItem, CloseWeChatUserHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (sender, e) =>
            {
                e.Result = CloseWeChatUser(userItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // Results that fail the null or exact-type check are dropped without any callback.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };
            // Starts the worker. Each call uses its own worker, so overlapping requests do not
            // interfere.
            worker.RunWorkerAsync();
        }
        #endregion
    }
}
