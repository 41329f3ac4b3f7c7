/*
 * Wraps two ES message endpoints: one fetches a message list and one adds a message log entry.
 * Each has a private synchronous method and a public Async method. The synchronous method posts
 * the item with EsConfig's common parameters and turns any exception into an error object of the
 * expected type. The Async method runs it on a BackgroundWorker and passes the result to a
 * delegate. The two pairs share no state and can be called in any order.
 */
using IxleTia.Enterprise;
using iHawkAppLibrary;
using System;
using System.Reflection;

namespace DrateRex.EnterpriseManager
{
    public class EMessageManager : BaseClient
    {

        private static EsMessageList EsMessageList(EsMessageItem esMessageItem)
        {
            try
            {
                return CallEsWebApi<EsMessageList>(esMessageItem, EsConfig.EsMessageListApiUrl, new EsCommonParamModel()
                {
                    Appid = EsConfig.Appid,
                    Timestamp = EsConfig.GetTimeStamp(),
                    Sign = EsConfig.GenerateSign("EsMessageList"),
                    PlatformId = "0",
                    ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                    DiskSn = Machine.GetDiskVolumeSerialNumber("")
                });
            }
            catch (Exception ex)
            {
                // Failures are returned instead of thrown, so DoWork below completes normally.
                // Reading e.Result after an exception in DoWork would itself throw.
                return new EsMessageList(true, ex.Message);
            }
        }


        public delegate void EsMessageListHandler(EsMessageList esMessageList);
        public static void EsMessageListAsync(EsMessageItem esMessageItem, EsMessageListHandler handler)
        {
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                e.Result = EsMessageList(esMessageItem);
            };
            // RunWorkerCompleted is raised on the synchronization context captured when
            // RunWorkerAsync was called, such as a UI thread. In that case the handler can touch
            // UI objects directly.
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null
                && e.Result != null
                && e.Result.GetType() == typeof(EsMessageList))
                {
                    handler(e.Result as EsMessageList);
                }
            };
            bw.RunWorkerAsync();
        }

        private static EsMessageLogItem EsAddEsMessageLog(EsMessageLogItem esMessageLogItem)
        {
            try
            {
                return CallEsWebApi<EsMessageLogItem>(esMessageLogItem, EsConfig.EsAddEsMessageLogApiUrl, new EsCommonParamModel()
                {
                    Appid = EsConfig.Appid,
                    Timestamp = EsConfig.GetTimeStamp(),
                    Sign = EsConfig.GenerateSign("AddEsMessageLog"),
                    PlatformId = "0",
                    ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                    DiskSn = Machine.GetDiskVolumeSerialNumber("")
                });
            }
            catch (Exception ex)
            {
                return new EsMessageLogItem(true, ex.Message);
            }
        }


        public delegate void EsMessageLogItemHandler(EsMessageLogItem esMessageLogItem);
        public static void EsAddEsMessageLogAsync(EsMessageLogItem esMessageLogItem, EsMessageLogItemHandler handler)
        {
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                e.Result = EsAddEsMessageLog(esMessageLogItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                // The exact type check rejects null and any subclass of EsMessageLogItem; in
                // either case the handler is skipped.
                if (handler != null
                && e.Result != null
                && e.Result.GetType() == typeof(EsMessageLogItem))
                {
                    handler(e.Result as EsMessageLogItem);
                }
            };
            bw.RunWorkerAsync();
        }
    }
}
