/*
 * Declares a bool-returning sign-in request, given a configuration path and an offline switch,
 * plus a user credential getter.
 */
using Nokia.Api.Credentials;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.SignIn
{
    public interface ISignInAdapter
    {
        UserCredential UserCredential { get; }

        bool SignInRequest(string configurationFilePath, bool showWorkOffline);
    }
}
