/*
 * Request message naming one bottle by its string id, next to an integer cmd at field 1;
 * protobuf-net writes each field only after its backing value has been assigned.
 */
using System.ComponentModel;
using ProtoBuf;
namespace logic.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class DriftBottleDeleteReq
    {
        private int? __pbn__Cmd;
        private string __pbn__bottleId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        
        public int Cmd
        {
            // Cmd = 5 encodes as tag 08 then 05; left unset, nothing is written and a reader gets
            // 0.
            get { return __pbn__Cmd ?? default(int); }
            set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() { return __pbn__Cmd != null; }
        public void ResetCmd() { __pbn__Cmd = null; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bottleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string bottleId
        {
            get { return __pbn__bottleId ?? ""; }
            set { __pbn__bottleId = value; }
        }
        /// <summary>
        /// Assigning an empty string still counts as set and sends field 2 with zero length.
        /// </summary>
        public bool ShouldSerializebottleId() { return __pbn__bottleId != null; }
        public void ResetbottleId() { __pbn__bottleId = null; }
    }
}
