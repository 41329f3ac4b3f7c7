/*
 * Fetches one recommended FontItem from Config.FontRecommendManagerApiUrl with no request data and
 * hands it, through a BackgroundWorker, to a caller-supplied handler when the worker completes.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.ComponentModel;
namespace DrateRex
{
    public class FontRecommendManager : BaseClient
    {
        #region 获取今日字库推荐
        public delegate void GetTodayRecommendFontItemHandler(FontItem fontItem);
        /// <summary>
        /// Any exception is printed and turned into a FontItem built with true and its message, so
        /// DoWork gets a FontItem back in place of a throw.
        /// </summary>
        private static FontItem GetTodayRecommendFontItem()
        
        {
            try
            {
                return CallWebApi<FontItem>(null
                    , Config.FontRecommendManagerApiUrl, "GetTodayRecommendFontItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new FontItem(true,ex.Message);
            }
        }

        public static void GetTodayRecommendFontItemAsync(GetTodayRecommendFontItemHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork += (sender, e) =>
            {
                e.Result = GetTodayRecommendFontItem();
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                // A FontItem built from a caught exception passes this exact-type check too, so
                // the handler receives failures as well.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontItem))
                { return; }

                handler(e.Result as FontItem);
            };

            bw.RunWorkerAsync();
        }
        #endregion
    }
}
