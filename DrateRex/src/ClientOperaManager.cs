/*
 * Sends one client operation record to a web service through the base client's REST call, with the
 * app id, app key and the "AddClientOperaItem" action name. The async wrapper runs that call on a
 * new BackgroundWorker and passes the result to a callback when the worker completes. The
 * synchronous call catches every exception and returns an error-flagged item, so the callback sees
 * a failure as data, not through RunWorkerCompletedEventArgs.Error.
 */
using iHawkAppLibrary;
using System;
using System.ComponentModel;

namespace DrateRex
{
    public class ClientOperaManager : iHawkAppLibrary.BaseClient
    {
        /// <summary>
        /// Unlike the message calls, the caller's parameter model is forwarded as the last
        /// argument. Exceptions become an error-flagged item instead of propagating.
        /// </summary>
        private static IxleTia.ClientOperaItem AddClientOperaItem(IxleTia.ClientOperaItem clientOperaItem, ParamModel paramModel)
        {
            try
            {
                return CallRestFulWebApi<IxleTia.ClientOperaItem>(clientOperaItem, Config.ClientOperaManagerApiUrl, new CommonParamModel() {
                    Appid = Config.Appid,
                    ActionName="AddClientOperaItem",
                    AppKey= Config.AppKey
                },paramModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new IxleTia.ClientOperaItem(true, ex.Message);
            }
        }
        public delegate void AddClientOperaItemHandler(IxleTia.ClientOperaItem clientOperaItem);
        /// <summary>
        /// Runs AddClientOperaItem in the background and calls the handler only with a non-null
        /// ClientOperaItem result.
        /// </summary>
        public static void AddClientOperaItemAsync(IxleTia.ClientOperaItem clientOperaItem, ParamModel paramModel,AddClientOperaItemHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(
                (object sender, DoWorkEventArgs e) =>
                {
                    // Both arguments are captured by the lambda and read on the worker thread, so
                    // the caller should leave clientOperaItem and paramModel unchanged until the
                    // handler runs.
                    e.Result = AddClientOperaItem(clientOperaItem,paramModel);
                }
            );

            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                (object sender, RunWorkerCompletedEventArgs e) =>
                {
                    // GetType is compared exactly rather than tested with "is", so a subclass of
                    // ClientOperaItem returned by the call would not reach the handler.
                    if (handler == null || e.Result == null || e.Result.GetType() != typeof(IxleTia.ClientOperaItem))
                    {
                        return;
                    }
                    handler(e.Result as IxleTia.ClientOperaItem);
                }
            );

            backgroundWorker.RunWorkerAsync();
        }
    }
}
