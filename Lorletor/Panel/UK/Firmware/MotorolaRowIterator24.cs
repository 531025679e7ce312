/*
 * Turns a MotorolaSFile buffer into records with 24-bit addresses, one per GetNextRow call.
 * m_offset keeps the position between calls, and Reset rewinds it. Each record is a count byte,
 * three address bytes (high, mid, low), the data and a checksum, and runs of 0xFF between records
 * are skipped.
 */
namespace Lorletor.Panel.UK.Firmware {
	internal class MotorolaRowIterator24 {
		private readonly MotorolaSFile m_data;
		//Internal offset of the iterator
		private uint m_offset;

		public MotorolaRowIterator24(MotorolaSFile v_data) {
			m_data = v_data;
			m_offset = 0;
		}

		public void Reset() {
			m_offset = 0;
		}

		public bool GetNextRow(ref byte[] v_aData, uint v_maxDataBytes, int v_maxBlanks) {
			var myData = new byte[v_maxDataBytes + 5];

			// Leading 0xFF bytes are skipped, so every data record starts at a non-blank byte.
			while ((m_offset < m_data.BufferSize) && (m_data.Buffer[m_offset] == 0xFF))
				m_offset++;
			// Landing exactly on the end produces one terminator record with address bytes F0 00
			// 00. It also moves m_offset past the end, so the next call returns false.
			if (m_offset == m_data.BufferSize) {
				v_aData = new byte[5];
				v_aData[0] = (byte) 4;
				v_aData[1] = (byte) 0xF0;
				v_aData[2] = (byte) 0;
				v_aData[3] = (byte) 0;
				v_aData[4] = (byte) ~(v_aData[0] + v_aData[1] + v_aData[2] + v_aData[3]);
				m_offset++;
				return true;
			}
			if (m_offset > m_data.BufferSize)
				return (false);
			byte dataBytes = 0;
			uint baseAddress = (uint) (m_offset + m_data.BaseAddress);
			int numBlanks = 0;
			// 0xFF bytes inside a record are kept until their total count in that record reaches
			// v_maxBlanks. For example, with a limit of 2, the bytes 12 FF 34 FF give the data 12
			// FF 34.
			while ((dataBytes < v_maxDataBytes) && (m_offset < m_data.BufferSize)) {
				if (m_data.Buffer[m_offset] == 0xFF) {
					numBlanks++;

					if (numBlanks >= v_maxBlanks)
						break;
				}
				myData[dataBytes] = (byte) m_data.Buffer[m_offset];
				dataBytes++;
				m_offset++;
			}
			dataBytes += 4; //Include the 4 address bytes
			v_aData = new byte[dataBytes + 1];
			// The count is the data length plus four, covering three address bytes and the
			// checksum, so v_maxDataBytes must not exceed 251.
			v_aData[0] = (byte) dataBytes;
			v_aData[1] = (byte) (baseAddress >> 16);
			v_aData[2] = (byte) (baseAddress >> 8);
			v_aData[3] = (byte) baseAddress;
			System.Array.Copy(myData, 0, v_aData, 4, dataBytes - 4);
			v_aData[dataBytes] = (byte) 0;
			byte checksum = 0;
			foreach (var datum in v_aData)
				checksum += datum;
			// The checksum is the ones' complement of the byte sum of the count, address and data
			// bytes.
			checksum = (byte) ~checksum;
			v_aData[dataBytes] = checksum;
			return true;
		}
	}
}
