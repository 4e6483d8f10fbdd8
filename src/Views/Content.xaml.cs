/*
 * Shows a page for a date and name through a view model, and replaces back navigation with a
 * like-app popup or closing the app.
 */
using DailyNumerologyPrediction.Models;
using DailyNumerologyPrediction.ViewModels;
using DailyNumerologyPrediction.Views.PopupPages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DailyNumerologyPrediction.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Content : ContentPage
	{
		public Content(DateTime date, string name)
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, true);
			this.BindingContext = new ContentViewModel(date, name, this.Navigation);
		}

        protected override bool OnBackButtonPressed()
        {
			var AppLike = ApplikeModel.Get();
            // The popup shows only when the user has not opted out and the count is at least 6; a
            // count of 5 closes the app instead.
            if (!AppLike.IsNeverShow && AppLike.LikeCount >= 6)
            {
                PopupNavigation.Instance.PushAsync(new LikeAppPopUp(), true);
            }
            else
            {
                DependencyService.Get<ISQLite>().CloseAppWithToast();
            }
            
            // Returning true marks the press as handled, so default back navigation never pops
            // this page.
            return true;
        }


    }
}
