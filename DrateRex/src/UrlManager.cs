/*
 * Fetches two URL lists from remote endpoints, each through a blocking call and a BackgroundWorker
 * wrapper that hands the result to a callback. Each blocking call fills a CommonParamModel with
 * the app id, an action name and the app key from Config. It then passes that model and an
 * endpoint URL to CallRestFulWebApi from BaseClient. Each async wrapper runs its blocking call on
 * a worker thread and, on completion, invokes the handler only when the handler is non-null and
 * the result's runtime type is exactly UrlList.
 */
using System;
using System.ComponentModel;
using iHawkAppLibrary;
using IxleTia;

namespace DrateRex
{
    public class UrlManager : BaseClient
    {

        #region 获取公共参数Url列表

        public delegate void GetCommonUrlListHandler(UrlList urlList);

        /// <summary>
        /// Never throws. On any failure it logs to the console and returns a UrlList that carries
        /// the error.
        /// </summary>
        private static UrlList GetCommonUrlList()
        {
            try
            {
                // The two requests differ only in ActionName, the Config URL and the first
                // argument, which is null here and the caller's UrlItem for the user-center list.
                CommonParamModel commonParamModel = new CommonParamModel();
                commonParamModel.Appid = Config.Appid;
                commonParamModel.ActionName = "CommonUrlList";
                commonParamModel.AppKey = Config.AppKey;
                return CallRestFulWebApi<UrlList>(null, Config.UrlManagerGetCommonUrlListUrl, commonParamModel);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                return new UrlList(null, exp.Message);
            }
        }

        public static void GetCommonUrlListAsync(GetCommonUrlListHandler handler)
        {
            // A new worker is created per call, so overlapping requests run independently.
            // RunWorkerCompleted runs on the synchronization context that is current when
            // RunWorkerAsync is called, such as a UI thread.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = GetCommonUrlList();
            };
            worker.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                // With no handler, the request still runs but its result is discarded.
                if (handler == null)
                {
                    return;
                }
                if (e.Result == null)
                {
                    return;
                }
                // The test is on the exact runtime type, so a result of a type derived from
                // UrlList is dropped too. In every dropped case the handler is never called.
                if (e.Result.GetType() != typeof(UrlList))
                {
                    return;
                }
                handler.Invoke(e.Result as UrlList);
            };
            worker.RunWorkerAsync();
        }

        #endregion

        #region 获取用户中心Url列表

        public delegate void GetUserCenterUrlListHandler(UrlList urlList);

        /// <summary>
        /// Unlike the common list, this blocking variant is public. On failure it returns a UrlList
        /// that carries the error rather than throwing.
        /// </summary>
        public static UrlList GetUserCenterUrlList(UrlItem urlItem)
        {		
            try
            {
                // Same parameter model as the common list, apart from the action name.
                CommonParamModel commonParamModel = new CommonParamModel();
                commonParamModel.Appid = Config.Appid;
                commonParamModel.ActionName = "UserCenterUrlList";
                commonParamModel.AppKey = Config.AppKey;
                // The caller's urlItem is forwarded unchanged as the first argument.
                return CallRestFulWebApi<UrlList>(urlItem, Config.UrlManagerGetUserCenterUrlListApiUrl, commonParamModel);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                return new UrlList(null, exp.Message);
            }
        }

        /// <summary>
        /// Follows the same completion rules as GetCommonUrlListAsync, and urlItem is captured by
        /// the DoWork lambda.
        /// </summary>
        public static void GetUserCenterUrlListAsync(UrlItem urlItem, GetUserCenterUrlListHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = GetUserCenterUrlList(urlItem);
            };
            worker.RunWorkerCompleted += delegate(object sender,RunWorkerCompletedEventArgs e)
            {
                if (handler == null)
                {
                    return;
                }
                if (e.Result == null)
                {
                    return;
                }
                // A result of any type other than exactly UrlList is dropped without calling the
                // handler.
                if (e.Result.GetType() != typeof(UrlList))
                {
                    return;
                }
                handler.Invoke(e.Result as UrlList);
            };
            worker.RunWorkerAsync();
        }

        #endregion
    }
}
