namespace Quasaren.Common.Interfaces
{
    /// <summary>
    /// Outcome of a start or close step. The launcher, the start splash and the closing splash name
    /// the same outcome differently; those names are aliases of one value.
    /// </summary>
    public enum WarningsCode
    {
        /// <summary>Step done ("[ OK ]").</summary>
        OK = 0,
        Normal = OK,

        /// <summary>Whole start finished without problems.</summary>
        Ready = 1,
        Success = Ready,
        Succes = Ready,

        /// <summary>Finished with warnings: the splash shows its buttons.</summary>
        Warning = 2,
        WARNING_WITH_BUTTONS = Warning,

        Error = 3,
        ERROR = Error,

        /// <summary>Indented line without a caption.</summary>
        WARNING = 4,

        /// <summary>Plain message line (">> ").</summary>
        Message = 5,
        NONE = Message,
        ModuleName = Message,

        /// <summary>Start still in progress.</summary>
        Configuring = 6
    }
}
