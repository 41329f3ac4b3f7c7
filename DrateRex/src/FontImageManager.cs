/*
 * Requests font image items from a remote web API through two actions, GetFontImageItem and
 * GetPrivateFontImageItem. Both use Config.FontImageManagerApiUrl and Config.AppKey via the
 * inherited CallWebApi. Each synchronous method is private and turns any exception into an item
 * built from true and the message. Outside code uses only the two Async wrappers, which run the
 * call on a BackgroundWorker and pass the result to a callback.
 */
using System;
using System.ComponentModel;

using IxleTia;
using iHawkAppLibrary;

namespace DrateRex
{
    /// <summary>
    /// Unlike the other managers, neither synchronous method here is public, so every request is
    /// asynchronous.
    /// </summary>
    public class FontImageManager : BaseClient
    {
        public delegate void GetFontImageItemHandler(FontImageItem fontImageItem);
        /// <summary>
        /// Private; callers reach it only through GetFontImageItemAsync.
        /// </summary>
        private static FontImageItem GetFontImageItem(FontImageItem fontImageItem)
        {
            try
            {
                return CallWebApi<FontImageItem>(fontImageItem, Config.FontImageManagerApiUrl, "GetFontImageItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return new FontImageItem(true, ex.Message);
            }
        }
        public static void GetFontImageItemAsync(FontImageItem fontImageItem, GetFontImageItemHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = GetFontImageItem(fontImageItem);
                return;
            };
            backgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(FontImageItem))
                {
                    handler(e.Result as FontImageItem);
                }
            };
            backgroundWorker.RunWorkerAsync();
        }

        public delegate void GetPrivateFontImageItemHandler(FontImageItem fontImageItem);
        /// <summary>
        /// Sends the request under the GetPrivateFontImageItem action. It uses the same URL and key
        /// as GetFontImageItem; only the action name differs.
        /// </summary>
        private static FontImageItem GetPrivateFontImageItem(FontImageItem fontImageItem)
        {
            try
            {
                return CallWebApi<FontImageItem>(fontImageItem, Config.FontImageManagerApiUrl, "GetPrivateFontImageItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return new FontImageItem(true, ex.Message);
            }
        }
        /// <summary>
        /// Returns at once. The handler fires on the context captured by RunWorkerAsync, and only
        /// when the result is exactly a FontImageItem.
        /// </summary>
        public static void GetPrivateFontImageItemAsync(FontImageItem fontImageItem, GetPrivateFontImageItemHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = GetPrivateFontImageItem(fontImageItem);
                return;
            };
            backgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(FontImageItem))
                {
                    handler(e.Result as FontImageItem);
                }
            };
            backgroundWorker.RunWorkerAsync();
        }
    }
}
