/*
 * Response giving server endpoints as separate Server messages for account, match, logic and chat
 * at fields 2 to 5, plus a Channel and an Announcement at fields 6 and 7, after an integer code.
 * Each nested reference is a plain property that stays null when its field is absent, so a reader
 * must null-check each one before using Ip or Port.
 */
using ProtoBuf;
namespace gate.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class GameServerInfoGetRsp
    {
        private int? __pbn__Code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        
        public int Code
        {
            get { return __pbn__Code ?? default(int); }
            set { __pbn__Code = value; }
        }
        public bool ShouldSerializeCode() { return __pbn__Code != null; }
        public void ResetCode() { __pbn__Code = null; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::gate.proto.Server Account { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"match", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::gate.proto.Server Match { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"logic", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::gate.proto.Server Logic { get; set; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"chat", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::gate.proto.Server Chat { get; set; }

        /// <summary>
        /// Channel wraps one more Server a level down, so reaching that address means Channel, then
        /// One, then Ip, with a null check at each step.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::gate.proto.Channel Channel { get; set; }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"announcement", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::gate.proto.Announcement Announcement { get; set; }
    }
}
