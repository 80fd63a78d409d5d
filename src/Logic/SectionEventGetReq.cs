/*
 * SectionEventGetReq sends a command, a role id and three int values named section, chapter and
 * sectionType. SectionEventGetRsp returns a code and a nested SectionProgress message that may be
 * absent. Each int and string uses a nullable backing field, so protobuf-net writes it only when
 * ShouldSerialize reports it set, and Reset clears it.
 */
using System.Linq;
using System.ComponentModel;
using ProtoBuf;
 
// Generated from: SectionEventGetReq.proto
namespace Logic
{
    [global::ProtoBuf.ProtoContract()]
    public class SectionEventGetReq
    {
        private int? _Cmd;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Cmd
        {
            get { return _Cmd ?? default(int); }
            set { _Cmd = value; }
        }
        public bool ShouldSerializeCmd() => _Cmd != null;
        public void ResetCmd() => _Cmd = null;
        
        private string __pbn__roleId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roleId
        {
            get { return __pbn__roleId ?? ""; }
            set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() => __pbn__roleId != null;
        public void ResetroleId() => __pbn__roleId = null;
        
        /// <summary>
        /// Section is tag 3 and Chapter is tag 4. Peers decode by tag number, so exchanging the two
        /// attribute numbers would silently swap the values on the other side.
        /// </summary>
        private int? _Section;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"section", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Section
        {
            get { return _Section ?? default(int); }
            set { _Section = value; }
        }
        public bool ShouldSerializeSection() => _Section != null;
        public void ResetSection() => _Section = null;
        
        private int? _Chapter;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"chapter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Chapter
        {
            get { return _Chapter ?? default(int); }
            set { _Chapter = value; }
        }
        public bool ShouldSerializeChapter() => _Chapter != null;
        public void ResetChapter() => _Chapter = null;
        
        /// <summary>
        /// A 0 from the getter may mean either an explicit 0 or an unset field;
        /// ShouldSerializesectionType separates the two.
        /// </summary>
        private int? __pbn__sectionType;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sectionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sectionType
        {
            get { return __pbn__sectionType ?? default(int); }
            set { __pbn__sectionType = value; }
        }
        public bool ShouldSerializesectionType() => __pbn__sectionType != null;
        public void ResetsectionType() => __pbn__sectionType = null;
    }
    
    [global::ProtoBuf.ProtoContract()]
    public class SectionEventGetRsp
    {
        private int? _Code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Code
        {
            get { return _Code ?? default(int); }
            set { _Code = value; }
        }
        public bool ShouldSerializeCode() => _Code != null;
        public void ResetCode() => _Code = null;

        
        /// <summary>
        /// There are no presence methods here. The reference itself is null when tag 2 was not on
        /// the wire, and a null value is not written on encode, so check sectionProgress for null
        /// before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sectionProgress", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::Logic.SectionProgress sectionProgress { get; set; } 
    }
    
}
