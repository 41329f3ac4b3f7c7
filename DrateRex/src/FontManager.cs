/*
 * Uploads font files and sends user, system-list and share QR-code requests to remote services,
 * each through a different path inherited from BaseClient. The two uploads serialize the item to a
 * string and pass it to CallService together with the raw FileBuffer. SetSystemList uses
 * CallWebApi with an app key. GetShareQrCode builds a header object and calls CallRestFulWebApi.
 * Most actions have a BackgroundWorker wrapper that delivers the result to a callback, but
 * UploadPersonalFont is exposed only synchronously.
 */
using System;
using System.ComponentModel;
using System.Net.Http;

using IxleTia;
using iHawkAppLibrary;

namespace DrateRex
{
    public class FontManager : BaseClient
    {
        public delegate void UploadPrivateFontHandler(FontUploadItem fontUploadItem);
        /// <summary>
        /// Unlike the other synchronous calls, this one does not catch exceptions. The null check
        /// and any CallService failure propagate to the caller.
        /// </summary>
        public static FontUploadItem UploadPrivateFont(FontUploadItem fontUploadItem)
        {
            // The item is read on the next lines, so null is rejected up front with a
            // named-argument exception.
            if (fontUploadItem==null)
            {
                throw new ArgumentNullException("fontUploadItem");
            }
            // The item is turned into a string for the first parameter, while FileBuffer is passed
            // on its own as the second. CallService receives these two values in that order.
            string infoStr = MyJsonConverter.SerializeObjectNullDefaultIgnore(fontUploadItem);
            object[] parameters = new object[2];
            parameters[0] = infoStr;
            parameters[1] = fontUploadItem.FileBuffer;
            // Goes through CallService with Config.FontManagerUrl instead of CallWebApi, and
            // passes no app key.
            return CallService<FontUploadItem>(parameters, Config.FontManagerUrl, "UploadPrivateFont");
        }
        /// <summary>
        /// This is an instance method, while the other wrappers are static, so it needs a
        /// FontManager object to call it. A failed upload reaches the handler as an item built from
        /// true and the message.
        /// </summary>
        public void UploadPrivateFontAsync(FontUploadItem fontUploadItem, UploadPrivateFontHandler uploadPrivateFontHandler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                try
                {
                    e.Result = UploadPrivateFont(fontUploadItem);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    // This catch is needed because UploadPrivateFont throws. Without it, the
                    // worker would record the error, and reading e.Result in the completed handler
                    // would throw.
                    e.Result = new FontUploadItem(true, ex.Message);
                }
                return;
            };
            backgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (uploadPrivateFontHandler != null && e.Result != null && e.Result.GetType() == typeof(FontUploadItem))
                {
                    uploadPrivateFontHandler(e.Result as FontUploadItem);
                }
            };
            backgroundWorker.RunWorkerAsync();
        }

        public delegate void SetSystemListHandler(UserItem userItem);
        /// <summary>
        /// Takes and returns a UserItem rather than a font item, using the SetSystemList action on
        /// Config.FontManagerApiUrl.
        /// </summary>
        private static UserItem SetSystemList(UserItem userItem)
        {
            try
            {
                return CallWebApi<UserItem>(userItem, Config.FontManagerApiUrl, "SetSystemList", Config.AppKey);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return new UserItem(true, ex.Message);
            }
        }
        /// <summary>
        /// Returns immediately. The handler runs only if the result is exactly a UserItem.
        /// </summary>
        public static void SetSystemListAsync(UserItem userItem, SetSystemListHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = SetSystemList(userItem);
                return;
            };
            backgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(UserItem))
                {
                    handler(e.Result as UserItem);
                }
            };
            backgroundWorker.RunWorkerAsync();
        }
       
        /// <summary>
        /// Uses the same two-parameter upload as UploadPrivateFont, sent under the
        /// UploadPersonalFont service name. It has no catch and no Async wrapper, so the caller
        /// must handle both the null check and any CallService exception.
        /// </summary>
        public static FontUploadItem UploadPersonalFont(FontUploadItem fontUploadItem)
        {
            if (fontUploadItem == null)
            {
                throw new ArgumentNullException("fontUploadItem");
            }
            string infoStr = MyJsonConverter.SerializeObjectNullDefaultIgnore(fontUploadItem);
            object[] parameters = new object[2];
            parameters[0] = infoStr;
            parameters[1] = fontUploadItem.FileBuffer;
            return CallService<FontUploadItem>(parameters, Config.FontManagerUrl, "UploadPersonalFont");
        }

        public delegate void GetShareQrCodeHandler(QrCodeItem qrCodeItem);
        private static QrCodeItem GetShareQrCode(QrCodeItem qrCodeItem)
        {
            try
            {
                // The app id, action name and key go into a CommonParamModel header instead of
                // being separate CallWebApi arguments.
                CommonParamModel headerParams = new CommonParamModel();
                headerParams.Appid = Config.Appid;
                // The action name sent is GenerateQrCodeItem, which differs from this method's own
                // name.
                headerParams.ActionName = "GenerateQrCodeItem";
                headerParams.AppKey = Config.AppKey;
                // Uses a dedicated URL, Config.FontManager_GetShareQrCodeApiUrl, rather than the
                // shared FontManagerApiUrl.
                return CallRestFulWebApi<QrCodeItem>(qrCodeItem, Config.FontManager_GetShareQrCodeApiUrl, headerParams);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                // The error item reuses the ExceptionCode already on the request item, if there is
                // one, and pairs it with the exception message.
                return new QrCodeItem(qrCodeItem?.ExceptionCode, ex.Message);
            }
        }
        /// <summary>
        /// Follows the same background-worker pattern as the static wrappers. The handler sees
        /// either the returned QrCodeItem or the error item from the catch.
        /// </summary>
        public static void GetShareQrCodeAsync(QrCodeItem qrCodeItem, GetShareQrCodeHandler handler)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = GetShareQrCode(qrCodeItem);
                return;
            };
            backgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler != null && e.Result != null && e.Result.GetType() == typeof(QrCodeItem))
                {
                    handler(e.Result as QrCodeItem);
                }
            };
            backgroundWorker.RunWorkerAsync();
        }
    }
}
