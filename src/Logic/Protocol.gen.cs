/*
 * Declares protobuf-net contracts for an announcement and for a red-dot tip. An announcement has
 * start and end times, content, an order value and a title, and a tip pairs a message type with a
 * number. Scalar members use nullable backing fields, so unset values read as 0 or "" and are left
 * out of the encoded message.
 */
namespace Logic{
    [global::ProtoBuf.ProtoContract()]
    public class Announcement
    {
        /// <summary>
        /// startTime and endTime are plain ints with no unit fixed here, and nothing in this class
        /// requires startTime to come before endTime; an unset endTime reads as 0.
        /// </summary>
        private int? __pbn__startTime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int startTime
        {
            get { return __pbn__startTime ?? default(int); }
            set { __pbn__startTime = value; }
        }
        public bool ShouldSerializestartTime() { return __pbn__startTime != null; }
        public void ResetstartTime() { __pbn__startTime = null; }

        private int? __pbn__endTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int endTime
        {
            get { return __pbn__endTime ?? default(int); }
            set { __pbn__endTime = value; }
        }
        public bool ShouldSerializeendTime() { return __pbn__endTime != null; }
        public void ResetendTime() { __pbn__endTime = null; }

        private string __pbn__Content;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Content
        {
            get { return __pbn__Content ?? ""; }
            set { __pbn__Content = value; }
        }
        public bool ShouldSerializeContent() { return __pbn__Content != null; }
        public void ResetContent() { __pbn__Content = null; }

        /// <summary>
        /// This class only carries Order and does not use it; nothing stops two announcements from
        /// having the same value.
        /// </summary>
        private int? __pbn__Order;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Order
        {
            get { return __pbn__Order ?? default(int); }
            set { __pbn__Order = value; }
        }
        public bool ShouldSerializeOrder() { return __pbn__Order != null; }
        public void ResetOrder() { __pbn__Order = null; }

        private string __pbn__Title;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Title
        {
            get { return __pbn__Title ?? ""; }
            set { __pbn__Title = value; }
        }
        public bool ShouldSerializeTitle() { return __pbn__Title != null; }
        public void ResetTitle() { __pbn__Title = null; }
    }

    [global::ProtoBuf.ProtoContract()]
    public class RedDotTip
    {
        private int? __pbn__messageType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"messageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int messageType
        {
            get { return __pbn__messageType ?? default(int); }
            set { __pbn__messageType = value; }
        }
        public bool ShouldSerializemessageType() { return __pbn__messageType != null; }
        public void ResetmessageType() { __pbn__messageType = null; }

        /// <summary>
        /// Num reads 0 both when absent and when sent as 0, so ShouldSerializeNum is the only way
        /// to tell the two apart.
        /// </summary>
        private int? __pbn__Num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Num
        {
            get { return __pbn__Num ?? default(int); }
            set { __pbn__Num = value; }
        }
        public bool ShouldSerializeNum() { return __pbn__Num != null; }
        public void ResetNum() { __pbn__Num = null; }
    }
}
