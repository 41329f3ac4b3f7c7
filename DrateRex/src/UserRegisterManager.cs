/*
 * Handles account registration and password reset for phone and email users, plus resending the
 * registration and reset emails. Each of the six operations is a pair. A private synchronous
 * method calls CallWebApi with the shared UserRegisterManagerApiUrl, an operation name and
 * Config.AppKey. A public Async method runs it on a BackgroundWorker and passes the resulting
 * UserItem to its handler. This class uses Config rather than EsConfig, builds no common parameter
 * model, and also writes exceptions to the console.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.Net.Http;

namespace DrateRex
{
    public class UserRegisterManager : BaseClient
    {
        private static UserItem RegisterPhoneUser(UserItem userItem)
        {
            try
            {
                // All six operations post to one URL, so this string argument is the only thing
                // that sets this call apart from the other five.
                return CallWebApi<UserItem>(userItem, Config.UserRegisterManagerApiUrl, "RegisterPhoneUser", Config.AppKey);
            }
            catch (Exception ex)
            {
                // The exception is printed in full to standard output before being reduced to its
                // message in the returned UserItem, so the stack trace survives only in the
                // console.
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }


        public delegate void RegisterPhoneUserHandler(UserItem userItem);
        /// <summary>
        /// The DoWork lambda captures userItem and uses it on a worker thread, so the caller should
        /// not change it until the handler has run.
        /// </summary>
        public static void RegisterPhoneUserAsync(UserItem userItem, RegisterPhoneUserHandler handler)
        {
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                e.Result = RegisterPhoneUser(userItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                // All six handlers receive a UserItem. The exact type check skips a null or
                // subclass result, and the handler is then not called.
                if (handler != null
                && e.Result != null
                && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };
            bw.RunWorkerAsync();
        }

        private static UserItem ResetPhonePwd(UserItem userItem)
        {
            try
            {
                // The phone password reset sends the operation name "ResetPhonePwd" with the same
                // URL and key.
                return CallWebApi<UserItem>(userItem, Config.UserRegisterManagerApiUrl, "ResetPhonePwd", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }


        public delegate void ResetPhonePwdHandler(UserItem userItem);
        public static void ResetPhonePwdAsync(UserItem userItem, ResetPhonePwdHandler handler)
        {
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                e.Result = ResetPhonePwd(userItem);
            };
            // RunWorkerCompleted is raised on the synchronization context captured by
            // RunWorkerAsync when one exists, such as a UI thread; otherwise it runs on a
            // thread-pool thread.
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null
                && e.Result != null
                && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };
            bw.RunWorkerAsync();
        }




        private static UserItem RegisterEmailUser(UserItem userItem)
        {
            try
            {
                // Email registration follows the phone path exactly, except for the operation
                // name.
                return CallWebApi<UserItem>(userItem, Config.UserRegisterManagerApiUrl, "RegisterEmailUser", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }


        public delegate void RegisterEmailUserHandler(UserItem userItem);
        public static void RegisterEmailUserAsync(UserItem userItem, RegisterEmailUserHandler handler)
        {
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                e.Result = RegisterEmailUser(userItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null
                && e.Result != null
                && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };
            bw.RunWorkerAsync();
        }

        private static UserItem ResetEmailPwd(UserItem userItem)
        {
            try
            {
                // "ResetEmailPwd" is the email counterpart of ResetPhonePwd above.
                return CallWebApi<UserItem>(userItem, Config.UserRegisterManagerApiUrl, "ResetEmailPwd", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        public delegate void ResetEmailPwdHandler(UserItem userItem);
        /// <summary>
        /// Each call creates a new BackgroundWorker, so repeated calls run concurrently and their
        /// handlers may run in any order.
        /// </summary>
        public static void ResetEmailPwdAsync(UserItem userItem, ResetEmailPwdHandler handler)
        {
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                e.Result = ResetEmailPwd(userItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null
                && e.Result != null
                && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };
            bw.RunWorkerAsync();
        }


        private static UserItem ResendRegisterEmail(UserItem userItem)
        {
            try
            {
                // "ResendRegisterEmail" is sent with the same key and URL, and its result has the
                // same UserItem shape as registration.
                return CallWebApi<UserItem>(userItem, Config.UserRegisterManagerApiUrl, "ResendRegisterEmail", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        public delegate void ResendRegisterEmailHandler(UserItem userItem);
        public static void ResendRegisterEmailAsync(UserItem userItem, ResendRegisterEmailHandler handler)
        {
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                e.Result = ResendRegisterEmail(userItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null
                && e.Result != null
                && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };
            bw.RunWorkerAsync();
        }


        private static UserItem ResendResetPwdEmail(UserItem userItem)
        {
            try
            {
                // "ResendResetPwdEmail" follows the same catch-and-wrap rule, so callers check the
                // returned UserItem instead of catching exceptions.
                return CallWebApi<UserItem>(userItem, Config.UserRegisterManagerApiUrl, "ResendResetPwdEmail", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        public delegate void ResendResetPwdEmailHandler(UserItem userItem);
        public static void ResendResetPwdEmailAsync(UserItem userItem, ResendResetPwdEmailHandler handler)
        {
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                e.Result = ResendResetPwdEmail(userItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null
                && e.Result != null
                && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };
            // The worker is not stored anywhere, so callers cannot cancel it or wait for it;
            // completion is seen only through the handler.
            bw.RunWorkerAsync();
        }


    }

}
