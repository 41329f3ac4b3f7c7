/*
 * Four membership calls go through CallRestFulWebApi, each posting a UserItem to its own Config
 * URL with a new CommonParamModel that holds Config.Appid, Config.AppKey and an action name. Each
 * call method catches exceptions, prints them and returns a result built with true and the
 * message. Each ...Async wrapper runs its call on a BackgroundWorker and forwards the result to
 * the handler only when the result is non-null and of the exact expected type. The trial check
 * returns a MembershipTrialItem; the other three return a UserItem.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.ComponentModel;
namespace DrateRex
{
    public class MemberShipManager:BaseClient
    {
        #region 试用会员
        /// <summary>
        /// Delegate used by FreeTrialMemberAsync to deliver the server's UserItem.
        /// </summary>
        public delegate void LoginByTrialHandler(UserItem userItem);

        /// <summary>
        /// Sends userItem with ActionName "StartTrial" to
        /// Config.MemberShipManagerFreeTrialMemberApiUrl. The parameter model is rebuilt on each
        /// call, so it picks up the current Config values.
        /// </summary>
        private static UserItem FreeTrialMember(UserItem userItem)
        {
            {
                try
                {
                    return CallRestFulWebApi<UserItem>(userItem
                        , Config.MemberShipManagerFreeTrialMemberApiUrl, new CommonParamModel() { Appid = Config.Appid, ActionName = "StartTrial", AppKey = Config.AppKey });
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return new UserItem(true, ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs FreeTrialMember on a pool thread; the handler gets the UserItem, which is also
        /// built on failure, on the completion context.
        /// </summary>
        public static void FreeTrialMemberAsync(UserItem userItem, LoginByTrialHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork += (sender, e) =>
            {
                e.Result = FreeTrialMember(userItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                { return; }

                handler(e.Result as UserItem);
            };

            bw.RunWorkerAsync();
        }
        #endregion

        #region 超级码领取
        public delegate void ReceiveTrialHandler(UserItem userItem);

        /// <summary>
        /// Same shape as FreeTrialMember, but with ActionName "ReceiveTrial" and
        /// Config.MemberShipManagerReceiveTrialApiUrl.
        /// </summary>
        private static UserItem ReceiveTrial(UserItem userItem)
        {
            {
                try
                {
                    return CallRestFulWebApi<UserItem>(userItem
                        , Config.MemberShipManagerReceiveTrialApiUrl, new CommonParamModel() { Appid = Config.Appid, ActionName = "ReceiveTrial", AppKey = Config.AppKey });
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return new UserItem(true, ex.Message);
                }
            }
        }

        /// <summary>
        /// Forwards ReceiveTrial's UserItem to the handler after the worker completes; a null
        /// handler drops the result.
        /// </summary>
        public static void ReceiveTrialAsync(UserItem userItem, ReceiveTrialHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork += (sender, e) =>
            {
                e.Result = ReceiveTrial(userItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                { return; }

                handler(e.Result as UserItem);
            };

            bw.RunWorkerAsync();
        }
        #endregion

        #region 超级码会员是否可领取
        /// <summary>
        /// The parameter is named userItem but receives a MembershipTrialItem, the result type of
        /// the check.
        /// </summary>
        public delegate void TrialProbableCheckHandler(MembershipTrialItem userItem);

        /// <summary>
        /// Takes a UserItem but returns a MembershipTrialItem, so the failure path builds a
        /// MembershipTrialItem too.
        /// </summary>
        private static MembershipTrialItem TrialProbableCheck(UserItem userItem)
        {
            {
                try
                {
                    return CallRestFulWebApi<MembershipTrialItem>(userItem
                        , Config.MemberShipManagerTrialProbableCheckApiUrl, new CommonParamModel() { Appid = Config.Appid, ActionName = "TrialProbableCheck", AppKey = Config.AppKey });
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return new MembershipTrialItem(true, ex.Message);
                }
            }
        }

        public static void TrialProbableCheckAsync(UserItem userItem, TrialProbableCheckHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork += (sender, e) =>
            {
                e.Result = TrialProbableCheck(userItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                // The gate tests for MembershipTrialItem rather than UserItem, matching
                // TrialProbableCheck's return type.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(MembershipTrialItem))
                { return; }

                handler(e.Result as MembershipTrialItem);
            };

            bw.RunWorkerAsync();
        }
        #endregion

        #region 获取会员信息
        public delegate void GetMembershipInfoHandler(UserItem userItem);

        /// <summary>
        /// The ActionName sent here is "MembershipInfo", which differs from the method name; the
        /// URL is Config.MemberShipManagerGetMembershipInfoApiUrl.
        /// </summary>
        private static UserItem GetMembershipInfo(UserItem userItem)
        {
            {
                try
                {
                    return CallRestFulWebApi<UserItem>(userItem
                        , Config.MemberShipManagerGetMembershipInfoApiUrl, new CommonParamModel() { Appid = Config.Appid, ActionName = "MembershipInfo", AppKey = Config.AppKey });
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    return new UserItem(true, ex.Message);
                }
            }
        }

        public static void GetMembershipInfoAsync(UserItem userItem, GetMembershipInfoHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork += (sender, e) =>
            {
                e.Result = GetMembershipInfo(userItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                // A UserItem built from a caught exception also reaches the handler here.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(UserItem))
                { return; }

                handler(e.Result as UserItem);
            };

            bw.RunWorkerAsync();
        }
        #endregion
    }
}
