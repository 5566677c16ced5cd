/*
 * Protobuf-net message sending one required appVersion string; the s2c GetVersionInfo defined
 * below has a RetCode, a status and its own optional appVersion.
 */
using System;
using ProtoBuf;

namespace loginServer.server.c2s
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GetVersionInfo")]
    public class GetVersionInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required, so even an empty string is written as field 1 with a zero length.
        /// </summary>
        private string _appVersion;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"appVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string appVersion
        {
            get { return _appVersion; }
            set { _appVersion = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
