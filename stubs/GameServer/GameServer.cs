// Stand-in for the game's server: on localhost, POST /shop answers from the catalogue in shop.json.
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Web;

public static class GameServer
{
    // The port from the argument; by default the one of NetworkController.BASE_URL.
    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
        Start(port);
        Console.WriteLine($"Game server on http://localhost:{port}/");
        Thread.Sleep(Timeout.Infinite);
    }

    public static void Start(int port)
    {
        HttpListener listener = new();
        listener.Prefixes.Add($"http://localhost:{port}/");
        listener.Start();
        new Thread(() => { while (true) Answer(listener.GetContext()); }) { IsBackground = true }.Start();
    }

    // Field z is the time of the client's catalogue: code 304 when it is the catalogue's, else 200 with the catalogue.
    private static void Answer(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        if (request.HttpMethod != "POST" || request.Url.AbsolutePath != "/shop")
        {
            context.Response.StatusCode = 404;
            context.Response.Close();
            return;
        }
        string z = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd())["z"];
        JsonObject shop = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "shop.json"))).AsObject();
        shop["code"] = 200;
        JsonObject answer = z == shop["time"].ToString() ? new JsonObject { ["code"] = 304 } : shop;
        context.Response.Close(Encoding.UTF8.GetBytes(answer.ToJsonString()), false);
    }
}
