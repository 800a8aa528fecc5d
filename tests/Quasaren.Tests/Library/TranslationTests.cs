/*
 * Writes a "pl" language file into the language folder of a temporary data folder, switches the
 * language prefix and checks how InitTranslation fills the static texts. The file is deleted in
 * finally, and the last step switches back to "en" so later tests in the shared collection read
 * English texts.
 */
using System.IO;
using Quasaren.Common.Static;
using Xunit;

namespace Quasaren.Tests.Library
{
    [Collection("Library data folder")]
    public class TranslationTests
    {
        [Fact]
        public void LanguageFileTranslatesTextsAndEnglishComesBack()
        {
            using (new DataFolder())
            {
                string dir = Quasaren.Globalizator.Globalizator.LangDirectory;
                Directory.CreateDirectory(dir);
                File.WriteAllLines(Path.Combine(dir, "pl.nlang"), new[] { "<text_Yes>Tak</text_Yes>", "<code>pl</code>", "<name>Polski</name>" });
                try
                {
                    Quasaren.Globalizator.Save.LangPrefix = "pl";
                    Assert.True(Quasaren.Save.Configuration.InitTranslation());
                    Assert.Equal("Tak", StaticTexts.text_Yes);
                    // The file gives no text_No, so that text keeps its English value.
                    Assert.Equal("No", StaticTexts.text_No);
                    Assert.Equal("Polski", Quasaren.Globalizator.Globalizator.CurrentLang);

                    Quasaren.Globalizator.Save.LangPrefix = "de";
                    // No "de" file exists, so InitTranslation returns false and the texts fall
                    // back to English.
                    Assert.False(Quasaren.Save.Configuration.InitTranslation());
                    Assert.Equal("Yes", StaticTexts.text_Yes);

                    Quasaren.Globalizator.Save.LangPrefix = "en";
                    Assert.True(Quasaren.Save.Configuration.InitTranslation());
                }
                finally
                {
                    File.Delete(Path.Combine(dir, "pl.nlang"));
                }
            }
        }
    }
}
