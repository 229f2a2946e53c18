/*
 * Holds a server login and password, set once in the constructor and read back only through the
 * two getters.
 */
namespace FiscalStatisticManager
{
    struct ServerLoginer
    {
        string Login;
        string Password;

        public ServerLoginer(string login, string password)
        {
            Login = login;
            Password = password;
        }

        public string GetLogin()
        {
            return Login;
        }

        public string GetPassword()
        {
            return Password;
        }
    }
}
