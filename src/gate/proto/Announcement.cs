/*
 * Announcement message with integer start and end times and a text content, all optional protobuf
 * fields; GameServerInfoGetRsp embeds it as field 7.
 */
using System.ComponentModel;
using ProtoBuf;
namespace gate.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class Announcement
    {
        private int? __pbn__startTime;
        private int? __pbn__endTime;
        private string __pbn__Content;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        
        public int startTime
        {
            // Nothing links startTime and endTime: an end before the start, or either left unset
            // as 0, is stored and sent as given.
            get { return __pbn__startTime ?? default(int); }
            set { __pbn__startTime = value; }
        }
        public bool ShouldSerializestartTime() { return __pbn__startTime != null; }
        public void ResetstartTime() { __pbn__startTime = null; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        
        public int endTime
        {
            get { return __pbn__endTime ?? default(int); }
            set { __pbn__endTime = value; }
        }
        public bool ShouldSerializeendTime() { return __pbn__endTime != null; }
        public void ResetendTime() { __pbn__endTime = null; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Content
        {
            // Same rule as the other strings: null means unset and reads as empty, so empty text
            // and missing text look alike unless ShouldSerializeContent is checked.
            get { return __pbn__Content ?? ""; }
            set { __pbn__Content = value; }
        }
        public bool ShouldSerializeContent() { return __pbn__Content != null; }
        public void ResetContent() { __pbn__Content = null; }
    }
}
