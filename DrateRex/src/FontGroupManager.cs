/*
 * Sends user font-group map items to a remote web API through seven actions: get, set, add,
 * remove, rename, add font list and remove font list. Every action uses
 * Config.FontGroupManagerApiUrl and Config.AppKey with its own action name. Each action follows
 * the same two-step shape. A synchronous method calls the inherited CallWebApi and converts any
 * exception into an item built from true and the message. An Async method then runs that call on a
 * fresh BackgroundWorker and forwards the result to a delegate of a matching type. Only
 * GetUserFontGroupMapItem is public in synchronous form; the rest are private and used only by
 * their Async wrappers.
 */
using System;
using System.ComponentModel;

using IxleTia;
using iHawkAppLibrary;

namespace DrateRex
{
    /// <summary>
    /// CallWebApi is inherited from BaseClient. The class declares no fields of its own, so every
    /// call is independent apart from the static Config values.
    /// </summary>
    public class FontGroupManager : BaseClient
    {
        /// <summary>
        /// All seven handler delegates have the same signature. They are kept as distinct types, so
        /// a handler written for one action cannot be passed to another without a conversion.
        /// </summary>
        public delegate void GetUserFontGroupMapItemHandler(UserFontGroupMapItem userFontGroupMapItem);
        /// <summary>
        /// Public, and it blocks the caller until CallWebApi returns. This is the only group action
        /// callable synchronously from outside.
        /// </summary>
        public static UserFontGroupMapItem GetUserFontGroupMapItem(UserFontGroupMapItem userFontGroupMapItem)
        {
            try
            {
                return CallWebApi<UserFontGroupMapItem>(userFontGroupMapItem, Config.FontGroupManagerApiUrl, "GetUserFontGroupMapItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                // The exception detail is written to the console. Only ex.Message is carried back
                // to the caller inside the returned item.
                Console.WriteLine(ex.ToString());
                return new UserFontGroupMapItem(true, ex.Message);
            }
        }
        /// <summary>
        /// Returns immediately; the request runs on a background thread and the handler runs later.
        /// </summary>
        public static void GetUserFontGroupMapItemAsync(UserFontGroupMapItem userFontGroupMapItem, GetUserFontGroupMapItemHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                // e.Result receives either the server item or the error item, because the called
                // method catches its own exceptions.
                e.Result = GetUserFontGroupMapItem(userFontGroupMapItem);
                return;
            };
            // The completed event is raised on the synchronization context captured when
            // RunWorkerAsync is called.
            backgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // The exact type test skips the handler when the handler is null, when the result
                // is null, or when the result is a derived type.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontGroupMapItem))
                {
                    handler(e.Result as UserFontGroupMapItem);
                }
            };
            backgroundWorker.RunWorkerAsync();
        }

        public delegate void SetUserFontGroupMapItemHandler(UserFontGroupMapItem userFontGroupMapItem);
        /// <summary>
        /// Private; outside code reaches the set action only through SetUserFontGroupMapItemAsync.
        /// </summary>
        private static UserFontGroupMapItem SetUserFontGroupMapItem(UserFontGroupMapItem userFontGroupMapItem)
        {
            try
            {
                // Same URL and key as the get call; only the action name string differs, so the
                // compiler cannot check it.
                return CallWebApi<UserFontGroupMapItem>(userFontGroupMapItem, Config.FontGroupManagerApiUrl, "SetUserFontGroupMapItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return new UserFontGroupMapItem(true, ex.Message);
            }
        }
        /// <summary>
        /// The item object is shared with the background thread until the handler runs.
        /// </summary>
        public static void SetUserFontGroupMapItemAsync(UserFontGroupMapItem userFontGroupMapItem, SetUserFontGroupMapItemHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = SetUserFontGroupMapItem(userFontGroupMapItem);
                return;
            };
            backgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontGroupMapItem))
                {
                    handler(e.Result as UserFontGroupMapItem);
                }
            };
            backgroundWorker.RunWorkerAsync();
        }

        public delegate void AddUserFontGroupMapItemHandler(UserFontGroupMapItem userFontGroupMapItem);
        /// <summary>
        /// A failed add returns an error item instead of throwing, so callers branch on the item's
        /// content.
        /// </summary>
        private static UserFontGroupMapItem AddUserFontGroupMapItem(UserFontGroupMapItem userFontGroupMapItem)
        {
            try
            {
                // Sends the whole group item under the AddUserFontGroupMapItem action.
                return CallWebApi<UserFontGroupMapItem>(userFontGroupMapItem, Config.FontGroupManagerApiUrl, "AddUserFontGroupMapItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return new UserFontGroupMapItem(true, ex.Message);
            }
        }
        /// <summary>
        /// Each call builds its own worker, so two quick adds run in parallel and may complete in
        /// either order.
        /// </summary>
        public static void AddUserFontGroupMapItemAsync(UserFontGroupMapItem userFontGroupMapItem, AddUserFontGroupMapItemHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = AddUserFontGroupMapItem(userFontGroupMapItem);
                return;
            };
            backgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // When the type check fails, nothing is reported to the caller at all.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontGroupMapItem))
                {
                    handler(e.Result as UserFontGroupMapItem);
                }
            };
            backgroundWorker.RunWorkerAsync();
        }

        public delegate void RemoveUserFontGroupMapItemHandler(UserFontGroupMapItem userFontGroupMapItem);
        /// <summary>
        /// Which group is removed depends only on the contents of the item supplied.
        /// </summary>
        private static UserFontGroupMapItem RemoveUserFontGroupMapItem(UserFontGroupMapItem userFontGroupMapItem)
        {
            try
            {
                return CallWebApi<UserFontGroupMapItem>(userFontGroupMapItem, Config.FontGroupManagerApiUrl, "RemoveUserFontGroupMapItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return new UserFontGroupMapItem(true, ex.Message);
            }
        }
        /// <summary>
        /// Follows the same pattern as the other wrappers: the call is queued on a worker, and the
        /// handler fires on completion.
        /// </summary>
        public static void RemoveUserFontGroupMapItemAsync(UserFontGroupMapItem userFontGroupMapItem, RemoveUserFontGroupMapItemHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = RemoveUserFontGroupMapItem(userFontGroupMapItem);
                return;
            };
            backgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontGroupMapItem))
                {
                    handler(e.Result as UserFontGroupMapItem);
                }
            };
            backgroundWorker.RunWorkerAsync();
        }

        public delegate void RenameUserFontGroupMapItemHandler(UserFontGroupMapItem userFontGroupMapItem);
        /// <summary>
        /// The new name travels inside the item; there is no separate name parameter.
        /// </summary>
        private static UserFontGroupMapItem RenameUserFontGroupMapItem(UserFontGroupMapItem userFontGroupMapItem)
        {
            try
            {
                // The action name RenameUserFontGroupMapItem selects the operation; the URL and
                // key are the same as for every other group action.
                return CallWebApi<UserFontGroupMapItem>(userFontGroupMapItem, Config.FontGroupManagerApiUrl, "RenameUserFontGroupMapItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return new UserFontGroupMapItem(true, ex.Message);
            }
        }
        /// <summary>
        /// The caller receives the renamed item, or the error item, through
        /// RenameUserFontGroupMapItemHandler.
        /// </summary>
        public static void RenameUserFontGroupMapItemAsync(UserFontGroupMapItem userFontGroupMapItem, RenameUserFontGroupMapItemHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = RenameUserFontGroupMapItem(userFontGroupMapItem);
                return;
            };
            backgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontGroupMapItem))
                {
                    handler(e.Result as UserFontGroupMapItem);
                }
            };
            backgroundWorker.RunWorkerAsync();
        }

        public delegate void AddUserFontGroupFontListHandler(UserFontGroupMapItem userFontGroupMapItem);
        /// <summary>
        /// Adds fonts to a group using the font list carried inside the item. The method passes
        /// that item to CallWebApi unchanged.
        /// </summary>
        private static UserFontGroupMapItem AddUserFontGroupFontList(UserFontGroupMapItem userFontGroupMapItem)
        {
            try
            {
                // Both font-list actions share the group URL and differ only in this string.
                return CallWebApi<UserFontGroupMapItem>(userFontGroupMapItem, Config.FontGroupManagerApiUrl, "AddUserFontGroupFontList", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return new UserFontGroupMapItem(true, ex.Message);
            }
        }
        /// <summary>
        /// The worker is local to this call, so it cannot be cancelled by the caller.
        /// </summary>
        public static void AddUserFontGroupFontListAsync(UserFontGroupMapItem userFontGroupMapItem, AddUserFontGroupFontListHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = AddUserFontGroupFontList(userFontGroupMapItem);
                return;
            };
            backgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontGroupMapItem))
                {
                    handler(e.Result as UserFontGroupMapItem);
                }
            };
            backgroundWorker.RunWorkerAsync();
        }

        public delegate void RemoveUserFontGroupFontListHandler(UserFontGroupMapItem userFontGroupMapItem);
        /// <summary>
        /// Mirrors AddUserFontGroupFontList, but sends the RemoveUserFontGroupFontList action name.
        /// </summary>
        private static UserFontGroupMapItem RemoveUserFontGroupFontList(UserFontGroupMapItem userFontGroupMapItem)
        {
            try
            {
                return CallWebApi<UserFontGroupMapItem>(userFontGroupMapItem, Config.FontGroupManagerApiUrl, "RemoveUserFontGroupFontList", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return new UserFontGroupMapItem(true, ex.Message);
            }
        }
        /// <summary>
        /// Wraps the remove-list call in the same background-worker pattern.
        /// </summary>
        public static void RemoveUserFontGroupFontListAsync(UserFontGroupMapItem userFontGroupMapItem, RemoveUserFontGroupFontListHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = RemoveUserFontGroupFontList(userFontGroupMapItem);
                return;
            };
            backgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontGroupMapItem))
                {
                    handler(e.Result as UserFontGroupMapItem);
                }
            };
            // Both event handlers are already attached before the worker is started here.
            backgroundWorker.RunWorkerAsync();
        }
    }
}
