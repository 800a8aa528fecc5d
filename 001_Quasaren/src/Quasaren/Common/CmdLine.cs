using Quasaren.Common.Interfaces;

namespace Quasaren.Common
{
    /// <summary>One line of a start check: its text and outcome.</summary>
    public class CmdLine
    {
        public string Text { get; }

        public WarningsCode Code { get; }

        public CmdLine(string text, WarningsCode code)
        {
            Text = text;
            Code = code;
        }
    }
}
