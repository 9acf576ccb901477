/*
 * Runs an HttpListener on a loopback port chosen at construction and answers each request from the
 * files dictionary, keyed by the path without its leading slash, either as a UTF-8 body or as a
 * 404. Each handled request re-arms BeginGetContext, so requests are served in a chain until
 * Dispose closes the listener. Refused builds a URL on a freshly probed port that nothing listens
 * on.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// Serves fixed files on 127.0.0.1 for the game's downloads; any other path is 404.
/// </summary>
public sealed class LocalServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();

    public LocalServer(Dictionary<string, string> files)
    {
        // HttpListener prefixes must end with a slash, so Root does too.
        Root = "http://127.0.0.1:" + FreePort() + "/";
        listener.Prefixes.Add(Root);
        listener.Start();
        // The files dictionary travels as the async state, so Serve reads it without a field.
        listener.BeginGetContext(Serve, files);
    }

    public string Root { get; private set; }

    /// <summary>
    /// A loopback address where nothing listens, so a download there is refused.
    /// </summary>
    public static string Refused { get { return "http://127.0.0.1:" + FreePort() + "/"; } }

    static int FreePort()
    {
        // Binding to port 0 lets the OS pick a free port; the probe is stopped so that port is
        // released before the listener or caller uses it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    void Serve(IAsyncResult result)
    {
        HttpListenerContext context;
        try
        {
            // The next accept is armed before this request is answered. After Dispose,
            // EndGetContext throws and the catch ends the chain quietly.
            context = listener.EndGetContext(result);
            listener.BeginGetContext(Serve, result.AsyncState);
        }
        catch (Exception)
        {
            return;
        }
        Dictionary<string, string> files = (Dictionary<string, string>)result.AsyncState;
        // A request for "/a/b.json" looks up the key "a/b.json"; the query string is not part of
        // AbsolutePath.
        if (files.TryGetValue(context.Request.Url.AbsolutePath.TrimStart('/'), out string body))
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
        else
        {
            // Unknown paths get a 404 with an empty body.
            context.Response.StatusCode = 404;
        }
        // Closing the response sends it to the client.
        context.Response.Close();
    }

    public void Dispose() { listener.Close(); }
}
