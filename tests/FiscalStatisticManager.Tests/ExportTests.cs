/*
 * The tests point ApplicationData at a fresh temporary folder and run StatsServer.Program on a
 * free local port for the whole run. Each test then builds its own SQLite database and settings,
 * and waits with Until, whose message pumping lets both the form's awaited work and the
 * box-closing timer run. Results are read in three ways: the pixel at (16,16) of each status
 * PictureBox compared with the resource images, MainForm's static ListGames and SendData, and the
 * SyncServer column read back from the file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

namespace FiscalStatisticManager.Tests
{
    /// <summary>
    /// Each test opens MainForm as Program does, on a database and a FiscalConfig.ini of its own,
    /// clicks Export and pumps the form's messages; a timer reads and closes each message box.
    /// </summary>
    public class ExportTests : IDisposable
    {
        static readonly string AppFolder = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
        static readonly string AppData = Path.Combine(Path.GetTempPath(), "fiscal-tests-" + Guid.NewGuid().ToString("N"));
        static readonly string DatabaseFile = Path.Combine(AppData, "Arena", "FiscalStatistic.mdb");
        /// <summary>
        /// Chosen once per run and passed to the server thread; tests that need an unreachable
        /// server call FreePort again for a port that nothing listens on.
        /// </summary>
        static readonly string Server = "http://localhost:" + FreePort();

        /// <summary>
        /// A status image is identified only by its pixel at (16,16), so these three resources are
        /// told apart by that one colour.
        /// </summary>
        static readonly Color Ok = Properties.Resources.checkmark_ok.GetPixel(16, 16);
        static readonly Color Bad = Properties.Resources.checkmark_bad.GetPixel(16, 16);
        static readonly Color Load = Properties.Resources.load.GetPixel(16, 16);

        /// <summary>
        /// Holds the text of every box in the order the timer closed it and is never cleared by
        /// Open, so a test's Assert.Single or Assert.Equal counts every box it has seen.
        /// </summary>
        readonly List<string> boxes = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks only while this thread pumps messages, which happens inside
        /// Until's DoEvents or inside a modal box's own loop.
        /// </summary>
        readonly System.Windows.Forms.Timer boxCloser = new System.Windows.Forms.Timer { Interval = 50 };
        MainForm form;

        static ExportTests()
        {
            // Under Mono, ApplicationData is $XDG_CONFIG_HOME: DB_Manager's database goes there.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", AppData);
            // The server's arguments are made here: its thread may not read this class's fields
            // before this constructor ends.
            string[] account = { Server, "arena", "secret" };
            // The thread is marked background because Main loops forever and would otherwise keep
            // the test process alive.
            new Thread(() => StatsServer.Program.Main(account)) { IsBackground = true }.Start();
            // Blocks the first test until the server accepts a TCP connection, failing after 20
            // seconds.
            Until(() => { try { new TcpClient("localhost", new Uri(Server).Port).Close(); return true; } catch (SocketException) { return false; } });
        }

        public ExportTests()
        {
            // With this context, continuations of awaits started on this thread are posted back to
            // it and run while Until pumps messages.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            boxCloser.Tick += (sender, e) =>
            {
                // Any open form that is not MainForm is taken as a message box; ToList copies the
                // list first because closing a box changes OpenForms during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm)).ToList())
                {
                    // Setting DialogResult on a modal form closes it as if OK were pressed, which
                    // lets the blocked code after the box go on.
                    boxes.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.DialogResult = DialogResult.OK;
                }
            };
            boxCloser.Start();
        }

        /// <summary>
        /// xUnit makes a new instance for each test and disposes it afterwards, so each test gets
        /// its own form and timer.
        /// </summary>
        public void Dispose()
        {
            form?.Close();
            boxCloser.Dispose();
        }

        /// <summary>
        /// The default password matches the account given to the server, so any other value makes
        /// the login fail; an empty language gives the line "Language=\n", which a caller can
        /// remove to drop the key.
        /// </summary>
        static string Ini(string language, string server, string password = "secret")
        {
            return "[Fiscal]\nLogin=arena\nPassword=" + password + "\nServer=" + server + "\n\n[LanguageSystem]\nLanguage=" + language + "\n";
        }

        void Open(string ini)
        {
            form?.Close();
            // The file is written before the form is built, and the tests see its settings applied
            // as soon as the form is shown.
            File.WriteAllText(Path.Combine(AppFolder, "FiscalConfig.ini"), ini);
            // Every MainForm subscribes the static events again: drop the last form's handlers.
            foreach (Type type in new[] { typeof(MainForm), typeof(DB_Manager) })
            {
                // A field-like event is stored in a private static field of its delegate type, so
                // setting each such field to null removes every handler at once.
                foreach (FieldInfo field in type.GetFields(BindingFlags.NonPublic | BindingFlags.Static).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
                    field.SetValue(null, null);
            }
            form = new MainForm();
            form.Show();
        }

        static void Database(params (int uid, int seconds, string scenario, int synced)[] sessions)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(DatabaseFile));
            // File.Delete does nothing for a missing file but throws for a missing folder, hence
            // CreateDirectory first.
            File.Delete(DatabaseFile);
            using (var db = new SqliteConnection("Data Source=" + DatabaseFile))
            {
                db.Open();
                // The schema comes from FiscalStatistic.sql beside the assembly, so these tests
                // follow its column order.
                new SqliteCommand(File.ReadAllText(Path.Combine(AppFolder, "FiscalStatistic.sql")), db).ExecuteNonQuery();
                foreach (var session in sessions)
                {
                    var insert = new SqliteCommand("INSERT INTO FiscalStatistic VALUES (?, ?, ?, ?, 20, 6, ?)", db);
                    // Sessions start at 10:00 on a fixed day plus uid hours; for example, (2, 180,
                    // ...) runs from 12:00:00 to 12:03:00.
                    var start = new DateTime(2026, 12, 1, 10, 0, 0).AddHours(session.uid);
                    foreach (object value in new object[] { session.uid, start, start.AddSeconds(session.seconds), session.scenario, session.synced })
                        insert.Parameters.Add(new SqliteParameter { Value = value });
                    insert.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns the UIDs whose SyncServer is 1, in ascending order, so they can be compared with
        /// int arrays.
        /// </summary>
        static int[] SyncedSessions()
        {
            using (var db = new SqliteConnection("Data Source=" + DatabaseFile))
            {
                db.Open();
                var reader = new SqliteCommand("SELECT UID FROM FiscalStatistic WHERE SyncServer = 1 ORDER BY UID", db).ExecuteReader();
                var synced = new List<int>();
                while (reader.Read()) synced.Add(reader.GetInt32(0));
                return synced.ToArray();
            }
        }

        /// <summary>
        /// Port 0 lets the system pick a free port; the listener is stopped at once, leaving
        /// nothing on that port.
        /// </summary>
        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// DoEvents runs timers and posted continuations between checks; the final Assert makes a
        /// 20-second timeout fail the test.
        /// </summary>
        static void Until(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        Control Find(string name) { return form.Controls[name]; }

        /// <summary>
        /// Returns null when the box shows no image, otherwise the colour compared with Ok, Bad or
        /// Load.
        /// </summary>
        Color? Mark(string pictureBox) { return ((Bitmap)((PictureBox)Find(pictureBox)).Image)?.GetPixel(16, 16); }

        /// <summary>
        /// PerformClick runs the Click handler at once; the awaited rest of the export goes on only
        /// while messages are pumped.
        /// </summary>
        void Export() { ((Button)Find("ExportButton")).PerformClick(); }

        [Fact]
        public void Start_ShowsTheConfiguredLanguage_AndEnglishForAMissingOrUnknownCode()
        {
            // ITL is a known code and XYZ an unknown one; the empty code, once Replace removes its
            // line, leaves no Language key at all, and both of the last two fall back to English.
            foreach (var (code, texts) in new (string, LanguageManager)[] { ("ITL", new ItlLanguage()), ("XYZ", new EngLanguage()), ("", new EngLanguage()) })
            {
                Open(Ini(code, Server).Replace("Language=\n", ""));
                Assert.True(form.Visible);
                Assert.Equal(texts.ExportButton, Find("ExportButton").Text);
                Assert.Equal(texts.Connection, Find("lblConnectionText").Text);
                Assert.Equal(texts.DataForExport, Find("lblDataForExport").Text);
                Assert.Equal(texts.ServerConnect, Find("lblServerConnect").Text);
            }
            Assert.Empty(boxes);
        }

        [Fact]
        public void Credentials_MissingFromTheConfig_ShowTheTextOfTheChosenLanguage()
        {
            // With no Fiscal section, the box is in French, so the language is read before the
            // credentials are checked.
            Open("[LanguageSystem]\nLanguage=FRN\n");
            Assert.Equal(new[] { new FrnLanguage().NotFoundLoginPassword }, boxes);
            Assert.True(form.Visible);
        }

        [Fact]
        public void Connect_MissingFileIsBad_ExistingDatabaseIsOkAndGoesOnToTheRead()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(DatabaseFile));
            File.Delete(DatabaseFile);
            Open(Ini("ENG", Server));
            Export();
            Until(() => Find("ExportButton").Enabled);
            Assert.Equal(Bad, Mark("ConnectDBResult"));
            // With no database file, the read step is never reached and its mark stays empty.
            Assert.Null(Mark("DataForExportResult"));

            Database();
            Export();
            Until(() => Find("ExportButton").Enabled);
            Assert.Equal(Ok, Mark("ConnectDBResult"));
            // An empty but valid database still reaches the read step, so that mark is set.
            Assert.NotNull(Mark("DataForExportResult"));
        }

        [Fact]
        public void Read_TakesUnsyncedSessionsOfThreeMinutesOrMore()
        {
            // The threshold is 180 seconds inclusive: 1200 and 180 pass, 179 is too short, and
            // session 4 is already synced.
            Database((1, 1200, "Bunker", 0), (2, 180, "Forest", 0), (3, 179, "Short", 0), (4, 1800, "Done", 1));
            Open(Ini("ENG", "http://localhost:" + FreePort()));
            Export();
            // The server port is unused, so the export ends in a box, and ListGames has already
            // been filled by then.
            Until(() => boxes.Count > 0);
            Assert.Equal(new[] { 1, 2 }, MainForm.ListGames.Select(game => game.UID));
            Assert.Equal(Ok, Mark("DataForExportResult"));
            Assert.Equal(2, MainForm.SendData.Maximum);
        }

        [Fact]
        public void Read_WithNoSessionsOrNoTable_IsBadAndEnablesExportAgain()
        {
            Database((1, 1200, "Done", 1));
            Open(Ini("ESP", Server));
            Export();
            Until(() => Find("ExportButton").Enabled);
            Assert.Equal(Bad, Mark("DataForExportResult"));
            Assert.Equal(new[] { new EspLanguage().NotData }, boxes);

            using (var db = new SqliteConnection("Data Source=" + DatabaseFile))
            {
                db.Open();
                // Without the table, the second export fails at the read; Single shows that it
                // adds no box to the earlier one.
                new SqliteCommand("DROP TABLE FiscalStatistic", db).ExecuteNonQuery();
            }
            Export();
            Until(() => Find("ExportButton").Enabled);
            Assert.Equal(Bad, Mark("DataForExportResult"));
            // The upload step is never reached after a failed read.
            Assert.Null(Mark("ConnectionServerResultPictureBox"));
            Assert.Single(boxes);
        }

        [Fact]
        public void Close_ClosesTheDatabaseConnection()
        {
            Database();
            Open(Ini("ENG", Server));
            Export();
            Until(() => Find("ExportButton").Enabled);
            // The connection opened by the export stays open after it ends and is closed only with
            // the form.
            Assert.Equal(System.Data.ConnectionState.Open, DB_Manager.oleDBConnection.State);
            form.Close();
            Assert.Equal(System.Data.ConnectionState.Closed, DB_Manager.oleDBConnection.State);
        }

        [Fact]
        public void LogIn_RefusedOrUnreachable_IsBadAndTheNextExportReadsEachSessionOnce()
        {
            Database((1, 1200, "Bunker", 0), (2, 1200, "Forest", 0));
            Open(Ini("ENG", Server, "wrong"));
            for (int export = 0; export < 2; export++)
            {
                Export();
                // The waiting mark is shown synchronously inside the click, before any awaited
                // step.
                Assert.Equal(Load, Mark("ConnectionServerResultPictureBox"));
                Until(() => Find("ExportButton").Enabled);
                Assert.Equal(Bad, Mark("ConnectionServerResultPictureBox"));
                // The second export replaces ListGames instead of appending to it: two sessions,
                // not four.
                Assert.Equal(2, MainForm.ListGames.Count);
                Assert.Equal(2, MainForm.SendData.Maximum);
            }
            Assert.Empty(SyncedSessions());

            Open(Ini("ENG", "http://localhost:" + FreePort()));
            Export();
            Until(() => Find("ExportButton").Enabled);
            Assert.Equal(Bad, Mark("ConnectionServerResultPictureBox"));
            // A refused login adds no box, since boxes is not cleared, while an unreachable server
            // adds exactly one.
            Assert.Single(boxes);
        }

        [Fact]
        public void Upload_MarksEachAcceptedSessionSynced_AndFillsTheProgressBar()
        {
            // Session 3 lasts only 60 seconds, so two sessions are sent and the progress bar ends
            // at 2 of 2.
            Database((1, 1200, "Bunker", 0), (2, 1200, "Forest", 0), (3, 60, "Short", 0));
            Open(Ini("DEU", Server));
            Export();
            Until(() => boxes.Count > 0);
            Assert.Equal(new[] { new DeuLanguage().DataOnServer }, boxes);
            Assert.Equal(Ok, Mark("ConnectionServerResultPictureBox"));
            Assert.Equal(new[] { 1, 2 }, SyncedSessions());
            Assert.Equal(2, MainForm.SendData.Maximum);
            Assert.Equal(2, MainForm.SendData.Value);
        }

        [Fact]
        public void Upload_ErrorReplyOrLostConnection_ShowsOneBox_EnablesExport_AndLeavesTheSessionUnsynced()
        {
            Database((1, 1200, "Bunker", 0), (2, 1200, "", 0));
            Open(Ini("ENG", Server));
            Export();
            Until(() => Find("ExportButton").Enabled);
            // The box shows the status and description of the server's error, and session 2's
            // empty scenario keeps it unsynced.
            Assert.Equal(new[] { "Status: invalid_game\nDescription: scenario and id are required" }, boxes);
            // After the error reply, all three marks are left empty.
            Assert.Null(Mark("ConnectDBResult"));
            Assert.Null(Mark("DataForExportResult"));
            Assert.Null(Mark("ConnectionServerResultPictureBox"));
            Assert.Equal(new[] { 1 }, SyncedSessions());

            boxes.Clear();
            // Login still goes to Server, but uploads now go to a port with no listener, so only
            // the upload fails.
            typeof(MainForm).GetField("Url_Games", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "http://localhost:" + FreePort() + "/api/v1/games");
            Export();
            Until(() => Find("ExportButton").Enabled);
            Assert.Single(boxes);
            // The lost connection syncs nothing new: session 1 stays synced and session 2 does
            // not.
            Assert.Equal(new[] { 1 }, SyncedSessions());
        }
    }
}
