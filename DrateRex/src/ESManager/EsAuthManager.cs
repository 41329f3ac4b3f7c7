/*
 * Sends a user login request to the ES login endpoint without blocking the caller.
 * EsUserLoginAsync runs EsUserLogin on a BackgroundWorker. EsUserLogin attaches the common request
 * parameters built from EsConfig and turns any exception into an EsUserItem, so the callback gets
 * either the server result or an error item.
 */
using DrateRex.EnterpriseManager;
using IxleTia.Enterprise;
using iHawkAppLibrary;
using System;
using System.Net.Http;
using System.Reflection;

namespace DrateRex.ESManager
{
    public class EsAuthManager : BaseClient
    {
        private static EsUserItem EsUserLogin(EsUserItem userItem)
        {
            try
            {
                // The method name given to GenerateSign, here "EsUserLogin", becomes part of the
                // signed text along with Appid and a fresh timestamp.
                return CallEsWebApi<EsUserItem>(userItem, EsConfig.EsAuthUserLoginApiUrl, new EsCommonParamModel()
                {
                    Appid = EsConfig.Appid,
                    Timestamp = EsConfig.GetTimeStamp(),
                    Sign = EsConfig.GenerateSign("EsUserLogin"),
                    PlatformId = "0",
                    ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                    DiskSn = Machine.GetDiskVolumeSerialNumber("")
                });
            }
            catch (Exception ex)
            {
                return new EsUserItem(true, ex.Message);
            }
        }


        public delegate void EsUserLoginHandler(EsUserItem esUserItem);
        public static void EsUserLoginAsync(EsUserItem esUserItem, EsUserLoginHandler handler)
        {
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                e.Result = EsUserLogin(esUserItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                // The handler runs only when the result is non-null and exactly an EsUserItem, so
                // a null result from the call means the handler is never invoked.
                if (handler != null
                && e.Result != null
                && e.Result.GetType() == typeof(EsUserItem))
                {
                    handler(e.Result as EsUserItem);
                }
            };
            bw.RunWorkerAsync();
        }

    }
}
