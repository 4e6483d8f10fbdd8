/*
 * Calls that DependencyService.Get<ISQLite> hands to SQLiteDatabase: the stored person, readings
 * by ratio, and quitting.
 */
using SQLite;

namespace DailyNumerologyPrediction.Models
{
    public interface ISQLite
    {
        SQLiteConnection GetConnectionWithCreateDatabase();

        bool IsUserexist();

        void SaveDelete();

        string Getdata(string ratio);

        void Deletedata();

        void CloseAppWithToast();
    }
}
