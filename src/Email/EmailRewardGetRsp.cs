/*
 * Defines the protobuf-net message contracts for mail actions. There is a reward reply that
 * carries a list of strings, plus delete and read requests that name a role and a primary id, each
 * with a reply that carries only a result code. Every scalar member keeps its value in a nullable
 * backing field. The getter therefore returns a default when nothing was assigned, ShouldSerialize
 * reports whether the field was set and will be written, and Reset returns it to the unset state.
 * The classes share no state and need no call order.
 */
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace Email
{
    [global::ProtoBuf.ProtoContract()]
    public class EmailRewardGetRsp
    {
        /// <summary>
        /// The list is created here and its setter is private, so a new instance never exposes a
        /// null list; callers can add to it but cannot replace it.
        /// </summary>
        public EmailRewardGetRsp() {primaryLists = new List<string>();}
        
        /// <summary>
        /// Null means the code was never assigned. An unset code reads as 0, but an explicitly
        /// assigned 0 is still a set value and is written.
        /// </summary>
        private int? __pbn__Code;
        [global::ProtoBuf.ProtoMember(1, Name=@"code")]
        public int Code
        {
          get { return __pbn__Code ?? default(int); }
          set { __pbn__Code = value; }
        }
        public bool ShouldSerializeCode() => __pbn__Code != null;
        public void ResetCode() => __pbn__Code = null;
        
        /// <summary>
        /// Field number 2 is what goes on the wire, and Name only labels it. Renaming the property
        /// keeps compatibility, but changing the number does not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"primaryList")]
        public List<string> primaryLists { get; private set; }
    }
  
    [global::ProtoBuf.ProtoContract()]
    public class EmailDeleteReq
    {
        public EmailDeleteReq() {}
        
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
          // An unset id reads as an empty string, matching the DefaultValue attribute, so the
          // getter cannot tell unset from empty; only ShouldSerializeroleId can.
          get { return __pbn__roleId ?? ""; }
          set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() => __pbn__roleId != null;
        public void ResetroleId() => __pbn__roleId = null;
        
        private string __pbn__primaryId;
        [global::ProtoBuf.ProtoMember(3)]
        [global::System.ComponentModel.DefaultValue("")]
        public string primaryId
        {
          get { return __pbn__primaryId ?? ""; }
          set { __pbn__primaryId = value; }
        }
        public bool ShouldSerializeprimaryId() => __pbn__primaryId != null;
        public void ResetprimaryId() => __pbn__primaryId = null;

        private int? __pbn__selectType;
        /// <summary>
        /// TwosComplement writes the value as a plain varint, so a negative selectType takes ten
        /// bytes on the wire. Like the other fields, it is written only after it has been assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"selectType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int selectType
        {
          get { return __pbn__selectType ?? default(int); }
          set { __pbn__selectType = value; }
        }
        public bool ShouldSerializeselectType() => __pbn__selectType != null;
        public void ResetselectType() => __pbn__selectType = null;
    }
  
    [global::ProtoBuf.ProtoContract()]
    public class EmailDeleteRsp
    {
        public EmailDeleteRsp() {}
        
        private int? __pbn__Code;
        [global::ProtoBuf.ProtoMember(1,Name=@"code")]
        public int Code
        {
          get { return __pbn__Code ?? default(int); }
          set { __pbn__Code = value; }
        }
        public bool ShouldSerializeCode() => __pbn__Code != null;
        public void ResetCode() => __pbn__Code = null;
    }
  
    [global::ProtoBuf.ProtoContract()]
    public class EmailReadReq
    {
        public EmailReadReq() {}
        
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
        /// EmailReadReq uses the same field numbers 1 to 3 as EmailDeleteReq, so their first three
        /// fields share one wire layout.
        /// </summary>
        private string __pbn__primaryId;
        [global::ProtoBuf.ProtoMember(3)]
        [global::System.ComponentModel.DefaultValue("")]
        public string primaryId
        {
          get { return __pbn__primaryId ?? ""; }
          set { __pbn__primaryId = value; }
        }
        public bool ShouldSerializeprimaryId() => __pbn__primaryId != null;
        public void ResetprimaryId() => __pbn__primaryId = null;
    }
  
    [global::ProtoBuf.ProtoContract()]
    public class EmailReadRsp
    {
        public EmailReadRsp() {}
        
        private int? __pbn__Code;
        [global::ProtoBuf.ProtoMember(1,Name=@"code")]
        public int Code
        {
          get { return __pbn__Code ?? default(int); }
          set { __pbn__Code = value; }
        }
        public bool ShouldSerializeCode() => __pbn__Code != null;
        public void ResetCode() => __pbn__Code = null;
    }
}
