// Stand-in for Web Services Enhancements 3.0 (Microsoft.Web.Services3.Security.Tokens): a username
// token holding the name and password the content-engine stand-in (stubs/FileNet.Api) checks.
namespace Microsoft.Web.Services3.Security.Tokens
{
    public enum PasswordOption
    {
        SendNone,
        SendHashed,
        SendPlainText
    }

    public abstract class SecurityToken
    {
    }

    public class UsernameToken : SecurityToken
    {
        public UsernameToken(string username, string password, PasswordOption passwordOption)
        {
            Username = username;
            Password = password;
            PasswordOption = passwordOption;
        }

        public string Username { get; }
        public string Password { get; }
        public PasswordOption PasswordOption { get; }
    }
}
