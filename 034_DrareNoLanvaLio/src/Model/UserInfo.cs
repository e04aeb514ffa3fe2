/*
 * Holds profile fields taken from token claims. The internal constructor limits creation to this
 * assembly, as in ParseToken.
 */
namespace DrareNo.LanvaLio.Model
{
    public class UserInfo
    {
        internal UserInfo() {}
        
        public string Name { get; set; }
        public string GivenName { get; set; }
        public string FamilyName { get; set; }
        public string PreferredUsername { get; set; }
        public string Email { get; set; }
    }
}
