/*
 * Protobuf request carrying a command number, a uniqueKey string and one embedded FrameCmdData.
 */
using ProtoBuf;
using System.ComponentModel;

namespace fight.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class SendFrameDataReq
    {
        public SendFrameDataReq() {}
        
        private int? __pbn__Cmd;
        [global::ProtoBuf.ProtoMember(1, Name=@"cmd")]
        public int Cmd
        {
          get { return __pbn__Cmd ?? default(int); }
          set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() => __pbn__Cmd != null;
        public void ResetCmd() => __pbn__Cmd = null;
        
        private string __pbn__uniqueKey;
        [global::ProtoBuf.ProtoMember(2)]
        [global::System.ComponentModel.DefaultValue("")]
        public string uniqueKey
        {
          get { return __pbn__uniqueKey ?? ""; }
          set { __pbn__uniqueKey = value; }
        }
        public bool ShouldSerializeuniqueKey() => __pbn__uniqueKey != null;
        public void ResetuniqueKey() => __pbn__uniqueKey = null;
        
        /// <summary>
        /// Unlike the scalar members, this reference has no ShouldSerialize method, no Reset method
        /// and no default. The getter returns null until a FrameCmdData is assigned, so readers
        /// must check for null, and a null value leaves field 3 out of the message.
        /// </summary>
        private FrameCmdData __pbn__frameCmdData;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"frameCmdData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public FrameCmdData frameCmdData
        {
          get { return __pbn__frameCmdData; }
          set { __pbn__frameCmdData = value; }
        }
    }
}
