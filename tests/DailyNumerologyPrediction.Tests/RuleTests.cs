/*
 * Checks the rules the jobs rest on. Dates reduce to a today:birth key, and each of the 81 keys
 * has its own text. The form refuses a missing name or date, and saving replaces the stored
 * person. The store check shows no popup for an equal version or an unreachable listing, and asks
 * at most once a day.
 */
using System;
using System.Linq;
using System.Threading;
using AndroidHost;
using DailyNumerologyPrediction.Models;
using DailyNumerologyPrediction.Models.Global;
using DailyNumerologyPrediction.Views;
using Xamarin.Forms;
using Xunit;

namespace DailyNumerologyPrediction.Tests
{
    /// <summary>
    /// The rules the jobs rest on.
    /// </summary>
    public class RuleTests : AppTest
    {
        [Fact]
        public void RatioReducesEachDateToOneDigitTodayFirst()
        {
            var today = new DateTime(2024, 3, 15);
            // 15 Mar 2024 sums 1+5+3+2+0+2+4 = 17, then 8; 29 Dec 1999 sums to 42, then 6, giving
            // 8:6.
            Assert.Equal("8:6", HomePage.GetRatio(new DateTime(1999, 12, 29), today));
            // 29 Sep 1999 sums to 48, then 12, then 3.
            Assert.Equal("8:3", HomePage.GetRatio(new DateTime(1999, 9, 29), today));
            // Swapping the dates swaps the digits, so the order is today first, then birth.
            Assert.Equal("3:8", HomePage.GetRatio(today, new DateTime(1999, 9, 29)));
        }

        [Fact]
        public void EachRatioHasItsOwnPrediction()
        {
            Host.Start();
            var database = DependencyService.Get<ISQLite>();
            // Keys run from 1:1 to 9:9, making 81; none may be missing, and 81 distinct texts
            // means no two keys share one.
            var texts = Enumerable.Range(1, 9).SelectMany(today => Enumerable.Range(1, 9).Select(birth => database.Getdata($"{today}:{birth}"))).ToList();
            Assert.DoesNotContain(null, texts);
            Assert.Equal(81, texts.Distinct().Count());
        }

        [Fact]
        public void SubmitWithoutNameOrDateShowsErrorPopup()
        {
            Host.Start();
            Assert.StartsWith("=== ErrorPopup ===", Do("type NameTxt Ann", "tap SUBMIT"));
            Assert.StartsWith("=== HomePage ===", Do("tap Ok"));
            // Typing nothing clears the name, so a date alone fails as a name alone did.
            Assert.StartsWith("=== ErrorPopup ===", Do("type NameTxt ", "tap txtDate", "date 29 Dec 1999", "tap SUBMIT"));
            Do("tap Ok");
            Assert.False(DependencyService.Get<ISQLite>().IsUserexist());
        }

        [Fact]
        public void SaveReplacesSavedPerson()
        {
            Host.Start();
            Submit("Ann");
            Numerology.name = "Bob";
            DependencyService.Get<ISQLite>().SaveDelete();
            // Single fails on zero rows or several, so saving Bob must leave exactly one row in
            // place of Ann's.
            Assert.Equal("Bob", Global.SQLiteConnection.Table<numerologyenteries>().Single().name);
        }

        [Fact]
        public void StoreCheckOpensNothingForSameVersionOrNoListingAndRunsOnceADay()
        {
            Host.Start();
            // With no listing served, STORE_URL points at a closed loopback port; after half a
            // second, no popup has appeared.
            Thread.Sleep(500);
            Host.RunPending();
            Assert.False(PopupOpen);
            var update = AppUpdateModel.Get();
            update.ShowDate = "";
            AppUpdateModel.Update(update);
            // The listing states 1.0, the same version, so this launch asks and still shows
            // nothing.
            using var listing = new Listing("1.0");
            Host.Start();
            WaitFor(() => listing.Requests > 0);
            Thread.Sleep(300);
            Host.RunPending();
            Assert.False(PopupOpen);
            Host.Start();
            Thread.Sleep(300);
            // A third launch on the same day makes no second request.
            Assert.Equal(1, listing.Requests);
        }
    }
}
