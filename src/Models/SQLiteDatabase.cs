/*
 * Opens the app's database file, fills the reading table from an embedded JSON resource, and keeps
 * the stored person in step with the static Numerology fields. GetConnectionWithCreateDatabase
 * builds and returns its own connection. Every other method works through Global.SQLiteConnection,
 * so that property must be set before any of them runs. IsUserexist copies the stored row into
 * Numerology, and SaveDelete copies Numerology back into the table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DailyNumerologyPrediction.Models;
using DailyNumerologyPrediction.Models.Global;
using Newtonsoft.Json;
using SQLite;
using Xamarin.Forms;

[assembly: Dependency(typeof(SQLiteDatabase))]
namespace DailyNumerologyPrediction.Models
{
    public class SQLiteDatabase : ISQLite
    {
        static SQLiteConnection Connection => DailyNumerologyPrediction.Global.SQLiteConnection;

        public SQLiteConnection GetConnectionWithCreateDatabase()
        {
            // LocalApplicationData is the app's private folder, and opening the connection creates
            // the file there on first run.
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DailyNumerology.db3");
            var connection = new SQLiteConnection(path);
            connection.CreateTable<numerologyenteries>();
            connection.CreateTable<PredictionModel>();
            // Seeds only an empty table, so a later launch does not insert the readings a second
            // time.
            if (connection.Table<PredictionModel>().Count() == 0)
            {
                using (var reader = new StreamReader(typeof(PredictionModel).Assembly.GetManifestResourceStream("DailyNumerologyPrediction.predictions.json")))
                    connection.InsertAll(JsonConvert.DeserializeObject<List<PredictionModel>>(reader.ReadToEnd()));
            }
            return connection;
        }

        public bool IsUserexist()
        {
            var user = Connection.Table<numerologyenteries>().FirstOrDefault();
            if (user == null)
                return false;
            Numerology.dob = user.dob;
            Numerology.name = user.name;
            return true;
        }

        public void SaveDelete()
        {
            // Deletes before inserting so the table keeps at most one person, the first row that
            // IsUserexist reads.
            Connection.DeleteAll<numerologyenteries>();
            Connection.Insert(new numerologyenteries { dob = Numerology.dob, name = Numerology.name });
        }

        public string Getdata(string ratio)
        {
            // Gives null when no row has that HEAD.
            return Connection.Table<PredictionModel>().Where(p => p.HEAD == ratio).FirstOrDefault()?.VALUE;
        }

        public void Deletedata()
        {
            Connection.DeleteAll<numerologyenteries>();
        }

        public void CloseAppWithToast()
        {
            Application.Current.Quit();
        }
    }
}
