// Stand-in for the game maker's promo server (vps.promo.example): serves games.xml,
// Icons.xml and the icon files from a local folder, and also accepts requests sent to it
// as an HTTP proxy (absolute-form request lines), so the game's URLs can stay as written.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace PromoServer
{
    public static class Server
    {
        /// <summary>Starts serving folder on port in the background; Stop()/Close() the result to end it.
        /// The wildcard prefix is what lets proxied requests (Host: vps.promo.example) through; on Linux it
        /// binds every interface, so requests from non-loopback addresses are refused with 403.</summary>
        public static HttpListener Start(int port, string folder)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            string root = Path.GetFullPath(folder);
            Task.Run(() => Loop(listener, root));
            return listener;
        }

        private static async Task Loop(HttpListener listener, string root)
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) { return; } // listener stopped
                try { Handle(ctx, root); }
                catch (Exception) { }
                finally { try { ctx.Response.Close(); } catch (Exception) { } }
            }
        }

        private static void Handle(HttpListenerContext ctx, string root)
        {
            if (!IPAddress.IsLoopback(ctx.Request.RemoteEndPoint.Address))
            {
                ctx.Response.StatusCode = 403;
                return;
            }
            string rel = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/');
            string path = Path.GetFullPath(Path.Combine(root, rel));
            bool inside = path.StartsWith(root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
            if (ctx.Request.HttpMethod != "GET" && ctx.Request.HttpMethod != "HEAD"
                || rel.Contains("..") || !inside || !File.Exists(path))
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            byte[] data = File.ReadAllBytes(path);
            string ext = Path.GetExtension(path).ToLowerInvariant();
            ctx.Response.StatusCode = 200;
            ctx.Response.ContentType = ext == ".xml" ? "text/xml" : ext == ".png" ? "image/png" : "application/octet-stream";
            ctx.Response.ContentLength64 = data.Length;
            if (ctx.Request.HttpMethod == "GET") ctx.Response.OutputStream.Write(data, 0, data.Length);
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: PromoServer PORT [FOLDER]");
                return 2;
            }
            string folder = args.Length > 1 ? args[1] : FindPromoFolder();
            Server.Start(port, folder);
            Console.WriteLine("Promo server on http://127.0.0.1:" + port + "/ serving " + Path.GetFullPath(folder));
            Thread.Sleep(Timeout.Infinite); // until killed / Ctrl+C
            return 0;
        }

        private static string FindPromoFolder()
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "stubs", "promo");
                if (Directory.Exists(candidate)) return candidate;
            }
            return Path.Combine(Directory.GetCurrentDirectory(), "stubs", "promo");
        }
    }
}
