/*
 * String constants naming anchor kinds: none, object id, or nickname.
 */
namespace DrareNo.ContentServer
{
    public class Anchor
    {
        public const string None = "";
        public const string ObjectId = "ObjectId";
        public const string Nickname = "Nickname";
    }
}
