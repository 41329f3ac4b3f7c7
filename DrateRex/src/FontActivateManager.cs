/*
 * Wraps the remote calls that read, write, add and remove a user's activated-font records, each as
 * a private or public blocking method plus an Async wrapper that runs it on a BackgroundWorker and
 * hands the result to a callback. Get and Set call CallWebApi with one shared manager URL and tell
 * the two apart only by action name. Add and Remove call CallRestFulWebApi with their own URLs, a
 * CommonParamModel that carries the team-font key, and the caller's ParamModel. No method lets an
 * exception escape. Failures come back as an error-bearing result object, so callers check the
 * returned item rather than catching.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.ComponentModel;
namespace DrateRex
{
    /// <summary>
    /// Holds no fields, so calls share no state and may run in any order or overlap; the
    /// unqualified CallWebApi and CallRestFulWebApi helpers come through BaseClient.
    /// </summary>
    public class FontActivateManager : BaseClient
    {
        /// <summary>
        /// Callback for GetUserFontActivateMapItemAsync; it receives either the server's item or
        /// the error item built in the catch below.
        /// </summary>
        public delegate void GetUserFontActivateMapItemHandler(UserFontActivateMapItem userFontActivateMapItem);

        /// <summary>
        /// 获取用户字体激活项模型
        /// </summary>
        public static UserFontActivateMapItem GetUserFontActivateMapItem(UserFontActivateMapItem userFontActivateMapItem)
        {
            // Every exception from the call is caught here, so this public blocking method always
            // returns an item and callers must inspect it for the error instead of using
            // try/catch.
            try
            {
                // Blocks the calling thread until the call returns; Set uses the same URL and key
                // and differs only in the action-name string, so changing the URL affects both.
                return CallWebApi<UserFontActivateMapItem>(userFontActivateMapItem, Config.FontActivateManagerApiUrl, "GetUserFontActivateMapItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                // The error item is built from true and the exception's message, giving the caller
                // the same type on success and failure.
                return new UserFontActivateMapItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 异步获取用户字体激活项模型
        /// </summary>
        public static void GetUserFontActivateMapItemAsync(UserFontActivateMapItem userFontActivateMapItem,GetUserFontActivateMapItemHandler handler)
        {
            // A new worker per call, so several requests can run at once and each finishes on its
            // own; nothing here cancels one once started.
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(delegate (object sender, DoWorkEventArgs e)
            {
                // Runs on a thread-pool thread; since the blocking method catches its own
                // exceptions, e.Result is normally set even when the request fails.
                e.Result = GetUserFontActivateMapItem(userFontActivateMapItem);
            });
            // BackgroundWorker raises this on the synchronization context that called
            // RunWorkerAsync, so on a UI thread the handler may touch controls directly.
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                // A null handler does not stop the request; it is still sent and its result is
                // simply dropped.
                if (handler == null) return;
                if (e.Result == null) return;
                // This is an exact type match, not an "is" test, so a result of a subclass of
                // UserFontActivateMapItem would be dropped without calling the handler.
                if (e.Result.GetType() != typeof(UserFontActivateMapItem)) return;
                handler.Invoke(e.Result as UserFontActivateMapItem);
            });
            // Returns at once; the handler runs later, and the caller gets no value back from this
            // method.
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Callback for SetUserFontActivateMapItemAsync, fed the same kind of result or error item
        /// as the Get callback.
        /// </summary>
        public delegate void SetUserFontActivateMapItemHandler(UserFontActivateMapItem userFontActivateMapItem);

        /// <summary>
        /// 设置用户字体激活项模型
        /// </summary>
        private static UserFontActivateMapItem SetUserFontActivateMapItem(UserFontActivateMapItem userFontActivateMapItem)
        {
            try
            {
                // This method is private, so the write is only reachable through
                // SetUserFontActivateMapItemAsync.
                return CallWebApi<UserFontActivateMapItem>(userFontActivateMapItem, Config.FontActivateManagerApiUrl , "SetUserFontActivateMapItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                return new UserFontActivateMapItem(true, ex.Message);
            }
        }

        /// <summary>
        /// 异步设置用户字体激活项模型
        /// </summary>
        public static void SetUserFontActivateMapItemAsync(UserFontActivateMapItem userFontActivateMapItem, SetUserFontActivateMapItemHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(delegate (object sender, DoWorkEventArgs e)
            {
                // The write runs off the caller's thread, and the completion handler below applies
                // the same null and exact-type checks as the Get wrapper.
                e.Result = SetUserFontActivateMapItem(userFontActivateMapItem);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null) return;
                if (e.Result == null) return;
                if (e.Result.GetType() != typeof(UserFontActivateMapItem)) return;
                handler.Invoke(e.Result as UserFontActivateMapItem);
            });
            bw.RunWorkerAsync();
        }

        #region API接口

        #region 添加激活字体信息

        /// <summary>
        /// 添加激活字体信息
        /// </summary>
        /// <param name="fontListEx"></param>
        /// <param name="paramModel"></param>
        /// <returns></returns>
        private static FontListEx AddUserFontActivate(FontListEx fontListEx, ParamModel paramModel)
        {
            try
            {
                // Unlike Get and Set, this uses the REST helper with a dedicated URL and a
                // CommonParamModel holding Appid, the action name and Config.TeamFontAppKey rather
                // than Config.AppKey, plus the caller's paramModel.
                return CallRestFulWebApi<FontListEx>(fontListEx,
                       Config.AddUserFontActivateMapItemUrl,
                        new CommonParamModel
                        {
                            Appid = Config.Appid,
                            ActionName = "AddUserFontActivateMapItem",
                            AppKey = Config.TeamFontAppKey
                        },
                        paramModel);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                // A failure yields a FontListEx made from true and the message, so
                // AddUserFontActivateHandler still fires.
                return new FontListEx(true, ex.Message);
            }
        }

        /// <summary>
        /// Shared result shape for the add wrapper; the remove wrapper has its own delegate with
        /// the same signature.
        /// </summary>
        public delegate void AddUserFontActivateHandler(FontListEx fontListEx);

        /// <summary>
        /// 异步添加激活字体信息
        /// </summary>
        public static void AddUserFontActivateAsync(FontListEx fontListEx, ParamModel paramModel, AddUserFontActivateHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(delegate (object sender, DoWorkEventArgs e)
            {
                // The fontListEx and paramModel references are captured by the closure, so changes
                // the caller makes to them before the worker reads them are seen by the request.
                e.Result = AddUserFontActivate(fontListEx, paramModel);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null) return;
                if (e.Result == null) return;
                // Exact type check against FontListEx; any other type, including a subclass, skips
                // the handler.
                if (e.Result.GetType() != typeof(FontListEx)) return;
                handler.Invoke(e.Result as FontListEx);
            });
            bw.RunWorkerAsync();
        }

        #endregion

        #region 移除激活字体信息

        /// <summary>
        /// 移除激活字体信息
        /// </summary>
        /// <param name="fontListEx"></param>
        /// <param name="paramModel"></param>
        /// <returns></returns>
        private static FontListEx RemoveUserFontActivate(FontListEx fontListEx, ParamModel paramModel)
        {
            try
            {
                // Mirrors AddUserFontActivate in every argument except the URL and the action
                // name, so both must change together if the common parameters change.
                return CallRestFulWebApi<FontListEx>(fontListEx,
                       Config.RemoveUserFontActivateMapItemUrl,
                        new CommonParamModel
                        {
                            Appid = Config.Appid,
                            ActionName = "RemoveUserFontActivateMapItem",
                            AppKey = Config.TeamFontAppKey
                        },
                        paramModel);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                return new FontListEx(true, ex.Message);
            }
        }

        public delegate void RemoveUserFontActivateHandler(FontListEx fontListEx);

        /// <summary>
        /// 异步移除激活字体信息
        /// </summary>
        public static void RemoveUserFontActivateAsync(FontListEx fontListEx, ParamModel paramModel, RemoveUserFontActivateHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(delegate (object sender, DoWorkEventArgs e)
            {
                // Removal runs on the worker thread with the captured arguments; the caller's
                // thread is free as soon as RunWorkerAsync returns.
                e.Result = RemoveUserFontActivate(fontListEx, paramModel);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null) return;
                if (e.Result == null) return;
                if (e.Result.GetType() != typeof(FontListEx)) return;
                handler.Invoke(e.Result as FontListEx);
            });
            bw.RunWorkerAsync();
        }
        #endregion

        #endregion
    }
}
