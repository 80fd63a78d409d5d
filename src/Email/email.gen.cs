/*
 * Holds the protobuf-net request for claiming an email reward: cmd, roleId, a string primaryId and
 * an int selectType, each kept in a nullable backing field so unset values read as 0 or "" and are
 * not written.
 */
namespace Email{    
    [global::ProtoBuf.ProtoContract()]
    public class EmailRewardGetReq
    {
        private int? __pbn__Cmd;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return __pbn__Cmd ?? default(int); }
            set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() { return __pbn__Cmd != null; }
        public void ResetCmd() { __pbn__Cmd = null; }

        private string __pbn__roleId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return __pbn__roleId ?? ""; }
            set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() { return __pbn__roleId != null; }
        public void ResetroleId() { __pbn__roleId = null; }

        /// <summary>
        /// primaryId is text here, whereas Logic.CardItemInfo carries a primaryId as an int; the
        /// two are separate fields of different types.
        /// </summary>
        private string __pbn__primaryId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"primaryId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string primaryId
        {
            get { return __pbn__primaryId ?? ""; }
            set { __pbn__primaryId = value; }
        }
        public bool ShouldSerializeprimaryId() { return __pbn__primaryId != null; }
        public void ResetprimaryId() { __pbn__primaryId = null; }

        /// <summary>
        /// selectType is not checked here; any int is passed on as is, 0 when unset, and only
        /// ShouldSerializeselectType shows whether it was assigned.
        /// </summary>
        private int? __pbn__selectType;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"selectType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int selectType
        {
            get { return __pbn__selectType ?? default(int); }
            set { __pbn__selectType = value; }
        }
        public bool ShouldSerializeselectType() { return __pbn__selectType != null; }
        public void ResetselectType() { __pbn__selectType = null; }
    }
    
}
