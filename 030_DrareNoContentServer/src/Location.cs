/*
 * Lowercase string constants naming two location kinds: a path or a rule.
 */
namespace DrareNo.ContentServer
{
    public class Location
    {
        public const string Path = "path";
        public const string Rule = "rule";
    }
}
