namespace DrareNo.LanvaLio.Model
{
    /// <summary>
    /// Carries the authorization code returned by sign-in.
    /// </summary>
    public class AuthorizationCode
    {
        public string Code { get; set; }
    }
}
