/*
 * An empty protobuf message whose only content is its type; any fields it receives are kept in the
 * extension object.
 */
using System;
using ProtoBuf;

namespace gameServer.login.c2s
{
    [Serializable, ProtoContract(Name=@"Logout")]
    public class Logout : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
