using System.Collections.Generic;

namespace System.ByteBuffer
{
    /// <summary>
    /// A growable byte buffer with a read/write position, as the socket frames use it: Put and
    /// Pop work at the position; Push appends at the end; Get and Put(index) are random access.
    /// </summary>
    public class ByteBuffer
    {
        private readonly List<byte> m_bytes;

        public ByteBuffer()
        {
            m_bytes = new List<byte>();
        }

        public ByteBuffer(byte[] data)
        {
            m_bytes = new List<byte>(data ?? new byte[0]);
        }

        public int Position { get; set; }

        public int Length
        {
            get { return m_bytes.Count; }
        }

        /// <summary>The byte at an index, unsigned.</summary>
        public byte Get(int index)
        {
            return m_bytes[index];
        }

        public void Put(int index, byte value)
        {
            m_bytes[index] = value;
        }

        /// <summary>Writes at the position (over what is there, or appending) and moves past it.</summary>
        public void PutByte(byte value)
        {
            if (Position < m_bytes.Count) m_bytes[Position] = value;
            else m_bytes.Add(value);
            Position++;
        }

        public void PutByteArray(byte[] data)
        {
            if (null == data) return;
            foreach (byte b in data) PutByte(b);
        }

        /// <summary>Appends at the end, leaving the position where it is.</summary>
        public void PushByteArray(byte[] data)
        {
            if (null == data) return;
            m_bytes.AddRange(data);
        }

        public byte PopByte()
        {
            return m_bytes[Position++];
        }

        public byte[] PopByteArray(int count)
        {
            byte[] result = m_bytes.GetRange(Position, count).ToArray();
            Position += count;
            return result;
        }

        /// <summary>Everything from the position to the end.</summary>
        public byte[] PopByteArray()
        {
            return PopByteArray(m_bytes.Count - Position);
        }

        /// <summary>Empties the buffer.</summary>
        public void Initialize()
        {
            m_bytes.Clear();
            Position = 0;
        }

        public byte[] ToByteArray()
        {
            return m_bytes.ToArray();
        }
    }
}
