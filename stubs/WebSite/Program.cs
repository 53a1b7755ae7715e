// Stand-in for the project's web site: GET /version.php answers the version text given on the
// command line, GET /ip.php the caller's IP address.
// Usage: WebSite.exe <port> <version>
using System;
using System.Net;
using System.Text;

namespace WebSite
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: WebSite.exe <port> <version>");
                return 2;
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Web site stand-in on port " + args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string path = context.Request.Url.AbsolutePath;
                string body = null;
                if (path == "/version.php") body = args[1];
                if (path == "/ip.php") body = context.Request.RemoteEndPoint.Address.ToString();
                Console.WriteLine(context.Request.HttpMethod + " " + path + " from " + context.Request.RemoteEndPoint);
                context.Response.StatusCode = body == null ? 404 : 200;
                byte[] data = Encoding.ASCII.GetBytes(body ?? "Not found");
                context.Response.ContentLength64 = data.Length;
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
        }
    }
}
