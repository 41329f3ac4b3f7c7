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
                string methodName = "RegisterPhoneUser";
                string apiUrl = Config.UserRegisterManagerApiUrl;

                return CallWebApi<UserItem>(userItem, apiUrl, methodName, Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }


        public delegate void RegisterPhoneUserHandler(UserItem userItem);
        public static void RegisterPhoneUserAsync(UserItem userItem, RegisterPhoneUserHandler handler)
        {
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                e.Result = RegisterPhoneUser(userItem);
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

        private static UserItem ResetPhonePwd(UserItem userItem)
        {
            try
            {
                string methodName = "ResetPhonePwd";
                string apiUrl = Config.UserRegisterManagerApiUrl;

                return CallWebApi<UserItem>(userItem, apiUrl, methodName, Config.AppKey);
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
                string methodName = "RegisterEmailUser";
                string apiUrl = Config.UserRegisterManagerApiUrl;

                return CallWebApi<UserItem>(userItem, apiUrl, methodName, Config.AppKey);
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
                string methodName = "ResetEmailPwd";
                string apiUrl = Config.UserRegisterManagerApiUrl;

                return CallWebApi<UserItem>(userItem, apiUrl, methodName, Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new UserItem(true, ex.Message);
            }
        }

        public delegate void ResetEmailPwdHandler(UserItem userItem);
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
                string methodName = "ResendRegisterEmail";
                string apiUrl = Config.UserRegisterManagerApiUrl;

                return CallWebApi<UserItem>(userItem, apiUrl, methodName, Config.AppKey);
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
                string methodName = "ResendResetPwdEmail";
                string apiUrl = Config.UserRegisterManagerApiUrl;

                return CallWebApi<UserItem>(userItem, apiUrl, methodName, Config.AppKey);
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
            bw.RunWorkerAsync();
        }


    }

}
