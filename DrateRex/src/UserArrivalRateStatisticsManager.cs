/*
 * Sends one arrival-rate statistics item to a remote endpoint through BaseClient's CallWebApi,
 * using an action name and the app key from Config, and returns an item of the same type. The
 * blocking call turns any exception into a returned item built from true and the exception
 * message. The async wrapper runs that call on a BackgroundWorker and passes the result to the
 * handler only when both are non-null and the result is exactly a UserArrivalRateStatisticsItem.
 */
using System;
using System.ComponentModel;
using iHawkAppLibrary;
using IxleTia;

namespace DrateRex
{
    public class UserArrivalRateStatisticsManager : BaseClient
    {
        #region 设置用户到账额统计

        private static UserArrivalRateStatisticsItem SetUserArrivalRateStatisticsItem(UserArrivalRateStatisticsItem userArrivalRateStatisticsItem)
        {
            try
            {
                // Unlike UrlManager, no CommonParamModel is built; the action name and app key go
                // straight to CallWebApi.
                return CallWebApi<UserArrivalRateStatisticsItem>(userArrivalRateStatisticsItem, Config.UserArrivalRateStatisticsApiUrl, "SetUserArrivalRateStatisticsItem", Config.AppKey);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                return new UserArrivalRateStatisticsItem(true, exp.Message);
            }
        }

        public delegate void SetUserArrivalRateStatisticsItemHandler(UserArrivalRateStatisticsItem userArrivalRateStatisticsItem);
        public static void SetUserArrivalRateStatisticsItemAsync(UserArrivalRateStatisticsItem userArrivalRateStatisticsItem, SetUserArrivalRateStatisticsItemHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                e.Result = SetUserArrivalRateStatisticsItem(userArrivalRateStatisticsItem);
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
                // An exact-type test, so a derived result type is dropped without notice.
                if (e.Result.GetType() != typeof(UserArrivalRateStatisticsItem))
                {
                    return;
                }
                handler.Invoke(e.Result as UserArrivalRateStatisticsItem);
            };
            worker.RunWorkerAsync();
        }

        #endregion
    }
}
