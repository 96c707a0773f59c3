// Stand-in for the device-management (SCP) server, a server that commands other machines and
// can't be had here: the client API that 048's SCPClient (ApiConnection) calls, form POSTs under
// /api/client answered with JSON ({"success": true, "data": ...} or {"success": false, "message": ...}).
// It answers from the data file it is given, read again for each request, and writes what the
// clients post into it:
//     { "logins": { "<client login>": "<password>" },
//       "users": { "<user>": { "firstname": ..., "lastname": ..., "has_dm": "1", "has_tm": "0", "has_filedownloader": "1",
//                  "devices": { "<device key>": { "profile": { "<key>": "<value>" }, "authorlist": [...], "worktypelist": [...], "networklist": [...], "firmware": {...} } },
//                  "fd_profile": { ... }, "dorvetro": { "<product>": { ... } } } },
//       "devices": { "<udid>": { what the client posted of the device } } }
// /user/login takes a client login and its password and hands out a token that the other calls
// carry; /user/information answers the user's names and rights; /device/heartbeat registers the
// device (its key, firmware and the profile it has now); /device/firmware offers the update that
// the user's device key holds as "firmware" (path, filename, firmware_update_id, version), if any;
// /device/userprofile hands out the user's profile of the device key, up to date once the client
// has reported it synchronized (/device/profilesync, 1); /fd/userprofile and /dorvetro/profile
// keep the File Downloader's settings and the modules' profiles; /dorvetro/license answers that no
// licence is available (-1), whatever is asked.
//     mono SCPServer.exe <port> <data file>        (listens on http://127.0.0.1:<port>/api/client/)
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SCPServer
{
    static class Program
    {
        const string ApiPath = "/api/client";
        const int NoLicense = -1;

        static readonly Dictionary<string, string> tokens = new Dictionary<string, string>();

        static void Main(string[] args)
        {
            string dataFile = args[1];
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + ApiPath + "/");
            listener.Start();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                NameValueCollection form;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    form = HttpUtility.ParseQueryString(reader.ReadToEnd());
                }
                JObject data = JObject.Parse(File.ReadAllText(dataFile));
                JObject answer = Answer(context.Request.Url.AbsolutePath.Substring(ApiPath.Length), form, data);
                if (answer == null)
                {
                    context.Response.StatusCode = 404;
                }
                else
                {
                    File.WriteAllText(dataFile + ".new", data.ToString());
                    File.Replace(dataFile + ".new", dataFile, null);
                    byte[] body = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
                    context.Response.ContentType = "application/json";
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                context.Response.Close();
            }
        }

        static JObject Ok(JToken data)
        {
            return new JObject { { "success", true }, { "data", data } };
        }

        static JObject Refuse(string message)
        {
            return new JObject { { "success", false }, { "message", message } };
        }

        /// <summary>The entry of a name in an object of the data, made when it is missing.</summary>
        static JObject Entry(JObject parent, string name)
        {
            if (!(parent[name] is JObject))
            {
                parent[name] = new JObject();
            }
            return (JObject)parent[name];
        }

        /// <summary>The answer to a call, null for a path the API does not have.</summary>
        static JObject Answer(string path, NameValueCollection form, JObject data)
        {
            if (path == "/user/login")
            {
                if (form["login"] == null || (string)data["logins"]?[form["login"]] != form["password"])
                {
                    return Refuse("Wrong login or password");
                }
                string token = Guid.NewGuid().ToString("N");
                tokens[token] = form["username"];
                return Ok(new JObject { { "token", token }, { "api_version", "7.1" } });
            }

            string username;
            if (form["token"] == null || !tokens.TryGetValue(form["token"], out username) || username != form["username"])
            {
                return Refuse("Not logged in");
            }
            JObject user = data["users"]?[username] as JObject;
            if (path == "/user/information")
            {
                return Ok(user == null ? null : new JObject(user.Properties().Where(p => p.Value.Type == JTokenType.String)) { { "username", username } });
            }
            if (user == null)
            {
                return Refuse("No such user: " + username);
            }

            JObject device = form["udid"] != null ? Entry(Entry(data, "devices"), form["udid"]) : null;
            switch (path)
            {
                case "/device/heartbeat":
                    device["username"] = username;
                    device["devicekey"] = form["devicekey"];
                    device["firmware_literal"] = form["firmware_literal"];
                    device["profile_data"] = form["profile_data"] != null ? JObject.Parse(form["profile_data"]) : null;
                    return Ok(null);
                case "/device/firmware":
                    JObject firmware = user["devices"]?[form["devicekey"]]?["firmware"] as JObject;
                    return firmware != null ? Ok(firmware) : Refuse("No firmware update available");
                case "/device/userprofile":
                    JObject profile = user["devices"]?[form["devicekey"]] as JObject;
                    if (profile == null)
                    {
                        return Refuse("No profile for " + form["devicekey"]);
                    }
                    string offered = profile.ToString(Formatting.None);
                    device["offered_profile"] = offered;
                    JObject answer = Ok(new JObject
                    {
                        { "profile", profile["profile"] ?? new JObject() },
                        { "meta_info", new JObject { { "authorlist", profile["authorlist"] }, { "worktypelist", profile["worktypelist"] }, { "networklist", profile["networklist"] } } }
                    });
                    answer["uptodate"] = (string)device["synced_profile"] == offered;
                    return answer;
                case "/device/profilesync":
                    device["sync_status"] = form["sync_status"];
                    if (form["sync_status"] == "1")
                    {
                        device["synced_profile"] = device["offered_profile"];
                    }
                    return Ok(null);
                case "/fd/userprofile":
                    if (form["profile_data"] != null)
                    {
                        user["fd_profile"] = JObject.Parse(form["profile_data"]);
                        return Ok(null);
                    }
                    return Ok(user["fd_profile"] ?? new JObject());
                case "/dorvetro/profile":
                    JObject products = Entry(user, "dorvetro");
                    if (form["profile_data"] != null)
                    {
                        products[form["product"]] = JObject.Parse(form["profile_data"]);
                        return Ok(null);
                    }
                    return products[form["product"]] != null ? Ok(products[form["product"]]) : Refuse("No profile for " + form["product"]);
                case "/dorvetro/license":
                    return Ok(new JObject { { "status", NoLicense } });
            }
            return null;
        }
    }
}
