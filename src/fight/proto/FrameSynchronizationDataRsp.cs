/*
 * Carries frame data over protobuf in two nested levels. The reply holds a command number, a list
 * of FrameData and an integer frameSynProcess. Each FrameData holds a frameId and its list of
 * FrameCmdData. Both lists are created in the constructors with private setters, so new objects
 * never expose null lists and callers fill them rather than replace them.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace fight.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class FrameData
    {
        public FrameData() {frameCmdDatas = new List<FrameCmdData>();}

        private int? __pbn__frameId;
        [global::ProtoBuf.ProtoMember(1)]
        public int frameId
        {
          get { return __pbn__frameId ?? default(int); }
          set { __pbn__frameId = value; }
        }
        public bool ShouldSerializeframeId() => __pbn__frameId != null;
        public void ResetframeId() => __pbn__frameId = null;
        
        /// <summary>
        /// A frame can hold any number of commands, including none, and frameId still identifies it
        /// when its list is empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"frameCmdData")]
        public List<FrameCmdData> frameCmdDatas { get; private set; }
    }
  
    [global::ProtoBuf.ProtoContract()]
    public class FrameSynchronizationDataRsp
    {
        public FrameSynchronizationDataRsp() {frameDatas = new List<FrameData>();}
        
        private int? __pbn__Cmd;
        [global::ProtoBuf.ProtoMember(1, Name=@"cmd")]
        public int Cmd
        {
          get { return __pbn__Cmd ?? default(int); }
          set { __pbn__Cmd = value; }
        }
        public bool ShouldSerializeCmd() => __pbn__Cmd != null;
        public void ResetCmd() => __pbn__Cmd = null;
        
        /// <summary>
        /// Frames are written in list order, so this order is the order a reader receives them in.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"frameData")]
        public List<FrameData> frameDatas { get; private set; }

        private int? __pbn__frameSynProcess;
        [global::ProtoBuf.ProtoMember(3)]
        public int frameSynProcess
        {
          get { return __pbn__frameSynProcess ?? default(int); }
          set { __pbn__frameSynProcess = value; }
        }
        public bool ShouldSerializeframeSynProcess() => __pbn__frameSynProcess != null;
        public void ResetframeSynProcess() => __pbn__frameSynProcess = null;
    }
}
