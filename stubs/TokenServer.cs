// Stand-in for Google's OAuth 2.0 token server: the token it issues is the claims segment of the JWT sent.
// Start: dotnet run stubs/TokenServer.cs -- http://localhost:8085/
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

TokenServer.Start(args[0]);
Thread.Sleep(Timeout.Infinite);

public static class TokenServer
{
    public static void Start(string url)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                var context = listener.GetContext();
                var form = new StreamReader(context.Request.InputStream).ReadToEnd();
                var claims = form.Substring(form.IndexOf("assertion=")).Split('.')[1];
                var body = Encoding.UTF8.GetBytes("{\"access_token\":\"" + claims + "\",\"expires_in\":3600}");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
    }
}
