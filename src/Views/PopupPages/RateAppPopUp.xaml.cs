/*
 * Shows a popup asking the user to rate the app. Yes closes it and opens the store listing for
 * this package. No sets a never-show flag in the stored app data and then closes it. The texts are
 * set in code after the XAML loads.
 */
using System;
using System.Threading.Tasks;
using DailyNumerologyPrediction.Models;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DailyNumerologyPrediction.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RateAppPopUp : PopupPage
    {
        public RateAppPopUp()
        {
            InitializeComponent();
            LoadInterface();
        }

        public async Task LoadInterface()
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                lblHeading.Text = "Daily Numerology Prediction";
                lblSubheading.Text = "Will you show your love by rating us 5 * on the play store ?";
                btnYes.Text = "Yes";
                btnNo.Text = "No";

            });
        }

        private async void btnNo_Clicked(object sender, EventArgs e)
        {
            var appData = ApplikeModel.Get();
            // Writes back only when the flag changes, so a later No tap skips the update.
            if (!appData.IsNeverShow)
            {
                appData.IsNeverShow = true;
                ApplikeModel.Update(appData);
            }

            await PopupNavigation.Instance.PopAsync();
        }

        private async void btnYes_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync();
            // The store address is built from this app's package name, so it follows whichever
            // build is installed.
            await Launcher.OpenAsync(new System.Uri("http://play.google.com/store/apps/details?id=" + AppInfo.PackageName));
        }
    }
}
