// Stand-in for a supported call app (Skype for Desktop), which this machine lacks. Run under Mono
// it has the app's process name, "Skype". On commands from its standard input it writes the
// records that the app writes into its call log: LevelDB log records of IndexedDB values in V8's
// serialization, under %APPDATA%/Microsoft/Skype for Desktop/IndexedDB (the folder JsonSettings
// names for the app; --log-folder DIR names another).
//
//   call ID in|out ME=Name ID=Name [ID=Name ...]   a call starts: the call log entry, and the call
//                                                  event whose partlist names the others
//   end ID                                         the call ends
//   messages                                       shows the chat messages the app was sent
//   quit                                           (or end of input) ends the app
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Stubs.CallApp
{
    internal static class Program
    {
        private sealed class Call
        {
            public string Id;
            public string Direction;
            public KeyValuePair<string, string> Me;
            public List<KeyValuePair<string, string>> Others;
            public DateTime Start;
        }

        private static readonly Dictionary<string, Call> Calls = new Dictionary<string, Call>();
        private static long _sequence = 1;
        private static string _logFile;

        private static int Main(string[] args)
        {
            string folder = args.Length == 2 && args[0] == "--log-folder"
                ? args[1]
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Skype for Desktop", "IndexedDB", "file__0.indexeddb.leveldb");
            Directory.CreateDirectory(folder);
            _logFile = Path.Combine(folder, "000003.log");
            Console.WriteLine("Skype stand-in, call log " + _logFile);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                switch (words[0])
                {
                    case "call" when words.Length >= 5:
                        var call = new Call
                        {
                            Id = words[1], Direction = words[2] == "out" ? "outgoing" : "incoming", Me = Person(words[3]),
                            Others = words.Skip(4).Select(Person).ToList(), Start = DateTime.UtcNow
                        };
                        Calls[call.Id] = call;
                        Write(CallLogEntry(call, null), CallEvent(call, "started"));
                        Console.WriteLine("call " + call.Id + " started");
                        break;
                    case "end" when words.Length == 2 && Calls.ContainsKey(words[1]):
                        var ended = Calls[words[1]];
                        Calls.Remove(ended.Id);
                        Write(CallLogEntry(ended, DateTime.UtcNow), CallEvent(ended, "ended"));
                        Console.WriteLine("call " + ended.Id + " ended");
                        break;
                    case "messages":
                        string file = Environment.GetEnvironmentVariable("STUB_SKYPE_MESSAGES") ?? Path.Combine(Path.GetTempPath(), "skype-stand-in-messages.txt");
                        Console.Write(File.Exists(file) ? File.ReadAllText(file) : string.Empty);
                        break;
                    case "quit":
                        return 0;
                    default:
                        Console.WriteLine("unknown command: " + line);
                        break;
                }
            }
            return 0;
        }

        private static KeyValuePair<string, string> Person(string word)
        {
            int eq = word.IndexOf('=');
            return eq < 0 ? new KeyValuePair<string, string>(word, word) : new KeyValuePair<string, string>(word.Substring(0, eq), word.Substring(eq + 1).Replace('_', ' '));
        }

        private static string Json(string text) => "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";

        private static string Time(DateTime time) => time.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);

        /// <summary>The call-log entry, as the app keeps it while the call runs and after it ended.</summary>
        private static byte[] CallLogEntry(Call call, DateTime? end)
        {
            var everybody = new[] { call.Me }.Concat(call.Others).ToList();
            var caller = call.Direction == "outgoing" ? call.Me : call.Others[0];
            string json = "{" +
                "\"callId\":" + Json(call.Id) +
                ",\"startTime\":" + Json(Time(call.Start)) +
                ",\"connectTime\":" + Json(Time(call.Start)) +
                ",\"endTime\":" + Json(end.HasValue ? Time(end.Value) : string.Empty) +
                ",\"callDirection\":" + Json(call.Direction) +
                ",\"callType\":\"twoParty\",\"callState\":" + Json(end.HasValue ? "ended" : "accepted") +
                ",\"userParticipantId\":" + Json(call.Me.Key) +
                ",\"originator\":" + Json(caller.Key) +
                ",\"participants\":[" + string.Join(",", everybody.Select(p => Json(p.Key))) + "]" +
                ",\"participantList\":[" + string.Join(",", everybody.Select(p => "{\"id\":" + Json(p.Key) + ",\"type\":\"default\",\"displayName\":" + Json(p.Value) + "}")) + "]" +
                ",\"threadId\":" + Json("19:" + call.Id + "@thread.skype") +
                ",\"messageId\":" + Json(_sequence.ToString(CultureInfo.InvariantCulture)) + "}";
            return V8Object(("call-log", json));
        }

        /// <summary>The chat's call event message, whose partlist names the other participants.</summary>
        private static byte[] CallEvent(Call call, string type)
        {
            var xml = new StringBuilder("<partlist type=\"" + type + "\" alt=\"\">");
            foreach (var person in call.Others)
                xml.Append("<part identity=\"" + person.Key + "\"><name>" + person.Value + "</name></part>");
            xml.Append("</partlist>");
            return V8Object(("messagetype", "Event/Call"), ("content", xml.ToString()));
        }

        /// <summary>An IndexedDB value: V8's version header and an object of one-byte strings.</summary>
        private static byte[] V8Object(params (string Key, string Value)[] properties)
        {
            var bytes = new List<byte> { 0xFF, 0x0F, (byte)'o' };
            foreach (var (key, value) in properties)
            {
                V8String(bytes, key);
                V8String(bytes, value);
            }
            bytes.Add((byte)'{');
            Varint(bytes, properties.Length);
            return bytes.ToArray();
        }

        private static void V8String(List<byte> bytes, string text)
        {
            // V8 writes a string with characters outside Latin-1 as a two-byte string (tag 'c');
            // this stub always writes a one-byte string, and the Latin-1 encoder turns such
            // characters into '?'.
            var latin1 = Encoding.GetEncoding("ISO-8859-1").GetBytes(text);
            bytes.Add((byte)'"');
            Varint(bytes, latin1.Length);
            bytes.AddRange(latin1);
        }

        private static void Varint(List<byte> bytes, long value)
        {
            while (value >= 0x80)
            {
                bytes.Add((byte)(value | 0x80));
                value >>= 7;
            }
            bytes.Add((byte)value);
        }

        /// <summary>Appends one write batch of the values as a full LevelDB log record.</summary>
        private static void Write(params byte[][] values)
        {
            var batch = new List<byte>();
            batch.AddRange(BitConverter.GetBytes(_sequence));
            batch.AddRange(BitConverter.GetBytes(values.Length));
            foreach (var value in values)
            {
                var key = Encoding.ASCII.GetBytes("\0\u0001\u0001\u0001" + _sequence++);
                batch.Add(1);
                Varint(batch, key.Length);
                batch.AddRange(key);
                Varint(batch, value.Length);
                batch.AddRange(value);
            }
            using (var log = new FileStream(_logFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
            {
                const int block = 32768;
                long left = block - log.Length % block;
                // LevelDB splits a record that does not fit the rest of a block into FIRST, MIDDLE
                // and LAST fragments, and pads only when fewer than 7 bytes remain. This stub
                // instead pads to the next block and always writes the whole batch as one FULL
                // record (type 1), so a batch over 32761 bytes cannot be read back as LevelDB
                // expects.
                if (left < 7 + batch.Count)
                    log.Write(new byte[left], 0, (int)left);
                var header = new List<byte>();
                header.AddRange(BitConverter.GetBytes(MaskedCrc(batch)));
                header.AddRange(BitConverter.GetBytes((ushort)batch.Count));
                header.Add(1);
                log.Write(header.ToArray(), 0, header.Count);
                log.Write(batch.ToArray(), 0, batch.Count);
            }
        }

        /// <summary>LevelDB's masked CRC-32C of the record type and data.</summary>
        private static uint MaskedCrc(List<byte> data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in new byte[] { 1 }.Concat(data))
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0x82F63B78 : crc >> 1;
            }
            crc = ~crc;
            return ((crc >> 15) | (crc << 17)) + 0xa282ead8;
        }
    }
}
