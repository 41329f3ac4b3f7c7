/*
 * Fetches the font authorization range list from the ES server. GetEsFontAuthRangeListAsync runs
 * GetEsFontAuthRangeList on a BackgroundWorker. That method sends an EsFontAuthRangeItem with the
 * signed common parameters and returns an EsFontAuthRangeList, either from the server or built
 * from the exception message.
 */
using IxleTia.Enterprise;
using iHawkAppLibrary;
using System;
using System.Reflection;

namespace DrateRex.EnterpriseManager
{
    public class EsDictionaryManager : BaseClient
    {
        /// <summary>
        /// The request and response types differ: one EsFontAuthRangeItem goes in and an
        /// EsFontAuthRangeList comes back.
        /// </summary>
        private static EsFontAuthRangeList GetEsFontAuthRangeList(EsFontAuthRangeItem esFontAuthRangeItem)
        {
            try
            {
                // The sign uses the method name "EsFontAuthRangeList", not this C# method's name.
                return CallEsWebApi<EsFontAuthRangeList>(esFontAuthRangeItem, EsConfig.EsFontAuthRangeListApiUrl, new EsCommonParamModel()
                {
                    Appid = EsConfig.Appid,
                    Timestamp = EsConfig.GetTimeStamp(),
                    Sign = EsConfig.GenerateSign("EsFontAuthRangeList"),
                    PlatformId = "0",
                    ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                    DiskSn = Machine.GetDiskVolumeSerialNumber("")
                });
            }
            catch (Exception ex)
            {
                return new EsFontAuthRangeList(true, ex.Message);
            }
        }


        public delegate void EsFontAuthRangeListHandler(EsFontAuthRangeList esFontAuthRangeList);
        public static void GetEsFontAuthRangeListAsync(EsFontAuthRangeItem esFontAuthRangeItem, EsFontAuthRangeListHandler handler)
        {
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                e.Result = GetEsFontAuthRangeList(esFontAuthRangeItem);
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                // A null or differently typed result is dropped silently, without calling the
                // handler.
                if (handler != null
                && e.Result != null
                && e.Result.GetType() == typeof(EsFontAuthRangeList))
                {
                    handler(e.Result as EsFontAuthRangeList);
                }
            };
            bw.RunWorkerAsync();
        }

    }
}
