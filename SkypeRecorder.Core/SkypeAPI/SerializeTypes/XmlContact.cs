/*
 * Models one call participant taken from a partlist XML part element, and derives its display name
 * and id from the identity and live_identity attributes and the name and displayName child
 * elements. GetContactListFromXml builds these contacts and, when it finds any, raises the static
 * NewContactListReceived event asynchronously. ExtractRawPartListFromString first cuts partlist
 * fragments out of a log message with its own marker-based helper. It then passes each fragment
 * that contains a part element through GetContactListFromXml and pairs the raw text with its
 * contacts.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml.Linq;
using SkypeRecorder.Core.Data;
using SkypeRecorder.Core.SkypeAPI.SerializeTypes;

namespace SkypeRecorder.Core.SkypeAPI.SerializeTypes
{
      public class XmlContact
      {
            /// <summary>
            /// Instances are only created by GetContactListFromXml, which fills in the properties.
            /// </summary>
            private XmlContact()
            {
            }

            public string XmlIdentity { get; set; }
            public string XmlLive_identity { get; set; }
            public string XmlName { get; set; }
            public string XmlDisplayName { get; set; }
            /// <summary>
            /// The attribute assigns nothing by itself; the "default" value comes from the explicit
            /// assignment in GetContactListFromXml.
            /// </summary>
            [DefaultSettingValue("default")]
            public string XmlType { get; set; }
            public string Source { get; set; }
            /// <summary>
            /// The source part element, kept as a reference into the parsed document.
            /// </summary>
            public XElement RawXml { get; private set; }
            /// <summary>
            /// Prefers displayName, then name. A named contact gets its extracted id appended in
            /// parentheses when identity, or failing that live_identity, contains "+". Example:
            /// displayName "Office" with an identity containing "+" gives "Office (" plus
            /// ExtractContactId(identity) plus ")". With no name at all, the extracted
            /// live_identity is returned, or else the extracted identity.
            /// </summary>
            public string GetDisplayName()
            {
                  var displayName = string.Empty;
                  if (!string.IsNullOrEmpty(XmlDisplayName))
                  {
                        displayName = XmlDisplayName;
                  }
                  else
                  {
                        if (!string.IsNullOrEmpty(XmlName))
                        {
                              displayName = XmlName;
                        }
                  }

                  if (!string.IsNullOrEmpty(displayName))
                  {
                        if (!string.IsNullOrEmpty(XmlIdentity) && XmlIdentity.Contains("+"))
                        {
                              displayName += " (" + HistoryDataSet.ExtractContactId(XmlIdentity) + ")";
                        }
                        else if (!string.IsNullOrEmpty(XmlLive_identity) && XmlLive_identity.Contains("+"))
                        {
                              displayName += " (" + HistoryDataSet.ExtractContactId(XmlLive_identity) + ")";
                        }
                        return displayName;
                  }
                  else
                  {
                        if (!string.IsNullOrEmpty(XmlLive_identity))
                        {
                              return HistoryDataSet.ExtractContactId(XmlLive_identity);
                        }

                        return HistoryDataSet.ExtractContactId(XmlIdentity);
                  }
            }

            /// <summary>
            /// live_identity takes precedence over identity, matching the fallback order of
            /// GetDisplayName; AggregatedCall uses this value as its dictionary key.
            /// </summary>
            public string GetId()
            {
                  if (!string.IsNullOrEmpty(XmlLive_identity))
                  {
                        return HistoryDataSet.ExtractContactId(XmlLive_identity);

                  }
                  else
                  {
                        return HistoryDataSet.ExtractContactId(XmlIdentity);
                  }
            }


            public class ContactListEventArgs : EventArgs
            {
                  public readonly List<XmlContact> ContactList;
                  public ContactListEventArgs(List<XmlContact> contactList)
                  {
                        ContactList = contactList;
                  }
            }



            /// <summary>
            /// Descendants finds part elements at any depth. Attributes and child elements are
            /// matched by name without a namespace, and only the first match of each is used.
            /// </summary>
            public static List<XmlContact> GetContactListFromXml(XDocument xmlDoc, string source)
            {
                  var list = new List<XmlContact>();

                  var contacts = xmlDoc.Descendants("part").Select(c => c);
                  foreach (var contact in contacts)
                  {
                        var identityAttr = contact.Attributes().FirstOrDefault(a => a.Name == "identity");
                        var liveIdentityAttr = contact.Attributes().FirstOrDefault(a => a.Name == "live_identity");
                        // A part with neither identity attribute is skipped, so every returned
                        // contact has at least one source for its id.
                        if (identityAttr != null || liveIdentityAttr != null)
                        {
                              var nameElement = contact.Elements().FirstOrDefault(a => a.Name == "name");
                              var displayNameElement = contact.Elements().FirstOrDefault(a => a.Name == "displayName");
                              var typeElement = contact.Elements().FirstOrDefault(a => a.Name == "type");

                              var obj = new XmlContact();
                              obj.XmlType = "default";
                              obj.Source = source;
                              obj.RawXml = contact;

                              if (identityAttr != null)
                                    obj.XmlIdentity = identityAttr.Value;
                              if (nameElement != null)
                                    obj.XmlName = nameElement.Value;
                              if (liveIdentityAttr != null)
                                    obj.XmlLive_identity = liveIdentityAttr.Value;
                              // An element's Value joins all of its descendant text, so nested
                              // markup inside displayName is flattened into one string.
                              if (displayNameElement != null)
                                    obj.XmlDisplayName = displayNameElement.Value;
                              if (typeElement != null)
                                    obj.XmlType = typeElement.Value;
                              list.Add(obj);
                        }
                  }

                  // The event is raised only for a non-empty list, and its args hold the same list
                  // object that is returned to the caller.
                  if(list.Count > 0)
                        OnNewContactListReceived(new ContactListEventArgs(list));

                  return list;
            }

            public static event EventHandler<ContactListEventArgs> NewContactListReceived;
            private static void OnNewContactListReceived(ContactListEventArgs e)
            {
                  EventHandler<ContactListEventArgs> handler = NewContactListReceived;
                  // BeginInvoke runs the subscribers on a thread-pool thread with a null sender,
                  // so they may run while the caller is already using the list.
                  if (handler != null) handler.BeginInvoke(null, e, null, null);
            }

            private const string StartPartListMarker = "<partlist";
            private const string EndPartListMarker = "</partlist>";
            private const string ToAddMarker = "<part ";

            /// <summary>
            /// Splits the message on "&lt;partlist", puts the marker and a space back in front of
            /// each trimmed piece, and cuts each piece at its first closing tag. Only fragments
            /// that contain "&lt;part " are parsed, and parse failures are dropped silently. Each
            /// result pairs the fragment text with its contacts.
            /// </summary>
            public static List<KeyValuePair<string, List<XmlContact>>> ExtractRawPartListFromString(string message, string source)
            {
                  var list = new List<KeyValuePair<string, List<XmlContact>>>();

                  if (message.Contains(StartPartListMarker) && message.Contains(EndPartListMarker))
                  {
                        var unformattedRawXmlPartList = message.Split(new[] { StartPartListMarker }, StringSplitOptions.None);
                        foreach (var unformattedRawXmlPart in unformattedRawXmlPartList)
                        {
                              // Example: the piece ' version="1">...</partlist>' becomes
                              // '<partlist version="1">...</partlist>'. A piece that began as
                              // "<partlist>" becomes "<partlist >", which still parses.
                              var formattedRawXmlList =
                                    ExtractFormattedListFromStr(StartPartListMarker + " " + unformattedRawXmlPart.Trim(),
                                          StartPartListMarker, EndPartListMarker);
                              foreach (var formattedRawXml in formattedRawXmlList)
                              {
                                    if (formattedRawXml.Contains(ToAddMarker))
                                    {
                                          try
                                          {
                                                XDocument xmlDoc = XDocument.Parse(formattedRawXml);
                                                list.Add(new KeyValuePair<string, List<XmlContact>>(formattedRawXml, GetContactListFromXml(xmlDoc, source)));
                                          }
                                          catch {}
                                    }
                              }
                        }
                  }

                  return list;
            }

            /// <summary>
            /// Counts no nesting, unlike the balanced scan in Serialize. It splits on the start
            /// marker, puts the marker back on each piece and keeps the text up to the first end
            /// marker, dropping pieces that have none. When the input begins with the marker, the
            /// first split piece is empty and is dropped.
            /// </summary>
            private static List<string> ExtractFormattedListFromStr(string rawStr, string startMarker, string endMarker)
            {
                  var list = new List<string>();

                  if (!rawStr.Contains(startMarker) || !rawStr.Contains(endMarker))
                        return list;

                  var formattedList = rawStr.Split(new[] { startMarker }, StringSplitOptions.None);
                  foreach (string formattedPart in formattedList)
                  {
                        var str = startMarker + formattedPart;
                        var end = str.IndexOf(endMarker, StringComparison.Ordinal);
                        if (end > -1)
                              list.Add(str.Substring(0, end + endMarker.Length));
                  }
                  return list;
            }
      }

}
