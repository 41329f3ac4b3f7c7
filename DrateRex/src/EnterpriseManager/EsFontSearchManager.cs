/*
 * Runs a font search against the enterprise web API. The private call posts the search entity and
 * signed common parameters through CallEsWebApi, and returns an EsFontList, turning exceptions
 * into an error result. The Async wrapper runs it on a BackgroundWorker and hands the typed list
 * to the handler when it completes.
 */
using iHawkAppLibrary;
using System;
using System.Reflection;
using System.ComponentModel;
using IxleTia.Enterprise;


namespace DrateRex.EnterpriseManager
{
    /// <summary>
    ///     企业管理字体查找管理
    /// </summary>
    public class EsFontSearchManager : BaseClient
    {
        #region 企业字体查找

        #region 字体查找

        /// <summary>
        ///     字体查找
        /// </summary>
        /// <param name="esFontSearchItem">字体查找实体</param>
        /// <returns>字体查找</returns>
        private static EsFontList EsFontSearchList(EsFontSearchItem esFontSearchItem)
        {
            try
            {
                // The search entity goes in, but the response is read as EsFontList. The sign is
                // generated from "EsSearchFontList", and the timestamp is taken anew for each
                // request.
                return CallEsWebApi<EsFontList>(esFontSearchItem, EsConfig.EsFontSearchListApiUrl, new EsCommonParamModel
                {
                    Appid = EsConfig.Appid,
                    Timestamp = EsConfig.GetTimeStamp(),
                    Sign = EsConfig.GenerateSign("EsSearchFontList"),
                    PlatformId = "0", //系统来源||客户端类型(ios|android|windows)
                    ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                    DiskSn = Machine.GetDiskVolumeSerialNumber("") //终端序列号
                });
            }
            catch (Exception e)
            {
                // Errors come back as an EsFontList built with true and the exception message.
                return new EsFontList(true, e.Message);
            }
        }

        /// <summary>
        ///     字体查找异步请求
        /// </summary>
        public delegate void EsFontSearchListHandler(EsFontList esFontList);

        public static void EsFontSearchListAsync(EsFontSearchItem esFontSearchItem, EsFontSearchListHandler handler)
        {
            var asyncQuery = new BackgroundWorker();
            asyncQuery.DoWork += (sender, e) => { e.Result = EsFontSearchList(esFontSearchItem); };
            asyncQuery.RunWorkerCompleted += (sender, e) =>
            {
                // The handler is skipped when it is null, when the result is null, or when the
                // result's exact type is not EsFontList.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof (EsFontList)) return;
                handler(e.Result as EsFontList);
            };
            asyncQuery.RunWorkerAsync();
        }

        #endregion

        #endregion
    }
}
