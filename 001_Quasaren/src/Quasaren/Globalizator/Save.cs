namespace Quasaren.Globalizator
{
    /// <summary>
    /// The chosen language, kept as Language.nconfig in the configuration storage and shared by
    /// the console, the player and the shell.
    /// </summary>
    public static class Save
    {
        private const string StorageName = "Language";
        private static string langPrefix;

        public static string LangPrefix
        {
            get
            {
                if (langPrefix == null)
                    langPrefix = TalraRo.Configuration.Storage.Load<LanguageChoice>(StorageName)?.Prefix ?? "en";
                return langPrefix;
            }
            set
            {
                langPrefix = string.IsNullOrEmpty(value) ? "en" : value;
                TalraRo.Configuration.Storage.Save(StorageName, new LanguageChoice { Prefix = langPrefix });
            }
        }

        /// <summary>Reads the choice anew from the storage on the next LangPrefix read.</summary>
        public static void Reload()
        {
            langPrefix = null;
        }

        public class LanguageChoice
        {
            public string Prefix { get; set; }
        }
    }
}
