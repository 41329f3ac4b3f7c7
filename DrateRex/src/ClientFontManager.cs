/*
 * Builds a user's full font view: the official font list with the user's private fonts appended,
 * plus the user's activation, favorite and group maps, each fetched in turn from its own manager.
 * GetClientFontList does this synchronously and turns any exception into an empty list and error
 * items, so it returns a four-part tuple instead of throwing. GetClientFontListAsync runs it on a
 * BackgroundWorker and hands the tuple to a callback when the work completes.
 */
using IxleTia;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrateRex
{
    public class ClientFontManager : iHawkAppLibrary.BaseClient
    {
        public static Tuple<FontList, UserFontActivateMapItem, UserFontFavoriteMapItem, UserFontGroupMapItem> GetClientFontList(UserItem userItem) 
        {
            try
            {
                // The official list is the base list that any private fonts are added to.
                FontList fontList = OfficialFontManager.GetOfficialFontList(userItem);

                FontList privateFontList = PrivateFontManager.GetPrivateFontList(userItem);

                // Private fonts are optional: a null list leaves the official list as it is.
                if(privateFontList != null) 
                {
                    fontList.AddRange(privateFontList);
                }

                // Each of the three map lookups sends a fresh item whose only set field is the
                // user's Guid.
                UserFontActivateMapItem userFontActivateMapItem = FontActivateManager.GetUserFontActivateMapItem(new UserFontActivateMapItem(){UserGuid= userItem.Guid});

                UserFontFavoriteMapItem userFontFavoriteMapItem = FontFavoriteManager.GetUserFontFavoriteMapItem(new UserFontFavoriteMapItem(){UserGuid= userItem.Guid});

                UserFontGroupMapItem userFontGroupMapItem = FontGroupManager.GetUserFontGroupMapItem(new UserFontGroupMapItem(){UserGuid= userItem.Guid});

                return new Tuple<FontList, UserFontActivateMapItem, UserFontFavoriteMapItem, UserFontGroupMapItem>(fontList,userFontActivateMapItem, userFontFavoriteMapItem, userFontGroupMapItem);             
            }
           catch (Exception ex)
            {
                Console.WriteLine(ex);
                // On any failure the caller still gets four parts: an empty font list and, in each
                // map item, the exception message passed with true to its two-argument
                // constructor.
                return new Tuple<FontList, UserFontActivateMapItem, UserFontFavoriteMapItem, UserFontGroupMapItem>(new FontList(), new UserFontActivateMapItem(true, ex.Message), new UserFontFavoriteMapItem(true, ex.Message), new UserFontGroupMapItem(true, ex.Message));
            }
        }

        public delegate void GetClientFontListHandler(Tuple<FontList, UserFontActivateMapItem, UserFontFavoriteMapItem, UserFontGroupMapItem> fontListInfo);
        /// <summary>
        /// The handler runs from RunWorkerCompleted, which BackgroundWorker raises on the starting
        /// thread's synchronization context when there is one, such as a UI thread.
        /// </summary>
        public static void GetClientFontListAsync(UserItem userItem, GetClientFontListHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(
                (object sender, DoWorkEventArgs e) =>
                {
                    e.Result = GetClientFontList(userItem);
                }
            );

            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                (object sender, RunWorkerCompletedEventArgs e) =>
                {
                    // The exact-type check lets only the four-part tuple reach the handler; in
                    // every other case the call ends silently without invoking it.
                    if (handler == null || e.Result == null || e.Result.GetType() != typeof(Tuple<FontList, UserFontActivateMapItem, UserFontFavoriteMapItem, UserFontGroupMapItem>))
                    {
                        return;
                    }
                    handler(e.Result as Tuple<FontList, UserFontActivateMapItem, UserFontFavoriteMapItem, UserFontGroupMapItem>);
                }
            );

            // Returns at once; the result arrives only through the handler.
            backgroundWorker.RunWorkerAsync();
        }

    }
}
