using System.Configuration;

namespace App.Config
{
    /// <summary>Settings read from the program's App.config appSettings.</summary>
    internal static class AppConfig
    {
        /// <summary>The game server's address, ending with '/'.</summary>
        public static string ServerUrl
        {
            get { return ConfigurationManager.AppSettings["ServerUrl"]; }
        }

        /// <summary>The title that HttpHelper sends as a header value.</summary>
        public static string TitleText
        {
            get { return ConfigurationManager.AppSettings["TitleText"]; }
        }
    }
}
