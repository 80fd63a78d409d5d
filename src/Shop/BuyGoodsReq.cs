/*
 * Describes a shop purchase request as a protobuf-net contract with cmd, role id, goodsType and
 * gooldsId. Each value sits in a nullable backing field, so ShouldSerialize… tells the serializer
 * whether to write it and Reset… withdraws it. Unset fields read as 0 or an empty string.
 */
using ProtoBuf;
using System.ComponentModel;

namespace Shop
{
    [ProtoContract()]
    public class BuyGoodsReq
    {
        private int? __pbn__Cmd;
        [ProtoMember(1, Name = @"cmd")]
        public int Cmd
        {
            get { return __pbn__Cmd == null ? default(int) : __pbn__Cmd.Value; }
            set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() { return __pbn__Cmd != null; }
        public void ResetCmd() { __pbn__Cmd = null; }

        private string __pbn__roleId;
        [ProtoMember(2), DefaultValue("")]
        public string roleId
        {
            get { return __pbn__roleId ?? ""; }
            set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() { return __pbn__roleId != null; }
        public void ResetroleId() { __pbn__roleId = null; }

        private int? __pbn__goodsType;
        [ProtoMember(3)]
        public int goodsType
        {
            get { return __pbn__goodsType == null ? default(int) : __pbn__goodsType.Value; }
            set { __pbn__goodsType = value; }
        }
        public bool ShouldSerializegoodsType() { return __pbn__goodsType != null; }
        public void ResetgoodsType() { __pbn__goodsType = null; }

        /// <summary>
        /// The member is spelled gooldsId, and with no Name on tag 4 that spelling is also the
        /// field name; renaming it changes that name but not tag 4.
        /// </summary>
        private int? __pbn__gooldsId;
        [ProtoMember(4)]
        public int gooldsId
        {
            get { return __pbn__gooldsId == null ? default(int) : __pbn__gooldsId.Value; }
            set { __pbn__gooldsId = value; }
        }
        public bool ShouldSerializegooldsId() { return __pbn__gooldsId != null; }
        public void ResetgooldsId() { __pbn__gooldsId = null; }
    }

}
