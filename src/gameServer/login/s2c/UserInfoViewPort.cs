/*
 * Sends a batch of UserInfo records as repeated field 1, each entry length-prefixed on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace gameServer.login.s2c
{
    [Serializable, ProtoContract(Name=@"UserInfoViewPort")]
    public class UserInfoViewPort : IExtensible
    {
        /// <summary>
        /// Get-only and created up front, so callers fill it with Add rather than assigning a new
        /// list.
        /// </summary>
        private readonly List<UserInfo> _list = new List<UserInfo>();
        [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
        public List<UserInfo> list
        {
            get { return _list; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
