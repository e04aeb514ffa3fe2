/*
 * Contract for web sign-in: the authorization URL, plus a per-URI completion check.
 */
using System;

namespace DraneTia
{
    public interface WebAuthAware
    {
        string AuthorizationUrl { get; set; }
        bool AuthenticationDone(Uri uri);
    }
}
