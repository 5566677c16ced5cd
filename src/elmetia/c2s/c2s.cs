/*
 * Defines the client-to-server game requests as protobuf-net contracts: one reports a hit at a
 * monster, the other asks for a new bet. Both are plain property bags whose field numbers fix the
 * wire layout and must match the peer's schema, so a field may not be renumbered or reused on one
 * side alone. Their command ids follow PDUtils.GetUint, for example 0x020006 is GetUint(2, 0, 6).
 */
namespace elmetia.c2s
{
    /// <summary>
    /// A hit at a monster (0x020000).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserFire")]
    public class UserFire : global::ProtoBuf.IExtensible
    {
        public UserFire() {}

        /// <summary>
        /// Every field in these requests is optional with an implicit default of zero, so a zero
        /// value is not sent and the receiver cannot tell it from an absent one.
        /// </summary>
        private int _emplacementID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"emplacementID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int emplacementID
        {
            get { return _emplacementID; }
            set { _emplacementID = value; }
        }

        private int _bulletID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bulletID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bulletID
        {
            get { return _bulletID; }
            set { _bulletID = value; }
        }

        private int _pathID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pathID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pathID
        {
            get { return _pathID; }
            set { _pathID = value; }
        }

        private int _bulletMultiple;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bulletMultiple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bulletMultiple
        {
            get { return _bulletMultiple; }
            set { _bulletMultiple = value; }
        }

        /// <summary>
        /// A negative value here would take ten bytes on the wire, since TwosComplement
        /// sign-extends it as a plain varint; small positive ids take one or two.
        /// </summary>
        private int _lockMonsterID;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lockMonsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lockMonsterID
        {
            get { return _lockMonsterID; }
            set { _lockMonsterID = value; }
        }

        /// <summary>
        /// Holds fields this contract does not know, created only when protobuf-net asks with
        /// createIfMissing true, so they survive a decode and re-encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Changes the bet (0x020006).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeBullet")]
    public class ChangeBullet : global::ProtoBuf.IExtensible
    {
        public ChangeBullet() {}

        /// <summary>
        /// The server's ChangeBullet for the same command puts a chairID at field 1 instead, so the
        /// two classes share field numbers but not meaning.
        /// </summary>
        private int _emplacementID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"emplacementID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int emplacementID
        {
            get { return _emplacementID; }
            set { _emplacementID = value; }
        }

        private int _bulletMultiple;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bulletMultiple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bulletMultiple
        {
            get { return _bulletMultiple; }
            set { _bulletMultiple = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
