/*
 * A registration response message for protobuf-net with a result code under tag 1, a user id under
 * tag 2 and an account under tag 3. Each is nullable inside, reads as 0 or empty when unset, and
 * is serialized only once assigned.
 */
namespace account.proto
{
    [ProtoBuf.ProtoContract]
    public class RegisterRsp
    {
        private int? __pbn__Code;
        private string __pbn__userId;
        private string __pbn__Account;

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
        /// No Name is given here, so the member name userId is used, unlike code and account, which
        /// set their lower-case names explicitly.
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

        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="account"), System.ComponentModel.DefaultValue("")]
        public string Account
        {
            get
            {
                return (__pbn__Account ?? "");
            }
            set
            {
                __pbn__Account = value;
            }
        }

        /// <summary>
        /// True only while a non-null account is held; assigning null has the same effect as
        /// ResetAccount.
        /// </summary>
        public bool ShouldSerializeAccount()
        {
            return __pbn__Account != null;
        }

        public void ResetAccount()
        {
            __pbn__Account = null;
        }
    }
}
