/*
 * Describes a request to save section data as a protobuf-net contract: cmd, role id, section,
 * chapter, sectionType, an int array of item ids and a list of soldier id strings. Nullable
 * backing fields with ShouldSerialize…/Reset… pairs keep unset scalars off the wire, while their
 * properties read 0 or an empty string.
 */
using ProtoBuf;
using System.ComponentModel;
using System.Collections.Generic;

namespace Logic
{
    [ProtoContract()]
    public class SectionDataSaveReq
    {
        private int? __pbn__Cmd;
        [ProtoMember(1, Name = @"cmd")]
        public int Cmd
        {
            get => __pbn__Cmd == null ? default(int) : __pbn__Cmd.Value;
            set => __pbn__Cmd = value;
        }

        public bool ShouldSerializeCmd() => __pbn__Cmd != null;
        public void ResetCmd() => __pbn__Cmd = null;

        private string __pbn__roleId;
        [ProtoMember(2), DefaultValue("")]
        public string roleId
        {
            get { return __pbn__roleId ?? ""; }
            set { __pbn__roleId = value; }
        }
        public bool ShouldSerializeroleId() => __pbn__roleId != null;
        public void ResetroleId() => __pbn__roleId = null;

        private int? __pbn__Section;
        [ProtoMember(3, Name = @"section")]
        public int Section
        {
            get { return __pbn__Section == null ? default(int) : __pbn__Section.Value; }
            set { __pbn__Section = value; }
        }
        public bool ShouldSerializeSection() { return __pbn__Section != null; }
        public void ResetSection() { __pbn__Section = null; }

        private int? __pbn__Chapter;
        [ProtoMember(4, Name = @"chapter")]
        public int Chapter
        {
            get { return __pbn__Chapter == null ? default(int) : __pbn__Chapter.Value; }
            set { __pbn__Chapter = value; }
        }
        public bool ShouldSerializeChapter() { return __pbn__Chapter != null; }
        public void ResetChapter() { __pbn__Chapter = null; }

        /// <summary>
        /// Unlike the soldier ids, this array has a public setter and is not created in the
        /// constructor, so it is null until assigned, and a null array is not written.
        /// </summary>
        [ProtoMember(5, Name = @"itemIdList")]
        public int[] itemIdLists { get; set; }

        /// <summary>
        /// Soldier ids are strings while item ids are ints; the list is created once and filled in
        /// place.
        /// </summary>
        [ProtoMember(6, Name = @"soldierIdList")]
        public List<string> soldierIdLists { get; private set; }

        private int? __pbn__sectionType;
        [ProtoMember(7)]
        public int sectionType
        {
            get => __pbn__sectionType == null ? default(int) : __pbn__sectionType.Value;
            set => __pbn__sectionType = value;
        }
        public bool ShouldSerializesectionType() => __pbn__sectionType != null;
        public void ResetsectionType() => __pbn__sectionType = null;

        /// <summary>
        /// Initialises only soldierIdLists; itemIdLists stays null until someone assigns it.
        /// </summary>
        public SectionDataSaveReq()
        {
            this.soldierIdLists = new List<string>();
        }
    }

}
