/*
 * Wraps two enterprise web API calls, one listing the fonts that can be purchased and one
 * submitting a font purchase request. Each private method sends the caller's entity to its
 * endpoint through the inherited CallEsWebApi, together with a freshly built set of common
 * parameters. Any exception is returned as a result object instead of being thrown. Each public
 * Async method runs its private call on a BackgroundWorker and gives the typed result to the
 * caller's handler.
 */
using iHawkAppLibrary;
using System;
using System.ComponentModel;
using System.Reflection;
using IxleTia.Enterprise;

namespace DrateRex.EnterpriseManager
{
    /// <summary>
    ///     企业管理字体购买管理
    /// </summary>
    public class EsFontPurchaseManager : BaseClient
    {
        #region 企业字体购买

        #region 可购买字体列表

        /// <summary>
        ///     可购买字体列表
        /// </summary>
        /// <param name="esFontList">可购买字体列表实体</param>
        /// <returns>字体列表</returns>
        private static EsFontList EsPurchasableFontList(EsFontList esFontList)
        {
            // The catch covers both building the common parameters and the web call, so the async
            // wrapper's DoWork normally finishes with a result and does not fail.
            try
            {
                // The parameter model is built again on every call, so the timestamp and the sign
                // are taken fresh for each request. The disk serial is read with an empty argument
                // each time.
                return CallEsWebApi<EsFontList>(esFontList, EsConfig.EsPurchasableFontListApiUrl, new EsCommonParamModel
                {
                    Appid = EsConfig.Appid,
                    Timestamp = EsConfig.GetTimeStamp(),
                    Sign = EsConfig.GenerateSign("EsPurchasableFontList"),
                    PlatformId = "0", //系统来源||客户端类型(ios|android|windows)
                    ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                    DiskSn = Machine.GetDiskVolumeSerialNumber("") //终端序列号
                });
            }
            catch (Exception e)
            {
                // On failure, the caller gets an EsFontList built with true and the exception
                // message instead of an exception.
                return new EsFontList(true, e.Message);
            }
        }

        /// <summary>
        ///     可购买字体列表异步请求
        /// </summary>
        public delegate void EsPurchasableFontListHandler(EsFontList esFontList);

        /// <summary>
        /// Returns as soon as the worker starts; the result reaches the caller only through the
        /// handler.
        /// </summary>
        public static void EsPurchasableFontListAsync(EsFontList esFontList, EsPurchasableFontListHandler handler)
        {
            var asyncQuery = new BackgroundWorker();
            asyncQuery.DoWork += (sender, e) => { e.Result = EsPurchasableFontList(esFontList); };
            asyncQuery.RunWorkerCompleted += (sender, e) =>
            {
                // The check uses the exact type, so a null result or a subclass of EsFontList is
                // dropped without calling the handler. A null handler still sends the request, but
                // the result is discarded.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof (EsFontList)) return;
                handler(e.Result as EsFontList);
            };
            // Starts the work; the completion callback runs after DoWork has stored e.Result.
            asyncQuery.RunWorkerAsync();
        }

        #endregion

        #region 字体购买申请

        /// <summary>
        ///     字体购买申请
        /// </summary>
        /// <param name="esFontPurchaseRequestItem">字体购买申请实体</param>
        /// <returns>字体购买申请实体</returns>
        private static EsFontPurchaseRequestItem EsAddEsFontPurchaseRequest(EsFontPurchaseRequestItem esFontPurchaseRequestItem)
        {
            try
            {
                // Same parameter pattern as the font list call, but signed with the operation name
                // "AddEsFontPurchaseRequest".
                return CallEsWebApi<EsFontPurchaseRequestItem>(esFontPurchaseRequestItem, EsConfig.EsAddEsFontPurchaseRequestApiUrl, new EsCommonParamModel
                {
                    Appid = EsConfig.Appid,
                    Timestamp = EsConfig.GetTimeStamp(),
                    Sign = EsConfig.GenerateSign("AddEsFontPurchaseRequest"),

                    PlatformId = "0", //系统来源||客户端类型(ios|android|windows)
                    ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly()),
                    DiskSn = Machine.GetDiskVolumeSerialNumber("") //终端序列号
                });
            }
            catch (Exception e)
            {
                // Failures come back as an EsFontPurchaseRequestItem built with true and the
                // exception message, so the handler receives the same type on success and on
                // error.
                return new EsFontPurchaseRequestItem(true, e.Message);
            }
        }

        /// <summary>
        ///     字体购买申请异步请求
        /// </summary>
        public delegate void EsAddEsFontPurchaseRequestHandler(EsFontPurchaseRequestItem esFontPurchaseRequestItem);

        public static void EsAddEsFontPurchaseRequestAsync(EsFontPurchaseRequestItem esFontPurchaseRequestItem, EsAddEsFontPurchaseRequestHandler handler)
        {
            BackgroundWorker asyncQuery = new BackgroundWorker();
            asyncQuery.DoWork += (sender, e) => { e.Result = EsAddEsFontPurchaseRequest(esFontPurchaseRequestItem); };
            asyncQuery.RunWorkerCompleted += (sender, e) =>
            {
                // A null result, a result of any other exact type, or a missing handler means no
                // callback happens.
                if (handler == null || e.Result == null || e.Result.GetType() != typeof (EsFontPurchaseRequestItem)) return;
                handler(e.Result as EsFontPurchaseRequestItem);
            };
            asyncQuery.RunWorkerAsync();
        }

        #endregion

        #endregion
    }
}
