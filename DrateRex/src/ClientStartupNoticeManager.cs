/*
 * Fetches the client startup notice through the inherited CallWebApi, with a null request object,
 * the action "GetClientStartupNoticeItem" and the app key, then delivers it to a handler from a
 * BackgroundWorker. Failures become an item built with true and the exception message instead of
 * an exception.
 */
using IxleTia;
using System;
using System.ComponentModel;

namespace DrateRex
{
    public class ClientStartupNoticeManager : iHawkAppLibrary.BaseClient
    {
        private static ClientStartupNoticeItem GetClientStartupNoticeItem()
        {
            try
            {
                return CallWebApi<ClientStartupNoticeItem>(null, Config.ClientStartupNoticeManagerApiUrl, "GetClientStartupNoticeItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new ClientStartupNoticeItem(true, ex.Message);
            }
        }
        public delegate void GetClientStartupNoticeItemHandler(ClientStartupNoticeItem clientStartupNoticeItem);
        public static void GetClientStartupNoticeItemAsync(GetClientStartupNoticeItemHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(
                (object sender, DoWorkEventArgs e) =>
                {
                    e.Result = GetClientStartupNoticeItem();
                }
            );

            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                (object sender, RunWorkerCompletedEventArgs e) =>
                {
                    // The handler is skipped when it is null or when the result is not exactly a
                    // ClientStartupNoticeItem.
                    if (handler == null || e.Result == null || e.Result.GetType() != typeof(ClientStartupNoticeItem))
                    {
                        return;
                    }
                    handler(e.Result as ClientStartupNoticeItem);
                }
            );

            // Returns before the notice has been fetched.
            backgroundWorker.RunWorkerAsync();
        }
    }
}
