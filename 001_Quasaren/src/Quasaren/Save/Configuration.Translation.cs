using Quasaren.Common.Static;

namespace Quasaren.Save
{
    /// <summary>
    /// Saving and loading of the program's configuration, one part per topic.
    /// </summary>
    public static partial class Configuration
    {
        /// <summary>
        /// Loads the saved language and translates the static texts. False when the language
        /// could not be loaded (English stays in use).
        /// </summary>
        public static bool InitTranslation()
        {
            Quasaren.Globalizator.Save.Reload();
            bool ok = Quasaren.Globalizator.Globalizator.Run();
            StaticTexts.UpdataTranslation();
            return ok;
        }
    }
}
