/*
 * Drives the app through the host as a user would, one test per job, and checks three things: the
 * screen text, the saved rows, and the lines the host writes to Output. Each test launches with
 * Host.Start and then feeds commands through Do or Submit. Openings of the store, browser, share
 * sheet and mail app are counted by the prefix of their Output lines. Tests that need the like
 * popup repeat launches through LikePopup, and the update popup needs a Listing served on
 * loopback.
 */
using System;
using System.Linq;
using AndroidHost;
using DailyNumerologyPrediction.Models;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace DailyNumerologyPrediction.Tests
{
    /// <summary>
    /// One test for each job of the app, done as a user does it.
    /// </summary>
    public class JobTests : AppTest
    {
        /// <summary>
        /// The line written when the app opens its store page. It names the Play address with
        /// AppInfo.PackageName, not the STORE_URL that the update check reads, so it counts store
        /// openings only.
        /// </summary>
        static string StoreListing => "Opens: http://play.google.com/store/apps/details?id=" + AppInfo.PackageName;

        /// <summary>
        /// Matches on the start of each Output line, so a URL or mail body after the prefix does
        /// not matter, and one opening can be told from two.
        /// </summary>
        int Count(string text) => Output.ToString().Split(Environment.NewLine).Count(line => line.StartsWith(text));

        [Fact]
        public void StartUpgradesDatabaseCountsLaunchAndShowsFormOrSavedReading()
        {
            Host.Start();
            Assert.StartsWith("=== HomePage ===", Host.Screen());
            Submit("ann");
            // The second launch finds the saved person and opens the reading instead of the form.
            // It is also the second counted launch, so LikeCount is 2.
            Host.Start();
            Assert.Equal(1, Global.GetDatabaseVersion());
            Assert.Equal(2, ApplikeModel.Get().LikeCount);
            Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy"), AppUpdateModel.Get().ShowDate);
            var screen = Host.Screen();
            Assert.StartsWith("=== Content ===", screen);
            // The name was typed as ann but is shown as Ann, so the reading capitalises its first
            // letter.
            Assert.Contains("Name : Ann", screen);
            Assert.Contains(Prediction(Birth, DateTime.Now), screen);
        }

        [Fact]
        public void SubmitSavesPersonAndOpensTodaysReading()
        {
            Host.Start();
            var screen = Submit("Ann");
            Assert.StartsWith("=== Content ===", screen);
            Assert.Contains("Name : Ann", screen);
            // The reading is dated today and printed as d MMM yyyy, the same format the date
            // command takes.
            Assert.Contains($"Date : {DateTime.Now:d MMM yyyy}", screen);
            Assert.Contains("Birth Date : 29 Dec 1999", screen);
            Assert.Contains(Prediction(Birth, DateTime.Now), screen);
            Assert.True(DependencyService.Get<ISQLite>().IsUserexist());
        }

        [Fact]
        public void NextAndPreviousOpenEachDaysReading()
        {
            Host.Start();
            Submit("Ann");
            var today = DateTime.Now;
            // Each step pairs a command with the day its screen should show: next gives tomorrow,
            // previous goes back to today, and next again gives tomorrow. All three stay on
            // NextDayContent.
            foreach (var (command, day) in new[] { ("tap nextbtn", today.AddDays(1)), ("tap previousday", today), ("tap nextbtn", today.AddDays(1)) })
            {
                var screen = Do(command);
                Assert.StartsWith("=== NextDayContent ===", screen);
                Assert.Contains($"Date : {day:d MMM yyyy}", screen);
                Assert.Contains(Prediction(Birth, day), screen);
            }
        }

        [Fact]
        public void MenuHomeShowsSavedReadingOrForm()
        {
            Host.Start();
            Assert.StartsWith("=== HomePage ===", Do("menu", "tap Home"));
            Submit("Ann");
            var screen = Do("menu", "tap Home");
            Assert.StartsWith("=== Content ===", screen);
            // With a saved person, Home replaces the stack instead of pushing onto it, so only one
            // page is left.
            Assert.Single(Host.Current.Navigation.NavigationStack);
            Assert.Contains(Prediction(Birth, DateTime.Now), screen);
        }

        [Fact]
        public void ChangePersonDeletesSavedPersonAndShowsForm()
        {
            Host.Start();
            Submit("Ann");
            Assert.StartsWith("=== HomePage ===", Do("menu", "tap Change person"));
            Assert.False(DependencyService.Get<ISQLite>().IsUserexist());
            // A new launch after the delete finds no person and shows the form again.
            Host.Start();
            Assert.StartsWith("=== HomePage ===", Host.Screen());
        }

        [Fact]
        public void RateUsAndRatePopupYesOpenStoreListing()
        {
            Host.Start();
            Do("menu", "tap Rate Us");
            Assert.Equal(1, Count(StoreListing));
            LikePopup();
            Assert.StartsWith("=== RateAppPopUp ===", Do("tap Yes"));
            // The popup's heading must be set only on the test's thread, which runs the main
            // queue.
            Assert.Equal(new[] { Environment.CurrentManagedThreadId }, LoadInterfaceThreads());
            Do("tap btnYes");
            // btnYes opens the store a second time, after Rate Us, and closes the popup.
            Assert.Equal(2, Count(StoreListing));
            Assert.False(PopupOpen);
        }

        [Fact]
        public void MenuLinksOpenTheBrowser()
        {
            Host.Start();
            Do("menu", "tap 5", "menu", "tap 6", "menu", "tap 7", "menu", "tap 8");
            var links = Output.ToString().Split(Environment.NewLine).Where(line => line.StartsWith("Browser opens: https://")).ToList();
            // Menu items 5 to 8 must each open a different https link; four distinct lines means
            // no two share an address.
            Assert.Equal(4, links.Distinct().Count());
        }

        [Fact]
        public void ShareApplicationOpensShareSheet()
        {
            Host.Start();
            Do("menu", "tap Share Application");
            Assert.Equal(1, Count("Share sheet: "));
            Assert.Contains("URL: https://play.google.com/store/apps/details?id=", Output.ToString());
        }

        [Fact]
        public void FeedbackFormMailsTypedTextOrCancels()
        {
            Host.Start();
            Assert.StartsWith("=== SendFeedbackPopUp ===", Do("menu", "tap Send Feedback"));
            Do("type txtFeedback Love it", "tap Send");
            Assert.False(PopupOpen);
            Assert.Contains("Mail app opens: to feedback@example.com", Output.ToString());
            Assert.Contains("body \"Love it\"", Output.ToString());
            Do("menu", "tap Send Feedback", "tap Cancel");
            Assert.False(PopupOpen);
            // Cancel mails nothing, so the count stays at the one from Send.
            Assert.Equal(1, Count("Mail app opens: "));
        }

        [Fact]
        public void BackKeyClosesAppBeforeSixthLaunchThenAsksForLike()
        {
            for (var launch = 1; launch <= 5; launch++)
                Host.Start();
            // Before the sixth counted launch, back on the start form closes the app.
            Do("back");
            Assert.True(Host.Platform.Closed);
            Host.Start();
            Submit("Ann");
            // Back on NextDayContent returns to Content, and back on Content then opens the like
            // popup instead of closing.
            Assert.StartsWith("=== Content ===", Do("tap nextbtn", "back"));
            Assert.StartsWith("=== LikeAppPopUp ===", Do("back"));
            Assert.False(Host.Platform.Closed);
        }

        [Fact]
        public void LikePopupAnswersResetCountAndRateNoStopsAsking()
        {
            Host.Start();
            Assert.StartsWith("=== LikeAppPopUp ===", LikePopup());
            Assert.Equal(new[] { Environment.CurrentManagedThreadId }, LoadInterfaceThreads());
            // Every answer resets LikeCount to 0, so LikePopup must launch up to the sixth again
            // before each next question.
            Do("tap Can't Decide");
            Assert.False(PopupOpen);
            Assert.Equal(0, ApplikeModel.Get().LikeCount);
            LikePopup();
            // No leads to the feedback form, not straight back to the app.
            Assert.StartsWith("=== SendFeedbackPopUp ===", Do("tap No"));
            Assert.Equal(0, ApplikeModel.Get().LikeCount);
            Do("tap Cancel");
            LikePopup();
            Assert.StartsWith("=== RateAppPopUp ===", Do("tap Yes"));
            // btnNo on the rate popup sets IsNeverShow, after which launches are no longer counted
            // and back closes the app again.
            Do("tap btnNo");
            Assert.True(ApplikeModel.Get().IsNeverShow);
            Host.Start();
            Assert.Equal(0, ApplikeModel.Get().LikeCount);
            Do("back");
            Assert.True(Host.Platform.Closed);
        }

        [Fact]
        public void UpdatePopupUpdateNowOpensStoreListingAndLaterCloses()
        {
            // The listing states 99.0. The popup comes from an asynchronous check, so the test
            // waits for it instead of reading the screen at once.
            using var listing = new Listing("99.0");
            Host.Start();
            WaitFor(() => PopupOpen);
            Assert.StartsWith("=== UpdateAppPopUp ===", Host.Screen());
            Assert.Equal(new[] { Environment.CurrentManagedThreadId }, LoadInterfaceThreads());
            Do("tap Update Now");
            Assert.False(PopupOpen);
            Assert.Equal(1, Count(StoreListing));
            var update = AppUpdateModel.Get();
            // Clearing ShowDate lets the once-a-day check run again on the next launch.
            update.ShowDate = "";
            AppUpdateModel.Update(update);
            Host.Start();
            WaitFor(() => PopupOpen);
            Assert.StartsWith("=== UpdateAppPopUp ===", Host.Screen());
            Do("tap Later");
            Assert.False(PopupOpen);
            // Later closes the popup without opening the store, so the count stays at one.
            Assert.Equal(1, Count(StoreListing));
        }
    }
}
