/*
 * Fetches the list of phone number prefixes from Config.PhoneNumberPrefixManagerApiUrl with no
 * request data and delivers it through a BackgroundWorker to a handler. Failures become a
 * PhoneNumberPrefixList carrying the error message, so the handler is reached on both success and
 * failure.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.ComponentModel;

namespace DrateRex
{
    public class PhoneNumberPrefixManager : BaseClient
    {
        #region 获取手机短信前缀清单
        public delegate void GetPhoneNumberPrefixListHandler(PhoneNumberPrefixList phoneNumberPrefixList);

        /// <summary>
        /// Takes no input and sends a null body; failures are written to the console and give an
        /// empty PhoneNumberPrefixList that carries the error.
        /// </summary>
        private static PhoneNumberPrefixList GetPhoneNumberPrefixList()
        {
            try
            {
                return CallWebApi<PhoneNumberPrefixList>(null
                    , Config.PhoneNumberPrefixManagerApiUrl, "GetPhoneNumberPrefixList", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);

                return new PhoneNumberPrefixList(true, ex.Message);
            }
        }

        /// <summary>
        /// Returns at once; the handler runs when the worker completes, on the captured
        /// synchronization context when there is one.
        /// </summary>
        public static void GetPhoneNumberPrefixListAsync(GetPhoneNumberPrefixListHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork += (sender, e) =>
            {
                e.Result = GetPhoneNumberPrefixList();
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                // The handler is skipped when it is null, when the result is null, or when the
                // result is not exactly a PhoneNumberPrefixList.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof(PhoneNumberPrefixList))
                { return; }

                handler(e.Result as PhoneNumberPrefixList);
            };

            bw.RunWorkerAsync();
        }
        #endregion
    }
}
