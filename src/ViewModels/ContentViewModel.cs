/*
 * Builds the texts of one day's reading once, in the constructor. Both dates are formatted as day,
 * short month and year, for example "5 Mar 2024", with month names from the current culture. The
 * reading is looked up by the ratio HomePage.GetRatio gives for the birthday and that day. The
 * next-day command pushes a new page for the following day, so paging forward stacks pages.
 */
using System;
using System.Windows.Input;
using DailyNumerologyPrediction.Models;
using DailyNumerologyPrediction.Views;
using Xamarin.Forms;

namespace DailyNumerologyPrediction.ViewModels
{
    /// <summary>
    /// Today's reading for the person born on date.
    /// </summary>
    public class ContentViewModel
    {
        public ContentViewModel(DateTime date, string name, INavigation navigation)
            : this(date, DateTime.Now, name, navigation)
        {
        }

        /// <summary>
        /// The reading of one day; next opens the day after.
        /// </summary>
        protected ContentViewModel(DateTime birthday, DateTime day, string name, INavigation navigation)
        {
            UserName = name;
            TodaysDate = day.ToString("d MMM yyyy");
            BirthDay = birthday.ToString("d MMM yyyy");
            // Null when no stored reading matches the ratio.
            SubHeading = DependencyService.Get<ISQLite>().Getdata(HomePage.GetRatio(birthday, day));
            NextDayButtonCommand = new Command(() => navigation.PushAsync(new NextDayContent(birthday, day.AddDays(1), name)));
        }

        public string UserName { get; }

        public string TodaysDate { get; }

        public string BirthDay { get; }

        public string SubHeading { get; }

        public ICommand NextDayButtonCommand { get; }
    }
}
