/*
 * Requests the list of authorized fonts from the ES server. EsAuthFontListAsync runs
 * EsAuthFontList on a BackgroundWorker. EsAuthFontList sends the given EsFontList with the signed
 * common parameters and returns the server's EsFontList or one built from the exception message.
 */
using IxleTia.Enterprise;
using iHawkAppLibrary;
using System;
using System.Reflection;

namespace DrateRex.EnterpriseManager
{
    public class EsFontAuthManager : BaseClient
    {
        /// <summary>
        /// The same type, EsFontList, serves as both the request body and the response.
        /// </summary>
        private static EsFontList EsAuthFontList(EsFontList esFontList)
        {
            try
            {
                var list = CallEsWebApi<EsFontList>(esFontList, EsConfig.EsAuthFontListApiUrl, new EsCommonParamModel()
                {
                    Appid = EsConfig.Appid,
                    Timestamp = EsConfig.GetTimeStamp(),
                    Sign = EsConfig.GenerateSign("EsAuthFontList"),
                    PlatformId = "0",
                    ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                    DiskSn = Machine.GetDiskVolumeSerialNumber("")
                });
                // A null from the call is passed straight through, and the Async handler is then
                // not called.
                return list;
            }
            catch (Exception ex)
            {
                return new EsFontList(true, ex.Message);
            }
        }


        public delegate void EsFontListHandler(EsFontList esFontList);
        public static void EsAuthFontListAsync(EsFontList esFontList, EsFontListHandler handler)
        {
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                e.Result = EsAuthFontList(esFontList);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                if (handler != null
                && e.Result != null
                && e.Result.GetType() == typeof(EsFontList))
                {
                    handler(e.Result as EsFontList);
                }
            };
            bw.RunWorkerAsync();
        }
    }
}
