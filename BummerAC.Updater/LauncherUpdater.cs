/*
 * Compares a fixed current version with a version string fetched from a remote text file and, when
 * the remote one sorts later, downloads a launcher executable and overwrites the same-named file
 * in the application's base directory. Every failure along the way is caught, so callers never see
 * an exception.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace BummerAC.Updater
{
    public class LauncherUpdater
    {
        private const string CurrentVersion = "1.0.0";
        /// <summary>
        /// Both addresses below append a file name directly, so a base set through the environment
        /// variable needs a trailing slash.
        /// </summary>
        private static readonly string BaseUrl = Environment.GetEnvironmentVariable("BUMMERAC_UPDATE_URL") ?? "https://updates.example/launcher/";
        private static readonly string VersionCheckUrl = BaseUrl + "version.txt";
        private static readonly string DownloadUrl = BaseUrl + "BummerLauncher.exe";

        public async Task CheckAndUpdateLauncherAsync()
        {
            try
            {
                string latestVersion = await GetLatestVersionAsync();
                if (IsUpdateAvailable(latestVersion))
                {
                    await DownloadAndUpdateLauncherAsync();
                }
            }
            catch (Exception)
            {
                // Silently ignore update errors
            }
        }

        private async Task<string> GetLatestVersionAsync()
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    string response = await client.GetStringAsync(VersionCheckUrl);
                    return response.Trim();
                }
            }
            catch (Exception)
            {
                // Empty stands for any fetch failure and means no update.
                return string.Empty;
            }
        }

        private bool IsUpdateAvailable(string latestVersion)
        {
            if (string.IsNullOrEmpty(latestVersion))
                return false;

            // Ordinal comparison: "1.0.0" against "1.0.1" first differs at '0' versus '1', so the
            // result is negative and an update follows.
            return string.Compare(CurrentVersion, latestVersion, StringComparison.Ordinal) < 0;
        }

        private async Task DownloadAndUpdateLauncherAsync()
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    // The download completes in memory before writing, so a failed fetch leaves
                    // the existing file unchanged.
                    byte[] data = await client.GetByteArrayAsync(DownloadUrl);
                    string launcherPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BummerLauncher.exe");
                    await File.WriteAllBytesAsync(launcherPath, data);
                }
            }
            catch (Exception)
            {
                // Silently ignore download errors
            }
        }
    }
}
