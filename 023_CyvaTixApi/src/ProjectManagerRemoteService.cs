/*
 * Each lookup of users, groups, permissions, recipients or a single user is forwarded unchanged to
 * the inherited Client, so results and failures come straight from it.
 */
namespace CyvaTixApi
{
    public class ProjectManagerRemoteService:ManagedProjectRemoteService, IProjectManagerRemoteService
    {
        /// <summary>
        /// Does no setup of its own; server and SSL flag pass straight to the base constructor.
        /// </summary>
        public ProjectManagerRemoteService(ManagedProjectServer server, bool useSsl) : base(server, useSsl)
        {
        }

        public UserCollection GetUserCollection()
        {
            return Client.GetUserCollection();
        }

        public GroupCollection GetGroupCollection()
        {
            return Client.GetGroupCollection();
        }

        public PermissionCollection GetPermissionCollection()
        {
            return Client.GetPermissionCollection();
        }

        public RecipientCollection GetRecipientCollection()
        {
            return Client.GetRecipientCollection();
        }

        public User GetUser(string username)
        {
            // The username is passed on as given, with no check here for null or empty.
            return Client.GetUser(username);
        }
    }
}
