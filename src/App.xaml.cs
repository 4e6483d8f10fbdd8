using System;
using System.Threading.Tasks;
using DailyNumerologyPrediction.Models;
using Xamarin.Forms;

namespace DailyNumerologyPrediction
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            // CheckDbVersion has no await, so it runs to completion here: the connection is open
            // and the schema upgraded before SideBar is built, and a failure of either stops the start.
            CheckDbVersion().GetAwaiter().GetResult();

            MainPage = new NavigationPage(new Views.SideBar());
        }

        public async Task CheckDbVersion()
        {
            //Get Instance of ISQLite.
            Global.SQLiteConnection = DependencyService.Get<ISQLite>().GetConnectionWithCreateDatabase();
            UpgradeDB();
            UpdateLikeAndUpdateTable();
        }

        private void UpgradeDB()
        {
            if (Global.GetDatabaseVersion() < 1)
            {
                Global.UpgradeDB();
            }
        }

       private void UpdateLikeAndUpdateTable()
        {
            var applike = ApplikeModel.Get();
            // Once IsNeverShow is set, launches stop being counted.
            if (applike.IsNeverShow == false)
            {
                applike.LikeCount = applike.LikeCount + 1;
                ApplikeModel.Update(applike);
            }

            var appupdate = AppUpdateModel.Get();
            string date = DateTime.Now.ToString("dd/MM/yyyy");
            if (appupdate.ShowDate != date)
            {
                // ShowDate is saved before the store lookup, so the lookup runs at most once per
                // local calendar day, even if it fails.
                appupdate.ShowDate = date;
                AppUpdateModel.Update(appupdate);
                Global.GetAndroidStoreAppVersion();
            }
     
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
