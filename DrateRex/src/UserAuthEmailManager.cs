/*
 * Issues three email-code requests (register, reset password and bind email, as named by their
 * action strings) through CallWebApi. All three use the same Config URL and app key. Each flow
 * pairs a private blocking method with a public async wrapper. The blocking method returns the
 * UserItem from CallWebApi, or logs any exception and returns a UserItem built from true and the
 * exception message. The async wrapper runs the blocking method on a BackgroundWorker and delivers
 * the result to a flow-specific callback, so outside code reaches these requests only
 * asynchronously.
 */
using System;
using System.ComponentModel;
using iHawkAppLibrary;
using IxleTia;

namespace DrateRex
{
    public class UserAuthEmailManager : BaseClient
    {
        #region 注册（发送邮箱验证码）

        public delegate void GetRegisterEmailCodeHandler(UserItem userItem);

        private static UserItem GetRegisterEmailCode(UserItem userItem)
        {
            try
            {
                // If CallWebApi returns null, the async wrapper later skips the handler, so the
                // caller gets no callback.
                return CallWebApi<UserItem>(userItem, Config.UserAuthEmailManagerApiUrl, "GetRegisterEmailCode", Config.AppKey);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                // Returning instead of throwing means the failure reaches the handler as an
                // ordinary result rather than through e.Error. The handler must inspect the item
                // to tell failure from success.
                return new UserItem(true, exp.Message);
            }
        }

        public static void GetRegisterEmailCodeAsync(UserItem userItem, GetRegisterEmailCodeHandler handler)
        {
            // A fresh worker is used per call. Completion runs on the synchronization context that
            // is current when RunWorkerAsync is called.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = GetRegisterEmailCode(userItem);
            };
            worker.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null)
                {
                    return;
                }
                if (e.Result == null)
                {
                    return;
                }
                // An exact-type test, so a subclass of UserItem fails it. When any of these checks
                // fails, the handler is not called and the caller receives nothing.
                if (e.Result.GetType() != typeof(UserItem))
                {
                    return;
                }
                handler.Invoke(e.Result as UserItem);
            };
            worker.RunWorkerAsync();
        }

        #endregion

        #region 找回密码（发送邮箱验证码）

        public delegate void GetResetPwdEmailCodeHandler(UserItem userItem);

        private static UserItem GetResetPwdEmailCode(UserItem userItem)
        {
            try
            {
                // Same URL and payload as the register request; only the action name differs.
                return CallWebApi<UserItem>(userItem, Config.UserAuthEmailManagerApiUrl, "GetResetPwdEmailCode", Config.AppKey);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                return new UserItem(true, exp.Message);
            }
        }

        /// <summary>
        /// Follows the same completion rules as GetRegisterEmailCodeAsync.
        /// </summary>
        public static void GetResetPwdEmailCodeAsync(UserItem userItem, GetResetPwdEmailCodeHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = GetResetPwdEmailCode(userItem);
            };
            worker.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null)
                {
                    return;
                }
                if (e.Result == null)
                {
                    return;
                }
                if (e.Result.GetType() != typeof(UserItem))
                {
                    return;
                }
                handler.Invoke(e.Result as UserItem);
            };
            worker.RunWorkerAsync();
        }

        #endregion        

        #region 绑定Email(发送邮箱验证码)

        public delegate void GetBindEmailCodeHandler(UserItem userItem);

        private static UserItem GetBindEmailCode(UserItem userItem)
        {
            try
            {
                // Only the action name separates this from the other two email requests.
                return CallWebApi<UserItem>(userItem, Config.UserAuthEmailManagerApiUrl, "GetBindEmailCode", Config.AppKey);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                return new UserItem(true, exp.Message);
            }
        }

        public static void GetBindEmailCodeAsync(UserItem userItem, GetBindEmailCodeHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                // userItem is captured by the lambda and read on the worker thread when the work
                // starts.
                e.Result = GetBindEmailCode(userItem);
            };
            worker.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null)
                {
                    return;
                }
                if (e.Result == null)
                {
                    return;
                }
                if (e.Result.GetType() != typeof(UserItem))
                {
                    return;
                }
                // Reached only with a non-null handler and a result of exact type UserItem.
                handler.Invoke(e.Result as UserItem);
            };
            worker.RunWorkerAsync();
        }

        #endregion
    }
}
