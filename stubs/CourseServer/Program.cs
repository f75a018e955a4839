// Stands in for the school's course-list server: answers POST /Dushu/Cloud/list on 127.0.0.1 at the
// port given on the command line, with each user's courses from courses.json beside it.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Web;

public static class CourseServer
{
    static readonly JsonObject courses = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "courses.json"))).AsObject();

    public static void Main(string[] args) => Serve(Listen(int.Parse(args[0])));

    public static HttpListener Listen(int port)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("Course server on http://127.0.0.1:" + port + "/Dushu/Cloud/list");
        return listener;
    }

    public static void Serve(HttpListener listener)
    {
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            using HttpListenerResponse response = context.Response;
            if (context.Request.HttpMethod != "POST" || context.Request.Url.AbsolutePath != "/Dushu/Cloud/list")
            {
                response.StatusCode = 404;
                continue;
            }
            NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
            byte[] body = Encoding.UTF8.GetBytes(Answer(form).ToJsonString(new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
            response.ContentType = "application/json; charset=utf-8";
            response.OutputStream.Write(body, 0, body.Length);
        }
    }

    // Sign-in is not rebuilt: any token but an empty one is taken.
    static JsonObject Answer(NameValueCollection form)
    {
        string uid = form["uid"] ?? "";
        if (string.IsNullOrEmpty(form["token"]))
        {
            Console.WriteLine("Course server: uid " + uid + " without a token, code 401");
            return new JsonObject { ["code"] = 401, ["msg"] = "token无效" };
        }
        int page = int.Parse(form["page"] ?? "1"), size = int.Parse(form["pagesize"] ?? "50");
        JsonNode[] list = courses[uid]?.AsArray().Skip((page - 1) * size).Take(size).Select(c => c.DeepClone()).ToArray() ?? new JsonNode[0];
        Console.WriteLine("Course server: uid " + uid + ", page " + page + ", " + list.Length + " courses, code 200");
        return new JsonObject { ["code"] = 200, ["msg"] = "获取成功", ["data"] = new JsonArray(list) };
    }
}
