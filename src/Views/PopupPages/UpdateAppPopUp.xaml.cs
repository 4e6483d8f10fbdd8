/*
 * Shows a popup announcing an update: its texts are set during construction, "Later" just closes
 * it, and "Update Now" closes it and then opens the Play Store details page for the running app.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DailyNumerologyPrediction.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateAppPopUp : Rg.Plugins.Popup.Pages.PopupPage
    {
        public UpdateAppPopUp()
        {
            InitializeComponent();
            LoadInterface();
        }

        public async Task LoadInterface()
        {
            // Marshals the text updates onto the UI thread, since controls may only be changed
            // there.
            await Device.InvokeOnMainThreadAsync(() =>
            {
                lblHeading.Text = "Update Available";
                lblSubheading.Text = "There's a new version avaialble.";
                btnUpdate.Text = "Update Now";
                btnLater.Text = "Later";
            });
        }

        private async void btnLater_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync(true);
        }

        private async void btnUpdate_Clicked(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync(true);
            // The link uses the installed app's own package name.
            await Launcher.OpenAsync(new Uri("http://play.google.com/store/apps/details?id=" + AppInfo.PackageName));
        }
    }
}
