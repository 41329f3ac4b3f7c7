/*
 * Wraps two message calls to the web API, fetching a message item for a user and adding a user
 * message record, each as a private synchronous method paired with a public async wrapper. The
 * synchronous methods call the inherited CallRestFulWebApi with an endpoint from Config, the app
 * id, the app key and an action name, and turn any exception into an item built with true and the
 * exception message. Each wrapper runs its method on a BackgroundWorker and passes the result to a
 * handler on completion, dropping it when the handler is null or the result is not of the expected
 * type.
 */
using System;
using System.ComponentModel;


namespace DrateRex
{
    public class ClientMessageManager : iHawkAppLibrary.BaseClient
    {
        /// <summary>
        /// Private, so code outside this class reaches it only through MessageItemAsync.
        /// </summary>
        private static IxleTia.MessageItem GetMessageItem(IxleTia.UserItem userItem)
        {
            try
            {
                // Sends userItem as the request data together with the app id, key and action name
                // "MessageItem"; the last argument is passed as null.
                return CallRestFulWebApi<IxleTia.MessageItem>(userItem, Config.ClientMessageManagerMessageItemApiUrl, new iHawkAppLibrary.CommonParamModel() {
                    Appid = Config.Appid,
                    ActionName="MessageItem",
                    AppKey= Config.AppKey
                }, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // Returning an item instead of throwing means the completion handler still gets an
                // item, one that carries the exception text.
                return new IxleTia.MessageItem(true, ex.Message);
            }
        }
        public delegate void GetMessageItemHandler(IxleTia.MessageItem messageItem);
        public static void MessageItemAsync(IxleTia.UserItem userItem, GetMessageItemHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(
                (object sender, DoWorkEventArgs e) =>
                {
                    e.Result = GetMessageItem(userItem);
                }
            );

            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                (object sender, RunWorkerCompletedEventArgs e) =>
                {
                    // The comparison is an exact type match, so even a subclass of MessageItem
                    // would be dropped without a call.
                    if (handler == null || e.Result == null || e.Result.GetType() != typeof(IxleTia.MessageItem))
                    {
                        return;
                    }
                    handler(e.Result as IxleTia.MessageItem);
                }
            );

            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Follows the GetMessageItem pattern, but sends the record itself as the request data
        /// under the action "AddUserMessageRecordItem".
        /// </summary>
        private static IxleTia.UserMessageRecordItem AddUserMessageRecordItem(IxleTia.UserMessageRecordItem userMessageRecordItem)
        {
            try
            {
                return CallRestFulWebApi<IxleTia.UserMessageRecordItem>(userMessageRecordItem, Config.ClientMessageManagerAddUserMessageRecordItemApiUrl, new iHawkAppLibrary.CommonParamModel() {
                    Appid = Config.Appid,
                    ActionName="AddUserMessageRecordItem",
                    AppKey= Config.AppKey
                }, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return new IxleTia.UserMessageRecordItem(true, ex.Message);
            }
        }
        public delegate void AddUserMessageRecordItemHandler(IxleTia.UserMessageRecordItem userMessageRecordItem);
        /// <summary>
        /// Returns immediately; the handler, if one is given, later receives the record the service
        /// returned or an error item.
        /// </summary>
        public static void AddUserMessageRecordItemAsync(IxleTia.UserMessageRecordItem userMessageRecordItem, AddUserMessageRecordItemHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(
                (object sender, DoWorkEventArgs e) =>
                {
                    e.Result = AddUserMessageRecordItem(userMessageRecordItem);
                }
            );

            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                (object sender, RunWorkerCompletedEventArgs e) =>
                {
                    if (handler == null || e.Result == null || e.Result.GetType() != typeof(IxleTia.UserMessageRecordItem))
                    {
                        return;
                    }
                    handler(e.Result as IxleTia.UserMessageRecordItem);
                }
            );

            // The worker starts only after both event handlers are attached, so DoWork and
            // completion are wired before any work can run.
            backgroundWorker.RunWorkerAsync();
        }

    }
}
