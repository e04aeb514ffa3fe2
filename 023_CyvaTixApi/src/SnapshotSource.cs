/*
 * Snapshot sources Common, Server and Service; Common, at zero, is the default.
 */
namespace CyvaTixApi
{
    public enum SnapshotSource
    {
        Common,
        Server,
        Service
    }
}
