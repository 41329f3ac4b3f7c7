/*
 * Sends the client's login and relogin-check calls to the user web service. Each call is a private
 * synchronous method paired with a public method that runs it on a BackgroundWorker and passes the
 * resulting UserItem to a callback. Login picks one route from which fields of the UserItem are
 * filled, then delegates to LoginByTel, LoginByEmail, LoginByThirdParty or Trial. Every private
 * method catches its own exceptions and returns a UserItem holding the exception message, so
 * callers get a result object instead of an exception, both directly and through the async
 * wrappers. Calls share nothing but the static Config values.
 */
using IxleTia;
using iHawkAppLibrary;
using System;

namespace DrateRex
{
    /// <summary>
    /// 用户登录管理器
    /// </summary>
    public class UserLoginManager : BaseClient
    {
        /// <summary>
        /// 使用异步登录
        /// </summary>
        /// <param name="userItem"></param>
        public static void LoginAsync(UserItem userItem, ParamModel paramModel, LoginHandler handler)
        {
            // Each call creates its own worker, so concurrent logins share no worker state.
            // RunWorkerCompleted is raised on the synchronization context that is current when
            // RunWorkerAsync is called, so a caller on a UI thread gets its handler on that
            // thread.
            var worker = new System.ComponentModel.BackgroundWorker();

            // 执行线程
            worker.DoWork += (sender, e) =>
            {
                // Login never throws; it returns a UserItem carrying the exception message
                // instead. DoWork therefore does not fault, and reading e.Result in the completed
                // handler does not rethrow.
                e.Result = Login(userItem, paramModel);
            };

            // 执行结束触发的事件
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // The handler runs only when a callback was given and the result's runtime type is
                // exactly UserItem. A null result, or an instance of a subclass, is dropped
                // without notifying the caller.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };

            // 执行线程方法
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Callback type for LoginAsync; it receives the server's UserItem or the one built from a
        /// caught exception.
        /// </summary>
        public delegate void LoginHandler(UserItem userItem);

        /// <summary>
        /// 登录(登录顺序：手机号码->Email地址->QQ/微信/ZBJ->游客)
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static UserItem Login(UserItem userItem, ParamModel paramModel)
        {
            // Routes are checked in a fixed order and the first match wins, with whitespace-only
            // values counting as empty. Example: Tel and Pwd set plus a QqOpenId goes to
            // LoginByTel. Tel set but Pwd blank skips both password routes and, with QqOpenId set,
            // goes to LoginByThirdParty. Nothing set falls through to Trial.
            try
            {
                // 若手机号码填写完整，则使用手机号码登录
                if (!String.IsNullOrWhiteSpace(userItem.Tel) && !String.IsNullOrWhiteSpace(userItem.Pwd))
                {
                    // 使用手机号码验证用户登录
                    return LoginByTel(userItem, paramModel);
                }
                // 若Email地址填写完整，则使用Email地址登录
                else if (!String.IsNullOrWhiteSpace(userItem.Email) && !String.IsNullOrWhiteSpace(userItem.Pwd))
                {
                    // Reached only when Tel is blank (or Pwd is blank, which already fails this
                    // test too). A filled Email with a blank Pwd is therefore ignored, and routing
                    // continues to the OpenId checks.
                    return LoginByEmail(userItem, paramModel);
                }
                // 若QQ OpenId不为空，则为QQ登录用户
                else if (!String.IsNullOrWhiteSpace(userItem.QqOpenId))
                {
                    // 使用第三方登录
                    return LoginByThirdParty(userItem, paramModel);
                }
                // 若微信OpenId不为空，则为微信登录用户
                else if (!String.IsNullOrWhiteSpace(userItem.WeChatOpenId))
                {
                    // 使用第三方登录
                    return LoginByThirdParty(userItem, paramModel);
                }
                // 若ZBJ OpenId不为空，则为ZBJ登录用户
                else if (!String.IsNullOrWhiteSpace(userItem.ZbjOpenId))
                {
                    // ZBJ users take the generic LoginByThirdParty action, like QQ and WeChat.
                    // LoginByZbj is reached only through LoginByZbjAsync.
                    return LoginByThirdParty(userItem, paramModel);
                }
                else
                {
                    // 登录为游客
                    return Trial(userItem, paramModel);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                // A null userItem also lands here, because its field reads throw inside the try.
                // Login then returns a UserItem carrying the exception message instead of
                // propagating the exception.
                return new UserItem(true, ex.Message);
            }
        }

        #region 独立云系统登录功能
        /// <summary>
        /// 使用异步登录
        /// </summary>
        /// <param name="userItem"></param>
        public static void LoginByTelAsync(UserItem userItem, ParamModel paramModel, LoginByTelHandler handler)
        {
            var worker = new System.ComponentModel.BackgroundWorker();

            // 执行线程
            worker.DoWork += (sender, e) =>
            {
                e.Result = LoginByTel(userItem, paramModel);
            };

            // 执行结束触发的事件
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };

            // 执行线程方法
            worker.RunWorkerAsync();
        }

        public delegate void LoginByTelHandler(UserItem userItem);



        /// <summary>
        /// 使用本人手机号码登录
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static UserItem LoginByTel(UserItem userItem, ParamModel paramModel)
        {
            try
            {
                // Passes the UserItem, the "LoginByTel" action name, the app key from Config and
                // paramModel to the BaseClient helper, and returns its UserItem as is.
                return CallWebApi<UserItem>(userItem, Config.UserLoginManagerApiUrl, "LoginByTel", Config.AppKey, paramModel);
            }
            catch (Exception ex)
            {
                // Unlike the other methods here, the exception is returned as a UserItem without
                // first being written to the console.
                return new UserItem(true, ex.Message);
            }
        }
        #endregion

        #region 第三方Email邮箱登录功能
        /// <summary>
        /// 使用Email地址登录
        /// </summary>
        /// <param name="userItem"></param>
        private static UserItem LoginByEmail(UserItem userItem, ParamModel paramModel)
        {
            try
            {
                // Same endpoint and arguments as LoginByTel; only the action name "LoginByEmail"
                // differs.
                return CallWebApi<UserItem>(userItem, Config.UserLoginManagerApiUrl, "LoginByEmail", Config.AppKey, paramModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 使用异步登录
        /// </summary>
        /// <param name="userItem"></param>
        public static void LoginByEmailAsync(UserItem userItem, ParamModel paramModel, LoginByEmailHandler handler)
        {
            var worker = new System.ComponentModel.BackgroundWorker();

            // 执行线程
            worker.DoWork += (sender, e) =>
            {
                e.Result = LoginByEmail(userItem, paramModel);
            };

            // 执行结束触发的事件
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };

            // 执行线程方法
            worker.RunWorkerAsync();
        }

        public delegate void LoginByEmailHandler(UserItem userItem);
        #endregion

        #region ZBJ登录功能
        /// <summary>
        /// 使用ZBJ验证登录
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static UserItem LoginByZbj(UserItem userItem, ParamModel paramModel)
        {
            try
            {
                // Uses the dedicated "LoginByZbj" action on the shared login endpoint, whereas
                // Login routes ZBJ users to "LoginByThirdParty" instead.
                return CallWebApi<UserItem>(userItem, Config.UserLoginManagerApiUrl, "LoginByZbj", Config.AppKey, paramModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 使用异步登录
        /// </summary>
        /// <param name="userItem"></param>
        public static void LoginByZbjAsync(UserItem userItem, ParamModel paramModel, LoginByZbjHandler handler)
        {
            var worker = new System.ComponentModel.BackgroundWorker();

            // 执行线程
            worker.DoWork += (sender, e) =>
            {
                e.Result = LoginByZbj(userItem, paramModel);
            };

            // 执行结束触发的事件
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };

            // 执行线程方法
            worker.RunWorkerAsync();
        }

        public delegate void LoginByZbjHandler(UserItem userItem);
        #endregion

        #region 普通登录
        /// <summary>
        /// 游客登录
        /// </summary>
        /// <returns></returns>
        private static UserItem Trial(UserItem userItem, ParamModel paramModel)
        {
            try
            {
                // Guest login uses CallRestFulWebApi and a separate URL, Config.UserTrialApiUrl.
                // Appid, the "Trial" action and AppKey travel in a CommonParamModel instead of as
                // separate arguments, with paramModel passed alongside.
                return CallRestFulWebApi<UserItem>(userItem, Config.UserTrialApiUrl, new CommonParamModel()
                {
                    Appid = Config.Appid,
                    ActionName = "Trial",
                    AppKey = Config.AppKey
                }, paramModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 使用异步登录
        /// </summary>
        /// <param name="userItem"></param>
        public static void TrialAsync(UserItem userItem, ParamModel paramModel, TrialHandler handler)
        {
            var worker = new System.ComponentModel.BackgroundWorker();

            // 执行线程
            worker.DoWork += (sender, e) =>
            {
                e.Result = Trial(userItem, paramModel);
            };

            // 执行结束触发的事件
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };

            // 执行线程方法
            worker.RunWorkerAsync();
        }

        public delegate void TrialHandler(UserItem userItem);


        /// <summary>
        /// 使用第三方登录系统验证登录
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static UserItem LoginByThirdParty(UserItem userItem, ParamModel paramModel)
        {
            try
            {
                // Shared by the QQ, WeChat and ZBJ routes in Login, which only decide that this
                // action is used. The UserItem is passed unchanged, and no OpenId field is
                // selected here.
                return CallWebApi<UserItem>(userItem, Config.UserLoginManagerApiUrl, "LoginByThirdParty", Config.AppKey, paramModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 使用异步登录
        /// </summary>
        /// <param name="userItem"></param>
        public static void LoginByThirdPartyAsync(UserItem userItem, ParamModel paramModel, LoginByThirdPartyHandler handler)
        {
            var worker = new System.ComponentModel.BackgroundWorker();

            // 执行线程
            worker.DoWork += (sender, e) =>
            {
                e.Result = LoginByThirdParty(userItem, paramModel);
            };

            // 执行结束触发的事件
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };

            // 执行线程方法
            worker.RunWorkerAsync();
        }

        public delegate void LoginByThirdPartyHandler(UserItem userItem);
        #endregion


        /// <summary>
        /// 检测用户Ip已经发生了变化，需要重登录
        /// </summary>
        /// <returns></returns>
        private static UserItem DetectsUserReloginByIP(UserItem userItem, ParamModel paramModel)
        {
            try
            {
                // The action name sent is "CheckUserToken", not the method's name. The call
                // targets its own Config URL through CallRestFulWebApi, built the same way as
                // Trial.
                return CallRestFulWebApi<UserItem>(userItem, Config.UserLoginManager_DetectsUserReloginByIPApiUrl, new CommonParamModel()
                {
                    Appid = Config.Appid,
                    ActionName = "CheckUserToken",
                    AppKey = Config.AppKey
                }, paramModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 使用异步方式检测是否需要重登录
        /// </summary>
        /// <param name="userItem"></param>
        public static void DetectsUserReloginByIPAsync(UserItem userItem, ParamModel paramModel, DetectsUserReloginByIHandler handler)
        {
            // Login never calls this check; callers start it themselves and receive the result
            // through the handler.
            var worker = new System.ComponentModel.BackgroundWorker();

            // 执行线程
            worker.DoWork += (sender, e) =>
            {
                e.Result = DetectsUserReloginByIP(userItem, paramModel);
            };

            // 执行结束触发的事件
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };

            // 执行线程方法
            worker.RunWorkerAsync();
        }

        public delegate void DetectsUserReloginByIHandler(UserItem userItem);

        #region QQ登录功能
        /// <summary>
        /// 使用QQ验证用户
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static UserItem LoginByQq(UserItem userItem)
        {
            try
            {
                // Unlike the routes used by Login, this passes null for the parameter model, which
                // is why LoginByQqAsync takes no ParamModel.
                return CallWebApi<UserItem>(userItem, Config.UserLoginManagerApiUrl, "LoginByQq", Config.AppKey, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 使用异步方式QQ登录
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        public static void LoginByQqAsync(UserItem userItem, LoginByQqHandler handler)
        {
            var worker = new System.ComponentModel.BackgroundWorker();

            // 执行线程
            worker.DoWork += (sender, e) =>
            {
                e.Result = LoginByQq(userItem);
            };

            // 执行结束触发的事件
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };

            // 执行线程方法
            worker.RunWorkerAsync();
        }

        public delegate void LoginByQqHandler(UserItem userItem);
        #endregion

        #region 微信登录功能
        /// <summary>
        /// 使用微信验证登录
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static UserItem LoginByWeChat(UserItem userItem)
        {
            try
            {
                // Also passes null for the parameter model, matching LoginByWeChatAsync, which has
                // no ParamModel argument.
                return CallWebApi<UserItem>(userItem, Config.UserLoginManagerApiUrl, "LoginByWeChat", Config.AppKey, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 使用异步方式微信登录
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        public static void LoginByWeChatAsync(UserItem userItem, LoginByWeChatHandler handler)
        {
            var worker = new System.ComponentModel.BackgroundWorker();

            // 执行线程
            worker.DoWork += (sender, e) =>
            {
                e.Result = LoginByWeChat(userItem);
            };

            // 执行结束触发的事件
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };

            // 执行线程方法
            worker.RunWorkerAsync();
        }

        public delegate void LoginByWeChatHandler(UserItem userItem);
        #endregion

        /// <summary>
        /// 游客登录
        /// </summary>
        /// <returns></returns>
        private static UserItem LoginByTrial(UserItem userItem)
        {
            try
            {
                // A second guest route: CallWebApi on the login endpoint with "LoginByTrial".
                // Login's fallback Trial instead uses CallRestFulWebApi on UserTrialApiUrl, so the
                // two are distinct server calls.
                return CallWebApi<UserItem>(userItem, Config.UserLoginManagerApiUrl, "LoginByTrial", Config.AppKey, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 使用异步方式游客登录
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        public static void LoginByTrialAsync(UserItem userItem, LoginByTrialHandler handler)
        {
            var worker = new System.ComponentModel.BackgroundWorker();

            // 执行线程
            worker.DoWork += (sender, e) =>
            {
                e.Result = LoginByTrial(userItem);
            };

            // 执行结束触发的事件
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };

            // 执行线程方法
            worker.RunWorkerAsync();
        }

        public delegate void LoginByTrialHandler(UserItem userItem);
    }
}
