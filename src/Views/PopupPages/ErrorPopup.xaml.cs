/*
 * Error popup page whose close handler dismisses it by popping the topmost popup from the
 * Rg.Plugins.Popup navigation stack.
 */
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace DailyNumerologyPrediction.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorPopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        public ErrorPopup()
        {
            InitializeComponent();
        }

        private void Close_Clicked(object sender, EventArgs e)
        {
            // Pops whichever popup is topmost, so this closes only if it was pushed last.
            PopupNavigation.Instance.PopAsync();
        }
    }
}
