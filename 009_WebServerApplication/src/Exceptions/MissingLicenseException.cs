/*
 * Error for a missing or invalid license that keeps the default status 400.
 */
namespace WebServer.Application.Exceptions;

public sealed class MissingLicenseException : CustomException
{
    public MissingLicenseException() : base("License is missing or invalid")
    {
    }
}
