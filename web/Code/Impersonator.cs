using System;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;

/// <summary>
/// Runs a block of code under another account: using (new Impersonator(user, domain, password)) { ... }.
/// The logon checks the user name and password against the machine accounts (domain is empty for
/// them); a logon that fails throws the Windows logon error, which "Test Settings" shows. This host
/// cannot switch the thread to that account, so after the logon the block runs as the server's
/// own account.
/// </summary>
public class Impersonator : IDisposable
{
    // ERROR_LOGON_FAILURE
    private const int LogonFailure = 1326;

    public Impersonator(string userName, string domainName, string password)
    {
        using (PrincipalContext context = new PrincipalContext(ContextType.Machine))
        {
            if (!context.ValidateCredentials(userName, password))
            {
                throw new Win32Exception(LogonFailure, "The user name or password is incorrect.");
            }
        }
    }

    public void Dispose()
    {
    }
}
