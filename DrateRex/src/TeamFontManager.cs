/*
 * Reads and toggles team fonts on the remote service. It fetches the team font list with the GET
 * helper and activates or deactivates one TeamFontItem with CallRestFulWebApi. Every request
 * carries a CommonParamModel with Appid, an action name and Config.TeamFontAppKey, plus the
 * caller's ParamModel. Each private blocking call is paired with an Async wrapper that runs it on
 * a BackgroundWorker and hands the typed result to a callback on the calling context.
 */
using IxleTia;
using iHawkAppLibrary;
using System;
using System.ComponentModel;
namespace DrateRex
{
    public class TeamFontManager : BaseClient
    {
        #region 获取团队字体列表

        private static TeamFontList GetTeamFontList4Client(ParamModel paramModel)
        {
            // Errors never leave this method. Any exception is written to the console and a
            // TeamFontList that carries the error is returned, so the callback still runs after a
            // failed request.
            try
            {
                // Uses the GET helper, so no body item is sent; the request is described only by
                // the URL, the common parameters and paramModel.
                return CallRestFulWebApiGet<TeamFontList>(Config.GetTeamFontApiUrl,
                       new CommonParamModel
                       {
                           Appid = Config.Appid,
                           ActionName = "GetTeamFontList4Client",
                           AppKey = Config.TeamFontAppKey
                       },
                       paramModel);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                return new TeamFontList(true, ex.Message);
            }
        }

        /// <summary>
        /// Callback for the list fetch; it receives either the server's list or the error list
        /// built in the catch.
        /// </summary>
        public delegate void GetTeamFontList4ClientHandler(TeamFontList teamFontList);

        /// <summary>
        /// 异步获取团队字体列表
        /// </summary>
        public static void GetTeamFontList4ClientAsync(ParamModel paramModel, GetTeamFontList4ClientHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(delegate (object sender, DoWorkEventArgs e)
            {
                // paramModel is captured by the closure and read on the worker thread when the
                // request is built.
                e.Result = GetTeamFontList4Client(paramModel);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null) return;
                if (e.Result == null) return;
                // Exact type match; a null result or one of another runtime type is dropped
                // without calling the handler.
                if (e.Result.GetType() != typeof(TeamFontList)) return;
                handler.Invoke(e.Result as TeamFontList);
            });
            bw.RunWorkerAsync();
        }

        #endregion

        #region 团队字体激活

        /// <summary>
        /// Activation sends the item with the "Activate" action to its own URL; deactivation uses
        /// the same arguments apart from URL and action, so changes to the common parameters belong
        /// in both.
        /// </summary>
        private static TeamFontItem TeamFontActivate(TeamFontItem teamFontItem, ParamModel paramModel)
        {
            try
            {
                return CallRestFulWebApi<TeamFontItem>(teamFontItem,
                       Config.TeamFontActivateApiUrl,
                        new CommonParamModel
                        {
                            Appid = Config.Appid,
                            ActionName = "Activate",
                            AppKey = Config.TeamFontAppKey
                        },
                        paramModel);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                // The error TeamFontItem is built from true and the exception message, so the
                // activate callback still fires after a failure.
                return new TeamFontItem(true, ex.Message);
            }
        }

        public delegate void TeamFontActivateHandler(TeamFontItem teamFontItem);

        /// <summary>
        /// 异步团队字体激活
        /// </summary>
        public static void TeamFontActivateAsync(TeamFontItem teamFontItem, ParamModel paramModel, TeamFontActivateHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(delegate (object sender, DoWorkEventArgs e)
            {
                // Activation runs on a pool thread; a null handler still sends the request.
                e.Result = TeamFontActivate(teamFontItem, paramModel);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null) return;
                if (e.Result == null) return;
                if (e.Result.GetType() != typeof(TeamFontItem)) return;
                handler.Invoke(e.Result as TeamFontItem);
            });
            bw.RunWorkerAsync();
        }

        #endregion

        #region 团队字体取消激活

        private static TeamFontItem TeamFontDeactivate(TeamFontItem teamFontItem, ParamModel paramModel)
        {
            try
            {
                // Sends the "Deactivate" action with the same key and paramModel as activation;
                // nothing here orders it after a pending activation of the same font.
                return CallRestFulWebApi<TeamFontItem>(teamFontItem,
                       Config.TeamFontDeactivateApiUrl,
                        new CommonParamModel
                        {
                            Appid = Config.Appid,
                            ActionName = "Deactivate",
                            AppKey = Config.TeamFontAppKey
                        },
                        paramModel);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                return new TeamFontItem(true, ex.Message);
            }
        }

        /// <summary>
        /// Callback for TeamFontDeactivateAsync; it gets the server's item or the error item.
        /// </summary>
        public delegate void TeamFontTeamFontDeactivateHandler(TeamFontItem teamFontItem);

        /// <summary>
        /// 异步团队字体取消 激活
        /// </summary>
        public static void TeamFontDeactivateAsync(TeamFontItem teamFontItem, ParamModel paramModel, TeamFontTeamFontDeactivateHandler handler)
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(delegate (object sender, DoWorkEventArgs e)
            {
                e.Result = TeamFontDeactivate(teamFontItem, paramModel);
            });
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                if (handler == null) return;
                if (e.Result == null) return;
                if (e.Result.GetType() != typeof(TeamFontItem)) return;
                // Reached only when the result's exact runtime type is TeamFontItem, on the thread
                // that started the worker.
                handler.Invoke(e.Result as TeamFontItem);
            });
            bw.RunWorkerAsync();
        }

        #endregion
    }
}
