/*
 * Protobuf request holding a command number, a role id and a uniqueKey string. Unset strings read
 * as empty and an unset command reads as 0. The ShouldSerialize methods report which fields were
 * actually assigned and will be written.
 */
using ProtoBuf;
using System.ComponentModel;
using fight.proto;

namespace fight.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class ClientLoadCompleteReq
    {
        public ClientLoadCompleteReq() {}
        
        private int? __pbn__Cmd;
        [global::ProtoBuf.ProtoMember(1, Name=@"cmd")]
        public int Cmd
        {
          get { return __pbn__Cmd ?? default(int); }
          set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() => __pbn__Cmd != null;
        public void ResetCmd() => __pbn__Cmd = null;
        
        private string __pbn__roleId;
        [global::ProtoBuf.ProtoMember(2)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleId
        {
          get { return __pbn__roleId ?? ""; }
          set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() => __pbn__roleId != null;
        public void ResetroleId() => __pbn__roleId = null;
        
        /// <summary>
        /// uniqueKey is field 3 here but field 2 in SendFrameDataReq, so its number belongs to each
        /// message and is not shared between them.
        /// </summary>
        private string __pbn__uniqueKey;
        [global::ProtoBuf.ProtoMember(3)]
        [global::System.ComponentModel.DefaultValue("")]
        public string uniqueKey
        {
          get { return __pbn__uniqueKey ?? ""; }
          set { __pbn__uniqueKey = value; }
        }
        public bool ShouldSerializeuniqueKey() => __pbn__uniqueKey != null;
        public void ResetuniqueKey() => __pbn__uniqueKey = null;
    }
}
