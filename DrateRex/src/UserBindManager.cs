/*
 * Sends a set of account-binding and unbinding requests to a web API and reports each result
 * through a callback. Each operation has two parts. A private synchronous method passes the
 * UserItem to the inherited CallWebApi, along with Config.UserBindManagerApiUrl, an operation name
 * string and Config.AppKey. A public ...Async method runs that method on its own BackgroundWorker
 * and passes the returned UserItem to a caller-supplied delegate. An exception from CallWebApi is
 * printed and turned into a UserItem built from its message, so it reaches the caller through the
 * same delegate. The class declares no fields, so calls share no state of their own here.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.ComponentModel;
using System.Net.Http;

namespace DrateRex
{
    /// <summary>
    /// 用户绑定管理客户端
    /// </summary>
    public class UserBindManager : BaseClient
    {
        #region 绑定手机用户

        /// <summary>
        /// 绑定手机
        /// </summary>
        /// <param name="userItem">用户信息（用户ID、 手机号、验证码、密码、CookieId）</param>
        /// <returns>用户信息（手机号、验证码、密码、错误信息）</returns>
        private static UserItem BindUserTel(UserItem userItem)
        {
            // The whole remote call is wrapped so that no exception escapes into the worker's
            // DoWork handler; the async wrapper then receives a UserItem either way.
            try
            {
                // Only the operation name string differs between the bind methods in this class.
                // Changing it selects a different remote operation, while the URL and key stay the
                // same.
                return CallWebApi<UserItem>(userItem, Config.UserBindManagerApiUrl, "BindUserTel", Config.AppKey);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                // The error result is a fresh UserItem built from true and the exception message,
                // not the caller's item. Any fields the caller filled in are not carried back on
                // this path.
                return new UserItem(true, ex.Message);
            }


        }

        /// <summary>
        /// Callback type for BindUserTelAsync. It receives the UserItem produced by BindUserTel,
        /// including the error item from the catch block.
        /// </summary>
        public delegate void BindUserTelHandler(UserItem userItem);

        public static void BindUserTelAsync(UserItem userItem, BindUserTelHandler handler)
        {
            // A new worker is created per call, so two overlapping requests run independently and
            // each completes to its own handler.
            BackgroundWorker worker = new BackgroundWorker();

            // DoWork runs on a thread-pool thread. The handler must not touch UI objects; it only
            // stores the synchronous result for the completion event.
            worker.DoWork += (sender, e) =>
            {
                e.Result = BindUserTel(userItem);
            };
            // BackgroundWorker raises RunWorkerCompleted through the synchronization context that
            // was current when RunWorkerAsync was called. A call from a UI thread therefore gets
            // its handler back on that thread.
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // The exact type comparison means a null result, or a result whose runtime type is
                // a subclass of UserItem, is dropped silently. A null handler is also skipped, so
                // the request still runs but nobody is told.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };
            // Returns at once. The result arrives only later, through the handler.
            worker.RunWorkerAsync();

        }
        #endregion

        #region 绑定为手机用户
        /// <summary>
        /// 绑定为手机用户
        /// </summary>
        /// <param name="userItem">用户信息（用户ID）</param>
        /// <returns>用户信息（手机号、验证码、密码、错误信息）</returns>
        private static UserItem BindToTelUser(UserItem userItem)
        {
            try
            {
                // Same pattern as BindUserTel, but with the operation name BindToTelUser.
                return CallWebApi<UserItem>(userItem, Config.UserBindManagerApiUrl, "BindToTelUser", Config.AppKey);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                // The caller sees this error item in its handler just like a normal response.
                return new UserItem(true, ex.Message);
            }
        }

        public delegate void BindToTelUserHandler(UserItem userItem);

        public static void BindToTelUserAsync(UserItem userItem, BindToTelUserHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (sender, e) =>
            {
                // The work runs off the calling thread. The captured userItem is the same object
                // the caller passed in, so changing it before the call finishes affects what is
                // sent.
                e.Result = BindToTelUser(userItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // No handler call happens when the result is null or is not exactly a UserItem.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };
            worker.RunWorkerAsync();
        }
        #endregion

        #region 绑定手机用户
        /// <summary>
        /// 绑定手机用户
        /// </summary>
        /// <param name="userItem">用户信息（用户ID、 手机号、验证码）</param>
        /// <returns>用户信息（手机号、验证码、密码、错误信息）</returns>
        private static UserItem BindUserNewTel(UserItem userItem)
        {
            try
            {
                // Sends the request under the operation name BindUserNewTel to the same bind URL.
                return CallWebApi<UserItem>(userItem, Config.UserBindManagerApiUrl, "BindUserNewTel", Config.AppKey);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                // The exception message becomes the error item handed to BindUserNewTelAsync's
                // handler.
                return new UserItem(true, ex.Message);
            }


        }

        public delegate void BindUserNewTelHandler(UserItem userItem);

        public static void BindUserNewTelAsync(UserItem userItem, BindUserNewTelHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (sender, e) =>
            {
                // The captured userItem is read on the worker thread.
                e.Result = BindUserNewTel(userItem);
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
        #region 绑定EMail用户

        /// <summary>
        /// 绑定EMail用户
        /// </summary>
        /// <param name="userItem">用户信息（用户ID、 Email、密码、会话ID、找回码、状态）</param>
        /// <returns>用户信息（用户ID、 Email、密码、会话ID、找回码、状态）</returns>
        private static UserItem BindUserEmailByCode(UserItem userItem)
        {
            try
            {
                // Sends the request under the operation name BindUserEmailByCode.
                return CallWebApi<UserItem>(userItem, Config.UserBindManagerApiUrl, "BindUserEmailByCode", Config.AppKey);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }


        }

        public delegate void BindUserEmailByCodeHandler(UserItem userItem);

        public static void BindUserEmailByCodeAsync(UserItem userItem, BindUserEmailByCodeHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (sender, e) =>
            {
                // Stores the synchronous result so that RunWorkerCompleted can read it back.
                e.Result = BindUserEmailByCode(userItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // A missing handler or an unexpected result type ends the call without any
                // notification.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };
            worker.RunWorkerAsync();
        }

        #endregion

        #region 解除绑定EMail用户

        /// <summary>
        /// 解除绑定EMail用户
        /// </summary>
        /// <param name="userItem">用户信息（用户ID）</param>
        /// <returns>用户信息（用户ID）</returns>
        private static UserItem UnbindUserEmail(UserItem userItem)
        {
            try
            {
                // Sends the request under the operation name UnbindUserEmail.
                return CallWebApi<UserItem>(userItem, Config.UserBindManagerApiUrl, "UnbindUserEmail", Config.AppKey);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }


        }

        public delegate void UnbindUserEmailHandler(UserItem userItem);

        public static void UnbindUserEmailAsync(UserItem userItem, UnbindUserEmailHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (sender, e) =>
            {
                // Runs the unbind on the worker thread.
                e.Result = UnbindUserEmail(userItem);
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
        #region 绑定QQ用户

        /// <summary>
        /// 绑定QQ用户
        /// </summary>
        /// <param name="userItem">用户信息（用户ID、QQ令牌）</param>
        /// <returns>用户信息（手机号、验证码、密码、错误信息）</returns>
        private static UserItem BindUserQq(UserItem userItem)
        {
            try
            {
                // Sends the request under the operation name BindUserQq.
                return CallWebApi<UserItem>(userItem, Config.UserBindManagerApiUrl, "BindUserQq", Config.AppKey);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }


        }

        public delegate void BindUserQqHandler(UserItem userItem);

        public static void BindUserQqAsync(UserItem userItem, BindUserQqHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (sender, e) =>
            {
                // The same item object is passed through unchanged to the synchronous method.
                e.Result = BindUserQq(userItem);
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

        #region 解除绑定QQ用户

        /// <summary>
        /// 解除绑定QQ用户
        /// </summary>
        /// <param name="userItem">用户信息（用户ID）</param>
        /// <returns>用户信息（用户ID）</returns>
        private static UserItem UnbindUserQq(UserItem userItem)
        {
            try
            {
                // Sends the request under the operation name UnbindUserQq.
                return CallWebApi<UserItem>(userItem, Config.UserBindManagerApiUrl, "UnbindUserQq", Config.AppKey);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }


        }

        public delegate void UnbindUserQqHandler(UserItem userItem);

        public static void UnbindUserQqAsync(UserItem userItem, UnbindUserQqHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (sender, e) =>
            {
                // Runs the unbind on the worker thread.
                e.Result = UnbindUserQq(userItem);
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
        #region 绑定微信用户

        /// <summary>
        /// 绑定微信用户
        /// </summary>
        /// <param name="userItem">用户信息（用户ID、微信令牌）</param>
        /// <returns>用户信息（手机号、验证码、密码、错误信息）</returns>
        private static UserItem BindUserWeChat(UserItem userItem)
        {
            try
            {
                // Sends the request under the operation name BindUserWeChat.
                return CallWebApi<UserItem>(userItem, Config.UserBindManagerApiUrl, "BindUserWeChat", Config.AppKey);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }


        }

        public delegate void BindUserWeChatHandler(UserItem userItem);

        public static void BindUserWeChatAsync(UserItem userItem, BindUserWeChatHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (sender, e) =>
            {
                // Runs the bind on the worker thread.
                e.Result = BindUserWeChat(userItem);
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

        #region 解除绑定微信用户

        /// <summary>
        /// 解除绑定微信用户
        /// </summary>
        /// <param name="userItem">用户信息（用户ID）</param>
        /// <returns>用户信息（用户ID）</returns>
        private static UserItem UnbindUserWeChat(UserItem userItem)
        {
            try
            {
                // Sends the request under the operation name UnbindUserWeChat.
                return CallWebApi<UserItem>(userItem, Config.UserBindManagerApiUrl, "UnbindUserWeChat", Config.AppKey);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }


        }

        public delegate void UnbindUserWeChatHandler(UserItem userItem);

        public static void UnbindUserWeChatAsync(UserItem userItem, UnbindUserWeChatHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (sender, e) =>
            {
                // Runs the unbind on the worker thread.
                e.Result = UnbindUserWeChat(userItem);
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // The same exact-type and null checks as the other wrappers decide whether the
                // handler runs.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };
            // Starts the worker. The method returns before the request completes.
            worker.RunWorkerAsync();
        }

        #endregion
    }
}
