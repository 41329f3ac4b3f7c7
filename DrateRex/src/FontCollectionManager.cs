/*
 * Fetches a user's collected-font list from the remote service. The private blocking call turns
 * any exception into an error-bearing FontCollectionList. An Async wrapper runs it on a
 * BackgroundWorker and delivers the list to a callback on the calling context.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.ComponentModel;
namespace DrateRex
{
    public class FontCollectionManager : BaseClient
    {
        #region 获取收藏字体列表

        private static FontCollectionList GetFontCollectionList(FontCollectionItem fontCollectionItem)
        {
            try
            {
                // The request is a single FontCollectionItem, while the response is read as a
                // FontCollectionList; the item carries the query, not an entry to add.
                return CallWebApi<FontCollectionList>(
                    fontCollectionItem,
                    Config.FontCollectionManagerApiUrl,
                    "GetFontCollectionList",
                    Config.AppKey
                   );
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                return new FontCollectionList(true, ex.Message);
            }
        }

        public delegate void GetFontCollectionListHandler(FontCollectionList fontCollectionList);

        /// <summary>
        /// 异步获取收藏字体列表
        /// </summary>
        public static void GetFontCollectionListAsync(FontCollectionItem fontCollectionItem, GetFontCollectionListHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(delegate (object sender, DoWorkEventArgs e)
            {
                // Runs the blocking fetch on a thread-pool thread; the catch inside it means
                // e.Result is set on failure too.
                e.Result = GetFontCollectionList(fontCollectionItem);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                // A null handler still lets the request run, and a null or mistyped result is
                // dropped without notice.
                if (handler == null) return;
                if (e.Result == null) return;
                if (e.Result.GetType() != typeof(FontCollectionList)) return;
                handler.Invoke(e.Result as FontCollectionList);
            });
            bw.RunWorkerAsync();
        }
        #endregion
    }
}
