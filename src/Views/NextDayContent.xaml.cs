/*
 * Shows a page for a coming day, whose view model is built from the birthday, that day, a name and
 * this page's navigation.
 */
using System;

using DailyNumerologyPrediction.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DailyNumerologyPrediction.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NextDayContent : ContentPage
    {
        public NextDayContent(DateTime Birthday, DateTime NextDay,string name)
        {
            InitializeComponent();
            // The bindings declared in the XAML resolve against this view model once it is set as
            // the BindingContext.
            BindingContext = new NextDayContentViewModel(Birthday,NextDay,name,Navigation);
        }

    }
}
