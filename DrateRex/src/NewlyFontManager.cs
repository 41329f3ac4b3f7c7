/*
 * Requests a FontList for a given FontItem from Config.NewlyFontManagerApiUrl on a
 * BackgroundWorker and hands it to a handler on completion. The pattern is the same as for the hot
 * font list, but with its own URL and action name.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.ComponentModel;
namespace DrateRex
{
    public class NewlyFontManager : BaseClient
    {
        #region 新上市字库
        public delegate void GetNewlyFontListHandler(FontList fontList);

        /// <summary>
        /// fontItem is the request body; any exception is written to the console and an empty
        /// FontList that carries the error is returned.
        /// </summary>
        private static FontList GetNewlyFontList(FontItem fontItem)
        {
            try
            {
                return CallWebApi<FontList>(fontItem
                , Config.NewlyFontManagerApiUrl, "GetNewlyFontList", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new FontList(true, ex.Message);
            }
        }

        /// <summary>
        /// The handler receives the FontList on the completion context; with a null handler, the
        /// call still runs and the result is dropped.
        /// </summary>
        public static void GetNewlyFontListAsync(FontItem fontItem, GetNewlyFontListHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork += (sender, e) =>
            {
                e.Result = GetNewlyFontList(fontItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                // This is an exact-type check, and error lists built in the catch block pass it
                // too.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontList))
                { return; }

                handler(e.Result as FontList);
            };

            bw.RunWorkerAsync();
        }
        #endregion
    }
}
