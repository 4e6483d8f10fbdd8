using System;
using System.Collections.Generic;
using DailyNumerologyPrediction.Controls;
using DailyNumerologyPrediction.Models;
using DailyNumerologyPrediction.Models.Global;
using DailyNumerologyPrediction.Views.PopupPages;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Share;
using Plugin.Share.Abstractions;

namespace DailyNumerologyPrediction.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SideBar : MasterDetailPage
    {
        /// <summary>
        /// Menu rows in display order; each item's id picks the action in Handle_ItemTapped.
        /// </summary>
        public List<MasterPageItem> menuList { get; set; }

        public SideBar()
        {
            InitializeComponent();
            // Hides the outer navigation bar so only the bar of the NavigationPage in Detail
            // shows.
            NavigationPage.SetHasNavigationBar(this, false);
            // Creating menu Items With Icons
            menuList = new List<MasterPageItem>();

            var menu1 = new MasterPageItem() { id = 1, Title = "Home", Icon = "home.png" };
            var menu2 = new MasterPageItem() { id = 2, Title = "Change person", Icon = "invitefriend.png" };
            var menu3 = new MasterPageItem() { id = 3, Title = "Rate Us", Icon = "feedback.png" };
            var menu4 = new MasterPageItem() { id = 4, Title = "Send Feedback ", Icon = "feedbacknumerology.png" };
            var menu5 = new MasterPageItem() { id = 5, Title = "Facebook Page", Icon = "facebook.png" };
            var menu6 = new MasterPageItem() { id = 6, Title = "Youtube Channel", Icon = "youtube.png" };
            var menu7 = new MasterPageItem() { id = 7, Title = "Obralin Website", Icon = "websit.png" };
            var menu8 = new MasterPageItem() { id = 8, Title = "Other Apps", Icon = "otherapp.png" };
            var menu9 = new MasterPageItem() { id = 9, Title = "Share Application", Icon = "Share.png" }; 

            /* Selection of menu           Home
                              Change person
                              Rate Us
                              Send Feedback
                              Facebook Page
                              Youtube Channel
                              Obralin Website
                              Other Apps
                              Share Application (I Liked....)
            */

            menuList.Add(menu1);
            menuList.Add(menu2);
            menuList.Add(menu3);
            menuList.Add(menu4);
            menuList.Add(menu5);
            menuList.Add(menu6);
            menuList.Add(menu7);
            menuList.Add(menu8);
            menuList.Add(menu9); 
            // The list is bound once here; later changes to menuList are not shown, since a List
            // raises no change events.
            navigationDrawerList.ItemsSource = menuList;

            //Initial Navigation, this can be used for our home page
            if (DependencyService.Get<ISQLite>().IsUserexist())
            {
               // When a saved person exists, the reading opens directly instead of the start page;
               // this is the same choice the Home item makes on tap.
               Detail = new NavigationPage(new Content(Convert.ToDateTime(Numerology.dob),Numerology.name));
            }
            else
            {
                Detail = new NavigationPage((Page)Activator.CreateInstance(typeof(HomePage)));  //Best way to invoke the first page of application
            } 
        }

        /// <summary>
        /// The switch keys on MasterPageItem.id, not list position, so the ids set in the
        /// constructor must stay in step with these cases; an id with no case only clears the
        /// selection and closes the menu.
        /// </summary>
        private async void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Manipulate On the Item Tapped Event, Let's Open The Corresponding Page According to the menuItemType Selected

            switch ((e.Item as MasterPageItem).id)
            {
                case 1:
                    if (DependencyService.Get<ISQLite>().IsUserexist())
                    {
                        // Reads Numerology.dob and Numerology.name as they are at tap time;
                        // Convert.ToDateTime throws if dob is not a parsable date string.
                        Detail = new NavigationPage(new Content(Convert.ToDateTime(Numerology.dob), Numerology.name));
                    }
                    else
                    {
                         Detail = new NavigationPage((Page)Activator.CreateInstance(typeof(HomePage))); //Best way to invoke the first page of application
                    }
                    break;
                case 2:
                    // The saved person is deleted before HomePage is shown, so a later Home tap
                    // finds no user and also lands on HomePage until a new person is saved.
                    DependencyService.Get<ISQLite>().Deletedata();
                     Detail = new NavigationPage((Page)Activator.CreateInstance(typeof(HomePage))); //Best way to invoke the first page of application
                    break;
                case 3:
                    // AppInfo.PackageName makes the store link point at whichever package is
                    // running, unlike the fixed id in the share message.
                    Device.OpenUri(new Uri("http://play.google.com/store/apps/details?id=" + AppInfo.PackageName));
                    break;
                case 4:
                    // The feedback form opens as a popup over the current Detail, so the page
                    // underneath stays as it was.
                    await PopupNavigation.Instance.PushAsync(new SendFeedbackPopUp(), true);
                    break;
                case 5:
                    await Browser.OpenAsync("https://www.facebook.com/obralin/");
                    break;
                case 6:
                    await Browser.OpenAsync("https://www.youtube.com/user/obralinweb");
                    break;
                case 7:
                    await Browser.OpenAsync("https://obralin.com/");
                    break;
                case 8:
                    await Browser.OpenAsync("https://play.google.com/store/apps/developer?id=Example+Developer+Studio"); //otherapp
                    break;
                case 9:
                    // The share sheet shows Text and Url as separate fields, which is why Text
                    // ends with "URL:" after a line break.
                    await CrossShare.Current.Share(new ShareMessage
                    {
                        Text = "I liked this app 'Daily Numerology' for Android phones! Click on the link below to try it out" + Environment.NewLine + "URL:",
                        Title = "Obralin Daily Numerology",
                        Url= "https://play.google.com/store/apps/details?id=com.obralin.numerodaily&hl=en"
                    });
                    break;
            }

            //Setting Selected Item for menu item, so that we can control how our selected menu item is represented

            (sender as ListView).SelectedItem = null;

            // IsPresented Will Close Our Menu and will Navigate to the Detail Page

            IsPresented = false;
        }
    }
}
