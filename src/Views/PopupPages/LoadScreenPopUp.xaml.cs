/*
 * Defines a popup page, shown through Rg.Plugins.Popup, whose content comes wholly from its
 * compiled XAML.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace DailyNumerologyPrediction.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadScreenPopUp : PopupPage
	{
		public LoadScreenPopUp ()
		{
			InitializeComponent ();
		}
	}
}
