namespace Quasaren.Common.Interfaces
{
    /// <summary>
    /// A window that brings its controls up to date with the program's state on request.
    /// </summary>
    public interface IState
    {
        void UpdateState();
    }
}
