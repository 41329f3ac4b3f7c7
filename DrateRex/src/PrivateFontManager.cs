using IxleTia;
using iHawkAppLibrary;
using System;

namespace DrateRex
{
    public class PrivateFontManager : BaseClient
    {
        /// <summary>
        /// Public, so callers may block on it directly; failures give an empty FontList that carries the error.
        /// </summary>
        public static FontList GetPrivateFontList(UserItem userItem)
        {
            try
            {
                return CallWebApi<FontList>(userItem
                    , Config.PrivateFontManagerApiUrl, "GetPrivateFontList", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new FontList(true, ex.Message);
            }
        }
    }
}
