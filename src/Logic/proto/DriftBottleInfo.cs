/*
 * Describes one drift bottle as a protobuf-net message: four optional strings for a role's id,
 * name and avatar and the bottle id, plus an embedded ChatContent message. The strings use the
 * null-means-unset pattern and read as empty when absent, while chatContent is a plain reference
 * that stays null unless set or received. DriftBottlePickRsp carries this type as its field 2.
 */
using System.ComponentModel;
using ProtoBuf;
namespace logic.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class DriftBottleInfo
    {
        /// <summary>
        /// Null in any of these means the field was never set or decoded; the getters hide that by
        /// returning an empty string.
        /// </summary>
        private string __pbn__roleId;
        private string __pbn__roleName;
        private string __pbn__roleAvatar;
        private string __pbn__bottleId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return __pbn__roleId ?? ""; }
            set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() { return __pbn__roleId != null; }
        public void ResetroleId() { __pbn__roleId = null; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleName
        {
            get { return __pbn__roleName ?? ""; }
            set { __pbn__roleName = value; }
        }
        public bool ShouldSerializeroleName() { return __pbn__roleName != null; }
        public void ResetroleName() { __pbn__roleName = null; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleAvatar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleAvatar
        {
            get { return __pbn__roleAvatar ?? ""; }
            set { __pbn__roleAvatar = value; }
        }
        public bool ShouldSerializeroleAvatar() { return __pbn__roleAvatar != null; }
        public void ResetroleAvatar() { __pbn__roleAvatar = null; }

        /// <summary>
        /// Field numbers 1 to 5 are the wire identity: renaming a property keeps old data readable,
        /// renumbering does not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bottleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string bottleId
        {
            get { return __pbn__bottleId ?? ""; }
            set { __pbn__bottleId = value; }
        }
        public bool ShouldSerializebottleId() { return __pbn__bottleId != null; }
        public void ResetbottleId() { __pbn__bottleId = null; }

        /// <summary>
        /// There is no presence method here because protobuf-net skips a null reference on write
        /// and leaves it null when field 5 is missing, so readers must check it before touching its
        /// members.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"chatContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ChatContent chatContent { get; set; }
    }
}
