using System.Windows.Media;

namespace DraneTia
{
    public class Target
    {
        /// <summary>
        /// Target Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Target Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Target Icon
        /// </summary>
        public ImageSource Icon
        {
            get
            {
                // Looked up on every read, not cached; null when no "Cloud" resource exists or it
                // isn't an ImageSource. Application.Current must be non-null here.
                return System.Windows.Application.Current.TryFindResource("Cloud") as ImageSource;
            }
        }

        /// <summary>
        /// Is the target selected?
        /// </summary>
        public bool IsChecked { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">Target id</param>
        /// <param name="name">Target name</param>
        public Target(string id, string name)
        {
            Id = id;

            Name = name;
        }
    }
}
