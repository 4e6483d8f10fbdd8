/*
 * Collects a name and birth date, reduces the birth date and today's date to single digits by
 * summing their digits, and joins them as a "today:birth" ratio. The date picker handlers compute
 * the ratio through GetRatio, which runs GetCustom and GetToday; these two share the static
 * scratch fields One to Four and write their results to CustomDate and mConvertdate. Submitting
 * stores the entries in Numerology, calls the platform SQLite service and opens the Content page.
 * The constructor skips the form when the service reports a stored user.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DailyNumerologyPrediction.Models.Global;
using Rg.Plugins.Popup.Services;
using DailyNumerologyPrediction.Models;


namespace DailyNumerologyPrediction.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : ContentPage

    {
       
        /// <summary>
        /// Last "today:birth" string from GetRatio; it stays null until a date handler runs, which
        /// is what SubmitButton_Clicked checks.
        /// </summary>
        string ratio;
        /// <summary>
        /// Reduced digit of today's date, written by GetToday.
        /// </summary>
        static int mConvertdate;
        /// <summary>
        /// Reduced digit of the birth date, written by GetCustom.
        /// </summary>
        static int CustomDate;
        /// <summary>
        /// Static scratch digits for the day and month, overwritten by each GetCustom or GetToday
        /// call.
        /// </summary>
        static int One;
        static int Two;
        static int Three;
        static int Four;
        public  static string Name;
        DateTime birthdate;
      
        public HomePage()
        {
            InitializeComponent();

            UserDataExists();
        }
        /// <summary>
        /// Returning true stops the default back navigation. Instead this shows the like popup once
        /// LikeCount reaches 6 and IsNeverShow is false, and otherwise asks the platform service to
        /// close the app.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            var app = ApplikeModel.Get();
            if (app.IsNeverShow == false && app.LikeCount >= 6)
            {
                PopupNavigation.Instance.PushAsync(new Views.PopupPages.LikeAppPopUp());

            }
            else
            {
                DependencyService.Get<ISQLite>().CloseAppWithToast();

            }
            return true;
        }
        
        /// <summary>
        /// Pushes Content without animation when a user is stored. Numerology.dob must then hold a
        /// string that DateTime.Parse accepts.
        /// </summary>
        public void UserDataExists()
        {
            if (DependencyService.Get<ISQLite>().IsUserexist())
                Navigation.PushAsync(new Views.Content(DateTime.Parse(Numerology.dob), Numerology.name), false);
        }
        
        /// <summary>
        /// Capitalises only the first character, so "john" becomes "John". A single character goes
        /// through ToUpper, and an empty string comes back empty.
        /// </summary>
        public string FirstLetterToUpper(string str)
        {
            if (str == null)
                return null;

            if (str.Length > 1)
                return char.ToUpper(str[0]) + str.Substring(1);

            return str.ToUpper();
        }

        void SubmitButton_Clicked(object sender, EventArgs e)
        {
            // Both the ratio and the name are required. A user who never touches the date picker
            // has no ratio and gets the error popup.
            if (!String.IsNullOrEmpty(this.ratio) && !String.IsNullOrEmpty(NameTxt.Text))
            {

                Numerology.dob = DatePickerC.Date.ToString();
                Numerology.name = FirstLetterToUpper(NameTxt.Text);

                DependencyService.Get<ISQLite>().SaveDelete();
                ShowPrediction();
            }
            else
            {
                PopupNavigation.Instance.PushAsync(new Views.PopupPages.ErrorPopup());
            }
        }

        public void ShowPrediction()
        {
            // Content is given the birthdate field and the raw NameTxt text, not the capitalised
            // Numerology.name.
            DependencyService.Get<ISQLite>().Getdata(ratio);

            Name = NameTxt.Text;

            Navigation.PushAsync(new Content(birthdate, Name));

        }

        /// <summary>
        /// Moves focus to the picker, so tapping the text box opens the date dialog.
        /// </summary>
        void txtDate_Focused(System.Object sender, Xamarin.Forms.FocusEventArgs e)
        {
            DatePickerC.Focus();
        }

        void DatePicker_DateSelected(System.Object sender, Xamarin.Forms.DateChangedEventArgs e)
        {
            DatePickerC.Unfocus();

            txtDate.Text = DatePickerC.Date.ToString("d MMM yyyy");
            var customDate = DatePickerC.Date;
            this.birthdate = customDate;
            var todayDate = DateTime.Now;
            ratio = GetRatio(customDate, todayDate);
        }

        /// <summary>
        /// Repeats the DateSelected work so that closing the picker on an unchanged date still
        /// fills the text box and the ratio.
        /// </summary>
        void DatePicker_Unfocused(System.Object sender, Xamarin.Forms.FocusEventArgs e)
        {
            DatePickerC.Unfocus();
            txtDate.Text = DatePickerC.Date.ToString("d MMM yyyy");
            var customDate = DatePickerC.Date;
            this.birthdate = customDate;
            var todayDate = DateTime.Now;
            ratio = GetRatio(customDate, todayDate);

        }

        /// <summary>
        /// GetCustom and GetToday each finish with One to Four before the other starts, so their
        /// order does not change the result. For example, today 6 and birth 3 give "6:3", which is
        /// also copied to Numerology.Ratio.
        /// </summary>
        public static string GetRatio(DateTime customdate, DateTime todayDate)
        {
            GetCustom(customdate);

            GetToday(todayDate);

            var ratio = mConvertdate.ToString() + ":" + CustomDate.ToString();

            Numerology.Ratio = ratio;

            return ratio;
        }


        /// <summary>
        /// Sums the day, month and year digits. For 15 Aug 1990 the sum is 1+5+8+0+1+9+9+0=33,
        /// which reduces to 6.
        /// </summary>
        public static void GetCustom(DateTime date)
        {
            string datepick_day = date.Day.ToString();
            string datepick_month = date.Month.ToString();
            string datepick_year = date.Year.ToString();



            // Add up the digits of the custom date

            if (datepick_day.Length > 1)
            {
                One = Convert.ToInt32(datepick_day.Substring(0, 1));
                Two = Convert.ToInt32(datepick_day.Substring(1, 1));
            }
            else
            {
                One = Convert.ToInt32(datepick_day.Substring(0, 1));
                Two = 0;
            }
            if (datepick_month.Length > 1)
            {
                Three = Convert.ToInt32(datepick_month.Substring(0, 1));
                Four = Convert.ToInt32(datepick_month.Substring(1, 1));
            }
            else
            {
                Three = Convert.ToInt32(datepick_month.Substring(0, 1));
                Four = 0;
            }
           
            // The year is read as exactly four digits.
            int a = Convert.ToInt32(datepick_year.Substring(0, 1));
            int b = Convert.ToInt32(datepick_year.Substring(1, 1));
            int c = Convert.ToInt32(datepick_year.Substring(2, 1));
            int d = Convert.ToInt32(datepick_year.Substring(3, 1));

            CustomDate = (One + Two) + (Three + Four + a + b + c + d);

            // Convert into Value 1-9 
            if (CustomDate > 9)
            {
                string convert_string = CustomDate.ToString();
                int Reduce_One = Convert.ToInt32(convert_string.Substring(0, 1));
                int Reduce_Two = Convert.ToInt32(convert_string.Substring(1, 1));
                CustomDate = Reduce_One + Reduce_Two;
                if (CustomDate > 9)
                {
                    string convert_string2 = CustomDate.ToString();
                    int Reduce_One2 = Convert.ToInt32(convert_string2.Substring(0, 1));
                    int Reduce_Two2 = Convert.ToInt32(convert_string2.Substring(1, 1));
                    CustomDate = Reduce_One2 + Reduce_Two2;
                }
            }

        }
        /// <summary>
        /// Same digit sum and reduction as GetCustom, applied to today's date, with the result
        /// stored in mConvertdate.
        /// </summary>
        public static void GetToday(DateTime date)
        {
            string datepick_day = date.Day.ToString();
            string datepick_month = date.Month.ToString();
            string datepick_year = date.Year.ToString();




            // Add up the digits of today's date
            if (datepick_day.Length > 1)
            {
                One = Convert.ToInt32(datepick_day.Substring(0, 1));
                Two = Convert.ToInt32(datepick_day.Substring(1, 1));
            }
            else
            {
                One = Convert.ToInt32(datepick_day.Substring(0, 1));
                Two = 0;
            }
            if (datepick_month.Length > 1)
            {
                Three = Convert.ToInt32(datepick_month.Substring(0, 1));
                Four = Convert.ToInt32(datepick_month.Substring(1, 1));
            }
            else
            {
                Three = Convert.ToInt32(datepick_month.Substring(0, 1));
                Four = 0;
            }
            
            int a = Convert.ToInt32(datepick_year.Substring(0, 1));
            int b = Convert.ToInt32(datepick_year.Substring(1, 1));
            int c = Convert.ToInt32(datepick_year.Substring(2, 1));
            int d = Convert.ToInt32(datepick_year.Substring(3, 1));

            mConvertdate = (One + Two) + (Three + Four + a + b + c + d);

            // The same two-pass reduction keeps the result between 1 and 9.
            if (mConvertdate > 9)
            {
                string convert_string = mConvertdate.ToString();
                int Reduce_One = Convert.ToInt32(convert_string.Substring(0, 1));
                int Reduce_Two = Convert.ToInt32(convert_string.Substring(1, 1));
                mConvertdate = Reduce_One + Reduce_Two;
                if (mConvertdate > 9)
                {

                    string convert_string2 = mConvertdate.ToString();
                    int Reduce_One2 = Convert.ToInt32(convert_string2.Substring(0, 1));
                    int Reduce_Two2 = Convert.ToInt32(convert_string2.Substring(1, 1));
                    mConvertdate = Reduce_One2 + Reduce_Two2;
                }
            }
        }
    }
}     
