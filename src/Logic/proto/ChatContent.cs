/*
 * Holds one chat entry, an integer arrive time and a message string, as a protobuf-net message
 * whose nullable backing fields record which of the two were actually set.
 */
using System.ComponentModel;
using ProtoBuf;
namespace logic.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class ChatContent
    {
        private int? __pbn__arriveTime;
        private string __pbn__Message;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"arriveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int arriveTime
        {
            // Unset reads as 0, while an assigned 0 is still written as field 1, bytes 08 00.
            get { return __pbn__arriveTime ?? default(int); }
            set { __pbn__arriveTime = value; }
        }
        public bool ShouldSerializearriveTime() { return __pbn__arriveTime != null; }
        public void ResetarriveTime() { __pbn__arriveTime = null; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Message
        {
            // A null backing value reads back as an empty string, so only ShouldSerializeMessage
            // tells unset apart from an empty message.
            get { return __pbn__Message ?? ""; }
            set { __pbn__Message = value; }
        }
        public bool ShouldSerializeMessage() { return __pbn__Message != null; }
        public void ResetMessage() { __pbn__Message = null; }
    }
}
