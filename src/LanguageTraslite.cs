/*
 * Supplies interface text in several languages through an abstract factory: a CreateTranslate
 * subclass's Translate returns a new LanguageManager subclass whose constructor fills seven text
 * properties in one language. Code holding a LanguageManager reads properties such as DataOnServer
 * without knowing which language is behind it. Every property has a public setter, so a holder can
 * overwrite a string on its own instance, while each Translate call starts again from the
 * constructor's text.
 */
namespace FiscalStatisticManager
{   
    /// <summary>
    /// Each of the seven properties is abstract with both accessors, so every language class must
    /// override all of them; a property added here stops each subclass from compiling until it
    /// overrides that property too.
    /// </summary>
    public abstract class LanguageManager
    {
        public abstract string ExportButton { get; set; }
        public abstract string Connection { get; set; }
        public abstract string DataForExport { get; set; }
        public abstract string ServerConnect { get; set; }

        public abstract string NotData { get; set; }
        /// <summary>
        /// CheckOutGameForSync in DB_Manager shows this through MainForm.language after the last
        /// pending game is marked synced.
        /// </summary>
        public abstract string DataOnServer { get; set; }
        public abstract string NotFoundLoginPassword { get; set; }
    }

    public class RusLanguage : LanguageManager
    {
        public override string ExportButton { get; set; }
        public override string Connection { get; set; }
        public override string DataForExport { get; set; }
        public override string ServerConnect { get; set; }

        public override string NotData { get; set; }
        public override string DataOnServer { get; set; }
        public override string NotFoundLoginPassword { get; set; }

        /// <summary>
        /// Sets all seven properties; they are auto-properties with no defaults, so any left out
        /// here would stay null.
        /// </summary>
        public RusLanguage()
        {
            ExportButton = "Экспорт";
            Connection = "Соединение с базой данных";
            DataForExport = "Получение данных для экспорта";
            ServerConnect = "Соединение с сервером";

            NotData = "Не данные для экспорта";
            DataOnServer = "Все данные на сервере";
            NotFoundLoginPassword = "Не найдены данные (логин, пароль)";
        }
    }

    /// <summary>
    /// Built exactly like RusLanguage, and only the constructor's strings differ; the same holds
    /// for every language class below.
    /// </summary>
    public class EngLanguage : LanguageManager
    {
        public override string ExportButton { get; set; }
        public override string Connection { get; set; }
        public override string DataForExport { get; set; }
        public override string ServerConnect { get; set; }

        public override string NotData { get; set; }
        public override string DataOnServer { get; set; }
        public override string NotFoundLoginPassword { get; set; }

        public EngLanguage()
        {
            ExportButton = "Export";
            Connection = "Connection with database";
            DataForExport = "Retrieving data for export";
            ServerConnect = "Connection with server";

            NotData = "Not data for export";
            DataOnServer = "All data on server";
            NotFoundLoginPassword = "No data found (login, password)";
        }
    }

    public class EspLanguage : LanguageManager
    {
        public override string ExportButton { get; set; }
        public override string Connection { get; set; }
        public override string DataForExport { get; set; }
        public override string ServerConnect { get; set; }

        public override string NotData { get; set; }
        public override string DataOnServer { get; set; }
        public override string NotFoundLoginPassword { get; set; }

        public EspLanguage()
        {
            ExportButton = "Exportar";
            Connection = "Conexión con la base de datos";
            DataForExport = "Recuperando datos para exportar";
            ServerConnect = "Comunicación del servidor";

            NotData = "No hay datos para exportar";
            DataOnServer = "Todos los datos en el servidor";
            NotFoundLoginPassword = "No se encontraron datos (inicio de sesión, contraseña)";
        }
    }

    public class FrnLanguage : LanguageManager
    {
        public override string ExportButton { get; set; }
        public override string Connection { get; set; }
        public override string DataForExport { get; set; }
        public override string ServerConnect { get; set; }

        public override string NotData { get; set; }
        public override string DataOnServer { get; set; }
        public override string NotFoundLoginPassword { get; set; }

        public FrnLanguage()
        {
            ExportButton = "Exportation";
            Connection = "Connexion avec la base de données";
            DataForExport = "Récupération des données pour l'exportation";
            ServerConnect = "Communication avec le serveur"; 

            NotData = "Pas de données à exporter";
            DataOnServer = "Toutes les données sur le serveur";
            NotFoundLoginPassword = "Aucune donnée trouvée (login, mot de passe)";
        }
    }

    public class DeuLanguage : LanguageManager
    {
        public override string ExportButton { get; set; }
        public override string Connection { get; set; }
        public override string DataForExport { get; set; }
        public override string ServerConnect { get; set; }

        public override string NotData { get; set; }
        public override string DataOnServer { get; set; }
        public override string NotFoundLoginPassword { get; set; }

        public DeuLanguage()
        {
            // Same text as EngLanguage.ExportButton, so this label alone does not show which of
            // the two languages is active.
            ExportButton = "Export";
            Connection = "Verbindung mit der Datenbank";
            DataForExport = "Daten für den Export abrufen";
            ServerConnect = "Serverkommunikation";

            NotData = "Keine Daten für den Export";
            DataOnServer = "Alle Daten auf dem Server";
            NotFoundLoginPassword = "Keine Daten gefunden (Login, Passwort)";
        }
    }

    public class ItlLanguage : LanguageManager
    {
        public override string ExportButton { get; set; }
        public override string Connection { get; set; }
        public override string DataForExport { get; set; }
        public override string ServerConnect { get; set; }

        public override string NotData { get; set; }
        public override string DataOnServer { get; set; }
        public override string NotFoundLoginPassword { get; set; }

        public ItlLanguage()
        {
            ExportButton = "Esportare";
            Connection = "Connessione con il database";
            DataForExport = "Recupero dei dati per l'esportazione";
            ServerConnect = "Comunicazione del server";

            NotData = "Non dati per l'esportazione";
            DataOnServer = "Tutti i dati sul server";
            NotFoundLoginPassword = "Nessun dato trovato (login, password)";
        }
    }

    /// <summary>
    /// Callers hold a CreateTranslate and call Translate to get a LanguageManager, so switching
    /// language means picking a different subclass without changing the code that reads the
    /// strings.
    /// </summary>
    public abstract class CreateTranslate
    {
        public abstract LanguageManager Translate();
    }

    /// <summary>
    /// Factories for Russian, English, Spanish and French; German and Italian have theirs in
    /// DeuTraslite.cs and ItlTraslite.cs.
    /// </summary>
    public class RusTraslite : CreateTranslate
    {
        /// <summary>
        /// Builds a new RusLanguage on each call, so a value changed through a setter on one
        /// instance never reaches another.
        /// </summary>
        public override LanguageManager Translate()
        {
            return new RusLanguage();
        }
    }

    public class EngTraslite : CreateTranslate
    {
        /// <summary>
        /// Like RusTraslite, returns a fresh EngLanguage on every call.
        /// </summary>
        public override LanguageManager Translate()
        {
            return new EngLanguage();
        }
    }

    public class EspTraslite : CreateTranslate
    {
        public override LanguageManager Translate()
        {
            return new EspLanguage();
        }
    }

    public class FrnTraslite : CreateTranslate
    {
        public override LanguageManager Translate()
        {
            return new FrnLanguage();
        }
    }
}
