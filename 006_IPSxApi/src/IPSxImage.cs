/*
 * Named image path, optionally linked to the IPSxNode it belongs to.
 */
namespace IPSx.Api
{
    public class IPSxImage
    {
        public IPSxNode Parent { get; }

        public string Name { get; }

        public string Path { get; }

        /// <summary>
        /// Parent stays null with this constructor.
        /// </summary>
        public IPSxImage(string name, string path)
        {
            Name = name;
            Path = path;
        }

        public IPSxImage(string name, string path, IPSxNode parent)
        {
            Name = name;
            Path = path;
            Parent = parent;
        }
    }
}
