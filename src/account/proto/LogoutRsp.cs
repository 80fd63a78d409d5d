/*
 * A logout response message for protobuf-net holding only a result code under tag 1; it reads 0
 * when unset and is written only after being assigned.
 */
namespace account.proto
{
    [ProtoBuf.ProtoContract]
    public class LogoutRsp
    {
        private int? __pbn__Code;

        [System.ComponentModel.DefaultValue(0), ProtoBuf.ProtoMember(1, Name="code")]
        public int Code
        {
            get
            {
                return (__pbn__Code ?? 0);
            }
            set
            {
                __pbn__Code = value;
            }
        }

        public bool ShouldSerializeCode()
        {
            return __pbn__Code.HasValue;
        }

        public void ResetCode()
        {
            __pbn__Code = null;
        }
    }
}
