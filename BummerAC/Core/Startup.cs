/*
 * Runs the launcher update check synchronously, blocking the caller until it finishes.
 */
using BummerAC.Updater;

namespace BummerAC.Core
{
    public static class Startup
    {
        public static void Start()
        {
            new LauncherUpdater().CheckAndUpdateLauncherAsync().GetAwaiter().GetResult();
        }
    }
}
