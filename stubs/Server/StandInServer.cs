// Stand-in for the services the call recorder talks to, which cannot be had here: the
// transcription service, the SpRecord upload service and the vendor's update files. It listens on
// loopback only and works on what it is sent, keeping everything in a data folder:
//
//   POST   /transcription/files            (Basic auth: the API key) multipart upload of a record;
//                                          answers {"id","status","progress"}
//   GET    /transcription/files/{id}       the order's progress, done a few seconds after the upload,
//                                          when it writes the transcript text file
//   GET    /transcription/files/{id}/transcript   the transcript, as an attachment
//   DELETE /transcription/files/{id}       cancels the order and deletes its files
//   POST   /sprecord/records               multipart upload (partner, user, ..., note, file); stores
//                                          the file and fields, answers {"success","data":{"id",...}}
//   PUT    /sprecord/records/{id}          urlencoded partner, user, note: updates the note
//   GET    /update/{file}                  a file of the data folder's update folder
//
// Usage: StandInServer.exe PORT DATA-FOLDER
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;

namespace Stubs.Server
{
    public sealed class StandInServer : IDisposable
    {
        /// <summary>How long a transcription takes.</summary>
        public static readonly TimeSpan TranscriptionTime = TimeSpan.FromSeconds(4);

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _data;
        private readonly Thread _thread;
        private readonly JavaScriptSerializer _json = new JavaScriptSerializer();

        public StandInServer(int port, string dataFolder)
        {
            _data = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(Path.Combine(_data, "update"));
            BaseAddress = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(BaseAddress);
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true, Name = "Stand-in server" };
            _thread.Start();
        }

        public string BaseAddress { get; }

        public static int Main(string[] args)
        {
            if (args.Length != 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("Usage: StandInServer.exe PORT DATA-FOLDER");
                return 2;
            }
            using (var server = new StandInServer(port, args[1]))
            {
                Console.WriteLine("Listening on " + server.BaseAddress + ", data in " + Path.GetFullPath(args[1]));
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                string[] path = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
                Console.WriteLine(request.HttpMethod + " " + request.Url.AbsolutePath);
                if (path[0] == "transcription" && path.Length >= 2 && path[1] == "files")
                    Transcription(request, response, path);
                else if (path[0] == "sprecord" && path.Length >= 2 && path[1] == "records")
                    SpRecord(request, response, path);
                else if (path[0] == "update" && path.Length == 2 && request.HttpMethod == "GET")
                    ServeFile(response, Path.Combine(_data, "update", Path.GetFileName(path[1])), false);
                else
                    Json(response, 404, new { error = "no such route" });
            }
            catch (Exception ex)
            {
                Json(response, 500, new { error = ex.Message });
            }
            finally
            {
                response.Close();
            }
        }

        #region Transcription

        private void Transcription(HttpListenerRequest request, HttpListenerResponse response, string[] path)
        {
            string key = BasicUser(request);
            if (string.IsNullOrEmpty(key))
            {
                Json(response, 401, new { error = "API key needed" });
                return;
            }
            string orders = Path.Combine(_data, "transcription", Safe(key));
            if (path.Length == 2 && request.HttpMethod == "POST")
            {
                var form = Multipart.Read(request);
                if (!form.Files.TryGetValue("file", out var upload))
                {
                    Json(response, 400, new { error = "no file" });
                    return;
                }
                string id = Guid.NewGuid().ToString("N");
                string folder = Path.Combine(orders, id);
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(Path.Combine(folder, Safe(upload.Key)), upload.Value);
                File.WriteAllText(Path.Combine(folder, "order.txt"), DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
                Json(response, 200, Status(id, folder));
                return;
            }
            string order = path.Length >= 3 ? Path.Combine(orders, Safe(path[2])) : null;
            if (order == null || !Directory.Exists(order))
            {
                Json(response, 404, new { error = "no such order" });
                return;
            }
            if (path.Length == 3 && request.HttpMethod == "GET")
                Json(response, 200, Status(path[2], order));
            else if (path.Length == 3 && request.HttpMethod == "DELETE")
            {
                Directory.Delete(order, true);
                Json(response, 200, new { id = path[2], status = "deleted", progress = 0 });
            }
            else if (path.Length == 4 && path[3] == "transcript" && request.HttpMethod == "GET")
            {
                Status(path[2], order);
                ServeFile(response, Path.Combine(order, "transcript.txt"), true, path[2] + ".txt");
            }
            else
                Json(response, 404, new { error = "no such route" });
        }

        /// <summary>
        /// The order's progress by the time since it was made; once done, its transcript file is
        /// written: the record's name, size and the time it was ordered.
        /// </summary>
        private static object Status(string id, string folder)
        {
            var ordered = DateTime.Parse(File.ReadAllText(Path.Combine(folder, "order.txt")), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            int progress = (int)Math.Min(100, (DateTime.UtcNow - ordered).TotalMilliseconds * 100 / TranscriptionTime.TotalMilliseconds);
            string transcript = Path.Combine(folder, "transcript.txt");
            if (progress >= 100 && !File.Exists(transcript))
            {
                var record = new DirectoryInfo(folder).GetFiles().First(f => f.Name != "order.txt");
                File.WriteAllText(transcript, "Transcript of " + record.Name + Environment.NewLine +
                    "Ordered " + ordered.ToString("u", CultureInfo.InvariantCulture) + ", " + record.Length + " bytes of audio." + Environment.NewLine);
            }
            return new { id, status = progress >= 100 ? "complete" : "in progress", progress };
        }

        #endregion

        #region SpRecord

        private void SpRecord(HttpListenerRequest request, HttpListenerResponse response, string[] path)
        {
            string records = Path.Combine(_data, "sprecord");
            if (path.Length == 2 && request.HttpMethod == "POST")
            {
                var form = Multipart.Read(request);
                if (!form.Fields.TryGetValue("user", out var user) || string.IsNullOrEmpty(user))
                {
                    Json(response, 401, new { success = false, data = new { id = "", name = "auth", message = "No user token", status = 401 } });
                    return;
                }
                if (!form.Files.TryGetValue("file", out var upload))
                {
                    SpAnswer(response, false, "", "No file", 400);
                    return;
                }
                string id = (Directory.Exists(records) ? Directory.GetDirectories(records).Length + 1 : 1).ToString(CultureInfo.InvariantCulture);
                string folder = Path.Combine(records, id);
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(Path.Combine(folder, Safe(upload.Key)), upload.Value);
                File.WriteAllText(Path.Combine(folder, "fields.json"), _json.Serialize(form.Fields));
                SpAnswer(response, true, id, "Stored " + upload.Key, 200);
                return;
            }
            if (path.Length == 3 && request.HttpMethod == "PUT")
            {
                string folder = Path.Combine(records, Safe(path[2]));
                string body;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                var form = HttpUtility.ParseQueryString(body);
                if (!Directory.Exists(folder))
                {
                    SpAnswer(response, false, path[2], "No such record", 404);
                    return;
                }
                var fields = _json.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(folder, "fields.json")));
                fields["note"] = form["note"] ?? string.Empty;
                File.WriteAllText(Path.Combine(folder, "fields.json"), _json.Serialize(fields));
                SpAnswer(response, true, path[2], "Note updated", 200);
                return;
            }
            Json(response, 404, new { success = false, data = new { id = "", name = "route", message = "No such route", status = 404 } });
        }

        private void SpAnswer(HttpListenerResponse response, bool success, string id, string message, int status)
        {
            Json(response, 200, new { success, data = new { id, name = "record", message, status } });
        }

        #endregion

        private static string BasicUser(HttpListenerRequest request)
        {
            string header = request.Headers["Authorization"];
            if (header == null || !header.StartsWith("Basic ", StringComparison.Ordinal)) return null;
            string pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6)));
            int colon = pair.IndexOf(':');
            return colon < 0 ? pair : pair.Substring(0, colon);
        }

        private static string Safe(string name) => string.Concat(Path.GetFileName(name ?? string.Empty).Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));

        private void Json(HttpListenerResponse response, int status, object value)
        {
            var bytes = Encoding.UTF8.GetBytes(_json.Serialize(value));
            response.StatusCode = status;
            response.ContentType = "application/json; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        private void ServeFile(HttpListenerResponse response, string file, bool attachment, string name = null)
        {
            if (!File.Exists(file))
            {
                Json(response, 404, new { error = "no such file" });
                return;
            }
            var bytes = File.ReadAllBytes(file);
            response.ContentType = "text/plain; charset=utf-8";
            if (attachment)
                response.AddHeader("Content-Disposition", "attachment; filename=\"" + (name ?? Path.GetFileName(file)) + "\"");
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            _listener.Stop();
            _listener.Close();
        }
    }

    /// <summary>A multipart/form-data body: its text fields and its files (name and bytes).</summary>
    internal sealed class Multipart
    {
        public Dictionary<string, string> Fields { get; } = new Dictionary<string, string>();
        public Dictionary<string, KeyValuePair<string, byte[]>> Files { get; } = new Dictionary<string, KeyValuePair<string, byte[]>>();

        public static Multipart Read(HttpListenerRequest request)
        {
            var result = new Multipart();
            string type = request.ContentType ?? string.Empty;
            int at = type.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (at < 0) return result;
            byte[] boundary = Encoding.ASCII.GetBytes("--" + type.Substring(at + 9).Trim('"'));
            byte[] body;
            using (var memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }
            int start = IndexOf(body, boundary, 0);
            while (start >= 0)
            {
                int partStart = start + boundary.Length;
                if (partStart + 2 <= body.Length && body[partStart] == '-' && body[partStart + 1] == '-') break;
                partStart += 2;
                int next = IndexOf(body, boundary, partStart);
                if (next < 0) break;
                int headerEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), partStart);
                if (headerEnd < 0 || headerEnd > next) break;
                string headers = Encoding.UTF8.GetString(body, partStart, headerEnd - partStart);
                int contentStart = headerEnd + 4, contentEnd = next - 2;
                var content = new byte[Math.Max(0, contentEnd - contentStart)];
                Array.Copy(body, contentStart, content, 0, content.Length);
                string name = Parameter(headers, "name"), file = Parameter(headers, "filename");
                if (name != null)
                {
                    if (file != null) result.Files[name] = new KeyValuePair<string, byte[]>(file, content);
                    else result.Fields[name] = Encoding.UTF8.GetString(content);
                }
                start = next;
            }
            return result;
        }

        private static string Parameter(string headers, string name)
        {
            string marker = " " + name + "=\"";
            int at = headers.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
            if (at < 0) at = headers.IndexOf(";" + name + "=\"", StringComparison.OrdinalIgnoreCase);
            if (at < 0) return null;
            at += marker.Length;
            int end = headers.IndexOf('"', at);
            return end < 0 ? null : headers.Substring(at, end - at);
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = Math.Max(0, from); i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }
    }
}
