/*
 * A login response message for protobuf-net with a result code under tag 1 and a user id under tag
 * 2. Each is nullable inside, so fields that were never set are dropped on serialization.
 */
namespace account.proto
{
    [ProtoBuf.ProtoContract]
    public class LoginRsp
    {
        private int? __pbn__Code;
        private string __pbn__userId;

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

        /// <summary>
        /// No Name is given, so protobuf-net takes userId from the member name; only tag 2 reaches
        /// the binary wire.
        /// </summary>
        [System.ComponentModel.DefaultValue(""), ProtoBuf.ProtoMember(2, IsRequired=false)]
        public string userId
        {
            get
            {
                return (__pbn__userId ?? "");
            }
            set
            {
                __pbn__userId = value;
            }
        }

        public bool ShouldSerializeuserId()
        {
            return __pbn__userId != null;
        }

        public void ResetuserId()
        {
            __pbn__userId = null;
        }
    }
}
