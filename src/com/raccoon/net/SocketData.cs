/*
 * Encodes and decodes the byte frames that NetSocket sends and receives. Encoding replaces every
 * byte from offset 3 onward through an encode map and stores the low byte of the original bytes'
 * sum at offset 2. Decoding reverses the mapping and checks that sum.
 */
using System;
using System.ByteBuffer;
using UnityEngine;
using com.raccoon.definition;

namespace com.raccoon.net
{
    public class SocketData
           //编解码结构                              说明           
           //|2 byte head |1 byte key |3 byte | n byte  |说明          
           //|消息长度       |效验值       |主协议名 | 数据包体         |
    {
        //封包处理标志
        public static int m_cbDataFlag = Packet.DK_MAPPED | Packet.DK_ENCRYPT | Packet.DK_COMPRESS | Packet.DK_NEW_VERSION;


        /// <summary>
        /// Adds each byte's original value, masked to 0..255, before replacing it, keeping only the
        /// low 8 bits. For example, bytes 0x01, 0x02 and 0xFF sum to 0x102, so 0x02 is written at
        /// offset 2. Bytes 0 to 1 are never mapped.
        /// </summary>
        public static bool MappedBufferNetSkp(ByteBuffer pcbDataBuffer, int m_wBufferSize)
        {
            short keyExpanded = 0;
            for (int i = 3; i < m_wBufferSize; i++)
            {
                short iShort = pcbDataBuffer.Get(i);
                iShort &= 0xFF;
                keyExpanded += iShort;
                keyExpanded &= 0xFF;
                pcbDataBuffer.Put(i, Packet.netskp_encodeMap[iShort]);
            }
            pcbDataBuffer.Position = 2;
            pcbDataBuffer.PutByte((byte)keyExpanded);
            return true;
        }

        /// <summary>
        /// Frames shorter than six bytes, the header size, fail at once. Decoding happens in place,
        /// so on a false result the buffer has already been changed.
        /// </summary>
        public static bool UnMappedBufferNetSkp(ByteBuffer m_cbDataBuffer, int m_wBufferSize)
        {
            if (m_wBufferSize < 6) { return false; }
            short sum = 0;
            for (int i = 3; i < m_wBufferSize; i++)
            {
                short iShort = m_cbDataBuffer.Get(i);
                iShort &= 0xFF;

                m_cbDataBuffer.Put(i, Packet.netskp_decodeMap[iShort]);
                iShort = m_cbDataBuffer.Get(i);
                sum += iShort;
                sum &= 0xFF;
            }
            // The check byte at offset 2 must equal the sum of the decoded bytes; a mismatch
            // rejects the frame.
            if (m_cbDataBuffer.Get(2) != sum) { return false; }
            return true;
        }

        public static bool EncryptBuffer(ByteBuffer m_cbDataBuffer, int wDataSize)
        {
            return true;
        }

        public static UInt16 SeedRandMap(UInt16 wSeed)
        {
            UInt64 dwHold = wSeed;
            // One linear congruential step that keeps bits 16 and up, truncated to 16 bits. Seed 1
            // gives 241103 + 2533101 = 2774204, and 2774204 >> 16 = 42.
            return (UInt16)((dwHold = dwHold * 241103UL + 2533101UL) >> 16);
        }
        public static bool CrevasseBuffer()
        {
            return true;
        }

        //编码网络数据包
        public static bool encodeSkpNetSocketData(ByteBuffer m_cbDataBuffer, int wDataSize)
        {

            // Sizes above 65533 are refused before any byte is touched.
            if (wDataSize > 65533)
            {
                return false;
            }
            else
            {
                if (!MappedBufferNetSkp(m_cbDataBuffer, wDataSize))
                {
                    Debug.LogError("encodeSkpNetSocketData====DK_MAPPED");
                    return false;
                }
            }
            return true;
        }

        //解码网络数据包
        public static bool decoderSkpNetSocketData(ByteBuffer pcbDataBuffer, int wBufferSize)
        {
            if (!UnMappedBufferNetSkp(pcbDataBuffer, wBufferSize))
                return false;
            return true;
        }

        public SocketData()
        {
        }

    }
}
