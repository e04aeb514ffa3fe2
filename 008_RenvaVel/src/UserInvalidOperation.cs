using IPSxCore.Exceptions;

namespace RenvaVel
{
    /// <summary>An operation the user asked for that the item's state forbids (a locked zone moved); the message is shown as it is.</summary>
    public class UserInvalidOperation : UserException
    {
        public UserInvalidOperation(string message)
            : base(message)
        {
        }
    }
}
