using System;
using System.Windows.Input;
using DailyNumerologyPrediction.Views;
using Xamarin.Forms;

namespace DailyNumerologyPrediction.ViewModels
{
    /// <summary>
    /// The reading of nextDay; previous and next open the day before and the day after.
    /// </summary>
    public class NextDayContentViewModel : ContentViewModel
    {
        public NextDayContentViewModel(DateTime birthday, DateTime nextDay, string name, INavigation navigation)
            : base(birthday, nextDay, name, navigation)
        {
            PreviousDayClickCommand = new Command(() => navigation.PushAsync(new NextDayContent(birthday, nextDay.AddDays(-1), name)));
        }

        public ICommand PreviousDayClickCommand { get; }

        public ICommand NextDayClickCommand => NextDayButtonCommand;
    }
}
