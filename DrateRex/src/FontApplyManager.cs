/*
 * Submits a font application to the remote service, either via the private blocking call that
 * turns any exception into an error-bearing FontApplyItem, or via an Async wrapper that runs it on
 * a BackgroundWorker and passes the result to an optional callback.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.ComponentModel;
namespace DrateRex
{
    public class FontApplyManager : BaseClient
    {
        #region 增加字体申请

        private static FontApplyItem AddFontApplyItem(FontApplyItem fontApplyItem)
        {
            try
            {
                // Sends the item to the apply-manager URL with the action name and Config.AppKey;
                // only the exception message, not the full exception, is written to the console
                // here.
                return CallWebApi<FontApplyItem>(
                    fontApplyItem,
                    Config.FontApplyManagerApiUrl,
                    "AddFontApplyItem",
                    Config.AppKey);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return new FontApplyItem(true, ex.Message);
            }
        }

        public delegate void AddFontApplyItemHandler(FontApplyItem fontApplyItem);

        /// <summary>
        /// 异步增加字体申请
        /// </summary>
        public static void AddFontApplyItemAsync(FontApplyItem fontApplyItem, AddFontApplyItemHandler handler = null)
        {
            // Because handler defaults to null, callers may fire and forget; the request still
            // runs and its result is discarded.
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(delegate (object sender, DoWorkEventArgs e)
            {
                e.Result = AddFontApplyItem(fontApplyItem);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null) return;
                if (e.Result == null) return;
                // Exact type match; a result of any other runtime type, including a subclass,
                // never reaches the handler.
                if (e.Result.GetType() != typeof(FontApplyItem)) return;
                handler.Invoke(e.Result as FontApplyItem);
            });
            bw.RunWorkerAsync();
        }
        #endregion
    }
}
