/*
 * A registration request message for protobuf-net with seven fields under tags 1 to 7: command,
 * account, password, device id, channel id, SMS code and visitor flag. Every field is kept in a
 * nullable backing value. Getters substitute 0, empty or false, the ShouldSerialize methods report
 * whether a value was assigned, and the Reset methods clear it back to unset. Tags 1 to 3 match
 * LoginReq.
 */
namespace account.proto
{
    [ProtoBuf.ProtoContract]
    public class RegisterReq
    {
        /// <summary>
        /// Null in any of these means unset, which is how an assigned default such as 0 or an empty
        /// string is told apart from no value at all.
        /// </summary>
        private int? __pbn__Cmd;
        private string __pbn__Account;
        private string __pbn__Password;
        private string __pbn__deviceId;
        private string __pbn__channelId;
        private string __pbn__smsCode;
        private bool? __pbn__Visitor;

        [ProtoBuf.ProtoMember(1, Name="cmd")]
        public int Cmd
        {
            get
            {
                return (__pbn__Cmd ?? 0);
            }
            set
            {
                __pbn__Cmd = value;
            }
        }

        public bool ShouldSerializeCmd()
        {
            return __pbn__Cmd.HasValue;
        }

        public void ResetCmd()
        {
            __pbn__Cmd = null;
        }

        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="account"), System.ComponentModel.DefaultValue("")]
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
        /// True after any assignment, even an empty string; only assigning null or calling
        /// ResetAccount makes it false.
        /// </summary>
        public bool ShouldSerializeAccount()
        {
            return __pbn__Account != null;
        }

        public void ResetAccount()
        {
            __pbn__Account = null;
        }

        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="password"), System.ComponentModel.DefaultValue("")]
        public string Password
        {
            get
            {
                return (__pbn__Password ?? "");
            }
            set
            {
                __pbn__Password = value;
            }
        }

        public bool ShouldSerializePassword()
        {
            return __pbn__Password != null;
        }

        public void ResetPassword()
        {
            __pbn__Password = null;
        }

        /// <summary>
        /// Tags 4 to 6 carry no Name, so protobuf-net uses the member names deviceId, channelId and
        /// smsCode.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired=false), System.ComponentModel.DefaultValue("")]
        public string deviceId
        {
            get
            {
                return (__pbn__deviceId ?? "");
            }
            set
            {
                __pbn__deviceId = value;
            }
        }

        public bool ShouldSerializedeviceId()
        {
            return __pbn__deviceId != null;
        }

        public void ResetdeviceId()
        {
            __pbn__deviceId = null;
        }

        [ProtoBuf.ProtoMember(5, IsRequired=false), System.ComponentModel.DefaultValue("")]
        public string channelId
        {
            get
            {
                return (__pbn__channelId ?? "");
            }
            set
            {
                __pbn__channelId = value;
            }
        }

        public bool ShouldSerializechannelId()
        {
            return __pbn__channelId != null;
        }

        public void ResetchannelId()
        {
            __pbn__channelId = null;
        }

        [ProtoBuf.ProtoMember(6, IsRequired=false), System.ComponentModel.DefaultValue("")]
        public string smsCode
        {
            get
            {
                return (__pbn__smsCode ?? "");
            }
            set
            {
                __pbn__smsCode = value;
            }
        }

        public bool ShouldSerializesmsCode()
        {
            return __pbn__smsCode != null;
        }

        public void ResetsmsCode()
        {
            __pbn__smsCode = null;
        }

        /// <summary>
        /// Tag 7 here, whereas LoginReq sends its visitor flag under tag 4, so the two messages
        /// number this field independently on the wire.
        /// </summary>
        [ProtoBuf.ProtoMember(7, Name="visitor")]
        public bool Visitor
        {
            get
            {
                return (__pbn__Visitor ?? false);
            }
            set
            {
                __pbn__Visitor = value;
            }
        }

        /// <summary>
        /// HasValue is also true after assigning false, so an explicit false is sent.
        /// </summary>
        public bool ShouldSerializeVisitor()
        {
            return __pbn__Visitor.HasValue;
        }

        public void ResetVisitor()
        {
            __pbn__Visitor = null;
        }
    }
}
