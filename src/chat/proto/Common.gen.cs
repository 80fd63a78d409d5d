/*
 * Defines protobuf-net message contracts in two namespaces, chat.proto and Logic, as plain classes
 * whose members are tagged with wire field numbers. Each scalar or string field keeps a backing
 * field that can be null, so a field that was never set can be told apart from one set to 0, false
 * or an empty string. The getter hides that null behind the default, the matching ShouldSerialize
 * method reports presence to the serializer, and the Reset method makes the field unset again.
 * Repeated fields are read-only lists created with the object, and nested messages are plain
 * properties that stay null until assigned.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace chat
{
    namespace proto
    {
        /// <summary>
        /// Carries a single int result as field 1. Name only sets the schema name "code"; on the
        /// wire the field is identified by the number 1, so renaming the C# property is harmless
        /// but changing the number breaks messages from the other side.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class AddFriendRsp
        {
            /// <summary>
            /// Null means the field was never set or was reset; any assigned value, including 0,
            /// counts as present.
            /// </summary>
            private int? __pbn__Code;

            public AddFriendRsp() { }

            /// <summary>
            /// A new instance reads Code as 0 with ShouldSerializeCode false; after Code = 0 it
            /// still reads 0 but ShouldSerializeCode is true, so field 1 is written with value 0.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, Name = @"code")]
            public int Code
            {
                get { return __pbn__Code ?? default(int); }
                set { __pbn__Code = value; }
            }
            /// <summary>
            /// protobuf-net calls a public bool ShouldSerializeX method for a member X, and leaves
            /// the member out of the output when it returns false. Because this checks the backing
            /// field and not the value, an explicit 0 is still sent.
            /// </summary>
            public bool ShouldSerializeCode()
            {
                return __pbn__Code != null;
            }

            /// <summary>
            /// protobuf-net also recognises the ResetX convention; calling it puts the field back
            /// in the state of a fresh instance, so it is skipped on the next serialization.
            /// </summary>
            public void ResetCode()
            {
                __pbn__Code = null;
            }
        }

        /// <summary>
        /// Request with a string id and an int status; each field keeps its own presence flag
        /// through its nullable backing field.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class ReplyAddFriendReq
        {
            private string __pbn__replyRoleId;
            private int? __pbn__applicationStatus;

            public ReplyAddFriendReq() { }

            /// <summary>
            /// DefaultValue("") matches what the getter returns when nothing is set, so the
            /// serializer and the getter agree on the empty default.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1)]
            [global::System.ComponentModel.DefaultValue("")]
            public string replyRoleId
            {
                // Returns an empty string, never null, so callers can use the value without a null
                // check even when the field was absent on the wire.
                get { return __pbn__replyRoleId ?? ""; }
                // Assigning null stores null and so acts exactly like ResetreplyRoleId: the getter
                // then returns "" and the field is not serialized. Assigning "" is different,
                // because it counts as present and is written.
                set { __pbn__replyRoleId = value; }
            }
            /// <summary>
            /// Checks for null rather than emptiness, so "" set on purpose is sent while an
            /// untouched field is not.
            /// </summary>
            public bool ShouldSerializereplyRoleId()
            {
                return __pbn__replyRoleId != null;
            }

            public void ResetreplyRoleId()
            {
                __pbn__replyRoleId = null;
            }

            /// <summary>
            /// Field 2 has no Name, so the schema name is the property name as it stands.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2)]
            public int applicationStatus
            {
                // An absent status reads as 0, which cannot be told apart from a sent 0 without
                // ShouldSerializeapplicationStatus.
                get { return __pbn__applicationStatus ?? default(int); }
                set { __pbn__applicationStatus = value; }
            }
            public bool ShouldSerializeapplicationStatus()
            {
                return __pbn__applicationStatus != null;
            }

            public void ResetapplicationStatus()
            {
                __pbn__applicationStatus = null;
            }
        }

        /// <summary>
        /// Has the same single code field as AddFriendRsp but is a separate contract type, so the
        /// two response kinds stay distinct types in the code.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class ReplyAddFriendRsp
        {
            private int? __pbn__Code;

            public ReplyAddFriendRsp() { }

            [global::ProtoBuf.ProtoMember(1, Name = @"code")]
            public int Code
            {
                get { return __pbn__Code ?? default(int); }
                set { __pbn__Code = value; }
            }
            public bool ShouldSerializeCode()
            {
                return __pbn__Code != null;
            }

            public void ResetCode()
            {
                __pbn__Code = null;
            }
        }

        /// <summary>
        /// Carries a code, a status and a nested role record as fields 1 to 3. The backing field
        /// for the status is declared partway through the class; the order of declarations has no
        /// effect, because only the numbers in the ProtoMember attributes set the wire layout.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class BroadResultToApplicantRsp
        {
            private int? __pbn__Code;

            public BroadResultToApplicantRsp() { }

            [global::ProtoBuf.ProtoMember(1, Name = @"code")]
            public int Code
            {
                get { return __pbn__Code ?? default(int); }
                set { __pbn__Code = value; }
            }
            public bool ShouldSerializeCode()
            {
                return __pbn__Code != null;
            }

            public void ResetCode()
            {
                __pbn__Code = null;
            }

            /// <summary>
            /// Declared here next to its property; like every other backing field, null marks the
            /// status as unset.
            /// </summary>
            private int? __pbn__applicationStatus;

            [global::ProtoBuf.ProtoMember(2)]
            public int applicationStatus
            {
                get { return __pbn__applicationStatus ?? default(int); }
                set { __pbn__applicationStatus = value; }
            }
            public bool ShouldSerializeapplicationStatus()
            {
                return __pbn__applicationStatus != null;
            }

            public void ResetapplicationStatus()
            {
                __pbn__applicationStatus = null;
            }

            /// <summary>
            /// Nested message with no presence methods: a null reference is simply not written, and
            /// after deserialization it stays null if field 3 was absent, so readers must check for
            /// null before using its members.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3)]
            public RoleInfo roleInfo { get; set; }
        }

        /// <summary>
        /// Announcement response with a code and a repeated text field.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class BroadAnnouncementRsp
        {
            private int? __pbn__Code;

            public BroadAnnouncementRsp() { }

            [global::ProtoBuf.ProtoMember(1, Name = @"code")]
            public int Code
            {
                get { return __pbn__Code ?? default(int); }
                set { __pbn__Code = value; }
            }
            public bool ShouldSerializeCode()
            {
                return __pbn__Code != null;
            }

            public void ResetCode()
            {
                __pbn__Code = null;
            }

            /// <summary>
            /// Created once with the object and marked readonly, so Contents is never null and an
            /// empty list serializes as no field 2 entries at all.
            /// </summary>
            private readonly List<string> _Contents = new List<string>();

            /// <summary>
            /// Get-only property: callers add or clear items instead of assigning a new list. On
            /// deserialization protobuf-net adds each incoming string to this existing list, so
            /// reusing an instance without clearing it keeps the old entries.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, Name = @"content")]
            public List<string> Contents { get { return _Contents; } }
        }

        /// <summary>
        /// Message with no fields; it serializes to an empty payload, so only its type tells the
        /// receiver what it means.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class HeartBeatReq
        {
            public HeartBeatReq() { }
        }

        /// <summary>
        /// Endpoint record with ip and port, both carried as strings.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class Server
        {
            private string __pbn__Ip;
            private string __pbn__Port;

            public Server() { }

            [global::ProtoBuf.ProtoMember(1, Name = @"ip")]
            [global::System.ComponentModel.DefaultValue("")]
            public string Ip
            {
                // Unset ip reads as "", so callers that need to know whether an address was sent
                // should use ShouldSerializeIp instead of testing for emptiness.
                get { return __pbn__Ip ?? ""; }
                set { __pbn__Ip = value; }
            }
            public bool ShouldSerializeIp()
            {
                return __pbn__Ip != null;
            }

            public void ResetIp()
            {
                __pbn__Ip = null;
            }

            /// <summary>
            /// Port is a string field on the wire, not a number; any conversion to a numeric port
            /// has to happen outside this type, and an unset port reads as "".
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, Name = @"port")]
            [global::System.ComponentModel.DefaultValue("")]
            public string Port
            {
                get { return __pbn__Port ?? ""; }
                set { __pbn__Port = value; }
            }
            public bool ShouldSerializePort()
            {
                return __pbn__Port != null;
            }

            public void ResetPort()
            {
                __pbn__Port = null;
            }
        }

        /// <summary>
        /// Empty request; as with HeartBeatReq it serializes to zero bytes.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class MatchPretreatmentReq
        {
            public MatchPretreatmentReq() { }
        }

        /// <summary>
        /// Response combining a result code, a nested Server endpoint and a string key in fields 1
        /// to 3.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class MatchPretreatmentRsp
        {
            private int? __pbn__Code;
            private string __pbn__uniqueKey;

            public MatchPretreatmentRsp() { }

            [global::ProtoBuf.ProtoMember(1, Name = @"code")]
            public int Code
            {
                get { return __pbn__Code ?? default(int); }
                set { __pbn__Code = value; }
            }
            public bool ShouldSerializeCode()
            {
                return __pbn__Code != null;
            }

            public void ResetCode()
            {
                __pbn__Code = null;
            }

            /// <summary>
            /// Plain auto-property: null until assigned, and a null Server is left out of the
            /// output rather than sent as an empty message, so the receiver then also sees null.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, Name = @"server")]
            public Server Server { get; set; }

            /// <summary>
            /// An unset key reads as ""; a sender that sets "" still writes field 3 with an empty
            /// value.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3)]
            [global::System.ComponentModel.DefaultValue("")]
            public string uniqueKey
            {
                get { return __pbn__uniqueKey ?? ""; }
                set { __pbn__uniqueKey = value; }
            }
            public bool ShouldSerializeuniqueKey()
            {
                return __pbn__uniqueKey != null;
            }

            public void ResetuniqueKey()
            {
                __pbn__uniqueKey = null;
            }
        }

        /// <summary>
        /// Empty request whose meaning comes only from its type.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class CancelMatchPretreatmentReq
        {
            public CancelMatchPretreatmentReq() { }
        }

        /// <summary>
        /// Response with only the shared-pattern code field.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class CancelMatchPretreatmentRsp
        {
            private int? __pbn__Code;

            public CancelMatchPretreatmentRsp() { }

            [global::ProtoBuf.ProtoMember(1, Name = @"code")]
            public int Code
            {
                get { return __pbn__Code ?? default(int); }
                set { __pbn__Code = value; }
            }
            public bool ShouldSerializeCode()
            {
                return __pbn__Code != null;
            }

            public void ResetCode()
            {
                __pbn__Code = null;
            }
        }

        /// <summary>
        /// Empty message; deserializing any payload into it yields an instance with no data.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class DisconnectNoticeRsp
        {
            public DisconnectNoticeRsp() { }
        }

        /// <summary>
        /// Response carrying a code, a role id and a boolean status in fields 1 to 3.
        /// </summary>
        [global::ProtoBuf.ProtoContract()]
        public class PushStatusToFriendRsp
        {
            private int? __pbn__Code;
            private string __pbn__roleId;
            /// <summary>
            /// bool? rather than bool so that an explicit false can be told apart from an unset
            /// status.
            /// </summary>
            private bool? __pbn__Status;

            public PushStatusToFriendRsp() { }

            [global::ProtoBuf.ProtoMember(1, Name = @"code")]
            public int Code
            {
                get { return __pbn__Code ?? default(int); }
                set { __pbn__Code = value; }
            }
            public bool ShouldSerializeCode()
            {
                return __pbn__Code != null;
            }

            public void ResetCode()
            {
                __pbn__Code = null;
            }

            [global::ProtoBuf.ProtoMember(2)]
            [global::System.ComponentModel.DefaultValue("")]
            public string roleId
            {
                get { return __pbn__roleId ?? ""; }
                set { __pbn__roleId = value; }
            }
            public bool ShouldSerializeroleId()
            {
                return __pbn__roleId != null;
            }

            public void ResetroleId()
            {
                __pbn__roleId = null;
            }

            /// <summary>
            /// An unset status reads as false; setting Status = false makes ShouldSerializeStatus
            /// true, so false is then written explicitly.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3, Name = @"status")]
            public bool Status
            {
                get { return __pbn__Status ?? default(bool); }
                set { __pbn__Status = value; }
            }
            public bool ShouldSerializeStatus()
            {
                return __pbn__Status != null;
            }

            public void ResetStatus()
            {
                __pbn__Status = null;
            }
        }

    }
}
namespace Logic
{
    /// <summary>
    /// Contract with one int field; the property shares its name with the class apart from case,
    /// which C# allows.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class Cmd
    {
        private int? __pbn__cmd;

        public Cmd() { }

        [global::ProtoBuf.ProtoMember(1)]
        public int cmd
        {
            // A message without field 1 reads cmd as 0, the same as a sent 0; Resetcmd and
            // ShouldSerializecmd are the only way to tell the two apart on the sender side.
            get { return __pbn__cmd ?? default(int); }
            set { __pbn__cmd = value; }
        }
        public bool ShouldSerializecmd()
        {
            return __pbn__cmd != null;
        }

        public void Resetcmd()
        {
            __pbn__cmd = null;
        }
    }

    /// <summary>
    /// Generic response holding only a code, with the same presence rules as the chat.proto
    /// responses.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class CommonRsp
    {
        private int? __pbn__Code;

        public CommonRsp() { }

        [global::ProtoBuf.ProtoMember(1, Name = @"code")]
        public int Code
        {
            get { return __pbn__Code ?? default(int); }
            set { __pbn__Code = value; }
        }
        public bool ShouldSerializeCode()
        {
            return __pbn__Code != null;
        }

        public void ResetCode()
        {
            __pbn__Code = null;
        }
    }

    /// <summary>
    /// Pair of ints, an id and a time, in fields 1 and 2; each reads 0 when absent.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class BuffInfo
    {
        private int? __pbn__Id;
        private int? __pbn__Time;

        public BuffInfo() { }

        [global::ProtoBuf.ProtoMember(1, Name = @"id")]
        public int Id
        {
            get { return __pbn__Id ?? default(int); }
            set { __pbn__Id = value; }
        }
        public bool ShouldSerializeId()
        {
            return __pbn__Id != null;
        }

        public void ResetId()
        {
            __pbn__Id = null;
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"time")]
        public int Time
        {
            get { return __pbn__Time ?? default(int); }
            set { __pbn__Time = value; }
        }
        public bool ShouldSerializeTime()
        {
            return __pbn__Time != null;
        }

        public void ResetTime()
        {
            __pbn__Time = null;
        }
    }

    /// <summary>
    /// Record with five scalar fields plus a repeated list of BuffInfo in field 6.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class Soldier
    {
        private int? __pbn__Exp;
        private string __pbn__soldierId;
        private int? __pbn__configSoldierId;
        private int? __pbn__soldierLv;
        private int? __pbn__hpPercent;

        public Soldier() { }

        [global::ProtoBuf.ProtoMember(1, Name = @"exp")]
        public int Exp
        {
            get { return __pbn__Exp ?? default(int); }
            set { __pbn__Exp = value; }
        }
        public bool ShouldSerializeExp()
        {
            return __pbn__Exp != null;
        }

        public void ResetExp()
        {
            __pbn__Exp = null;
        }

        [global::ProtoBuf.ProtoMember(2)]
        [global::System.ComponentModel.DefaultValue("")]
        public string soldierId
        {
            // An unset soldierId reads as "", so code that uses this id as a lookup key should
            // check ShouldSerializesoldierId first to avoid matching an empty id.
            get { return __pbn__soldierId ?? ""; }
            set { __pbn__soldierId = value; }
        }
        public bool ShouldSerializesoldierId()
        {
            return __pbn__soldierId != null;
        }

        public void ResetsoldierId()
        {
            __pbn__soldierId = null;
        }

        [global::ProtoBuf.ProtoMember(3)]
        public int configSoldierId
        {
            get { return __pbn__configSoldierId ?? default(int); }
            set { __pbn__configSoldierId = value; }
        }
        public bool ShouldSerializeconfigSoldierId()
        {
            return __pbn__configSoldierId != null;
        }

        public void ResetconfigSoldierId()
        {
            __pbn__configSoldierId = null;
        }

        [global::ProtoBuf.ProtoMember(4)]
        public int soldierLv
        {
            get { return __pbn__soldierLv ?? default(int); }
            set { __pbn__soldierLv = value; }
        }
        public bool ShouldSerializesoldierLv()
        {
            return __pbn__soldierLv != null;
        }

        public void ResetsoldierLv()
        {
            __pbn__soldierLv = null;
        }

        /// <summary>
        /// Plain int with no range checks; any value the sender sets, including negative ones, is
        /// stored and read back unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5)]
        public int hpPercent
        {
            get { return __pbn__hpPercent ?? default(int); }
            set { __pbn__hpPercent = value; }
        }
        public bool ShouldSerializehpPercent()
        {
            return __pbn__hpPercent != null;
        }

        public void ResethpPercent()
        {
            __pbn__hpPercent = null;
        }

        /// <summary>
        /// Readonly list created with the object; protobuf-net appends each incoming BuffInfo to
        /// it, so it is empty, never null, when field 6 is absent.
        /// </summary>
        private readonly List<BuffInfo> _buffInfoes = new List<BuffInfo>();

        /// <summary>
        /// Name "buffInfo" is the singular schema name used for each repeated entry; the C#
        /// property is only a plural wrapper around the same list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name = @"buffInfo")]
        public List<BuffInfo> buffInfoes { get { return _buffInfoes; } }
    }

    /// <summary>
    /// Count and item id pair; an absent count reads as 0, the same as an explicit 0 unless
    /// ShouldSerializeCount is checked.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ItemInfo
    {
        private int? __pbn__Count;
        private int? __pbn__itemId;

        public ItemInfo() { }

        [global::ProtoBuf.ProtoMember(1, Name = @"count")]
        public int Count
        {
            get { return __pbn__Count ?? default(int); }
            set { __pbn__Count = value; }
        }
        public bool ShouldSerializeCount()
        {
            return __pbn__Count != null;
        }

        public void ResetCount()
        {
            __pbn__Count = null;
        }

        [global::ProtoBuf.ProtoMember(2)]
        public int itemId
        {
            get { return __pbn__itemId ?? default(int); }
            set { __pbn__itemId = value; }
        }
        public bool ShouldSerializeitemId()
        {
            return __pbn__itemId != null;
        }

        public void ResetitemId()
        {
            __pbn__itemId = null;
        }
    }

    /// <summary>
    /// Two int fields, a level and an id, each with its own presence flag.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class MonsterInfo
    {
        private int? __pbn__monsterLv;
        private int? __pbn__monsterId;

        public MonsterInfo() { }

        [global::ProtoBuf.ProtoMember(1)]
        public int monsterLv
        {
            get { return __pbn__monsterLv ?? default(int); }
            set { __pbn__monsterLv = value; }
        }
        public bool ShouldSerializemonsterLv()
        {
            return __pbn__monsterLv != null;
        }

        public void ResetmonsterLv()
        {
            __pbn__monsterLv = null;
        }

        [global::ProtoBuf.ProtoMember(2)]
        public int monsterId
        {
            get { return __pbn__monsterId ?? default(int); }
            set { __pbn__monsterId = value; }
        }
        public bool ShouldSerializemonsterId()
        {
            return __pbn__monsterId != null;
        }

        public void ResetmonsterId()
        {
            __pbn__monsterId = null;
        }
    }

    /// <summary>
    /// Record with four int fields and a repeated MonsterInfo list in field 5. SectionProgress uses
    /// this type as the element type of its own Events property.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class Events
    {
        private int? __pbn__slotType;
        private int? __pbn__slotId;
        private int? __pbn__Status;
        private int? __pbn__eventId;

        public Events() { }

        [global::ProtoBuf.ProtoMember(1)]
        public int slotType
        {
            get { return __pbn__slotType ?? default(int); }
            set { __pbn__slotType = value; }
        }
        public bool ShouldSerializeslotType()
        {
            return __pbn__slotType != null;
        }

        public void ResetslotType()
        {
            __pbn__slotType = null;
        }

        [global::ProtoBuf.ProtoMember(2)]
        public int slotId
        {
            get { return __pbn__slotId ?? default(int); }
            set { __pbn__slotId = value; }
        }
        public bool ShouldSerializeslotId()
        {
            return __pbn__slotId != null;
        }

        public void ResetslotId()
        {
            __pbn__slotId = null;
        }

        [global::ProtoBuf.ProtoMember(3, Name = @"status")]
        public int Status
        {
            get { return __pbn__Status ?? default(int); }
            set { __pbn__Status = value; }
        }
        public bool ShouldSerializeStatus()
        {
            return __pbn__Status != null;
        }

        public void ResetStatus()
        {
            __pbn__Status = null;
        }

        [global::ProtoBuf.ProtoMember(4)]
        public int eventId
        {
            get { return __pbn__eventId ?? default(int); }
            set { __pbn__eventId = value; }
        }
        public bool ShouldSerializeeventId()
        {
            return __pbn__eventId != null;
        }

        public void ReseteventId()
        {
            __pbn__eventId = null;
        }

        /// <summary>
        /// Readonly and created inline, so monsterInfoes is never null; entries arrive by being
        /// added to this list during deserialization.
        /// </summary>
        private readonly List<MonsterInfo> _monsterInfoes = new List<MonsterInfo>();

        [global::ProtoBuf.ProtoMember(5, Name = @"monsterInfo")]
        public List<MonsterInfo> monsterInfoes { get { return _monsterInfoes; } }
    }

    /// <summary>
    /// Progress record mixing scalar ints, two readonly lists, a list with a private setter and a
    /// nullable array, in fields 1 to 9.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class SectionProgress
    {
        private int? __pbn__slotId;
        private int? __pbn__lastSection;
        private int? __pbn__selectSection;
        private int? __pbn__Chapter;
        private int? __pbn__stratumIndex;

        /// <summary>
        /// The constructor is the only place Events is assigned, since its setter is private, so
        /// Events is never null on any instance. protobuf-net runs this constructor before filling
        /// fields and then adds incoming entries to the list.
        /// </summary>
        public SectionProgress() { this.Events = new List<Events>(); }

        [global::ProtoBuf.ProtoMember(1)]
        public int slotId
        {
            get { return __pbn__slotId ?? default(int); }
            set { __pbn__slotId = value; }
        }
        public bool ShouldSerializeslotId()
        {
            return __pbn__slotId != null;
        }

        public void ResetslotId()
        {
            __pbn__slotId = null;
        }

        /// <summary>
        /// Private setter: outside code can change the contents but not replace the list itself.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"events")]
        public List<Events> Events { get; private set; }

        [global::ProtoBuf.ProtoMember(3)]
        public int lastSection
        {
            get { return __pbn__lastSection ?? default(int); }
            set { __pbn__lastSection = value; }
        }
        public bool ShouldSerializelastSection()
        {
            return __pbn__lastSection != null;
        }

        public void ResetlastSection()
        {
            __pbn__lastSection = null;
        }

        [global::ProtoBuf.ProtoMember(4)]
        public int selectSection
        {
            get { return __pbn__selectSection ?? default(int); }
            set { __pbn__selectSection = value; }
        }
        public bool ShouldSerializeselectSection()
        {
            return __pbn__selectSection != null;
        }

        public void ResetselectSection()
        {
            __pbn__selectSection = null;
        }

        [global::ProtoBuf.ProtoMember(5, Name = @"chapter")]
        public int Chapter
        {
            get { return __pbn__Chapter ?? default(int); }
            set { __pbn__Chapter = value; }
        }
        public bool ShouldSerializeChapter()
        {
            return __pbn__Chapter != null;
        }

        public void ResetChapter()
        {
            __pbn__Chapter = null;
        }

        /// <summary>
        /// Unlike the lists in this class, this array has a public setter and no initializer, so it
        /// is null on a new instance and stays null after deserialization when field 6 is absent;
        /// readers must check for null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name = @"relicsList")]
        public int[] relicsLists { get; set; }

        [global::ProtoBuf.ProtoMember(7)]
        public int stratumIndex
        {
            get { return __pbn__stratumIndex ?? default(int); }
            set { __pbn__stratumIndex = value; }
        }
        public bool ShouldSerializestratumIndex()
        {
            return __pbn__stratumIndex != null;
        }

        public void ResetstratumIndex()
        {
            __pbn__stratumIndex = null;
        }

        /// <summary>
        /// Readonly list of CardItemInfo entries; because it is created inline it is empty rather
        /// than null when field 8 is absent.
        /// </summary>
        private readonly List<CardItemInfo> _sectionCardLists = new List<CardItemInfo>();

        [global::ProtoBuf.ProtoMember(8, Name = @"sectionCardList")]
        public List<CardItemInfo> sectionCardLists { get { return _sectionCardLists; } }

        /// <summary>
        /// Same BuffInfo element type as Soldier.buffInfoes; here it is held at the progress level
        /// as field 9.
        /// </summary>
        private readonly List<BuffInfo> _buffLists = new List<BuffInfo>();

        [global::ProtoBuf.ProtoMember(9, Name = @"buffList")]
        public List<BuffInfo> buffLists { get { return _buffLists; } }
    }

    /// <summary>
    /// Record with three string fields and three int fields; strings read as "" and ints as 0 when
    /// unset, and each keeps its own ShouldSerialize and Reset pair.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class RoleInfo
    {
        private string __pbn__roleId;
        private int? __pbn__roleAvatar;
        private int? __pbn__roleLv;
        private string __pbn__roleName;
        private string __pbn__uniqueFlag;
        private int? __pbn__rankScore;

        public RoleInfo() { }

        [global::ProtoBuf.ProtoMember(1)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            // Returns "" for an absent id, so two unset RoleInfo records compare equal on roleId;
            // use ShouldSerializeroleId to tell them apart from real ids.
            get { return __pbn__roleId ?? ""; }
            set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId()
        {
            return __pbn__roleId != null;
        }

        public void ResetroleId()
        {
            __pbn__roleId = null;
        }

        [global::ProtoBuf.ProtoMember(2)]
        public int roleAvatar
        {
            get { return __pbn__roleAvatar ?? default(int); }
            set { __pbn__roleAvatar = value; }
        }
        public bool ShouldSerializeroleAvatar()
        {
            return __pbn__roleAvatar != null;
        }

        public void ResetroleAvatar()
        {
            __pbn__roleAvatar = null;
        }

        [global::ProtoBuf.ProtoMember(3)]
        public int roleLv
        {
            get { return __pbn__roleLv ?? default(int); }
            set { __pbn__roleLv = value; }
        }
        public bool ShouldSerializeroleLv()
        {
            return __pbn__roleLv != null;
        }

        public void ResetroleLv()
        {
            __pbn__roleLv = null;
        }

        [global::ProtoBuf.ProtoMember(4)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleName
        {
            get { return __pbn__roleName ?? ""; }
            set { __pbn__roleName = value; }
        }
        public bool ShouldSerializeroleName()
        {
            return __pbn__roleName != null;
        }

        public void ResetroleName()
        {
            __pbn__roleName = null;
        }

        [global::ProtoBuf.ProtoMember(5)]
        [global::System.ComponentModel.DefaultValue("")]
        public string uniqueFlag
        {
            get { return __pbn__uniqueFlag ?? ""; }
            set { __pbn__uniqueFlag = value; }
        }
        public bool ShouldSerializeuniqueFlag()
        {
            return __pbn__uniqueFlag != null;
        }

        public void ResetuniqueFlag()
        {
            __pbn__uniqueFlag = null;
        }

        /// <summary>
        /// Plain int, so any value, including a negative one, goes through unchanged; an unset
        /// score reads as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6)]
        public int rankScore
        {
            get { return __pbn__rankScore ?? default(int); }
            set { __pbn__rankScore = value; }
        }
        public bool ShouldSerializerankScore()
        {
            return __pbn__rankScore != null;
        }

        public void ResetrankScore()
        {
            __pbn__rankScore = null;
        }
    }

    /// <summary>
    /// Record with int type, status and surplusTime fields, string title, content and primaryId
    /// fields, and a repeated ItemInfo list in field 7.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class EmailData
    {
        private int? __pbn__Type;
        private string __pbn__Title;
        private int? __pbn__Status;
        private string __pbn__Content;
        private string __pbn__primaryId;
        private int? __pbn__surplusTime;

        public EmailData() { }

        [global::ProtoBuf.ProtoMember(1, Name = @"type")]
        public int Type
        {
            get { return __pbn__Type ?? default(int); }
            set { __pbn__Type = value; }
        }
        public bool ShouldSerializeType()
        {
            return __pbn__Type != null;
        }

        public void ResetType()
        {
            __pbn__Type = null;
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"title")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Title
        {
            get { return __pbn__Title ?? ""; }
            set { __pbn__Title = value; }
        }
        public bool ShouldSerializeTitle()
        {
            return __pbn__Title != null;
        }

        public void ResetTitle()
        {
            __pbn__Title = null;
        }

        [global::ProtoBuf.ProtoMember(3, Name = @"status")]
        public int Status
        {
            get { return __pbn__Status ?? default(int); }
            set { __pbn__Status = value; }
        }
        public bool ShouldSerializeStatus()
        {
            return __pbn__Status != null;
        }

        public void ResetStatus()
        {
            __pbn__Status = null;
        }

        /// <summary>
        /// Content has no length limit in this type; whatever string is set is written as field 4,
        /// and only null is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"content")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Content
        {
            get { return __pbn__Content ?? ""; }
            set { __pbn__Content = value; }
        }
        public bool ShouldSerializeContent()
        {
            return __pbn__Content != null;
        }

        public void ResetContent()
        {
            __pbn__Content = null;
        }

        [global::ProtoBuf.ProtoMember(5)]
        [global::System.ComponentModel.DefaultValue("")]
        public string primaryId
        {
            get { return __pbn__primaryId ?? ""; }
            set { __pbn__primaryId = value; }
        }
        public bool ShouldSerializeprimaryId()
        {
            return __pbn__primaryId != null;
        }

        public void ResetprimaryId()
        {
            __pbn__primaryId = null;
        }

        /// <summary>
        /// An unset surplusTime reads as 0, the same as one sent as 0; ShouldSerializesurplusTime
        /// separates the two cases.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6)]
        public int surplusTime
        {
            get { return __pbn__surplusTime ?? default(int); }
            set { __pbn__surplusTime = value; }
        }
        public bool ShouldSerializesurplusTime()
        {
            return __pbn__surplusTime != null;
        }

        public void ResetsurplusTime()
        {
            __pbn__surplusTime = null;
        }

        /// <summary>
        /// Readonly list created with the object; an email with no item entries deserializes to an
        /// empty list, not null, so callers can loop over it directly.
        /// </summary>
        private readonly List<ItemInfo> _itemRewards = new List<ItemInfo>();

        [global::ProtoBuf.ProtoMember(7, Name = @"itemReward")]
        public List<ItemInfo> itemRewards { get { return _itemRewards; } }
    }

}
