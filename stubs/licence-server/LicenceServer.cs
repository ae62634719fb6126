// Stand-in for the licence server: it answers every request with status 200 and the body "false",
// which the licence check reads as "not verified", and prints each request. It listens on
// http://127.0.0.1:<port>/, the port being the first argument (8765 when none is given).
using System;
using System.Net;
using System.Text;
using System.Threading;

public static class LicenceServer
{
    static void Main(string[] args)
    {
        Start(args.Length > 0 ? int.Parse(args[0]) : 8765);
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>Answers on a background thread until the listener is closed.</summary>
    public static HttpListener Start(int port)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // closed
                }
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.RawUrl);
                byte[] body = Encoding.ASCII.GetBytes("false");
                context.Response.StatusCode = 200;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
        return listener;
    }
}
