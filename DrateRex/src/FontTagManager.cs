/*
 * Fetches the font tag list from Config.FontTagManagerApiUrl on a BackgroundWorker, sending a null
 * body with a ParamModel, and hands the FontTagList to an optional handler when the worker
 * completes.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.ComponentModel;
namespace DrateRex
{
    public class FontTagManager : BaseClient
    {
        #region 获取字库标签清单
        public delegate void GetFontTagListHandler(FontTagList fontTagList);
        /// <summary>
        /// paramModel is passed as an extra argument after the app key, not as the first argument;
        /// failures return a FontTagList built with true and the message.
        /// </summary>
        private static FontTagList GetFontTagList(ParamModel paramModel)
        {
            try
            {
                return CallWebApi<FontTagList>(null
                    , Config.FontTagManagerApiUrl, "GetFontTagList", Config.AppKey, paramModel);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new FontTagList(true, ex.Message);
            }
        }

        /// <summary>
        /// The handler defaults to null. In that case the request still runs but its result is
        /// discarded in RunWorkerCompleted.
        /// </summary>
        public static void GetFontTagListAsync(ParamModel paramModel,GetFontTagListHandler getFontTagListHandler=null)
        {
            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork += (sender, e) =>
            {
                e.Result = GetFontTagList(paramModel);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (getFontTagListHandler == null || e.Result == null || e.Result.GetType() != typeof(FontTagList))
                { return; }

                getFontTagListHandler(e.Result as FontTagList);
            };

            bw.RunWorkerAsync();
        }
        #endregion
    }
}
