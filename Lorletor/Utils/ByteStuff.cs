using System;
using System.Collections.Generic;

namespace Lorletor.Utils
{
    /// <summary>
    /// Frames packets for ByteStuffDaemon. A data frame is STX, the payload and its CRC16 (high
    /// byte first) with every STX, ETX, DLE and ACK byte sent as DLE followed by the byte XOR 0x20,
    /// then ETX. An acknowledge frame is STX ACK ETX. A frame whose CRC is wrong is dropped.
    /// </summary>
    public class ByteStuff
    {
        public const byte STX = 0x02;
        public const byte ETX = 0x03;
        public const byte ACK = 0x06;
        public const byte DLE = 0x10;

        private List<byte> mRx = new List<byte>();
        private bool mInFrame;
        private bool mEscape;
        private bool mRxPacket;
        private bool mRxAck;
        private byte[] mRxData;
        private byte[] mTx;

        public ByteStuff()
        {
        }

        public void OnRxByte(byte b)
        {
            if (b == STX)
            {
                // A start byte always begins a new frame, dropping a broken one.
                mRx.Clear();
                mInFrame = true;
                mEscape = false;
                mRxAck = false;
                return;
            }
            if (!mInFrame)
                return;
            if (b == ETX)
            {
                mInFrame = false;
                xEndOfFrame();
                return;
            }
            if (b == DLE)
            {
                mEscape = true;
                return;
            }
            if (mEscape)
            {
                mRx.Add((byte)(b ^ 0x20));
                mEscape = false;
            }
            else if (b == ACK && mRx.Count == 0)
                mRxAck = true;
            else
                mRx.Add(b);
        }

        private void xEndOfFrame()
        {
            if (mRxAck && mRx.Count == 0)
                return;
            mRxAck = false;
            if (mRx.Count < 2)
                return;
            byte[] data = mRx.GetRange(0, mRx.Count - 2).ToArray();
            ushort crc = Checksums.CRC16(data);
            if (mRx[mRx.Count - 2] == (byte)(crc >> 8) && mRx[mRx.Count - 1] == (byte)crc)
            {
                mRxData = data;
                mRxPacket = true;
            }
        }

        /// <summary>True once a whole data frame with a good CRC has come in, until ClearRx.</summary>
        public bool RxPacket() { return mRxPacket; }

        /// <summary>True when the last frame was an acknowledge; reading it clears it.</summary>
        public bool RxAck()
        {
            bool ack = mRxAck && !mInFrame;
            if (ack) mRxAck = false;
            return ack;
        }

        public byte[] GetAckPacket() { return new byte[] { STX, ACK, ETX }; }

        public byte[] GetRxPacket() { return mRxData; }

        public void ClearRx()
        {
            mRxPacket = false;
            mRxData = null;
            mRx.Clear();
        }

        public void EncodePacket(byte[] packet)
        {
            ushort crc = Checksums.CRC16(packet);
            List<byte> tx = new List<byte>();
            tx.Add(STX);
            foreach (byte b in packet)
                xStuff(tx, b);
            xStuff(tx, (byte)(crc >> 8));
            xStuff(tx, (byte)crc);
            tx.Add(ETX);
            mTx = tx.ToArray();
        }

        private static void xStuff(List<byte> tx, byte b)
        {
            if (b == STX || b == ETX || b == DLE || b == ACK)
            {
                tx.Add(DLE);
                tx.Add((byte)(b ^ 0x20));
            }
            else
                tx.Add(b);
        }

        public byte[] GetTxPacket() { return mTx; }
    }
}
