/*
 * Talks to the effect-font service through four request kinds: effects for a font, recommended
 * effects, collecting an effect, and cancelling that collection. Each is a private blocking call
 * to CallRestFulWebApi, with a CommonParamModel of Appid, action name and Config.AppKey, and no
 * ParamModel. Each has a public Async wrapper that runs it on a BackgroundWorker and passes the
 * result to a callback. The two list reads return EffectList; the two collection writes return the
 * EffectItem. Exceptions never leave a blocking call but become error-bearing result objects, so
 * callbacks fire on failure as well.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.ComponentModel;
namespace DrateRex
{
    /// <summary>
    /// No fields, so the four requests share no state and may be issued concurrently in any order.
    /// </summary>
    public class FontEffectManager : BaseClient
    {
        #region 特效

        #region 获取特效字体

        /// <summary>
        /// 获取特效字体
        /// </summary>
        /// <param name="effectItem"></param>
        /// <returns></returns>
        private static EffectList GetFontEffectByFontId(EffectItem effectItem)
        {
            try
            {
                // Fetches by font using the EffectItem as the query and the "FontEffectList"
                // action; it uses Config.AppKey, not the team-font key used elsewhere.
                return CallRestFulWebApi<EffectList>(
                    effectItem, Config.FontEffectManagerApiUrl,
                        new CommonParamModel
                        {
                            Appid = Config.Appid,
                            ActionName = "FontEffectList",
                            AppKey = Config.AppKey
                        });
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                // The error EffectList is built from true and the message, so the callback sees
                // one type either way.
                return new EffectList(true, ex.Message);
            }
        }

        /// <summary>
        /// Used only by GetFontEffectByFontIdAsync; the recommend wrapper takes
        /// GetFontEffectHandler, which has the same signature.
        /// </summary>
        public delegate void GetFontEffectByFontIdHandler(EffectList effectList);

        /// <summary>
        /// 异步获取特效字体
        /// </summary>
        public static void GetFontEffectByFontIdAsync(EffectItem effectItem, GetFontEffectByFontIdHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(delegate (object sender, DoWorkEventArgs e)
            {
                e.Result = GetFontEffectByFontId(effectItem);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null) return;
                if (e.Result == null) return;
                // Exact type match against EffectList; any other runtime type skips the handler.
                if (e.Result.GetType() != typeof(EffectList)) return;
                handler.Invoke(e.Result as EffectList);
            });
            bw.RunWorkerAsync();
        }
        #endregion

        #region 获取推荐特效字体

        /// <summary>
        /// 获取推荐特效字体
        /// </summary>
        /// <param name="effectItem"></param>
        /// <returns></returns>
        private static EffectList GetRecommendFontEffect(EffectItem effectItem)
        {
            try
            {
                // Same shape as the by-font fetch; only the URL and the "EffectList" action name
                // differ.
                return CallRestFulWebApi<EffectList>(
                    effectItem,
                    Config.FontRecommendEffectManagerApiUrl,
                        new CommonParamModel
                        {
                            Appid = Config.Appid,
                            ActionName = "EffectList",
                            AppKey = Config.AppKey
                        });
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                return new EffectList(true, ex.Message);
            }
        }

        public delegate void GetFontEffectHandler(EffectList effectList);

        /// <summary>
        /// 异步获取推荐特效字体
        /// </summary>
        public static void GetRecommendFontEffectAsync(EffectItem effectItem, GetFontEffectHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(delegate (object sender, DoWorkEventArgs e)
            {
                // Runs the recommendation fetch off the caller's thread with the captured
                // effectItem.
                e.Result = GetRecommendFontEffect(effectItem);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null) return;
                if (e.Result == null) return;
                if (e.Result.GetType() != typeof(EffectList)) return;
                handler.Invoke(e.Result as EffectList);
            });
            bw.RunWorkerAsync();
        }
        #endregion

        #region 收藏特效字体

        /// <summary>
        /// 收藏特效字体
        /// </summary>
        /// <param name="effectItem"></param>
        /// <returns></returns>
        private static EffectItem CollectEffectFont(EffectItem effectItem)
        {
            try
            {
                // Collecting sends the same EffectItem with the "Add" action to its own URL and
                // returns the item the server sends back.
                return CallRestFulWebApi<EffectItem>(
                    effectItem,
                    Config.CollectEffectFontManagerApiUrl,
                    new CommonParamModel
                    {
                        Appid = Config.Appid,
                        ActionName = "Add",
                        AppKey = Config.AppKey
                    });
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                // On failure, the error EffectItem replaces the server's reply, and the callback
                // gets it in place of the collected item.
                return new EffectItem(true, ex.Message);
            }
        }

        public delegate void CollectEffectFontHandler(EffectItem effectItem);

        /// <summary>
        /// 异步收藏特效字体
        /// </summary>
        public static void CollectEffectFontAsync(EffectItem effectItem, CollectEffectFontHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(delegate (object sender, DoWorkEventArgs e)
            {
                // The collect request runs on a pool thread; its completion handler applies the
                // same null and exact-type checks as the list wrappers.
                e.Result = CollectEffectFont(effectItem);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null) return;
                if (e.Result == null) return;
                if (e.Result.GetType() != typeof(EffectItem)) return;
                handler.Invoke(e.Result as EffectItem);
            });
            bw.RunWorkerAsync();
        }
        #endregion

        #region 取消收藏特效字体

        /// <summary>
        /// 取消收藏特效字体
        /// </summary>
        /// <param name="effectItem"></param>
        /// <returns></returns>
        private static EffectItem CancelCollectEffectFont(EffectItem effectItem)
        {
            try
            {
                // Cancelling mirrors collecting, with its own URL and the "Remove" action; the two
                // requests are independent, so nothing orders a remove after a pending add.
                return CallRestFulWebApi<EffectItem>(
                    effectItem,
                    Config.CancelCollectEffectFontManagerApiUrl,
                        new CommonParamModel
                        {
                            Appid = Config.Appid,
                            ActionName = "Remove",
                            AppKey = Config.AppKey
                        });
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                return new EffectItem(true, ex.Message);
            }
        }

        public delegate void CancelCollectEffectFontHandler(EffectItem effectItem);

        /// <summary>
        /// 异步取消收藏特效字体
        /// </summary>
        public static void CancelCollectEffectFontAsync(EffectItem effectItem, CancelCollectEffectFontHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(delegate (object sender, DoWorkEventArgs e)
            {
                // Runs the cancel request on the worker thread; the callback fires on the thread
                // that called RunWorkerAsync.
                e.Result = CancelCollectEffectFont(effectItem);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null) return;
                if (e.Result == null) return;
                if (e.Result.GetType() != typeof(EffectItem)) return;
                handler.Invoke(e.Result as EffectItem);
            });
            bw.RunWorkerAsync();
        }


        #endregion

        #endregion
    }
}
