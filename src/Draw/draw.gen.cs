/*
 * Defines protobuf-net contracts for a card draw. CardDrawReq carries the role, a draw type and
 * how many draws to make, and CardDrawRsp returns a code and a list of CardInfo results. Scalars
 * use nullable backing fields, so unset values read as 0 or "" yet stay off the wire until
 * assigned; their ShouldSerialize and Reset methods expose and clear that presence. The result
 * list is created with the response and filled by the serializer.
 */
using System.Collections.Generic;

namespace Draw{
    [global::ProtoBuf.ProtoContract()]
    public class CardDrawReq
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
        /// drawType is passed through as a raw int; no set of allowed values is defined or checked
        /// in this class.
        /// </summary>
        private int? __pbn__drawType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"drawType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int drawType
        {
            get { return __pbn__drawType ?? default(int); }
            set { __pbn__drawType = value; }
        }
        public bool ShouldSerializedrawType() { return __pbn__drawType != null; }
        public void ResetdrawType() { __pbn__drawType = null; }

        /// <summary>
        /// Nothing here bounds drawTimes, so 0, negative or very large counts pass through
        /// unchanged, and a negative one encodes as a ten-byte varint.
        /// </summary>
        private int? __pbn__drawTimes;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"drawTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int drawTimes
        {
            get { return __pbn__drawTimes ?? default(int); }
            set { __pbn__drawTimes = value; }
        }
        public bool ShouldSerializedrawTimes() { return __pbn__drawTimes != null; }
        public void ResetdrawTimes() { __pbn__drawTimes = null; }
    }
    
    /// <summary>
    /// One draw result with cardType beside itemId, configSoldierId and soldierId; this class does
    /// not tie which of those are filled to the value of cardType.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class CardInfo
    {
        private int? __pbn__Count;
        /// <summary>
        /// Count uses DataFormat.Default where the other ints use TwosComplement; for an int both
        /// give the same varint, so the choice does not change the bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public int Count
        {
            get { return __pbn__Count ?? default(int); }
            set { __pbn__Count = value; }
        }
        public bool ShouldSerializeCount() { return __pbn__Count != null; }
        public void ResetCount() { __pbn__Count = null; }

        private int? __pbn__cardType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cardType
        {
            get { return __pbn__cardType ?? default(int); }
            set { __pbn__cardType = value; }
        }
        public bool ShouldSerializecardType() { return __pbn__cardType != null; }
        public void ResetcardType() { __pbn__cardType = null; }

        private int? __pbn__itemId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemId
        {
            get { return __pbn__itemId ?? default(int); }
            set { __pbn__itemId = value; }
        }
        public bool ShouldSerializeitemId() { return __pbn__itemId != null; }
        public void ResetitemId() { __pbn__itemId = null; }

        private int? __pbn__configSoldierId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"configSoldierId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int configSoldierId
        {
            get { return __pbn__configSoldierId ?? default(int); }
            set { __pbn__configSoldierId = value; }
        }
        public bool ShouldSerializeconfigSoldierId() { return __pbn__configSoldierId != null; }
        public void ResetconfigSoldierId() { __pbn__configSoldierId = null; }

        /// <summary>
        /// soldierId is a string while configSoldierId is an int, the same string type used for
        /// soldier ids in the dispatch messages' dispatchSoldiers lists.
        /// </summary>
        private string __pbn__soldierId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"soldierId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string soldierId
        {
            get { return __pbn__soldierId ?? ""; }
            set { __pbn__soldierId = value; }
        }
        public bool ShouldSerializesoldierId() { return __pbn__soldierId != null; }
        public void ResetsoldierId() { __pbn__soldierId = null; }
    }

    [global::ProtoBuf.ProtoContract()]
    public class CardDrawRsp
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

        /// <summary>
        /// The wire name is cardInfo and the property is cardInfoes. Repeated fields keep their
        /// order, so the cards decode in the order the sender added them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CardInfo> _cardInfoes = new global::System.Collections.Generic.List<CardInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"cardInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CardInfo> cardInfoes
        {
            get { return _cardInfoes; }
        }
    }
    
}
