/*
 * Describes one user as a protobuf message: identifiers, face and nickname, table and chair
 * position, status, and a set of long-valued totals such as score and experience. Fields 1 to 18
 * are marked required, so numeric ones are written even at zero; signature and platformFace are
 * optional strings dropped when empty. UserInfoViewPort sends a list of these.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace gameServer.login.s2c
{
    [Serializable, ProtoContract(Name=@"UserInfo")]
    public class UserInfo : IExtensible
    {
        /// <summary>
        /// gameID is a long while userID is an int, so their ranges differ: userID tops out at
        /// 2,147,483,647.
        /// </summary>
        private long _gameID;
        [ProtoMember(1, IsRequired = true, Name=@"gameID", DataFormat = DataFormat.TwosComplement)]
        public long gameID
        {
            get { return _gameID; }
            set { _gameID = value; }
        }
        private int _userID;
        [ProtoMember(2, IsRequired = true, Name=@"userID", DataFormat = DataFormat.TwosComplement)]
        public int userID
        {
            get { return _userID; }
            set { _userID = value; }
        }
        private int _platformID;
        [ProtoMember(3, IsRequired = true, Name=@"platformID", DataFormat = DataFormat.TwosComplement)]
        public int platformID
        {
            get { return _platformID; }
            set { _platformID = value; }
        }
        private int _faceID;
        [ProtoMember(4, IsRequired = true, Name=@"faceID", DataFormat = DataFormat.TwosComplement)]
        public int faceID
        {
            get { return _faceID; }
            set { _faceID = value; }
        }
        /// <summary>
        /// Required but with no initializer, so nickName stays null until set.
        /// </summary>
        private string _nickName;
        [ProtoMember(5, IsRequired = true, Name=@"nickName", DataFormat = DataFormat.Default)]
        public string nickName
        {
            get { return _nickName; }
            set { _nickName = value; }
        }
        /// <summary>
        /// gender, memberOrder, masterOrder and userStatus are carried as raw ints with no range
        /// check in this type.
        /// </summary>
        private int _gender;
        [ProtoMember(6, IsRequired = true, Name=@"gender", DataFormat = DataFormat.TwosComplement)]
        public int gender
        {
            get { return _gender; }
            set { _gender = value; }
        }
        private int _memberOrder;
        [ProtoMember(7, IsRequired = true, Name=@"memberOrder", DataFormat = DataFormat.TwosComplement)]
        public int memberOrder
        {
            get { return _memberOrder; }
            set { _memberOrder = value; }
        }
        private int _masterOrder;
        [ProtoMember(8, IsRequired = true, Name=@"masterOrder", DataFormat = DataFormat.TwosComplement)]
        public int masterOrder
        {
            get { return _masterOrder; }
            set { _masterOrder = value; }
        }
        /// <summary>
        /// tableID and chairID are signed int varints, so a value such as -1 can be sent but costs
        /// ten bytes on the wire, unlike the uint tableID in TableStatus.
        /// </summary>
        private int _tableID;
        [ProtoMember(9, IsRequired = true, Name=@"tableID", DataFormat = DataFormat.TwosComplement)]
        public int tableID
        {
            get { return _tableID; }
            set { _tableID = value; }
        }
        private int _chairID;
        [ProtoMember(10, IsRequired = true, Name=@"chairID", DataFormat = DataFormat.TwosComplement)]
        public int chairID
        {
            get { return _chairID; }
            set { _chairID = value; }
        }
        private int _userStatus;
        [ProtoMember(11, IsRequired = true, Name=@"userStatus", DataFormat = DataFormat.TwosComplement)]
        public int userStatus
        {
            get { return _userStatus; }
            set { _userStatus = value; }
        }
        /// <summary>
        /// The long totals from score to present are plain varints too; a score of 1,000,000 takes
        /// three bytes after the key, and any negative value takes ten.
        /// </summary>
        private long _score;
        [ProtoMember(12, IsRequired = true, Name=@"score", DataFormat = DataFormat.TwosComplement)]
        public long score
        {
            get { return _score; }
            set { _score = value; }
        }
        private long _insure;
        [ProtoMember(13, IsRequired = true, Name=@"insure", DataFormat = DataFormat.TwosComplement)]
        public long insure
        {
            get { return _insure; }
            set { _insure = value; }
        }
        private long _medal;
        [ProtoMember(14, IsRequired = true, Name=@"medal", DataFormat = DataFormat.TwosComplement)]
        public long medal
        {
            get { return _medal; }
            set { _medal = value; }
        }
        private long _experience;
        [ProtoMember(15, IsRequired = true, Name=@"experience", DataFormat = DataFormat.TwosComplement)]
        public long experience
        {
            get { return _experience; }
            set { _experience = value; }
        }
        private long _loveLiness;
        [ProtoMember(16, IsRequired = true, Name=@"loveLiness", DataFormat = DataFormat.TwosComplement)]
        public long loveLiness
        {
            get { return _loveLiness; }
            set { _loveLiness = value; }
        }
        private long _gift;
        [ProtoMember(17, IsRequired = true, Name=@"gift", DataFormat = DataFormat.TwosComplement)]
        public long gift
        {
            get { return _gift; }
            set { _gift = value; }
        }
        private long _present;
        [ProtoMember(18, IsRequired = true, Name=@"present", DataFormat = DataFormat.TwosComplement)]
        public long present
        {
            get { return _present; }
            set { _present = value; }
        }
        /// <summary>
        /// Field numbers jump from 18 to 24, so tags 19 to 23 are unused by this type; if a peer
        /// sends them they are not lost but held in the extension object and written back on
        /// reserialization.
        /// </summary>
        private string _signature = "";
        [DefaultValue("")]
        [ProtoMember(24, IsRequired = false, Name=@"signature", DataFormat = DataFormat.Default)]
        public string signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        /// <summary>
        /// As with signature, the empty-string initializer and DefaultValue agree, so an empty
        /// platformFace is skipped on write and reads back as empty rather than null when absent.
        /// </summary>
        private string _platformFace = "";
        [DefaultValue("")]
        [ProtoMember(25, IsRequired = false, Name=@"platformFace", DataFormat = DataFormat.Default)]
        public string platformFace
        {
            get { return _platformFace; }
            set { _platformFace = value; }
        }
        /// <summary>
        /// Created lazily: GetExtensionObject with createIfMissing false returns null until an
        /// unknown field has been seen.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
