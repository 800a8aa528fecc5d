using Quasaren.Common.Static;

namespace Quasaren.Common
{
    public partial class Root
    {
        public static UpdateEngine Update_EngineObject { get; } = new UpdateEngine();

        /// <summary>Translates the texts of the program's file dialogs to the loaded language.</summary>
        public static void TranslateFileDialogs()
        {
            Globalizator.Globalizator.TranslateStrings(typeof(global::Quasaren.Forms.FileDialog.NFileDialog));
        }
    }

    /// <summary>The program's update: an installer put in the Update folder of the data folder.</summary>
    public class UpdateEngine
    {
        public static string UpdateDirectory => Path.Combine(Paths.AppDataDirectory, "Update");

        /// <summary>Tells the user which installer is waiting in the Update folder, or that none is.</summary>
        public void StartFormUpdate()
        {
            string installer = Directory.Exists(UpdateDirectory)
                ? Directory.GetFiles(UpdateDirectory).FirstOrDefault(f => f.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".msi", StringComparison.OrdinalIgnoreCase))
                : null;
            Messager.MsgShow(installer == null ? "No update in " + UpdateDirectory : "Update ready: " + installer, MessageType.Ok);
        }
    }
}
