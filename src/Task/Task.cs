/*
 * protobuf-net message contracts for task lists, task and treasure-box rewards, and achievement
 * lists and rewards. The four requests carry a command number as field 1, then a role id and, in
 * three of them, an item id; every response carries a result code as field 1. Each scalar is
 * stored in a backing field that can be null, so an unset value reads as 0 or "" but is left off
 * the wire. Each Reset method returns its field to unset.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Task
{
    [ProtoContract()]
    public partial class TaskListGetRsp
    {
        /// <summary>
        /// Null means the code was never assigned or was reset.
        /// </summary>
        private int? __pbn__Code;

        /// <summary>
        /// The list is created here so taskLists is never null on a new instance, and the private
        /// setter stops outside code from replacing it.
        /// </summary>
        public TaskListGetRsp()
        {
            taskLists = new List<TaskInfo>();
        }

        /// <summary>
        /// Tag 1 identifies the field on the wire, and Name gives it the field name "code" in place
        /// of the C# name Code.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"code")]
        public int Code
        {
            // Unset reads as 0, so the property alone can't tell "never set" from "set to 0";
            // ShouldSerializeCode can.
            get { return __pbn__Code ?? default(int); }
            set { __pbn__Code = value; }
        }
        /// <summary>
        /// protobuf-net calls this to decide whether to write Code: after Code = 0 it returns true
        /// and a zero is written, while on a fresh object it returns false and the field is
        /// omitted.
        /// </summary>
        public bool ShouldSerializeCode()
        {
            return __pbn__Code != null;
        }
        /// <summary>
        /// After this, Code reads 0 again and is no longer written.
        /// </summary>
        public void ResetCode()
        {
            __pbn__Code = null;
        }

        /// <summary>
        /// This field is repeated, so each TaskInfo in the list goes on the wire as its own tag-2
        /// entry, in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"taskList")]
        public List<TaskInfo> taskLists { get; private set; }

        private int? __pbn__boxId;
        /// <summary>
        /// Tag 3 has no Name, so its field name is the C# name, boxId.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3)]
        public int boxId
        {
            get { return __pbn__boxId ?? default(int); }
            set { __pbn__boxId = value; }
        }
        /// <summary>
        /// The lower-case b matches the boxId property name, which is how protobuf-net pairs this
        /// method with that member.
        /// </summary>
        public bool ShouldSerializeboxId()
        {
            return __pbn__boxId != null;
        }
        public void ResetboxId()
        {
            __pbn__boxId = null;
        }

    }


    [ProtoContract()]
    public partial class TaskRewardGetReq
    {
        /// <summary>
        /// Each backing field stays null until its property is assigned, and null fields are not
        /// written.
        /// </summary>
        private int? __pbn__Cmd;
        private int? __pbn__taskId;
        private string __pbn__roleId;

        /// <summary>
        /// Nothing in this class sets the command number, so a sender must assign it or field 1 is
        /// omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"cmd")]
        public int Cmd
        {
            get { return __pbn__Cmd ?? default(int); }
            set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd()
        {
            return __pbn__Cmd != null;
        }
        public void ResetCmd()
        {
            __pbn__Cmd = null;
        }

        /// <summary>
        /// Tag 2 holds the task id; when unset it is omitted and reads as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2)]
        public int taskId
        {
            get { return __pbn__taskId ?? default(int); }
            set { __pbn__taskId = value; }
        }
        public bool ShouldSerializetaskId()
        {
            return __pbn__taskId != null;
        }
        public void ResettaskId()
        {
            __pbn__taskId = null;
        }

        /// <summary>
        /// DefaultValue("") matches what the getter returns when roleId is unset.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            // Assigning null also makes the field unset, just as ResetroleId does.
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
    }


    [ProtoContract()]
    public partial class TaskRewardGetRsp
    {
        /// <summary>
        /// This response holds nothing but the result code, which reads as 0 when unset.
        /// </summary>
        private int? __pbn__Code;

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


    [ProtoContract()]
    public partial class TaskTreasureBoxGetReq
    {
        /// <summary>
        /// These fields follow the same unset-until-assigned rule as the other requests, with a box
        /// id in place of a task id.
        /// </summary>
        private int? __pbn__Cmd;
        private int? __pbn__boxId;
        private string __pbn__roleId;

        [global::ProtoBuf.ProtoMember(1, Name = @"cmd")]
        public int Cmd
        {
            get { return __pbn__Cmd ?? default(int); }
            set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd()
        {
            return __pbn__Cmd != null;
        }
        public void ResetCmd()
        {
            __pbn__Cmd = null;
        }

        [global::ProtoBuf.ProtoMember(2)]
        public int boxId
        {
            get { return __pbn__boxId ?? default(int); }
            set { __pbn__boxId = value; }
        }
        public bool ShouldSerializeboxId()
        {
            return __pbn__boxId != null;
        }
        public void ResetboxId()
        {
            __pbn__boxId = null;
        }

        [global::ProtoBuf.ProtoMember(3)]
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
    }


    [ProtoContract()]
    public partial class TaskTreasureBoxGetRsp
    {
        /// <summary>
        /// Besides the code, this response has its own box id at tag 2, whereas TaskListGetRsp
        /// keeps its boxId at tag 3.
        /// </summary>
        private int? __pbn__Code;
        private int? __pbn__boxId;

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
        public int boxId
        {
            get { return __pbn__boxId ?? default(int); }
            set { __pbn__boxId = value; }
        }
        public bool ShouldSerializeboxId()
        {
            return __pbn__boxId != null;
        }
        public void ResetboxId()
        {
            __pbn__boxId = null;
        }
    }


    [ProtoContract()]
    public partial class AchievementRewardGetReq
    {
        private int? __pbn__Cmd;
        /// <summary>
        /// Tag 2 here is an achievement id; otherwise the field layout mirrors TaskRewardGetReq.
        /// </summary>
        private int? __pbn__achievementId;
        private string __pbn__roleId;

        [global::ProtoBuf.ProtoMember(1, Name = @"cmd")]
        public int Cmd
        {
            get { return __pbn__Cmd ?? default(int); }
            set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd()
        {
            return __pbn__Cmd != null;
        }
        public void ResetCmd()
        {
            __pbn__Cmd = null;
        }

        [global::ProtoBuf.ProtoMember(2)]
        public int achievementId
        {
            get { return __pbn__achievementId ?? default(int); }
            set { __pbn__achievementId = value; }
        }
        public bool ShouldSerializeachievementId()
        {
            return __pbn__achievementId != null;
        }
        public void ResetachievementId()
        {
            __pbn__achievementId = null;
        }

        [global::ProtoBuf.ProtoMember(3)]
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
    }


    [ProtoContract()]
    public partial class AchievementRewardGetRsp
    {
        private int? __pbn__Code;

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


    [ProtoContract()]
    public partial class AchievementListGetReq
    {
        private int? __pbn__Cmd;
        /// <summary>
        /// This request has only two fields, so roleId sits at tag 2 here, not at tag 3 as in the
        /// other requests.
        /// </summary>
        private string __pbn__roleId;

        [global::ProtoBuf.ProtoMember(1, Name = @"cmd")]
        public int Cmd
        {
            get { return __pbn__Cmd ?? default(int); }
            set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd()
        {
            return __pbn__Cmd != null;
        }
        public void ResetCmd()
        {
            __pbn__Cmd = null;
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

    }


    [ProtoContract()]
    public partial class AchievementListGetRsp
    {
        private int? __pbn__Code;

        /// <summary>
        /// The list is created up front, as in TaskListGetRsp, and its entries reuse the TaskInfo
        /// type.
        /// </summary>
        public AchievementListGetRsp()
        {
            achievementLists = new List<TaskInfo>();
        }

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
        /// Tag 2 has the field name achievementList; unlike TaskListGetRsp, this response has no
        /// boxId.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"achievementList")]
        public List<TaskInfo> achievementLists { get; private set; }
    }
}
