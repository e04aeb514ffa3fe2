namespace CyvaTixApi
{
    /// <summary>The lists taken from another copy (the main window refreshes its own from the repository's).</summary>
    public partial class AccessControl
    {
        /// <summary>Takes the lists of the other copy (the repository's own when attached to it).</summary>
        public void Update(AccessControl other, bool remote)
        {
            Take(other);
            this.remote = remote;
            if (manager != null)
                Attach(manager);
        }

        private void Take(AccessControl other)
        {
            Users = other.Users;
            Groups = other.Groups;
            Permissions = other.Permissions;
            Recipients = other.Recipients;
        }
    }
}
