/*
 * Runs insert, update, latest-item and history requests for client versions against a remote
 * service through the base client's CallWebApi. Each private method catches every exception,
 * writes it to the console and returns an item or list built with true and the message, so callers
 * get failures as flagged results. Each public async method starts a new BackgroundWorker that
 * runs the matching private method, then calls the handler on completion only if the handler is
 * non-null and the result has exactly the expected type. The caller's item is the request payload
 * in every case.
 */
using IxleTia;
using System;
using System.ComponentModel;

namespace DrateRex
{
    public class ClientVersionManager : iHawkAppLibrary.BaseClient
    {
        /// <summary>
        /// All version calls share one endpoint and differ only by the action name. Exceptions
        /// become an error-flagged item.
        /// </summary>
        private static ClientVersionItem InsertClientVersionItem(ClientVersionItem clientVersionItem)
        {
            try
            {
                // This overload takes the action name and app key as plain arguments, with no
                // CommonParamModel and no Appid, unlike the message and opera calls.
                return CallWebApi<ClientVersionItem>(clientVersionItem, Config.ClientVersionManagerApiUrl, "InsertClientVersionItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new ClientVersionItem(true, ex.Message);
            }
        }
        public delegate void InsertClientVersionItemHandler(ClientVersionItem clientVersionItem);
        /// <summary>
        /// The handler defaults to null, so the insert can be fired without waiting for any result.
        /// </summary>
        public static void InsertClientVersionItemAsync(ClientVersionItem clientVersionItem, InsertClientVersionItemHandler handler = null)
        {
            // Each call gets its own worker, so several inserts started together run independently
            // and their handlers fire in whatever order the requests finish.
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(
                (object sender, DoWorkEventArgs e) =>
                {
                    e.Result = InsertClientVersionItem(clientVersionItem);
                }
            );

            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                (object sender, RunWorkerCompletedEventArgs e) =>
                {
                    // A failed insert still yields a ClientVersionItem, so it passes this check
                    // and the handler receives the error-flagged item; handlers must check that
                    // flag rather than assume success.
                    if (handler == null || e.Result == null || e.Result.GetType() != typeof(ClientVersionItem))
                    {
                        return;
                    }
                    handler(e.Result as ClientVersionItem);
                }
            );

            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Same endpoint as insert, with the "UpdateClientVersionItem" action; failures return an
        /// error-flagged item.
        /// </summary>
        private static ClientVersionItem UpdateClientVersionItem(ClientVersionItem clientVersionItem)
        {
            try
            {
                return CallWebApi<ClientVersionItem>(clientVersionItem, Config.ClientVersionManagerApiUrl, "UpdateClientVersionItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new ClientVersionItem(true, ex.Message);
            }
        }
        public delegate void UpdateClientVersionItemHandler(ClientVersionItem clientVersionItem);
        /// <summary>
        /// The handler defaults to null for fire-and-forget updates.
        /// </summary>
        public static void UpdateClientVersionItemAsync(ClientVersionItem clientVersionItem, UpdateClientVersionItemHandler handler = null)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(
                (object sender, DoWorkEventArgs e) =>
                {
                    // The item is captured and read on the worker thread, so changing it after the
                    // call returns can change what is sent.
                    e.Result = UpdateClientVersionItem(clientVersionItem);
                }
            );

            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                (object sender, RunWorkerCompletedEventArgs e) =>
                {
                    if (handler == null || e.Result == null || e.Result.GetType() != typeof(ClientVersionItem))
                    {
                        return;
                    }
                    handler(e.Result as ClientVersionItem);
                }
            );

            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The passed item is sent as the query; failures return an error-flagged item.
        /// </summary>
        private static ClientVersionItem GetLatestClientVersionItem(ClientVersionItem clientVersionItem)
        {
            try
            {
                return CallWebApi<ClientVersionItem>(clientVersionItem, Config.ClientVersionManagerApiUrl, "GetLatestClientVersionItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new ClientVersionItem(true, ex.Message);
            }
        }
        public delegate void GetLatestClientVersionItemHandler(ClientVersionItem clientVersionItem);
        /// <summary>
        /// The handler has no default here, unlike insert and update, but a null one is still
        /// accepted; the fetched item is then simply dropped.
        /// </summary>
        public static void GetLatestClientVersionItemAsync(ClientVersionItem clientVersionItem, GetLatestClientVersionItemHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(
                (object sender, DoWorkEventArgs e) =>
                {
                    e.Result = GetLatestClientVersionItem(clientVersionItem);
                }
            );

            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                (object sender, RunWorkerCompletedEventArgs e) =>
                {
                    // The exact type comparison means only a ClientVersionItem, never a subclass,
                    // is delivered, and an error-flagged item is delivered like a real one.
                    if (handler == null || e.Result == null || e.Result.GetType() != typeof(ClientVersionItem))
                    {
                        return;
                    }
                    handler(e.Result as ClientVersionItem);
                }
            );

            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// On failure this returns an empty list that carries the error.
        /// </summary>
        private static ClientVersionList GetHistoryClientVersionList(ClientVersionItem clientVersionItem)
        {
            try
            {
                // The result type is ClientVersionList while the payload is a single
                // ClientVersionItem, which serves only as the query for the history.
                return CallWebApi<ClientVersionList>(clientVersionItem, Config.ClientVersionManagerApiUrl, "GetHistoryClientVersionList", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // On failure the list is built with the error flag and message and holds no
                // entries, so a handler that only counts entries cannot tell a failure from an
                // empty history.
                return new ClientVersionList(true, ex.Message);
            }
        }
        public delegate void GetHistoryClientVersionListHandler(ClientVersionList clientVersionList);
        /// <summary>
        /// This one is an instance method, so it needs a ClientVersionManager object, unlike the
        /// other async calls here.
        /// </summary>
        public void GetHistoryClientVersionListAsync(ClientVersionItem clientVersionItem, GetHistoryClientVersionListHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(
                (object sender, DoWorkEventArgs e) =>
                {
                    e.Result = GetHistoryClientVersionList(clientVersionItem);
                }
            );

            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                (object sender, RunWorkerCompletedEventArgs e) =>
                {
                    // The check is against ClientVersionList, the type both the success and
                    // failure paths of GetHistoryClientVersionList return.
                    if (handler == null || e.Result == null || e.Result.GetType() != typeof(ClientVersionList))
                    {
                        return;
                    }
                    handler(e.Result as ClientVersionList);
                }
            );

            // RunWorkerAsync returns at once, so this method gives the caller nothing; the history
            // reaches the caller only through the handler.
            backgroundWorker.RunWorkerAsync();
        }
    }
}
