using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using DailyNumerologyPrediction.Models;
using DailyNumerologyPrediction.Views.PopupPages;
using Rg.Plugins.Popup.Services;
using SQLite;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DailyNumerologyPrediction
{
    public static class Global
    {
        public static SQLiteConnection SQLiteConnection { get; set; }

        public static int GetDatabaseVersion()
        {
            return SQLiteConnection.ExecuteScalar<int>("PRAGMA user_version");
        }

        /// <summary>
        /// Version 1 adds the like and update tables, each with its one row.
        /// </summary>
        public static void UpgradeDB()
        {
            SQLiteConnection.CreateTable<ApplikeModel>();
            SQLiteConnection.CreateTable<AppUpdateModel>();
            SQLiteConnection.Insert(new ApplikeModel { LikeCount = 0, IsNeverShow = false });
            SQLiteConnection.Insert(new AppUpdateModel { ShowDate = "" });
            SQLiteConnection.Execute("PRAGMA user_version = 1");
        }

        /// <summary>
        /// Reads the current version off the store listing and offers the update when it is newer
        /// than the installed one. Any failure shows nothing.
        /// </summary>
        public static async Task GetAndroidStoreAppVersion()
        {
            try
            {
                var url = (Environment.GetEnvironmentVariable("STORE_URL") ?? "http://play.google.com/store/apps/details?id=") + AppInfo.PackageName;
                string page;
                using (var client = new HttpClient())
                    page = await client.GetStringAsync(url);
                var match = Regex.Match(page, @"Current Version\s*(?:<[^>]*>\s*)*([0-9.]+)");
                if (match.Success && new Version(match.Groups[1].Value) > new Version(AppInfo.VersionString))
                    Device.BeginInvokeOnMainThread(() => PopupNavigation.Instance.PushAsync(new UpdateAppPopUp()));
            }
            catch (Exception)
            {
            }
        }
    }
}
