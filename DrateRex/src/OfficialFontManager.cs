/*
 * Gets a FontList for a given UserItem from Config.OfficialFontManagerApiUrl, either blocking
 * through GetOfficialFontList or on a BackgroundWorker through GetOfficialFontListAsync, which
 * hands the result to a handler.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.ComponentModel;
namespace DrateRex
{
    public class OfficialFontManager : BaseClient
    {
        #region 微商官方字库
        public delegate void GetOfficialFontListHandler(FontList fontList);

        /// <summary>
        /// Public, so callers may also block on it directly; failures give an empty FontList that
        /// carries the error.
        /// </summary>
        public static FontList GetOfficialFontList(UserItem userItem)
        {
            try
            {
                return CallWebApi<FontList>(userItem
                    , Config.OfficialFontManagerApiUrl, "GetOfficialFontList", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new FontList(true, ex.Message);
            }
        }

        /// <summary>
        /// Wraps the public method so the web call runs off the calling thread; userItem is
        /// captured and read on the worker.
        /// </summary>
        public static void GetOfficialFontListAsync(UserItem userItem, GetOfficialFontListHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork += (sender, e) =>
            {
                e.Result = GetOfficialFontList(userItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                // Only an exact FontList, including one built on failure, is passed to the
                // handler.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontList))
                { return; }

                handler(e.Result as FontList);
            };

            bw.RunWorkerAsync();
        }
        #endregion
    }
}
