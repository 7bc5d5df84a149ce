using System;
using System.Text;

/// <summary>
/// Writes (make_) and reads (get_) the field types of the wire format. Both sides use the same
/// form: integers little-endian (Byte 1, Int32 4, Int64 8 bytes); a String is an Int32
/// byte count followed by that many UTF-8 bytes (null is sent as empty), so Korean and Indonesian
/// text survive; a ByteArray is an Int32 count followed by the raw bytes.
/// Readers take the ByteBuffer[] that handlers pass and read from its first buffer, at that
/// buffer's read position.
/// </summary>
public static class PKMAKER
{
	private static readonly UTF8Encoding s_utf8 = new UTF8Encoding(false);

	public static void make_Byte(ByteBuffer bBuffer, int value)
	{
		// One byte: values outside 0..255 are cut to their low 8 bits.
		bBuffer.put((byte)value);
	}

	public static void make_Int32(ByteBuffer bBuffer, int value)
	{
		for (int i = 0; i < 4; i++)
			bBuffer.put((byte)(value >> (8 * i)));
	}

	public static void make_Int64(ByteBuffer bBuffer, long value)
	{
		for (int i = 0; i < 8; i++)
			bBuffer.put((byte)(value >> (8 * i)));
	}

	public static void make_String(ByteBuffer bBuffer, string value)
	{
		byte[] bytes = s_utf8.GetBytes(value ?? string.Empty);
		make_Int32(bBuffer, bytes.Length);
		bBuffer.put(bytes, 0, bytes.Length);
	}

	public static void make_ByteArray(ByteBuffer bBuffer, byte[] value)
	{
		int len = value == null ? 0 : value.Length;
		make_Int32(bBuffer, len);
		bBuffer.put(value, 0, len);
	}

	public static int get_Byte(ByteBuffer[] bBuffer)
	{
		return bBuffer[0].get();
	}

	public static int get_Int32(ByteBuffer[] bBuffer)
	{
		ByteBuffer b = bBuffer[0];
		int value = 0;
		for (int i = 0; i < 4; i++)
			value |= b.get() << (8 * i);
		return value;
	}

	public static long get_Int64(ByteBuffer[] bBuffer)
	{
		ByteBuffer b = bBuffer[0];
		long value = 0;
		for (int i = 0; i < 8; i++)
			value |= (long)b.get() << (8 * i);
		return value;
	}

	public static string get_String(ByteBuffer[] bBuffer)
	{
		int len = get_Int32(bBuffer);
		if (len <= 0)
			return string.Empty;
		byte[] bytes = new byte[len];
		bBuffer[0].get(bytes, 0, len);
		return s_utf8.GetString(bytes);
	}

	public static byte[] get_ByteArray(ByteBuffer[] bBuffer)
	{
		int len = get_Int32(bBuffer);
		if (len <= 0)
			return new byte[0];
		byte[] bytes = new byte[len];
		bBuffer[0].get(bytes, 0, len);
		return bytes;
	}
}
