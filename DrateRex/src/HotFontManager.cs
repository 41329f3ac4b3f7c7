/*
 * Requests the hot font list for a given FontItem from Config.HotFontManagerApiUrl on a
 * BackgroundWorker and passes the resulting FontList to a handler when the worker completes.
 * HotFontManager2 offers the same action as a Task-based call.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.ComponentModel;

namespace DrateRex
{
    public class HotFontManager : BaseClient
    {
        #region 热门字库
        public delegate void GetHotFontListHandler(FontList fontList);

        /// <summary>
        /// fontItem is the request body; failures give an empty FontList that carries the error.
        /// </summary>
        private static FontList GetHotFontList(FontItem fontItem)
        {
            try
            {
                return CallWebApi<FontList>(fontItem
                    , Config.HotFontManagerApiUrl, "GetHotFontList", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new FontList(true, ex.Message);
            }
        }

        /// <summary>
        /// Returns immediately; the handler runs later, on the context captured by RunWorkerAsync
        /// when there is one.
        /// </summary>
        public static void GetHotFontListAsync(FontItem fontItem, GetHotFontListHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork += (sender, e) =>
            {
                e.Result = GetHotFontList(fontItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                // Only an exact FontList reaches the handler, including one built from a caught
                // exception.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontList))
                { return; }

                handler(e.Result as FontList);
            };

            bw.RunWorkerAsync();
        }
        #endregion
    }
}
