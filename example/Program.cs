/*
 * Runs a phone sign-in and a hot-font fetch against the back end at the same time and prints each
 * result or its error message; the ParamModel's properties travel as request headers of the
 * sign-in.
 */
using System;
using System.Reflection;
using System.Threading;
using DrateRex;
using iHawkAppLibrary;
using IxleTia;

namespace Example
{
    /// <summary>
    /// Signs in by phone and fetches the hot fonts, as an application would.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // DiskSn and ClientVersion come from the helpers: eight hex digits from the machine
            // name, and the executing assembly's version number.
            var paramModel = new ParamModel
            {
                PlatformId = 0,
                DiskSn = Machine.GetDiskVolumeSerialNumber(""),
                ClientVersion = ApplicationManager.GetClientVersion(Assembly.GetExecutingAssembly())
            };
            // Starts at two, one per callback; Wait returns only after both have called Signal.
            using (var done = new CountdownEvent(2))
            {
                UserLoginManager.LoginAsync(new UserItem { Tel = "13800000000", Pwd = "secret" }, paramModel, userItem =>
                {
                    Console.WriteLine(userItem.Exception ? "Sign-in failed: " + userItem.ExceptionMessage : "Signed in: " + userItem.Tel);
                    done.Signal();
                });
                HotFontManager.GetHotFontListAsync(new FontItem(), fontList =>
                {
                    Console.WriteLine(fontList.Exception ? "Hot fonts failed: " + fontList.ExceptionMessage : "Hot fonts: " + fontList.Count);
                    fontList.ForEach(fontItem => Console.WriteLine("  " + fontItem.ProductName));
                    done.Signal();
                });
                done.Wait();
            }
        }
    }
}
