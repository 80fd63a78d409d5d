/*
 * Network address pair with ip and port both held as strings at fields 1 and 2, each sent only
 * when assigned and read as empty when absent.
 */
using System.ComponentModel;
using ProtoBuf;
namespace gate.proto
{
    [global::ProtoBuf.ProtoContract()]
    public class Server
    {
        private string __pbn__Ip;
        private string __pbn__Port;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Ip
        {
            get { return __pbn__Ip ?? ""; }
            set { __pbn__Ip = value; }
        }
        public bool ShouldSerializeIp() { return __pbn__Ip != null; }
        public void ResetIp() { __pbn__Ip = null; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Port
        {
            // Port is a string, not a number, so callers must parse it themselves; an unset port
            // reads as empty, and int.Parse on that throws a FormatException.
            get { return __pbn__Port ?? ""; }
            set { __pbn__Port = value; }
        }
        public bool ShouldSerializePort() { return __pbn__Port != null; }
        public void ResetPort() { __pbn__Port = null; }
    }
}
