/*
 * Runs a one-button export that takes game records through DB_Manager and posts them one at a time
 * to a statistics web API. The constructor loads the language and credentials from
 * FiscalConfig.ini, copies the designer controls into static fields, and wires DB_Manager events
 * to static handlers that set status icons. A click connects to the database. A good connection
 * reads the export data, and received data triggers an authentication POST. The returned token
 * triggers the first game upload, and later uploads follow DB_Manager's CheckOutGameEvent. A
 * failure along the chain re-enables the Export button so the user can retry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using IniParser;
using IniParser.Model;
using System.Net.Http;
using FiscalStatisticManager.Models;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using System.Data.SqlClient;
using System.Reflection;
using System.IO;
using System.Net;

namespace FiscalStatisticManager
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// LoadSystemLanguage and LoadLoginPassword both read this INI file, which sits in the
        /// folder holding the running assembly.
        /// </summary>
        private string PathForLoginerData = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\FiscalConfig.ini";
        
        #region Variable
        /// <summary>
        /// Default endpoints; LoadLoginPassword replaces both when the INI has a Server key in the
        /// Fiscal section.
        /// </summary>
        static string Url_Auth = "https://stats.example/api/v1/auth";
        static string Url_Games = "https://stats.example/api/v1/games";

        /// <summary>
        /// Static aliases of designer controls, filled in the constructor, so the static event
        /// handlers and async server methods can update the UI.
        /// </summary>
        static PictureBox ConnectDB;
        static Button Export;
        static PictureBox DataForExport;
        public static ProgressBar SendData;
        /// <summary>
        /// SendDataGameOnServer uploads its first element on each call, and DataForExport_Receive
        /// sizes the progress bar from its count.
        /// </summary>
        public static List<Game> ListGames = new List<Game>();

        #endregion
        static PictureBox ConnectionWithServerResult;
        /// <summary>
        /// Set only when LoadLoginPassword reads both Login and Password; TokenFromServer takes the
        /// credentials from it.
        /// </summary>
        private static ServerLoginer _serverLoginer;
        private LanguageSystem SystemLang;
        
        public static LanguageManager language;
        /// <summary>
        /// Holds the value of a "token" reply from the auth endpoint and is sent as the token
        /// header on each game upload.
        /// </summary>
        private static string ResponseToken { get; set; }
        
        #region Delegate
        private delegate void ReceiveToken();
        /// <summary>
        /// Carries the UID of the game the server accepted.
        /// </summary>
        public delegate void SuccessSendData(int ID);
        #endregion

        #region Event
        private static event ReceiveToken ReceiveTokenEvent;
        public static event SuccessSendData SuccessSendDataEvent;
        #endregion

        /// <summary>
        /// Each request assigns a new HttpClient here inside a using block, so it is disposed once
        /// that request's reply has been read.
        /// </summary>
        private static HttpClient client;

        public MainForm()
        {
            // OR-ing adds TLS 1.2 to the enabled protocols without dropping the others; it has to
            // run before the first HTTPS request.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            InitializeComponent();

            // Language must be loaded and applied before LoadLoginPassword, whose error message
            // reads language.NotFoundLoginPassword.
            SystemLang = LoadSystemLanguage();
            TransliteComponent();
            LoadLoginPassword();

            // These must be set before any DB_Manager event fires, since the handlers touch only
            // the static copies.
            ConnectDB = ConnectDBResult;
            DataForExport = DataForExportResult;
            ConnectionWithServerResult = ConnectionServerResultPictureBox;
            Export = ExportButton;
            SendData = SendData_ProgressBar;

            //Event DB
            DB_Manager.YesConnect           += ConnectionWithDB_Yes;
            DB_Manager.NoConnect            += ConnectionWithDB_No;
            DB_Manager.DataForExport_Receive    += DataForExport_Receive;
            DB_Manager.DataForExport_NotReceive += DataForExport_NotReceive;
            DB_Manager.DataForExport_NotData += DataForExport_NotData;
            
            // Upload chain: a received token sends the first game, a CheckOutGameEvent sends
            // again, and each accepted game's UID goes to DB_Manager.CheckOutGameForSync.
            ReceiveTokenEvent  += SendDataGameOnServer;
            DB_Manager.CheckOutGameEvent += SendDataGameOnServer;
            SuccessSendDataEvent += DB_Manager.CheckOutGameForSync;

        }

        private void TransliteComponent()
        {
            // language stays set for the form's life; DataForExport_NotData and LoadLoginPassword
            // also read strings from it.
            language = CreateTranslate(SystemLang).Translate();
            ExportButton.Text = language.ExportButton;
            lblConnectionText.Text = language.Connection;
            lblDataForExport.Text = language.DataForExport;
            lblServerConnect.Text = language.ServerConnect;
        }
        
        /// <summary>
        /// Shows the spinner on the data row and asks DB_Manager for the export data, which answers
        /// through one of the three DataForExport events.
        /// </summary>
        public static void ConnectionWithDB_Yes()
        {
            ConnectDB.Image = Properties.Resources.checkmark_ok;
            DataForExport.Image = Properties.Resources.load;
            DB_Manager.ReadDataForExport();
        }

        /// <summary>
        /// Each failure handler marks its row bad and turns Export back on, since the click
        /// disabled it.
        /// </summary>
        public static void ConnectionWithDB_No()
        {
            ConnectDB.Image = Properties.Resources.checkmark_bad;
            Export.Enabled = true;
        }
      
        /// <summary>
        /// Like DataForExport_NotReceive, but also tells the user there was nothing to export.
        /// </summary>
        public static void DataForExport_NotData()
        {
            Export.Enabled = true;
            DataForExport.Image = Properties.Resources.checkmark_bad;
            MessageBox.Show(language.NotData);
        }

        public static void DataForExport_NotReceive()
        {
            DataForExport.Image = Properties.Resources.checkmark_bad;
            Export.Enabled = true;
        }

        public static void DataForExport_Receive()
        {
            DataForExport.Image = Properties.Resources.checkmark_ok;
            // One progress step per game, e.g. 5 games give Maximum 5; the value itself is not
            // advanced here.
            SendData.Maximum = ListGames.Count();
            
            ConnectionWithServerResult.Image = Properties.Resources.load;
            TokenFromServer();
        }

        #region Load
        /// <summary>
        /// Any exception (unreadable file, missing section, null Login or Password) lands in the
        /// catch, shows the message and leaves _serverLoginer unset.
        /// </summary>
        private void LoadLoginPassword()
        {
            //Call Loginer
            var Config = new FileIniDataParser();

            try
            {
                IniData parsedData = Config.ReadFile(PathForLoginerData);

                // The parser gives null for a missing key rather than failing.
                string login = parsedData["Fiscal"]["Login"] ?? throw new KeyNotFoundException("Login");
                string password = parsedData["Fiscal"]["Password"] ?? throw new KeyNotFoundException("Password");
                string server = parsedData["Fiscal"]["Server"];

                // Without a Server key the built-in addresses stay.
                if (server != null)
                {
                    // A Server value S gives S/api/v1/auth and S/api/v1/games.
                    Url_Auth = server + "/api/v1/auth";
                    Url_Games = server + "/api/v1/games";
                }

                _serverLoginer = new ServerLoginer(login, password);
            }
            catch
            {
                MessageBox.Show(language.NotFoundLoginPassword, "Error");
                return;
            }
        }

        /// <summary>
        /// Falls back to English when the file can't be read, and through default when the Language
        /// key is missing (null) or holds any code other than the six listed.
        /// </summary>
        private LanguageSystem LoadSystemLanguage()
        {
            var Config = new FileIniDataParser();

            String SLang;
            try
            {
                IniData parsedData = Config.ReadFile(PathForLoginerData);

                SLang = parsedData["LanguageSystem"]["Language"];
            }
            catch
            {
                return new LanguageSystem(Language.ENG);
            }
            
            switch (SLang)
            {
                case "RUS":
                    return new LanguageSystem(Language.RUS);
                case "ENG":
                    return new LanguageSystem(Language.ENG);
                case "ESP":
                    return new LanguageSystem(Language.ESP);
                case "FRN":
                    return new LanguageSystem(Language.FRN);
                case "DEU":
                    return new LanguageSystem(Language.DEU);
                case "ITL":
                    return new LanguageSystem(Language.ITL);
                default:
                    return new LanguageSystem(Language.ENG);
            }
        }

        /// <summary>
        /// Maps the language to its translator, whose Translate supplies the label strings in
        /// TransliteComponent.
        /// </summary>
        private CreateTranslate CreateTranslate(LanguageSystem languageSystem)
        {
            switch(languageSystem.GetLang())
            {
                case Language.RUS:
                    return new RusTraslite();
                case Language.ENG:
                    return new EngTraslite();
                case Language.ESP:
                    return new EspTraslite();
                case Language.FRN:
                    return new FrnTraslite();
                case Language.DEU:
                    return new DeuTraslite();
                case Language.ITL:
                    return new ItlTraslite();
                default:
                    return new EngTraslite();
            }
        }
        #endregion
        private void ExportButton_Click(object sender, EventArgs e)
        {
            ResetImage();
            // The button stays disabled until some step in the chain fails, so a second export
            // can't start while one is running.
            ExportButton.Enabled = false;
            ConnectDBResult.Image = Properties.Resources.load;
            DB_Manager.ConnectionWithDB();
        }

        

        /// <summary>
        /// Clears all three status icons and the progress bar before a new run; also used after a
        /// rejected upload.
        /// </summary>
        private static void ResetImage()
        {
            ConnectDB.Image = null;
            DataForExport.Image = null;
            ConnectionWithServerResult.Image = null;
            SendData.Value = 0;
        }

        #region Server
        /// <summary>
        /// async void: the caller goes on at once, and errors inside the try are shown in a message
        /// box rather than thrown.
        /// </summary>
        public static async void TokenFromServer()
        {
            string KeyResponse = "";
            string ValueResponse = "";

            // Sent as a form-encoded body with the fields login and remote_secret.
            var values = new Dictionary<string, string>
            {
                { "login", _serverLoginer.GetLogin() },
                { "remote_secret", _serverLoginer.GetPassword() }
            };

            var content = new FormUrlEncodedContent(values);

            try
            {
                using (client = new HttpClient())
                {
                    var response = await client.PostAsync(Url_Auth, content);
                    var responseString = await response.Content.ReadAsStringAsync();

                    //here work with obj

                    var Keys = JsonConvert.DeserializeObject<Dictionary<string, string>>(responseString);

                    // Only the last key/value pair of the JSON object survives the loop, so a
                    // reply {"token":"abc"} gives KeyResponse "token" and ValueResponse "abc".
                    foreach (KeyValuePair<string, string> keyValue in Keys)
                    {
                        KeyResponse = keyValue.Key;
                        ValueResponse = keyValue.Value;
                    }


                    // "error", or any other key but "token", marks the server bad and re-enables
                    // Export.
                    switch (KeyResponse)
                    {
                        case "error":
                        default:
                            ConnectionWithServerResult.Image = Properties.Resources.checkmark_bad;
                            Export.Enabled = true;
                            return;
                        case "token":
                            break;
                    }

                    ResponseToken = ValueResponse;

                    ConnectionWithServerResult.Image = Properties.Resources.checkmark_ok;
                    // Raising this starts SendDataGameOnServer through the subscription in the
                    // constructor.
                    ReceiveTokenEvent();
                }
            }
            catch(Exception ex)
            {
                // Network errors and replies that are not a flat string-to-string JSON object end
                // up here.
                MessageBox.Show(ex.Message);
                ConnectionWithServerResult.Image = Properties.Resources.checkmark_bad;
                Export.Enabled = true;
            }
        }

        
        #endregion

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closes the database connection that DB_Manager holds once the window has closed.
            DB_Manager.CloseConnectionWithDB();
        }

        /// <summary>
        /// Uploads one game per call; ListGames must hold at least one game, since First throws on
        /// an empty list before the try block.
        /// </summary>
        public static async void SendDataGameOnServer()
        {
            string responseString = "";

            Game ItemForSend = ListGames.First();

            var values = new[]
                {
                    new GameForServer{
                        // The quoted ':' and '/' are literal, so the separators don't follow the
                        // current culture: a time like 14:05:09 is followed by day/month/year with
                        // slashes.
                        Start = ItemForSend.StartDateTime.ToString("HH':'mm':'ss dd'/'MM'/'yyyy"),
                        Stop = ItemForSend.EndDateTime.ToString("HH':'mm':'ss dd'/'MM'/'yyyy"),
                        Kits_number = ItemForSend.TotalComplect.ToString(),
                        Scenario = ItemForSend.ScenariyName,
                        Id = ItemForSend.UID.ToString()
                    }
                };
            
            // Per-message UID, a random number from 1 to 999999 as text, separate from the game's
            // own Id.
            var UID = new Random().Next(1, 1000000).ToString();

            var messageForServer = new MessageForServer()
            {
                UID = UID,
                Data = values
            };

            try
            {
                using (client = new HttpClient())
                {
                    //add token 
                    client.DefaultRequestHeaders.Add("token", ResponseToken);
                    //add accept for ou json
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    // The body is the MessageForServer as JSON, its Data an array holding the
                    // single game.
                    var stringJson = JsonConvert.SerializeObject(messageForServer);
                    var content = new StringContent(stringJson, Encoding.UTF8, "application/json");

                    var response = await client.PostAsync(Url_Games, content);
                    responseString = await response.Content.ReadAsStringAsync();
                }
            }

            catch (Exception ex)
            {
                // A failed request re-enables Export but leaves the status icons as they are.
                MessageBox.Show(ex.Message);
                Export.Enabled = true;
                return;
            }

            //here work with obj
            try
            {
                // The reply is read first as MessageSendSuccess; only when Success is false is it
                // read again as an Error.
                MessageSendSuccess sSend = JsonConvert.DeserializeObject<MessageSendSuccess>(responseString);

                Error Errors;

                //Check complete commands
                if (sSend.Success)
                {
                    // Hands the game UID to DB_Manager.CheckOutGameForSync; when DB_Manager raises
                    // CheckOutGameEvent, the constructor's subscription runs the next upload.
                    SuccessSendDataEvent(ItemForSend.UID);
                    return;
                }
                else
                {
                    Errors = JsonConvert.DeserializeObject<Error>(responseString);
                }

                string StatusError = "";
                string DescriptionError = "";

                // As in the token loop, only the last error's status and description reach the
                // message.
                foreach (ErrorDescription desError in Errors.errors)
                {
                    StatusError = desError.status;
                    DescriptionError = desError.description;
                }

                DialogResult messageError = MessageBox.Show("Status: " + StatusError + "\n" + "Description: " + DescriptionError, "Error", MessageBoxButtons.OK);
                
                // Export and the icons are reset only after the user closes the error box.
                if(messageError == DialogResult.OK)
                {
                    Export.Enabled = true;
                    ResetImage();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Export.Enabled = true;
            }
        }
        #region skip

        /// <summary>
        /// Starts one upload straight away with the current ResponseToken and the first game,
        /// skipping the database and auth steps.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            SendDataGameOnServer();
        }


        #endregion
 
    }
}
