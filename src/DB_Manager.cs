/*
 * Reads game records from a password-protected Jet database over one shared static OleDb
 * connection and marks them as sent, reporting each outcome through parameterless static events
 * instead of return values. ConnectionWithDB must open the connection first. ReadDataForExport
 * then fills MainForm.ListGames with unsynced games, and CheckOutGameForSync sets SyncServer to 1
 * for one game and drops the head of the list.
 */
using Newtonsoft.Json;
using System;
using System.Data.OleDb;
using System.Linq;
using System.Net.Http;

namespace FiscalStatisticManager
{
    class DB_Manager
    {
        public static event Connection YesConnect;
        public static event Connection NoConnect;
        public delegate void Connection();

        /// <summary>
        /// One of these three is raised per ReadDataForExport call: Receive when rows were loaded,
        /// NotData when none qualified, NotReceive when an exception was caught.
        /// </summary>
        public static event DataForExport DataForExport_Receive;
        public static event DataForExport DataForExport_NotReceive;
        public static event DataForExport DataForExport_NotData;
        public delegate void DataForExport();

        static readonly string Password = "<DB_PASSWORD>";
        static readonly string PathForDB = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Arena\FiscalStatistic.mdb";


        /// <summary>
        /// Created on the first ConnectionWithDB call and reused afterwards by every method here,
        /// including CloseConnectionWithDB.
        /// </summary>
        public static OleDbConnection oleDBConnection;
        public static async void ConnectionWithDB() 
        {
            string _connectString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + PathForDB + "; Jet OLEDB:Database Password=" + Password;

            if(oleDBConnection == null) oleDBConnection = new OleDbConnection(_connectString);

            try
            {
                // Opening an already open connection throws, so a repeated call goes straight to
                // YesConnect.
                if(oleDBConnection.State != System.Data.ConnectionState.Open) 
                {
                    await oleDBConnection.OpenAsync();
                }
                YesConnect();
            }
            catch 
            {
                NoConnect();
            }
        }


        /// <summary>
        /// Refills MainForm.ListGames from the unsynced rows, so a new export starts from an empty
        /// list.
        /// </summary>
        public static async void ReadDataForExport() 
        {
            OleDbDataReader DataReader = null;
            MainForm.ListGames.Clear();

            OleDbCommand ExportCommand = new OleDbCommand("SELECT * FROM FiscalStatistic WHERE FiscalStatistic.[SyncServer] = 0", oleDBConnection);
            try
            {
                DataReader = ExportCommand.ExecuteReader();
                while (await DataReader.ReadAsync())
                {
                    DateTime Start = Convert.ToDateTime(DataReader["StartDateTime"]);
                    DateTime End = Convert.ToDateTime(DataReader["EndDateTime"]);

                    var ts = End - Start;
                    // Only games of at least three minutes are exported: 10:00 to 10:02:30 gives
                    // 2.5 and is skipped, while 10:00 to 10:03 gives 3.0 and is kept.
                    if(ts.TotalMinutes >= 3)
                    {
                        MainForm.ListGames.Add(new Models.Game()
                        {
                            UID = (int)DataReader["UID"],
                            StartDateTime = Convert.ToDateTime(DataReader["StartDateTime"]),
                            EndDateTime = Convert.ToDateTime(DataReader["EndDateTime"]),
                            ScenariyName = Convert.ToString(DataReader["ScenariyName"]),
                            ScenariyTime = (int)DataReader["ScenariyTime"],
                            TotalComplect = (int)DataReader["TotalComplect"],
                        });
                    }
                }
            }
            catch (Exception) { DataForExport_NotReceive(); return; }
            finally { if (DataReader != null) DataReader.Close(); }

            if (MainForm.ListGames.Count() > 0) DataForExport_Receive();
            else DataForExport_NotData();
        }


        public static event CheckOutGame CheckOutGameEvent;
        public delegate void CheckOutGame();

        public static async void CheckOutGameForSync(int ID_Game)
        {
            OleDbCommand updatingCommand = new OleDbCommand("UPDATE FiscalStatistic SET FiscalStatistic.[SyncServer] = 1  WHERE FiscalStatistic.[UID] = ?", oleDBConnection);
            // OleDb binds ? placeholders by position, not by name, so only the order of the added
            // parameters matters.
            updatingCommand.Parameters.AddWithValue("@UID", ID_Game);
            if (await updatingCommand.ExecuteNonQueryAsync() > 0)
            {
                // Removes the head of the list without checking ID_Game, so games must be checked
                // out in list order, starting with ListGames[0].
                MainForm.ListGames.RemoveAt(0);
                MainForm.SendData.Value += 1;

                if(MainForm.ListGames.Count() > 0) CheckOutGameEvent();
                else System.Windows.Forms.MessageBox.Show(MainForm.language.DataOnServer);
            }   
            else System.Windows.Forms.MessageBox.Show("DB not response");
        }


        public static void CloseConnectionWithDB() //Закрытие соединение с БД
        {
            // Does nothing before ConnectionWithDB has run, or when the connection is already
            // closed.
            if (oleDBConnection != null)
            {
                if (oleDBConnection.State != System.Data.ConnectionState.Closed)
                {
                    oleDBConnection.Close();
                }
            }

        }
    }
}
