/*
 * Wraps six font-product actions on the web API at Config.FontProductManagerApiUrl, each sent with
 * Config.AppKey and an action name. Each call method catches any exception, writes it to the
 * console and returns a result object built with true and the message, so failures reach callers
 * as a value rather than as a throw. Each ...Async method runs its call on a BackgroundWorker and
 * passes the result to a handler in RunWorkerCompleted. BackgroundWorker raises that event on the
 * synchronization context captured by RunWorkerAsync when there is one, such as a UI thread.
 * CommitFontItem is the one call with no async wrapper and blocks its caller.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.ComponentModel;

namespace DrateRex
{
    public class FontProductManager : BaseClient
    {
        #region 获取字库集合
        /// <summary>
        /// Receives the set list once the background call finishes; since GetFontSetListAsync
        /// returns void, this handler is the only way it hands back data.
        /// </summary>
        public delegate void GetFontSetListHandler(FontSetList fontSetList);

        /// <summary>
        /// Failures are written to the console and turned into an empty FontSetList that carries the
        /// error.
        /// </summary>
        private static FontSetList GetFontSetList()
        {
            try
            {
                return CallWebApi<FontSetList>(null
                    , Config.FontProductManagerApiUrl, "GetFontSetList", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new FontSetList(true, ex.Message);
            }
        }

        /// <summary>
        /// Starts the request and returns at once. DoWork runs GetFontSetList on a pool thread, and
        /// because that method catches its own exceptions, the worker finishes with a FontSetList
        /// result rather than an error.
        /// </summary>
        public static void GetFontSetListAsync(GetFontSetListHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork += (sender, e) =>
            {
                e.Result = GetFontSetList();
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                // The handler is skipped when it is null, when the result is null, or when the
                // result's exact runtime type is not FontSetList. GetType is compared rather than
                // using "is", so a subclass of FontSetList would also be dropped.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontSetList))
                { return; }

                handler(e.Result as FontSetList);
            };

            // No reference to the worker is kept or returned, so the caller cannot cancel it or
            // watch its progress.
            bw.RunWorkerAsync();
        }
        #endregion

        #region 获取字库产品树
        public delegate void GetZalveraFontProductTreeHandler(FontList fontList);
        /// <summary>
        /// Like GetFontSetList, any exception becomes an empty FontList that carries the error.
        /// </summary>
        private static FontList GetZalveraFontProductTree()
        {
            try
            {
                return CallWebApi<FontList>(null
                    , Config.FontProductManagerApiUrl, "GetZalveraFontProductTree", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new FontList(true, ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as GetFontSetListAsync: DoWork fetches the tree on a pool thread and
        /// RunWorkerCompleted forwards it to the handler.
        /// </summary>
        public static void GetZalveraFontProductTreeAsync(GetZalveraFontProductTreeHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork += (sender, e) =>
            {
                e.Result = GetZalveraFontProductTree();
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                // A FontList built in the catch block passes this check too, so the handler
                // receives failures as well as successes.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontList))
                { return; }

                handler(e.Result as FontList);
            };

            bw.RunWorkerAsync();
        }
        #endregion

        #region 添加字库产品
        /// <summary>
        /// Public and synchronous, so it holds the calling thread for the whole web call. Unlike
        /// the other calls here, it prints only ex.Message, not the full exception with its stack
        /// trace; the returned FontItem still carries the message.
        /// </summary>
        public static FontItem CommitFontItem(FontItem fontItem)
        {
            try
            {
                return CallWebApi<FontItem>(fontItem
                    , Config.FontProductManagerApiUrl, "CommitFontItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

                return new FontItem(true, ex.Message);
            }
        }
        #endregion

        #region 更新字库产品
        public delegate void UpdateFontItemHandler(FontItem fontItem);

        /// <summary>
        /// Sends fontItem to the UpdateFontItem action and returns the FontItem the server sends
        /// back; on any exception it returns a FontItem built with true and the message.
        /// </summary>
        private static FontItem UpdateFontItem(FontItem fontItem)
        {
            try
            {
                return CallWebApi<FontItem>(fontItem
                    , Config.FontProductManagerApiUrl, "UpdateFontItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new FontItem(true, ex.Message);
            }
        }

        /// <summary>
        /// fontItem is captured by the DoWork lambda by reference, so changes the caller makes to
        /// that object before the worker reads it can end up in the request.
        /// </summary>
        public static void UpdateFontItemAsync(FontItem fontItem, UpdateFontItemHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork += (sender, e) =>
            {
                e.Result = UpdateFontItem(fontItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontItem))
                { return; }

                handler(e.Result as FontItem);
            };

            bw.RunWorkerAsync();
        }
        #endregion

        #region 根据字库集合获取字库产品清单
        public delegate void GetFontProductListBySetHandler(FontList fontList);

        /// <summary>
        /// Sends the set item as the request body; failures give an empty FontList that carries the
        /// error.
        /// </summary>
        private static FontList GetFontProductListBySet(FontSetItem fontSetItem)
        {
            try
            {
                return CallWebApi<FontList>(fontSetItem
                    , Config.FontProductManagerApiUrl, "GetFontProductListBySet", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new FontList(true, ex.Message);
            }
        }

        /// <summary>
        /// fontSetItem is captured and read on the worker thread; the handler later gets the
        /// FontList for that set.
        /// </summary>
        public static void GetFontProductListBySetAsync(FontSetItem fontSetItem, GetFontProductListBySetHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork += (sender, e) =>
            {
                e.Result = GetFontProductListBySet(fontSetItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontList))
                { return; }

                handler(e.Result as FontList);
            };

            bw.RunWorkerAsync();
        }
        #endregion

        #region 设置字库产品状态
        public delegate void SetFontProductStatusHandler(FontItem fontItem);

        /// <summary>
        /// Sends the whole fontItem to the SetFontProductStatus action and returns the server's
        /// FontItem, or one built with true and the message on failure.
        /// </summary>
        private static FontItem SetFontProductStatus(FontItem fontItem)
        {
            try
            {
                return CallWebApi<FontItem>(fontItem
                    , Config.FontProductManagerApiUrl, "SetFontProductStatus", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new FontItem(true, ex.Message);
            }
        }

        public static void SetFontProductStatusAsync(FontItem fontItem, SetFontProductStatusHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork += (sender, e) =>
            {
                e.Result = SetFontProductStatus(fontItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                // Error FontItems pass this exact-type gate too, so the handler sees failed status
                // changes as well as successful ones.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(FontItem))
                { return; }

                handler(e.Result as FontItem);
            };

            bw.RunWorkerAsync();
        }
        #endregion
    }
}
