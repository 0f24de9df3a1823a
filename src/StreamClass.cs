/*
 * Writes numbers as big-endian bytes, and reads them back from a received byte array. Each read
 * starts at position and moves it past the bytes it used, so the fields must be read in the order
 * they were written.
 */
using System.Text;

/// <summary>
/// Big-endian bytes of the frame fields, and a reader over a received frame.
/// </summary>
public class StreamClass
{
	private byte[] data;
	private int position;

	public StreamClass(byte[] pData)
	{
		data = pData;
	}

	public static byte[] getBytes(byte pValue)
	{
		return new byte[] { pValue };
	}

	public static byte[] getBytes(int pValue)
	{
		return getBytes(pValue, 4);
	}

	public static byte[] getBytes(long pValue)
	{
		return getBytes(pValue, 8);
	}

	private static byte[] getBytes(long pValue, int pLength)
	{
		byte[] tBytes = new byte[pLength];
		for (int i = 0; i < pLength; i++)
		{
			// Most significant byte first, and the cast keeps the low 8 bits: for int 258 the
			// shifts are 24, 16, 8 and 0, which gives 00 00 01 02.
			tBytes[i] = (byte)(pValue >> (8 * (pLength - 1 - i)));
		}
		return tBytes;
	}

	public byte readByte()
	{
		return data[position++];
	}

	public int readInt()
	{
		return (int)read(4);
	}

	public long readLong()
	{
		return read(8);
	}

	private long read(int pLength)
	{
		long tValue = 0;
		for (int i = 0; i < pLength; i++)
		{
			// Shifts each byte in from the right, so 00 00 01 02 reads back as 258.
			tValue = (tValue << 8) | readByte();
		}
		return tValue;
	}

	public string readUTF8(int pLength)
	{
		// pLength counts bytes, not characters.
		string tText = Encoding.UTF8.GetString(data, position, pLength);
		position += pLength;
		return tText;
	}
}
