/*
 * A feedback form shown as a popup. Cancel closes it. Send closes it first and then opens the mail
 * app with a fixed subject, the typed text as the body and one fixed address.
 */
using System;
using System.Collections.Generic;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace DailyNumerologyPrediction.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SendFeedbackPopUp : Rg.Plugins.Popup.Pages.PopupPage
    {
        public SendFeedbackPopUp()
        {
            InitializeComponent();
        }

        private async void btnCancel_Clicked(object sender, EventArgs e)
        {
            // The true argument asks for the popup's closing animation.
            await PopupNavigation.Instance.PopAsync(true);
        }

        private async void btnSend_Clicked(object sender, EventArgs e)
        {
            // The form is closed before the mail app opens, as the other popups do before they
            // leave the app.
            await PopupNavigation.Instance.PopAsync(true);
            await Email.ComposeAsync(new EmailMessage
            {
                Subject = "Feedback on the app",
                Body = txtFeedback.Text,
                To = new List<string> { "feedback@example.com" }
            });
        }
    }
}
