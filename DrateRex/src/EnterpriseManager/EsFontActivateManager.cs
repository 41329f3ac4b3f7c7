/*
 * Enables and disables font activation through two ES endpoints. Both operations take and return
 * an EsFontActivateItem and follow the same shape. A private synchronous call signs the request
 * for its own method name and reports exceptions as an error item. A public Async wrapper runs it
 * on a BackgroundWorker and hands the result to a delegate. The two calls are independent, so
 * issuing both at once starts two workers whose completion order is not fixed.
 */
using IxleTia.Enterprise;
using iHawkAppLibrary;
using System;
using System.Reflection;

namespace DrateRex.EnterpriseManager
{
    public class EsFontActivateManager  : BaseClient
    {
        private static EsFontActivateItem EsAddEsFontActivate(EsFontActivateItem esFontActivateItem)
        {
            try
            {
                // Activation posts to EsAddEsFontActivateApiUrl and signs with
                // "AddEsFontActivate". The removal below differs only in URL and signed name.
                return CallEsWebApi<EsFontActivateItem>(esFontActivateItem, EsConfig.EsAddEsFontActivateApiUrl, new EsCommonParamModel()
                {
                    Appid = EsConfig.Appid,
                    Timestamp = EsConfig.GetTimeStamp(),
                    Sign = EsConfig.GenerateSign("AddEsFontActivate"),
                    PlatformId = "0",
                    ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                    DiskSn = Machine.GetDiskVolumeSerialNumber("")
                });
            }
            catch (Exception ex)
            {
                return new EsFontActivateItem(true, ex.Message);
            }
        }


        /// <summary>
        /// Each operation has its own delegate type even though the signatures match, so one method
        /// can still be passed as the handler for both through a method group.
        /// </summary>
        public delegate void EsAddEsFontActivateHandler(EsFontActivateItem esFontActivateItem);
        public static void EsAddEsFontActivateAsync(EsFontActivateItem esFontActivateItem, EsAddEsFontActivateHandler handler)
        {
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                e.Result = EsAddEsFontActivate(esFontActivateItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null
                && e.Result != null
                && e.Result.GetType() == typeof(EsFontActivateItem))
                {
                    handler(e.Result as EsFontActivateItem);
                }
            };
            bw.RunWorkerAsync();
        }
        private static EsFontActivateItem EsRemoveFontActivate(EsFontActivateItem esFontActivateItem)
        {
            try
            {
                // Removal signs with "RemoveEsFontActivate" and posts to
                // EsRemoveEsFontActivateApiUrl, with the same item type carrying the request and
                // the response.
                return CallEsWebApi<EsFontActivateItem>(esFontActivateItem, EsConfig.EsRemoveEsFontActivateApiUrl, new EsCommonParamModel()
                {
                    Appid = EsConfig.Appid,
                    Timestamp = EsConfig.GetTimeStamp(),
                    Sign = EsConfig.GenerateSign("RemoveEsFontActivate"),
                    PlatformId = "0",
                    ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                    DiskSn = Machine.GetDiskVolumeSerialNumber("")
                });
            }
            catch (Exception ex)
            {
                return new EsFontActivateItem(true, ex.Message);
            }
        }


        public delegate void EsRemoveFontActivateHandler(EsFontActivateItem esFontActivateItem);
        public static void EsRemoveFontActivateAsync(EsFontActivateItem esFontActivateItem, EsRemoveFontActivateHandler handler)
        {
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                e.Result = EsRemoveFontActivate(esFontActivateItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                // Both operations return EsFontActivateItem, so a shared handler cannot tell which
                // call produced a result; giving each call its own handler keeps them apart.
                if (handler != null
                && e.Result != null
                && e.Result.GetType() == typeof(EsFontActivateItem))
                {
                    handler(e.Result as EsFontActivateItem);
                }
            };
            bw.RunWorkerAsync();
        }
    }
}
