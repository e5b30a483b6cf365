/*
 * Gathers what a log yields about one call: raw XML participant lists seen at call start and end,
 * JSON conversation and JSON call records, and the first and last log times and iterator
 * positions. GetParticipantList reads only the newest entry of one source, chosen in this order:
 * the last JSON call once the call has ended, else the last ended XML list, else the last started
 * one, else the last JSON conversation's group-call initiator. GetParticipants flattens that
 * dictionary into a comma-separated string, and the static ParseParticipantsXmlFromLog cuts
 * partlist fragments out of a log message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Configuration;
using System.Xml.Linq;
using SkypeRecorder.Core.Data;

namespace SkypeRecorder.Core.SkypeAPI.SerializeTypes
{
    public class AggregatedCall
    {
        /// <summary>
        /// Closing tag searched for after a template match; its length is added so the cut fragment
        /// includes the tag itself.
        /// </summary>
        private const string EndPartListMarker = "</partlist>";

        public AggregatedCall(string callId, string source)
        {
            CallId = callId;
            Source = source;
        }

        public long Id { get; set; }
        public string CallId { get; private set; }
        public string Source { get; private set; }
        public DateTime FirstTimeFromLog { get; set; }
        public DateTime LastTimeFromLog { get; set; }
        public long FirstIterator { get; set; }
        public long LastIterator { get; set; }

        /// <summary>
        /// These lists are filled from outside in log order; GetParticipantList only ever reads
        /// their last element.
        /// </summary>
        public readonly List<string> RawXmlStartedPartList = new List<string>();
        public readonly List<string> RawXmlEndedPartList = new List<string>();
        public readonly List<JsonConversation> JsonConversationList = new List<JsonConversation>();
        public readonly List<JsonCall> JsonCallList = new List<JsonCall>();

        /// <summary>
        /// A call counts as ended as soon as either an ended XML list or any JSON call record has
        /// been stored.
        /// </summary>
        public bool IsCallEnded
        {
            get
            {
                return RawXmlEndedPartList.Count > 0 || JsonCallList.Count > 0;
            }
        }

        public static readonly List<KeyValuePair<DateTime, string>> EmptyXmlPartList = new List<KeyValuePair<DateTime,string>>();
        public static readonly List<KeyValuePair<DateTime, JsonConversation>> EmptyJsonConversationList = new List<KeyValuePair<DateTime,JsonConversation>>();
        public static readonly List<KeyValuePair<DateTime, JsonCall>> EmptyJsonCallList = new List<KeyValuePair<DateTime, JsonCall>>();

        /// <summary>
        /// Returns a map from participant id to display name that leaves out the recording account.
        /// Dictionary.Add is used throughout, so an id that arrives twice from one source throws
        /// ArgumentException.
        /// </summary>
        public Dictionary<string, string> GetParticipantList(string myName)
        {
            var resultDictionary = new Dictionary<string, string>();
            myName = HistoryDataSet.ExtractContactId(myName);
            // IsCallEnded is already true whenever JsonCallList is non-empty, so the list count
            // alone decides this branch.
            if (IsCallEnded && JsonCallList.Count > 0)
            {
                var jsonCall = JsonCallList[JsonCallList.Count - 1];
                if (jsonCall.ParticipantList != null)
                {
                    foreach (JsonParticipant participant in jsonCall.ParticipantList)
                    {
                        // Participants without a display name are skipped here, whereas the
                        // originator and target fallback below shows them by id.
                        if (!string.IsNullOrEmpty(participant.DisplayName) && !participant.IsMyAccount)
                        {
                            string displayName = participant.DisplayName;
                            // A phone-style id gets its number appended when the name lacks one:
                            // the name "Office" with an id containing "+" becomes "Office (" plus
                            // ExtractContactId(id) plus ")".
                            if(!displayName.Contains("+") && participant.Id.Contains("+"))
                            {
                                displayName = displayName + " (" + HistoryDataSet.ExtractContactId(participant.Id) + ")";
                            }
                            resultDictionary.Add(participant.Id, displayName);
                        }

                    }
                }
                else
                {
                    // Without a participant list only the originator and target are used, and each
                    // is skipped when it is the own account.
                    if(jsonCall.OriginatorParticipant != null && !jsonCall.OriginatorParticipant.IsMyAccount)
                    {
                        // A contact without a display name is shown by its id.
                        string displayName = jsonCall.OriginatorParticipant.DisplayName ?? HistoryDataSet.ExtractContactId(jsonCall.OriginatorParticipant.Id);
                        if (!displayName.Contains("+") && jsonCall.OriginatorParticipant.Id.Contains("+"))
                        {
                            displayName = displayName + " (" + HistoryDataSet.ExtractContactId(jsonCall.OriginatorParticipant.Id) + ")";
                        }
                        resultDictionary.Add(jsonCall.OriginatorParticipant.Id, displayName);

                    }

                    if (jsonCall.TargetParticipant != null && !jsonCall.TargetParticipant.IsMyAccount)
                    {
                        string displayName2 = jsonCall.TargetParticipant.DisplayName ?? HistoryDataSet.ExtractContactId(jsonCall.TargetParticipant.Id);
                        if (!displayName2.Contains("+") && jsonCall.TargetParticipant.Id.Contains("+"))
                        {
                            displayName2 = displayName2 + " (" + HistoryDataSet.ExtractContactId(jsonCall.TargetParticipant.Id) + ")";
                        }
                        resultDictionary.Add(jsonCall.TargetParticipant.Id, displayName2);

                    }
                }
            }
            else
            {
                // ReSharper disable once RedundantAssignment
                string strPartList = string.Empty;
                // An ended XML list is preferred; the started list is read only when there is no
                // non-empty ended list.
                if (RawXmlEndedPartList.Count > 0)
                    strPartList = RawXmlEndedPartList[RawXmlEndedPartList.Count - 1];

                if (string.IsNullOrEmpty(strPartList) && RawXmlStartedPartList.Count > 0)
                    strPartList = RawXmlStartedPartList[RawXmlStartedPartList.Count - 1];

                if (!string.IsNullOrEmpty(strPartList))
                {
                    // XDocument.Parse is not wrapped here, so malformed stored XML makes this
                    // method throw to its caller.
                    var xmlDoc = XDocument.Parse(strPartList);
                    var contactList = XmlContact.GetContactListFromXml(xmlDoc, Source);
                    foreach (var contact in contactList)
                    {
                        // A contact is kept only if none of its four fields contains myName. The
                        // test is a substring match, so myName "bob" also drops a contact named
                        // "bobby".
                        if ((string.IsNullOrEmpty(contact.XmlDisplayName) || !contact.XmlDisplayName.Contains(myName)) &&
                            (string.IsNullOrEmpty(contact.XmlName) || !contact.XmlName.Contains(myName)) &&
                            (string.IsNullOrEmpty(contact.XmlIdentity) || !contact.XmlIdentity.Contains(myName)) &&
                            (string.IsNullOrEmpty(contact.XmlLive_identity) || !contact.XmlLive_identity.Contains(myName)) )
                        {
                            resultDictionary.Add(contact.GetId(), contact.GetDisplayName());
                        }
                    }
                }
                else if (JsonConversationList.Count > 0)
                {
                    // Only the group-call initiator of the latest conversation is reported, keyed
                    // by its extracted id rather than the raw id used in the other branches.
                    var conversation = JsonConversationList[JsonConversationList.Count - 1];
                    if (!string.IsNullOrEmpty(conversation.GroupCallInitiator))
                    {
                        var historyInstance = HistoryDataSet.GetInstance();
                        string displayName = "Initiator - " + historyInstance.GetContactDisplayNameByIdentity(conversation.GroupCallInitiator, Source);
                        if (conversation.MeetingInfo != null && !string.IsNullOrEmpty(conversation.MeetingInfo.OrganizerId))
                        {
                            // The organizer text is appended with no separator, giving "Initiator
                            // - A" followed directly by "Organizer - B".
                            displayName += "Organizer - " + historyInstance.GetContactDisplayNameByIdentity(conversation.MeetingInfo.OrganizerId, Source); 
                        }
                        resultDictionary.Add(HistoryDataSet.ExtractContactId(conversation.GroupCallInitiator), displayName);
                    }
                }
            }

            return resultDictionary;
        }

        public string GetParticipants(string myName)
        {
            return MakeStringFromList(GetParticipantList(myName));
        }

        /// <summary>
        /// Joins names with ", ". A key starting with "+" is appended when the name lacks one, and
        /// then a two-character prefix ending in ':' is cut. Example: key "+100" with value "Home"
        /// gives "Home (+100)", and value "8:abc" gives "abc".
        /// </summary>
        string MakeStringFromList(Dictionary<string, string> targetList)
        {
            string res = string.Empty;
            bool first = true;
            foreach (var kvp in targetList)
            {
                if(!first)
                    res += ", ";

                string name = kvp.Value;
                if(!string.IsNullOrEmpty(name) && kvp.Key.StartsWith("+") && !name.StartsWith("+"))
                    name += " (" + kvp.Key + ")";

                if (name != null && name.Length > 2 && name[1] == ':')
                    name = name.Substring(2);
                
                // Appending a null name adds nothing, so an empty name leaves a bare separator
                // slot in the result.
                res += name;
                first = false;
            }

            return res;
        }

        /// <summary>
        /// For each template found in the message, cuts from the template's first occurrence to the
        /// next closing partlist tag, parses that span and stores the re-serialized XML. Templates
        /// are handled independently, so two templates that hit the same span yield the same
        /// fragment twice.
        /// </summary>
        public static List<string> ParseParticipantsXmlFromLog(string message, List<string> strTemplate)
        {
            var list = new List<string>();
            foreach (var s2 in strTemplate)
            {
                if (message.Contains(s2))
                {
                    // Any failure, including malformed XML, silently drops this template's
                    // fragment and moves on to the next template.
                    try
                    {
                        // Contains is ordinal but this IndexOf is culture-based, so the position
                        // is checked again before use.
                        int startPartList = message.IndexOf(s2, StringComparison.InvariantCulture);
                        if (startPartList >= 0)
                        {
                            // The end marker is looked up from the template's start, so a partlist
                            // closed earlier in the message does not hide this one.
                            int endPartList = message.IndexOf(EndPartListMarker, startPartList, StringComparison.InvariantCulture);
                            if (endPartList >= 0 && startPartList <= endPartList)
                            {
                                var xDoc = XDocument.Parse(message.Substring(startPartList, endPartList - startPartList + EndPartListMarker.Length));
                                // ToString re-indents the document, so the stored text differs in
                                // whitespace from the log message.
                                list.Add(xDoc.ToString());
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return list;
        }
    }
}
