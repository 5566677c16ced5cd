/*
 * Protobuf-net message carrying an errorCode and an errorStr, both required strings, so the code
 * is text rather than a number and both are written even when empty. Unknown fields received are
 * kept in extensionObject and written back out on re-serialize.
 */
using System;
using ProtoBuf;

namespace loginServer.server.c2s
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ClientErrorMsg")]
    public class ClientErrorMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1, with errorStr as field 2; these numbers, not the names, identify the fields on
        /// the wire.
        /// </summary>
        private string _errorCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"errorCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string errorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }
        private string _errorStr;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"errorStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string errorStr
        {
            get { return _errorStr; }
            set { _errorStr = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
