/*
 * Holds one command as a protobuf message: a seat, a long sendTime, a command type and three
 * integer parameters. Each value sits in a nullable backing field, so an unset member reads as 0
 * while its ShouldSerialize method reports whether it was assigned. FrameData holds lists of this
 * type, and SendFrameDataReq carries a single one.
 */
using System;
using ProtoBuf;
using UnityEngine;

namespace fight.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class FrameCmdData
    {
        public FrameCmdData() {}
        
        private int? __pbn__Seat;
        [global::ProtoBuf.ProtoMember(1, Name=@"seat")]
        public int Seat
        {
          get { return __pbn__Seat ?? default(int); }
          set { __pbn__Seat = value; }
        }
        public bool ShouldSerializeSeat() => __pbn__Seat != null;
        public void ResetSeat() => __pbn__Seat = null;
        
        /// <summary>
        /// sendTime is the only 64-bit field in these messages, and reading it while unset gives 0.
        /// </summary>
        private long? __pbn__sendTime;
        [global::ProtoBuf.ProtoMember(2)]
        public long sendTime
        {
          get { return __pbn__sendTime ?? default(long); }
          set { __pbn__sendTime = value; }
        }
        public bool ShouldSerializesendTime() => __pbn__sendTime != null;
        public void ResetsendTime() => __pbn__sendTime = null;
        
        private int? __pbn__Type;
        [global::ProtoBuf.ProtoMember(3, Name=@"type")]
        public int Type
        {
          get { return __pbn__Type ?? default(int); }
          set { __pbn__Type = value; }
        }
        public bool ShouldSerializeType() => __pbn__Type != null;
        public void ResetType() => __pbn__Type = null;

        /// <summary>
        /// The three params follow one pattern: optional TwosComplement varints, so negative values
        /// take ten bytes. An unset param can be told apart from an assigned 0 only through its
        /// ShouldSerialize method.
        /// </summary>
        private int? __pbn__Param1;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Param1
        {
          get { return __pbn__Param1 ?? default(int); }
          set { __pbn__Param1 = value; }
        }
        public bool ShouldSerializeParam1() => __pbn__Param1 != null;
        public void ResetParam1() => __pbn__Param1 = null;

        private int? __pbn__Param2;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Param2
        {
          get { return __pbn__Param2 ?? default(int); }
          set { __pbn__Param2 = value; }
        }
        public bool ShouldSerializeParam2() => __pbn__Param2 != null;
        public void ResetParam2() => __pbn__Param2 = null;

        private int? __pbn__Param3;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"param3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Param3
        {
          get { return __pbn__Param3 ?? default(int); }
          set { __pbn__Param3 = value; }
        }
        public bool ShouldSerializeParam3() => __pbn__Param3 != null;
        public void ResetParam3() => __pbn__Param3 = null;
    }
}
