using System.Runtime.Serialization;

namespace CyvaTixApi
{
    /// <summary>
    /// The Name fixes the wire name, so renaming the type keeps contract compatibility.
    /// </summary>
    [DataContract(Name = "UserStatus")]
    public enum UserStatus
    {
        // 011's name of Active, declared first so that ToString still gives "Active".
        Enabled = Active,
        /// <summary>
        /// Only values marked EnumMember serialize; an unmarked value fails at send time.
        /// </summary>
        [EnumMember]
        Active = 0,
        [EnumMember]
        Inactive = 1
    }
}
