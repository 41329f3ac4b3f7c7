/*
 * Wraps the user profile calls to the profile web service: bind state, profile update, photo
 * upload and lookup by Guid. Each synchronous method calls CallWebApi on
 * Config.UserProfileManagerApiUrl with its own action name, the app key and a null parameter
 * model. Each is paired with a public method that runs it on a BackgroundWorker and passes the
 * UserItem to a callback. GetUserBindState is the only public synchronous call and lets exceptions
 * reach its caller; the others catch them and return a UserItem holding the exception message.
 */
using IxleTia;
using iHawkAppLibrary;
using System;

namespace DrateRex
{
    /// <summary>
    /// 用户资料管理器
    /// </summary>
    public class UserProfileManager : BaseClient
    {

        #region 获取用户绑定情况
        /// <summary>
        /// 获取用户绑定情况
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        public static UserItem GetUserBindState(UserItem userItem)
        {
            try
            {
                // Sends the "GetUserBindState" action with no parameter model. Any exception from
                // CallWebApi reaches the caller of this method.
                return CallWebApi<UserItem>(userItem, Config.UserProfileManagerApiUrl, "GetUserBindState", Config.AppKey, null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 使用异步方式获取用户绑定情况
        /// </summary>
        /// <param name="userItem"></param>
        /// <param name="handler"></param>
        public static void GetUserBindStateAsync(UserItem userItem, GetUserBindStateHandler handler)
        {
            // A new worker per call. The completed event runs on the synchronization context
            // captured at RunWorkerAsync, so a UI-thread caller gets the handler on the UI thread.
            var worker = new System.ComponentModel.BackgroundWorker();

            // 执行线程
            worker.DoWork += (sender, e) =>
            {
                // GetUserBindState throws on failure, so the failure is turned into an error item
                // here, as the other async methods in this file do.
                try
                {
                    e.Result = GetUserBindState(userItem);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    e.Result = new UserItem(true, ex.Message);
                }
            };

            // 执行结束触发的事件
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // A null result, or one whose runtime type is not exactly UserItem, skips the
                // handler. With the catch above, a failed call still reaches the handler as a
                // UserItem.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };

            // 执行线程方法
            worker.RunWorkerAsync();
        }

        public delegate void GetUserBindStateHandler(UserItem userItem);
        #endregion

        #region 更新用户资料
        /// <summary>
        /// 更新资料
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static UserItem UpdateUserItem(UserItem userItem)
        {
            try
            {
                // Hands the given UserItem to CallWebApi with the "UpdateUserItem" action and
                // returns the UserItem that comes back.
                return CallWebApi<UserItem>(userItem, Config.UserProfileManagerApiUrl, "UpdateUserItem", Config.AppKey, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 使用异步方式更新
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        public static void UpdateUserItemAsync(UserItem userItem, UpdateUserItemHandler handler)
        {
            var worker = new System.ComponentModel.BackgroundWorker();

            // 执行线程
            worker.DoWork += (sender, e) =>
            {
                // UpdateUserItem catches its own exceptions, so DoWork does not fault and e.Result
                // can be read in the completed handler without rethrowing.
                e.Result = UpdateUserItem(userItem);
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

        public delegate void UpdateUserItemHandler(UserItem userItem);
        #endregion

        #region 上传用户头像
        /// <summary>
        /// 上传用户头像
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static UserItem UploadUserPhoto(UserItem userItem)
        {
            try
            {
                // Same helper and endpoint as the other profile calls, with the "UploadUserPhoto"
                // action. The UserItem is the only caller-supplied value sent, so any photo
                // content has to travel in it.
                return CallWebApi<UserItem>(userItem, Config.UserProfileManagerApiUrl, "UploadUserPhoto", Config.AppKey, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 使用异步方式上传头像
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        public static void UploadUserPhotoAsync(UserItem userItem, UploadUserPhotoHandler handler)
        {
            var worker = new System.ComponentModel.BackgroundWorker();

            // 执行线程
            worker.DoWork += (sender, e) =>
            {
                e.Result = UploadUserPhoto(userItem);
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

        public delegate void UploadUserPhotoHandler(UserItem userItem);
        #endregion

        #region 根据Guid获取用户资料
        /// <summary>
        /// 获取用户资料
        /// </summary>
        /// <param name="userItem"></param>
        /// <returns></returns>
        private static UserItem GetUserItemByGuid(UserItem userItem)
        {
            try
            {
                // The "GetUserItemByGuid" lookup key can only come from the UserItem argument, the
                // sole caller-supplied value sent; no Guid is read or checked here.
                return CallWebApi<UserItem>(userItem, Config.UserProfileManagerApiUrl, "GetUserItemByGuid", Config.AppKey, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new UserItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 使用异步方式获取用户资料
        /// </summary>
        /// <param name="userItem"></param>
        /// <param name="handler"></param>
        public static void GetUserItemByGuidAsync(UserItem userItem, GetUserItemByGuidHandler handler)
        {
            var worker = new System.ComponentModel.BackgroundWorker();

            // 执行线程
            worker.DoWork += (sender, e) =>
            {
                e.Result = GetUserItemByGuid(userItem);
            };

            // 执行结束触发的事件
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // As in the other wrappers, the handler is not called for a null result or one
                // whose runtime type is not exactly UserItem.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };

            // 执行线程方法
            worker.RunWorkerAsync();
        }

        public delegate void GetUserItemByGuidHandler(UserItem userItem);
        #endregion

    }
}
