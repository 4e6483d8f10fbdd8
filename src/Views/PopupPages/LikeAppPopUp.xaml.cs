/*
 * Asks the user whether they like the app and routes each answer. Every button resets the stored
 * like counter through UpdateLikeCount, then closes this popup; Yes then opens RateAppPopUp, No
 * opens SendFeedbackPopUp, and Can't Decide only closes.
 */
using DailyNumerologyPrediction.Models;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DailyNumerologyPrediction.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LikeAppPopUp : Rg.Plugins.Popup.Pages.PopupPage
    {
        public LikeAppPopUp()
        {
            InitializeComponent();
            // Runs after InitializeComponent, since the named labels and buttons exist only once
            // the XAML has been loaded.
            LoadInterface();
        }

        public async Task LoadInterface()
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                lblHeading.Text = "Daily Numerology Prediction";
                lblSubheading.Text = "Do you like Daily Numerology Prediction?";
                btnYes.Text = "Yes";
                btnNo.Text = "No";
                btnCantDecide.Text = "Can't Decide";
            });
        }

        private async void btnNo_Clicked(object sender, EventArgs e)
        {
            UpdateLikeCount();
            // This popup is closed before the feedback popup is pushed in its place.
            await PopupNavigation.Instance.PopAsync(true);
            await PopupNavigation.Instance.PushAsync(new SendFeedbackPopUp(), true);
        }

        private async void btnYes_Clicked(object sender, EventArgs e)
        {
            UpdateLikeCount();
            await PopupNavigation.Instance.PopAsync(true);
            await PopupNavigation.Instance.PushAsync(new RateAppPopUp(), true);
        }

        private async void btnCantDecide_Clicked(object sender, EventArgs e)
        {
            UpdateLikeCount();
            await PopupNavigation.Instance.PopAsync(true);
        }

        /// <summary>
        /// When IsNeverShow is set, the stored record is left as it is; otherwise LikeCount goes
        /// back to 0 and the record is saved.
        /// </summary>
        private void UpdateLikeCount()
        {
            var like = ApplikeModel.Get();
            if (!like.IsNeverShow)
            {
                like.LikeCount = 0;
                ApplikeModel.Update(like);
            }
        }
    }
}
