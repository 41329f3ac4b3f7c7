/*
 * Issues five SMS-code requests (register, reset password, bind phone, bind new phone and change
 * phone, as named by their action strings), all to Config.UserAuthSmsManagerApiUrl through
 * CallWebApi. Unlike the email manager, each request also forwards a caller-supplied ParamModel as
 * an extra argument. Each flow pairs a private blocking method with a public async wrapper. The
 * blocking method turns any exception into a returned UserItem built from true and the exception
 * message. The async wrapper runs it on a BackgroundWorker and calls the handler only when the
 * handler is non-null and the result is exactly a UserItem.
 */
using System;
using System.ComponentModel;
using iHawkAppLibrary;
using IxleTia;

namespace DrateRex
{
    public class UserAuthSmsManager : BaseClient
    {
        #region 注册（发送短信验证码）

        /// <summary>
        /// Each flow declares its own delegate type with the same signature. A method group
        /// converts to any of them, but a delegate instance of one type can't be passed where
        /// another is expected.
        /// </summary>
        public delegate void GetRegisterSmsCodeHandler(UserItem userItem);

        private static UserItem GetRegisterSmsCode(UserItem userItem, ParamModel paramModel)
        {
            try
            {
                // paramModel is passed through untouched as CallWebApi's fifth argument; this
                // method neither reads nor checks it.
                return CallWebApi<UserItem>(userItem, Config.UserAuthSmsManagerApiUrl, "GetRegisterSmsCode", Config.AppKey, paramModel);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                // The error comes back as a normal UserItem, so the async handler still runs and
                // must inspect the item to detect failure.
                return new UserItem(true, exp.Message);
            }
        }

        public static void GetRegisterSmsCodeAsync(UserItem userItem, ParamModel paramModel, GetRegisterSmsCodeHandler handler)
        {
            // One worker per call. Completion runs on the synchronization context that is current
            // when RunWorkerAsync is called.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = GetRegisterSmsCode(userItem, paramModel);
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
                // An exact-type test, so a subclass result is dropped. In that case, as with a
                // null handler or a null result, the caller gets no callback.
                if (e.Result.GetType() != typeof(UserItem))
                {
                    return;
                }
                handler.Invoke(e.Result as UserItem);
            };
            worker.RunWorkerAsync();
        }

        #endregion

        #region 找回密码（发送短信验证码）

        public delegate void GetResetPwdSmsCodeHandler(UserItem userItem);

        private static UserItem GetResetPwdSmsCode(UserItem userItem, ParamModel paramModel)
        {
            try
            {
                // Same URL, key and argument order as the register request; only the action name
                // differs.
                return CallWebApi<UserItem>(userItem, Config.UserAuthSmsManagerApiUrl, "GetResetPwdSmsCode", Config.AppKey, paramModel);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                return new UserItem(true, exp.Message);
            }
        }

        public static void GetResetPwdSmsCodeAsync(UserItem userItem, ParamModel paramModel, GetResetPwdSmsCodeHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                // Both userItem and paramModel are captured by the lambda and read when the worker
                // starts.
                e.Result = GetResetPwdSmsCode(userItem, paramModel);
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

        #region 绑定Tel(发送短信验证码)

        public delegate void GetBindTelSmsCodeHandler(UserItem userItem);

        private static UserItem GetBindTelSmsCode(UserItem userItem, ParamModel paramModel)
        {
            try
            {
                // Only the action name differs from the other SMS requests.
                return CallWebApi<UserItem>(userItem, Config.UserAuthSmsManagerApiUrl, "GetBindTelSmsCode", Config.AppKey, paramModel);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                return new UserItem(true, exp.Message);
            }
        }

        public static void GetBindTelSmsCodeAsync(UserItem userItem, ParamModel paramModel, GetBindTelSmsCodeHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                // Follows the same completion rules as the register wrapper.
                e.Result = GetBindTelSmsCode(userItem, paramModel);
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
        
        #region 绑定新Tel(发送短信验证码)

        public delegate void GetBindToTelSmsCodeHandler(UserItem userItem);

        private static UserItem GetBindToTelSmsCode(UserItem userItem, ParamModel paramModel)
        {
            try
            {
                // Same request as the bind-phone one, with a different action name.
                return CallWebApi<UserItem>(userItem, Config.UserAuthSmsManagerApiUrl, "GetBindToTelSmsCode", Config.AppKey, paramModel);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                return new UserItem(true, exp.Message);
            }
        }

        public static void GetBindToTelSmsCodeAsync(UserItem userItem, ParamModel paramModel, GetBindToTelSmsCodeHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                // The captured arguments are read on the worker thread, not at the time of this
                // call.
                e.Result = GetBindToTelSmsCode(userItem, paramModel);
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
                // A result of any type other than exactly UserItem is discarded.
                if (e.Result.GetType() != typeof(UserItem))
                {
                    return;
                }
                handler.Invoke(e.Result as UserItem);
            };
            worker.RunWorkerAsync();
        }

        #endregion

        #region 修改Tel(发送短信验证码)

        public delegate void GetChangeTelSmsCodeHandler(UserItem userItem);

        private static UserItem GetChangeTelSmsCode(UserItem userItem, ParamModel paramModel)
        {
            try
            {
                // The last of the five flows, with the same URL, key and ParamModel forwarding.
                return CallWebApi<UserItem>(userItem, Config.UserAuthSmsManagerApiUrl, "GetChangeTelSmsCode", Config.AppKey, paramModel);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                return new UserItem(true, exp.Message);
            }
        }

        public static void GetChangeTelSmsCodeAsync(UserItem userItem, ParamModel paramModel, GetChangeTelSmsCodeHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                // If the blocking call failed, e.Result holds the error-carrying UserItem from its
                // catch block.
                e.Result = GetChangeTelSmsCode(userItem, paramModel);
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
            // Returns at once; the outcome arrives later through the handler, if at all.
            worker.RunWorkerAsync();
        }

        #endregion

    }
}
