/*
 * Serializes the call, meeting and conversation types with the shared Converter settings. Also
 * extracts balanced blocks between delimiters from raw text, and reads a log stream into one line
 * with control characters escaped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SkypeRecorder.Core.SkypeAPI.SerializeTypes
{
      public static class Serialize
      {
            public static string ToJson(this JsonCall self) => Newtonsoft.Json.JsonConvert.SerializeObject(self, Converter.Settings);
            public static string ToJson(this JsonMeeting self) => Newtonsoft.Json.JsonConvert.SerializeObject(self, Converter.Settings);
            public static string ToJson(this JsonConversation self) => Newtonsoft.Json.JsonConvert.SerializeObject(self, Converter.Settings);
            
            public static List<string> ExtractJsonListFromStr(string rawStr)
            {
                return ExtractFormattedListFromStr(rawStr, "{", "}");
            }

            /// <summary>
            /// Scans from the first start marker and counts start and end markers; both counters
            /// begin at -1, so the block closes when the counts meet. Markers are compared one
            /// character at a time, so only single-character markers can match. Example:
            /// "x{a{b}}y{c}" yields "{a{b}}", and the recursion on "y{c}" then yields "{c}".
            /// </summary>
            public static List<string> ExtractFormattedListFromStr(string rawStr, string startMarker, string endMarker)
            {
                  var list = new List<string>();

                  int start = rawStr.IndexOf(startMarker, StringComparison.Ordinal);
                  int end = -1;
                  if (start > -1)
                  {
                        int startCount = -1;
                        int endCount = -1;
                        for (int i = start; i < rawStr.Length; i++)
                        {
                              if (rawStr[i].ToString() == startMarker)
                                    startCount++;

                              if (rawStr[i].ToString() == endMarker)
                                    endCount++;

                              if (startCount == endCount && startCount > -1 && endCount > -1)
                              {
                                    list.Add(rawStr.Substring(start, i - start + 1));
                                    end = i;
                                    break;
                              }
                        }
                  }

                  // If no block closes, end stays -1 and the remaining text is not scanned. Each
                  // block found costs one level of recursion.
                  if (end > 0 && end + 1 < rawStr.Length)
                  {
                        var endList = ExtractFormattedListFromStr(rawStr.Substring(end + 1),  startMarker, endMarker);
                        if (endList.Count > 0)
                              list.AddRange(endList);
                  }


                  return list;
            }


            /// <summary>
            /// Reads the whole stream with the given encoding; empty or whitespace-only content
            /// returns an empty string. Each control character becomes a backslash and its decimal
            /// code, so a newline becomes \10 and a tab \9, which keeps the message on one line.
            /// </summary>
            public static string GetLogMessageForEncoding(Stream inputStream, System.Text.Encoding encoding)
            {
                  string str = new StreamReader(inputStream, encoding).ReadToEnd();
                  
                  if (!string.IsNullOrEmpty(str) && str.Trim().Length > 0)
                  {
                        var sb = new StringBuilder();

                        foreach (var ch in str)
                        {
                              if (!char.IsControl(ch))
                              {
                                    sb.Append(ch);
                              }
                              else
                              {
                                    sb.Append("\\" + (int) ch);
                              }
                        }
                        return sb.ToString();
                  }

                  return string.Empty;
            }

      }

}
