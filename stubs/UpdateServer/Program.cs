// Stand-in for the product's update server, which can't be had here: an HTTP server on 127.0.0.1 serving a folder.
// GET of a file answers its bytes (a version's <version>.zip, its release notes <version>.html); GET of a folder
// answers the names of its files, one a line; anything else 404.
// Usage: UpdateServer <port> <folder>
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace UpdateServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string root = Path.GetFullPath(args[1]);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("listening on " + args[0]);
            while (true)
            {
                var context = listener.GetContext();
                string path = Path.Combine(root, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/'));
                byte[] body;
                if (File.Exists(path))
                    body = File.ReadAllBytes(path);
                else if (Directory.Exists(path))
                    body = Encoding.UTF8.GetBytes(string.Join("\n", Directory.GetFiles(path).Select(Path.GetFileName).OrderBy(n => n)));
                else
                {
                    context.Response.StatusCode = 404;
                    body = new byte[0];
                }
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
