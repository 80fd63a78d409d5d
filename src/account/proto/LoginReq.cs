/*
 * A login request message for protobuf-net, carrying a command number, account, password and
 * visitor flag under field tags 1 to 4. Each field sits in a nullable backing value, so an unset
 * field reads as 0, empty or false but is left out when serialized.
 */
namespace account.proto
{
    [ProtoBuf.ProtoContract]
    public class LoginReq
    {
        /// <summary>
        /// Null means never set, which lets a field be omitted instead of being sent as its
        /// default.
        /// </summary>
        private int? __pbn__Cmd;
        private string __pbn__Account;
        private string __pbn__Password;
        private bool? __pbn__Visitor;

        [ProtoBuf.ProtoMember(1, Name="cmd")]
        public int Cmd
        {
            get
            {
                // An explicit 0 and an unset field read the same here; ShouldSerializeCmd tells
                // them apart.
                return (__pbn__Cmd ?? 0);
            }
            set
            {
                __pbn__Cmd = value;
            }
        }

        /// <summary>
        /// protobuf-net calls ShouldSerialize followed by the member name to decide whether to
        /// write the field.
        /// </summary>
        public bool ShouldSerializeCmd()
        {
            return __pbn__Cmd.HasValue;
        }

        /// <summary>
        /// Returns the field to unset, so it is omitted again.
        /// </summary>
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
        /// Tag 4 here, while RegisterReq uses tag 7 for its field of the same name.
        /// </summary>
        [ProtoBuf.ProtoMember(4, Name="visitor")]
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
