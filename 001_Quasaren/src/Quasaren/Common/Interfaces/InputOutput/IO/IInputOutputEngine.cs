namespace Quasaren.Common.Interfaces.InputOutput.IO
{
    /// <summary>The engine of the digital inputs and outputs, opened at start as a module.</summary>
    public interface IInputOutputEngine : IInit
    {
    }
}
