/*
 * Queries the ES server for the latest client version. EsGetLatestClientVersionItemAsync runs the
 * synchronous EsGetLatestClientVersionItem on a BackgroundWorker and passes its
 * EsClientVersionItem to the handler. The synchronous call signs the request with the method name
 * "LatestClientVersion" and reports any exception as an error item.
 */
using IxleTia.Enterprise;
using iHawkAppLibrary;
using System;
using System.Reflection;

namespace DrateRex.EnterpriseManager
{
    public class EsClientVersionManager : BaseClient
    {
        private static EsClientVersionItem EsGetLatestClientVersionItem(EsClientVersionItem esClientVersionItem)
        {
            try
            {
                // ClientVersion is read from the assembly containing this code, not from the
                // calling application's entry assembly.
                return CallEsWebApi<EsClientVersionItem>(esClientVersionItem, EsConfig.EsLatestClientVersionApiUrl, new EsCommonParamModel()
                {
                    Appid = EsConfig.Appid,
                    Timestamp = EsConfig.GetTimeStamp(),
                    Sign = EsConfig.GenerateSign("LatestClientVersion"),
                    PlatformId = "0",
                    ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                    DiskSn = Machine.GetDiskVolumeSerialNumber("")
                });
            }
            catch (Exception ex)
            {
                return new EsClientVersionItem(true, ex.Message);
            }
        }


        public delegate void EsGetLatestClientVersionItemHandler(EsClientVersionItem esClientVersionItem);
        public static void EsGetLatestClientVersionItemAsync(EsClientVersionItem esClientVersionItem, EsGetLatestClientVersionItemHandler handler)
        {
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                e.Result = EsGetLatestClientVersionItem(esClientVersionItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null
                && e.Result != null
                && e.Result.GetType() == typeof(EsClientVersionItem))
                {
                    handler(e.Result as EsClientVersionItem);
                }
            };
            // RunWorkerAsync returns at once, and the result arrives later only through the
            // handler. Nothing here allows cancelling or awaiting the request.
            bw.RunWorkerAsync();
        }

    }
}
