namespace TalraRo.Enums
{
    /// <summary>
    /// Priority of a log entry; the numbers are those the log store and the web clients use.
    /// </summary>
    public enum Priority
    {
        Others = 100,
        Low = 200,
        Medium = 300,
        High = 400
    }
}
