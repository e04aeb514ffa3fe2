/*
 * Repository kinds; Local is an alias of Server, so both names share the value zero.
 */
namespace CyvaTixApi
{
    public enum ReposType
    {
        Server,
        Service,
        Client,
        Local = Server
    }
}
