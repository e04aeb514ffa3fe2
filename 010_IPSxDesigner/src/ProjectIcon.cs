/*
 * Pairs an image file path with a bitmap that the constructor loads from that path as a URI.
 */
using System;
using System.Windows.Media.Imaging;

namespace IPSxDesigner {
    public class ProjectIcon {
        public string Name { get; }
        public string Path { get; }
        public BitmapImage Icon { get; }

        public ProjectIcon(string path) {
            Name = null;
            Path = path;
            Icon = new BitmapImage(new Uri(path));
        }
    }
}
