/*
 * A logout request message for protobuf-net with a command number under tag 1 and a role id string
 * under tag 2. Unset fields read as 0 or empty and are not serialized, and the Reset methods
 * return a field to unset.
 */
namespace account.proto
{
    [ProtoBuf.ProtoContract]
    public class LogoutReq
    {
        private int? __pbn__Cmd;
        private string __pbn__roleId;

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

        [ProtoBuf.ProtoMember(2, IsRequired=false), System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get
            {
                return (__pbn__roleId ?? "");
            }
            set
            {
                __pbn__roleId = value;
            }
        }

        /// <summary>
        /// An empty string set explicitly is still written, because only null counts as unset.
        /// </summary>
        public bool ShouldSerializeroleId()
        {
            return __pbn__roleId != null;
        }

        public void ResetroleId()
        {
            __pbn__roleId = null;
        }
    }
}
