/*
 * Posts an OemUrlLogItem to Config.OemManagerApiUrl on a BackgroundWorker and, when a handler is
 * given, passes it the OemUrlLogItem the server returns.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.ComponentModel;

namespace DrateRex
{
    public class OemManager : BaseClient
    {
        #region 添加Oem来源记录
        public delegate void AddOemUrlLogItemHandler(OemUrlLogItem oemUrlLogItem);

        /// <summary>
        /// Failures print the exception and return an OemUrlLogItem built with true and the
        /// message.
        /// </summary>
        private static OemUrlLogItem AddOemUrlLogItem(OemUrlLogItem oemUrlLogItem)
        {
            try
            {
                return CallWebApi<OemUrlLogItem>(oemUrlLogItem
                    , Config.OemManagerApiUrl, "AddOemUrlLogItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new OemUrlLogItem(true, ex.Message);
            }
        }

        /// <summary>
        /// Unlike the other wrappers in these managers, this one is an instance method, so it needs
        /// an OemManager object. The handler defaults to null, which makes a bare call
        /// fire-and-forget.
        /// </summary>
        public void AddOemUrlLogItemAsync(OemUrlLogItem oemUrlLogItem, AddOemUrlLogItemHandler addOemUrlLogItemHandler = null)
        {
            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork += (sender, e) =>
            {
                e.Result = AddOemUrlLogItem(oemUrlLogItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (addOemUrlLogItemHandler == null || e.Result == null || e.Result.GetType() != typeof(OemUrlLogItem))
                { return; }

                addOemUrlLogItemHandler(e.Result as OemUrlLogItem);
            };

            bw.RunWorkerAsync();
        }
        #endregion
    }
}
