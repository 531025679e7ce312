using System;
using System.IO;

namespace Lorletor.Panel.UK.Firmware
{
  /// <summary>
  /// Store for a Motorola S-File.
  /// </summary>
  public class MotorolaSFile
  {
    #region Fields

    private uint m_baseAddr;
    private byte[] m_aBuffer;
    private UInt32 m_checksum;
    private uint m_executionStart;

    #endregion

    #region Constructors

    public MotorolaSFile()
    {
    }

    /// <summary>
    /// Construct a Motorola S-File object that is bound to a local file.
    /// </summary>
    /// <param name="filename">The file that this S-File object is bound to.</param>
    public MotorolaSFile(string filename)
    {
      // The default image covers 1 MB from 0xF00000, so records outside 0xF00000-0xFFFFFF are
      // rejected by WriteBuffer.
      m_baseAddr = 0xF00000;
      m_aBuffer = new byte[0x100000];
      ClearBuffer();
      ReadFile(filename);
    }

  /// <summary>
  /// Construct a Motorola S-File object with raw data storage of the specified size.
  /// </summary>
  /// <param name="v_baseAddr">Starting address that the buffer represents.</param>
  /// <param name="v_bufferSize">Maximum size the buffer can be.</param>
  public MotorolaSFile(uint v_baseAddr, uint v_bufferSize)
  {
    m_baseAddr = v_baseAddr;
    m_aBuffer = new byte[v_bufferSize];
    ClearBuffer();
  }

    #endregion

    #region Methods

    public void ClearBuffer()
    {
      m_executionStart = 0;
      for (int ii = 0; ii < m_aBuffer.Length; ii++)
      {
        m_aBuffer[ii] = 0xFF;
      }
      // The running checksum is the plain sum of all buffer bytes, so an all-blank buffer starts
      // at Length * 0xFF, e.g. 0x100000 * 0xFF = 0x0FF00000.
      m_checksum = (UInt32)(m_aBuffer.Length * 0xFF);
    }
    
    /// <summary>
    /// Reads a local file into memory.
    /// </summary>
    /// <param name="v_fileName">Name of the file to open.</param>
    public void ReadFile(string v_fileName)
    {
      using (FileStream fileStream = File.OpenRead(v_fileName))
      {
        ReadStream(fileStream);
      }
    }
    
    /// <summary>
    /// Builds the in memory structure.
    /// </summary>
    /// <param name="v_line">S-File line to be parsed.</param>
    private void ParseSLine(string v_line)
    {
      int ii, f, g;
      string s = new string('\0',3);
      char[] buffer = new char[3];
      Byte [] aTmp = new byte[512];
      
      // Characters 0-1 are "S" and the record type, so parsing starts at the count field.
      ii = 2;
      // g stays -1 until the count byte is read, and the count byte itself is not kept in aTmp.
      g = -1;
      buffer[2] = '\0';
      
      while (ii < v_line.Length)
      {
        buffer[0] = v_line[ii];
        // This assumes an even number of hex characters after the type; an odd length reads past
        // the end of the line.
        buffer[1] = v_line[ii + 1];
        s = new string(buffer);
        f = Int32.Parse(s, System.Globalization.NumberStyles.HexNumber);
        if (g >= 0)
        {
          aTmp[g++] = (byte)f;
        }
        else
        {
          // The first pair is the record's byte count, so aTmp is sized to hold the address, data
          // and checksum that follow it.
          aTmp = new byte[f];
          g++;
        }
        ii += 2;
      }
      // Only S1/S2/S3 data and S7/S8/S9 start records are handled; S0 header and S5 count records
      // are parsed for checksum shape only and then dropped.
      switch (v_line[1])
      {
        case '1':
          Parse16BitData(aTmp);
          break;
        case '2':
          Parse24BitData(aTmp);
          break;
        case '3':
          Parse32BitData(aTmp);
          break;
        case '7':
          // S7 carries a 32-bit start address, S8 24-bit and S9 16-bit, all big-endian; these
          // records are not checksum-checked here.
          m_executionStart = ((uint)aTmp[0] << 24) + ((uint)aTmp[1] << 16) + ((uint)aTmp[2] << 8) + aTmp[3];
          break;
        case '8':
          m_executionStart = ((uint)aTmp[0] << 16) + ((uint)aTmp[1] << 8) + aTmp[2];
          break;
        case '9':
          m_executionStart = ((uint)aTmp[0] << 8) + aTmp[1];
          break;
      }
    }
    
    public void ReadStream(Stream v_stream)
    {
      StreamReader sr = new StreamReader(v_stream);
      string tmp;
      // Clearing first means a stream replaces the whole image instead of overlaying an earlier
      // one.
      ClearBuffer();
      while ((tmp = sr.ReadLine()) != null)
      {
        if (tmp.Length > 0 && tmp[0] == 'S')
        {
          ParseSLine(tmp);
        }
      }
    }

    /// <summary>
    /// Writes the in-memory represetation to a local file. Uses S19, S24 or S3 records depending on file extension
    /// </summary>
    /// <param name="v_fileName">The name of the file to be written.</param>
    public void WriteFile(string v_fileName)
    {
      if (File.Exists(v_fileName))
      {
        File.Delete(v_fileName);
      }
      FileStream fileStream = File.OpenWrite(v_fileName);
      try
      {
        // The extension picks the address width; anything other than .S24/.S19 gets 32-bit S3
        // records.
        if (v_fileName.EndsWith(".S24") || v_fileName.EndsWith(".s24"))
        {
          WriteStreamS2(fileStream);
        }
        else if (v_fileName.EndsWith(".S19") || v_fileName.EndsWith(".s19"))
        {
          WriteStreamS1(fileStream);
        }
        else
        {
          WriteStreamS3(fileStream);
        }
      }
      finally
      {
        fileStream.Close();
      }
    }

    /// <summary>
    /// Writes the in-memory represetation to a Stream object formated as S3 records.
    /// </summary>
    /// <param name="v_stream">The stream to be written.</param>
    public void WriteStreamS3(Stream v_stream)
    {
      uint ii, batchBytes, checkSum;
      string dataBuffer;
      UInt32 address;
      char[] tmp = new char[16];
      
      //Create the Stream Writer
      StreamWriter sw = new StreamWriter(v_stream);
      
      //Set all the buffer characters just in case.
      tmp[2] = '\0';
      
      // For the size of the buffer we have...
      for (ii = 0; ii < m_aBuffer.Length; )
      {
        // If this byte is not a "blank"...
        if (m_aBuffer[ii] != 0xFF)
        {
          // Write the S3 output.
          sw.Write("S3");
          // Reset the buffer byte count. (after had written "S3")
          batchBytes = 0;
          // Reset the checksum
          checkSum = 0;
          // Clear the buffer Output.
          dataBuffer = "";
          // Set the current address we will write from
          address = ii + m_baseAddr;
          // While the next byte is not blank, and we have space in the batch...
          while ((ii < m_aBuffer.Length) && (m_aBuffer[ii] != 0xFF) && (batchBytes < 16))
          {
            batchBytes++;
            checkSum += m_aBuffer[ii];
            dataBuffer += m_aBuffer[ii].ToString("X2");   
            ii++;
          }
          // Write the number of bytes in batch (after had written "S32")
          batchBytes += 5;
          sw.Write(batchBytes.ToString("X2"));
          // Write the address (after had written "S3211")
          sw.Write(address.ToString("X8"));
          // Write the data.
          sw.Write(dataBuffer);
          //Calculate the final checksum.
          checkSum += batchBytes;
          checkSum += (byte)(address);
          checkSum += (byte)(address >> 8);
          checkSum += (byte)(address >> 16);
          checkSum += (byte)(address >> 24);
          // Flip the checksum.
          checkSum = (byte)~checkSum;
          // Output the checksum and End the Line.
          sw.WriteLine(checkSum.ToString("X2"));
        }
        else
        {
          // We must step the iterator on.
          ii++;
        }
      }
      // Write the execution start block batchLen is 5.
      batchBytes = 5;
      sw.Write("S7");
      sw.Write(batchBytes.ToString("X2"));
      sw.Write(m_executionStart.ToString("X8"));
      checkSum = batchBytes;
      checkSum += (byte)(m_executionStart);
      checkSum += (byte)(m_executionStart >> 8);
      checkSum += (byte)(m_executionStart >> 16);
      checkSum += (byte)(m_executionStart >> 24);
      // Flip the checksum.
      checkSum = (byte)~checkSum;
      // Output the checksum and End the Line.
      sw.WriteLine(checkSum.ToString("X2"));
    
      sw.Flush();
    }

    /// <summary>
    /// Writes the in-memory represetation to a Stream object formated as an S24 file.
    /// </summary>
    /// <param name="v_stream">The stream to write to.</param>
    public void WriteStreamS2(Stream v_stream)
    {
      uint ii, batchBytes, checkSum;
      string dataBuffer;
      UInt32 address;
      char[] tmp = new char[16];
    
      //Create the Stream Writer
      StreamWriter sw = new StreamWriter(v_stream);
    
      //Set all the buffer characters just in case.
      tmp[2] = '\0';
    
      // For the size of the buffer we have...
      for (ii = 0; ii < m_aBuffer.Length; )
      {
        // If this byte is not a "blank"...
        if (m_aBuffer[ii] != 0xFF)
        {
          // Write the S2 output.
          sw.Write("S2");
          // Reset the buffer byte count. (after has written "S2")
          batchBytes = 0;
          // Reset the checksum
          checkSum = 0;
          // Clear the buffer Output.
          dataBuffer = "";
          // Set the current address we will write from
          address = ii + m_baseAddr;
          // While the next byte is not blank, and we have space in the batch...
          while ((ii < m_aBuffer.Length) && (m_aBuffer[ii] != 0xFF) && (batchBytes < 16))
          {
            batchBytes++;
            checkSum += m_aBuffer[ii];
            dataBuffer += m_aBuffer[ii].ToString("X2");
            ii++;
          }
          // Write the number of bytes in batch (after has written "S24")
          batchBytes += 4;
          sw.Write(batchBytes.ToString("X2"));
        // Write the address (after has written "S24X")
          sw.Write(address.ToString("X6"));
          // Write the data.
          sw.Write(dataBuffer);
          //Calculate the final checksum.
          checkSum += batchBytes;
          checkSum += (byte)(address);
          checkSum += (byte)(address >> 8);
          checkSum += (byte)(address >> 16);
          // Flip the checksum.
          checkSum = (byte)~checkSum;
          // Output the checksum and End the Line.
          sw.WriteLine(checkSum.ToString("X2"));
        }
        else
        {
          // We must step the iterator on.
          ii++;
        }
      }
      // Write the execution start block batchLen is 4.
      batchBytes = 4;
      sw.Write("S8");
      sw.Write(batchBytes.ToString("X2"));
      sw.Write(m_executionStart.ToString("X6"));
      checkSum = batchBytes;
      checkSum += (byte)(m_executionStart);
      checkSum += (byte)(m_executionStart >> 8);
      checkSum += (byte)(m_executionStart >> 16);
      // Flip the checksum.
      checkSum = (byte)~checkSum;
      // Output the checksum and End the Line.
      sw.WriteLine(checkSum.ToString("X2"));

      sw.Flush();
    }

    /// <summary>
    /// Writes the in-memory represetation to a Stream object formated as an S19 file.
    /// </summary>
    /// <param name="v_stream">The stream to write to.</param>
    public void WriteStreamS1(Stream v_stream)
    {
      uint ii, batchBytes, checkSum;
      string dataBuffer;
      UInt32 address;
      char[] tmp = new char[16];

      //Create the Stream Writer
      StreamWriter sw = new StreamWriter(v_stream);

      //Set all the buffer characters just in case.
      tmp[2] = '\0';

      // For the size of the buffer we have...
      for (ii = 0; ii < m_aBuffer.Length; )
      {
        // If this byte is not a "blank"...
        if (m_aBuffer[ii] != 0xFF)
        {
          // Write the S1 output.
          sw.Write("S1");
          // Reset the buffer byte count. (after has written "S1")
          batchBytes = 0;
          // Reset the checksum
          checkSum = 0;
          // Clear the buffer Output.
          dataBuffer = "";
          // Set the current address we will write from
          address = ii + m_baseAddr;
          // While the next byte is not blank, and we have space in the batch...
          while ((ii < m_aBuffer.Length) && (m_aBuffer[ii] != 0xFF) && (batchBytes < 16))
          {
            batchBytes++;
            checkSum += m_aBuffer[ii];
            dataBuffer += m_aBuffer[ii].ToString("X2");          
            ii++;
          }
          // Write the number of bytes in batch (after has written "S1 ")
          batchBytes += 3;
          sw.Write(batchBytes.ToString("X2"));
          // Write the address (after has written "S1X")
          sw.Write((address & 0xFFFF).ToString("X4"));
          // Write the data.
          sw.Write(dataBuffer);
          //Calculate the final checksum.
          checkSum += batchBytes;
          checkSum += (byte)(address);
          checkSum += (byte)(address >> 8);
          // Flip the checksum.
          checkSum = (byte)~checkSum;
          // Output the checksum and End the Line.
          sw.WriteLine(checkSum.ToString("X2"));
        }
        else
        {
          // We must step the iterator on.
          ii++;
        }
      }
      // Write the execution start block batchLen is 3.
      batchBytes = 3;
      sw.Write("S9");
      sw.Write(batchBytes.ToString("X2"));
      sw.Write((m_executionStart & 0xFFFF).ToString("X4"));
      checkSum = batchBytes;
      checkSum += (byte)(m_executionStart);
      checkSum += (byte)(m_executionStart >> 8);
      // Flip the checksum.
      checkSum = (byte)~checkSum;
      // Output the checksum and End the Line.
      sw.WriteLine(checkSum.ToString("X2"));

      sw.Flush();
    }
    
    /// <summary>
    /// Writes data to the specified address.
    /// </summary>
    /// <param name="v_address">Address to write to.</param>
    /// <param name="v_aData">Data to be written.</param>
    public void WriteBuffer(UInt32 v_address, byte[] v_aData)
    {
      uint ii;
      if (v_address < m_baseAddr)
      {
        throw (new Exception("Invalid address."));
      }
      v_address -= m_baseAddr;
      // The comparison is done in long, so a large address plus length cannot wrap past this
      // check.
      if (v_address + v_aData.Length > m_aBuffer.Length)
      {
        throw (new Exception("Attempt to write outside buffer."));
      }
      // Subtracting the old bytes before adding the new ones keeps m_checksum equal to the sum of
      // the whole buffer after an overwrite.
      for (ii = v_address; ii < v_address + v_aData.Length; ii++)
      {
        m_checksum -= m_aBuffer[ii];
      }
      foreach (byte b in v_aData)
      {
        m_checksum += b;
      }
      Array.Copy(v_aData, 0, m_aBuffer, (int)v_address, v_aData.Length);
    }

  #endregion

  #region Properties

  /// <summary>
  /// Gets/Sets the base address for the S-Record. This is the starting address for all subsequent data written to this object.
  /// </summary>
  public uint BaseAddress
  {
    get
    {
      return (m_baseAddr);
    }
    set
    {
      m_baseAddr = value;
    }
  }

  /// <summary>
  /// Gets/Sets the buffer size for the S-Record. If the size is reduced, data will be lost.
  /// </summary>
  public uint BufferSize
  {
    get
    {
      return ((uint)(m_aBuffer.Length));
    }
    set
    {
      // Resizing drops all current data and resets the execution start.
      m_aBuffer = new byte[value];
      ClearBuffer();
    }
  }

  /// <summary>
  /// Gets the Checksum for all the data that has been written to the S-Record.
  /// </summary>
  public uint Checksum
  {
    get
    {
      return (m_checksum);
    }
  }

  /// <summary>
  /// Gets the raw internal buffer for use by the application.
  /// </summary>
  public byte[] Buffer
  {
    get
    {
      // Callers that change this array directly bypass the running checksum.
      return (m_aBuffer);
    }
  }

  #endregion

  #region Private Methods

  /// <summary>
  /// Writes S3 data to the internal buffer.
  /// </summary>
  /// <param name="v_record">Record to write.</param>
  private void Parse32BitData(byte[] v_record)
  {
    uint v_address;
    // Seeding with the record length adds the count byte, which ParseSLine did not store in the
    // array.
    byte checksum = (byte)v_record.Length;
    // 4 address bytes and 1 checksum byte are taken off; a record shorter than 5 bytes throws
    // here.
    byte[] v_data = new byte[v_record.Length - 5];

    // Checksum Calcl.
    for (int ii = 0; ii < v_record.Length - 1; ii++)
    {
      checksum = (byte)(checksum + v_record[ii]);
    }
    checksum = (byte)~checksum;
    // The last array byte is the checksum from the file and must equal the complement of the sum
    // of everything before it.
    if (checksum != v_record[v_record.Length - 1])
    {
      throw (new Exception("Checksum Error"));
    }

    // Address.
    v_address = ((uint)v_record[0] << 24) + ((uint)v_record[1] << 16) + ((uint)v_record[2] << 8) + v_record[3];

    // Data.
    Array.Copy(v_record, 4, v_data, 0, v_data.Length);

    WriteBuffer(v_address, v_data);
  }

  /// <summary>
  /// Writes S2 data to the internal buffer.
  /// </summary>
  /// <param name="v_record">Record to write.</param>
  private void Parse24BitData(byte[] v_record)
  {
    uint v_address;
    byte checksum = (byte)v_record.Length;
    // 3 address bytes and 1 checksum byte.
    byte[] v_data = new byte[v_record.Length - 4];

    // Checksum Calcl.
    for (int ii = 0; ii < v_record.Length - 1; ii++)
    {
      checksum = (byte)(checksum + v_record[ii]);
    }
    checksum = (byte)~checksum;
    if (checksum != v_record[v_record.Length -1])
    {
      throw (new Exception("Checksum Error"));
    }

    // Address.
    v_address = ((uint)v_record[0] << 16) + ((uint)v_record[1] << 8) + v_record[2];

    // Data.
    Array.Copy(v_record, 3, v_data, 0, v_data.Length);

    WriteBuffer(v_address, v_data);
  }

  /// <summary>
  /// Writes S1 data to the internal buffer.
  /// </summary>
  /// <param name="v_record">Record to write.</param>
  private void Parse16BitData(byte[] v_record)
  {
    uint v_address;
    byte checksum = (byte)v_record.Length;
    // 2 address bytes and 1 checksum byte.
    byte[] v_data = new byte[v_record.Length - 3];

    // Checksum Calcl.
    for (int ii = 0; ii < v_record.Length - 1; ii++)
    {
      checksum = (byte)(checksum + v_record[ii]);
    }
    checksum = (byte)~checksum;
    if (checksum != v_record[v_record.Length - 1])
    {
      throw (new Exception("Checksum Error"));
    }

    // Address.
    v_address = ((uint)v_record[0] << 8) + v_record[1];

    // Data.
    Array.Copy(v_record, 2, v_data, 0, v_data.Length);

    WriteBuffer(v_address, v_data);
  }

  #endregion
}

/// <summary>
/// Walks a MotorolaSFile and builds S3-style rows (count, 4 address bytes, data, checksum) without
/// the "S3" text.
/// </summary>
class MotorolaRowIterator32
{
  #region Local Parameters

  private MotorolaSFile m_data;
  private uint m_offset;

  #endregion

  #region Constructors

  public MotorolaRowIterator32(MotorolaSFile v_data)
  {
    this.m_data = v_data;
    this.m_offset = 0;
  }

  #endregion

  #region Methods

  public void Reset()
  {
    m_offset = 0;
  }

  public bool GetNextRow(ref byte[] v_aData, uint v_maxDataBytes, int v_maxBlanks)
  {
    int count;
    byte lrcByte;
    uint v_address;
    byte checksum;

    // Room for the data plus the count, address and checksum bytes.
    byte[] v_aDataTemp = new byte[v_maxDataBytes + 6];

    // Skip over blank spaces.
    while ((m_offset < m_data.BufferSize) && (m_data.Buffer[m_offset] == 0xFF))
    {
      m_offset++;
    }

    // Check for end of range.
    if (m_offset == m_data.BufferSize)
    {
      // Finalise
      v_aData = new byte[6];
      v_aData[0] = 0x05;
      v_aData[1] = 0x00;
      v_aData[2] = 0xF0;
      v_aData[3] = 0x00;
      v_aData[4] = 0x00;
      v_aData[5] = (byte)~(v_aData[0] + v_aData[1] + v_aData[2] + v_aData[3] + v_aData[4]);
      m_offset++;
      return(true);
    }

    if (m_offset > m_data.BufferSize)
    {
      return(false);
    }

    lrcByte = 0;
    v_address = m_offset + m_data.BaseAddress;
    count = 0;
    //Check the buffer has not gone past the end of the buffer
    while ((lrcByte < v_maxDataBytes) && (m_offset < m_data.BufferSize))
    {
      // Stop after too many blank bytes.
      if (m_data.Buffer[m_offset] == 0xFF)
      {
        count++;
        // A blank run only ends the row after v_maxBlanks blanks, so shorter runs of 0xFF are
        // copied as data; v_maxBlanks of 0 or 1 stops at the first blank.
        if (count >= v_maxBlanks)
        {
          break;
        }
      }
      v_aDataTemp[lrcByte] = m_data.Buffer[m_offset];
      lrcByte++;
      m_offset++;
    }
    // lrcByte is a byte, so v_maxDataBytes above 250 would overflow the count.
    lrcByte += 5;
    v_aData = new byte[lrcByte + 1];
    v_aData[0] = lrcByte;
    v_aData[1] = (byte)(v_address >> 24);
    v_aData[2] = (byte)(v_address >> 16);
    v_aData[3] = (byte)(v_address >> 8);
    v_aData[4] = (byte)(v_address);

    Array.Copy(v_aDataTemp, 0, v_aData, 5, lrcByte - 5);
    // Zeroing the checksum slot first lets the loop sum the whole row, count byte included.
    v_aData[lrcByte] = 0;
    checksum = 0;
    foreach (byte data in v_aData)
    {
      checksum += data;
    }
    checksum = (byte)~checksum;
    v_aData[lrcByte] = checksum;

    return(true);
  }

  #endregion
}
}
