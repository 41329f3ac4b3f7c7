/*
 * Sends user font-favorite map items to a remote web API through five actions: get, set, add,
 * remove and set user ordinal. All five use Config.FontFavoriteManagerApiUrl and Config.AppKey,
 * and only the action name string passed to the inherited CallWebApi differs. Each action has a
 * synchronous method that turns any thrown exception into an item built from true and the
 * exception message. Each also has an Async wrapper that runs that method on its own
 * BackgroundWorker and passes the result to a callback. Only the get action is public in
 * synchronous form; the other four are reached from outside only through their Async wrappers.
 */
using System;
using System.ComponentModel;

using IxleTia;
using iHawkAppLibrary;

namespace DrateRex
{
    /// <summary>
    /// CallWebApi comes from BaseClient. This class declares no fields of its own, so each call
    /// carries its state in the item passed in and in the static Config values.
    /// </summary>
    public class FontFavoriteManager : BaseClient
    {
        /// <summary>
        /// The callback receives either the item returned by CallWebApi or the error item made in
        /// the catch block.
        /// </summary>
        public delegate void GetUserFontFavoriteMapItemHandler(UserFontFavoriteMapItem userFontFavoriteMapItem);
        /// <summary>
        /// Blocks the calling thread until CallWebApi returns. The item, the configured URL, the
        /// action name and the app key are all handed to that single call.
        /// </summary>
        public static UserFontFavoriteMapItem GetUserFontFavoriteMapItem(UserFontFavoriteMapItem userFontFavoriteMapItem)
        {
            try
            {
                return CallWebApi<UserFontFavoriteMapItem>(userFontFavoriteMapItem, Config.FontFavoriteManagerApiUrl, "GetUserFontFavoriteMapItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                // The full exception text goes only to console output. The caller sees just
                // ex.Message inside the returned item.
                Console.WriteLine(ex.ToString());
                return new UserFontFavoriteMapItem(true, ex.Message);
            }
        }
        /// <summary>
        /// Returns at once, and the request and callback happen later. Each call creates its own
        /// BackgroundWorker, so concurrent calls share no worker and their callbacks may arrive in
        /// any order.
        /// </summary>
        public static void GetUserFontFavoriteMapItemAsync(UserFontFavoriteMapItem userFontFavoriteMapItem, GetUserFontFavoriteMapItemHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                // Runs on a thread-pool thread and reads the same item object the caller passed
                // in. Changes the caller makes after this call may therefore be seen by the
                // request.
                e.Result = GetUserFontFavoriteMapItem(userFontFavoriteMapItem);
                return;
            };
            // RunWorkerCompleted is raised on the synchronization context captured by
            // RunWorkerAsync. In a UI app, this means the handler runs on the UI thread.
            backgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // GetType() equality is an exact match. A null handler, a null result, or a result
                // whose type is a subclass each mean the handler is not called.
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontFavoriteMapItem))
                {
                    handler(e.Result as UserFontFavoriteMapItem);
                }
            };
            // Both handlers are attached before this line, which starts DoWork.
            backgroundWorker.RunWorkerAsync();
        }

        public delegate void SetUserFontFavoriteMapItemHandler(UserFontFavoriteMapItem userFontFavoriteMapItem);
        /// <summary>
        /// Private, so outside code reaches the set action only through
        /// SetUserFontFavoriteMapItemAsync.
        /// </summary>
        private static UserFontFavoriteMapItem SetUserFontFavoriteMapItem(UserFontFavoriteMapItem userFontFavoriteMapItem)
        {
            try
            {
                // Only the action name string separates this from the get call, so the compiler
                // cannot check that name.
                return CallWebApi<UserFontFavoriteMapItem>(userFontFavoriteMapItem, Config.FontFavoriteManagerApiUrl, "SetUserFontFavoriteMapItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return new UserFontFavoriteMapItem(true, ex.Message);
            }
        }
        public static void SetUserFontFavoriteMapItemAsync(UserFontFavoriteMapItem userFontFavoriteMapItem, SetUserFontFavoriteMapItemHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = SetUserFontFavoriteMapItem(userFontFavoriteMapItem);
                return;
            };
            backgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontFavoriteMapItem))
                {
                    handler(e.Result as UserFontFavoriteMapItem);
                }
            };
            backgroundWorker.RunWorkerAsync();
        }

        public delegate void AddUserFontFavoriteMapItemHandler(UserFontFavoriteMapItem userFontFavoriteMapItem);
        /// <summary>
        /// A failed add still yields an item rather than an exception. The callback has to examine
        /// that item to tell success from failure.
        /// </summary>
        private static UserFontFavoriteMapItem AddUserFontFavoriteMapItem(UserFontFavoriteMapItem userFontFavoriteMapItem)
        {
            try
            {
                return CallWebApi<UserFontFavoriteMapItem>(userFontFavoriteMapItem, Config.FontFavoriteManagerApiUrl, "AddUserFontFavoriteMapItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return new UserFontFavoriteMapItem(true, ex.Message);
            }
        }
        public static void AddUserFontFavoriteMapItemAsync(UserFontFavoriteMapItem userFontFavoriteMapItem, AddUserFontFavoriteMapItemHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = AddUserFontFavoriteMapItem(userFontFavoriteMapItem);
                return;
            };
            backgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontFavoriteMapItem))
                {
                    handler(e.Result as UserFontFavoriteMapItem);
                }
            };
            backgroundWorker.RunWorkerAsync();
        }

        public delegate void RemoveUserFontFavoriteMapItemHandler(UserFontFavoriteMapItem userFontFavoriteMapItem);
        private static UserFontFavoriteMapItem RemoveUserFontFavoriteMapItem(UserFontFavoriteMapItem userFontFavoriteMapItem)
        {
            try
            {
                // Which entry is removed is decided solely by what the caller placed in the item.
                return CallWebApi<UserFontFavoriteMapItem>(userFontFavoriteMapItem, Config.FontFavoriteManagerApiUrl, "RemoveUserFontFavoriteMapItem", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return new UserFontFavoriteMapItem(true, ex.Message);
            }
        }
        public static void RemoveUserFontFavoriteMapItemAsync(UserFontFavoriteMapItem userFontFavoriteMapItem, RemoveUserFontFavoriteMapItemHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = RemoveUserFontFavoriteMapItem(userFontFavoriteMapItem);
                return;
            };
            backgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontFavoriteMapItem))
                {
                    handler(e.Result as UserFontFavoriteMapItem);
                }
            };
            backgroundWorker.RunWorkerAsync();
        }

        public delegate void SetUserFontFavoriteUserOrdinalHandler(UserFontFavoriteMapItem userFontFavoriteMapItem);
        private static UserFontFavoriteMapItem SetUserFontFavoriteUserOrdinal(UserFontFavoriteMapItem userFontFavoriteMapItem)
        {
            try
            {
                // The ordinal travels inside the item; it is not passed as a separate argument.
                return CallWebApi<UserFontFavoriteMapItem>(userFontFavoriteMapItem, Config.FontFavoriteManagerApiUrl, "SetUserFontFavoriteUserOrdinal", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return new UserFontFavoriteMapItem(true, ex.Message);
            }
        }
        /// <summary>
        /// The worker is created locally and never returned, so the caller has no handle for
        /// cancelling the call.
        /// </summary>
        public static void SetUserFontFavoriteUserOrdinalAsync(UserFontFavoriteMapItem userFontFavoriteMapItem, SetUserFontFavoriteUserOrdinalHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = SetUserFontFavoriteUserOrdinal(userFontFavoriteMapItem);
                return;
            };
            backgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserFontFavoriteMapItem))
                {
                    handler(e.Result as UserFontFavoriteMapItem);
                }
            };
            backgroundWorker.RunWorkerAsync();
        }
    }
}
