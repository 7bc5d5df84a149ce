using System;

/// <summary>
/// Growable byte buffer that packets are written into and read back from.
/// Writes append at _nAddPos, which is therefore the number of bytes written so far; array() hands
/// out the backing array, which may be longer than what was written, so senders pass _nAddPos as
/// the length. Reads keep their own position inside the buffer, so successive PKMAKER.get_ calls
/// go on where the last one stopped.
/// </summary>
public class ByteBuffer
{
	private byte[] m_buffer;
	public int _nAddPos;			// bytes written so far
	public int _nReadPos;			// next byte to read

	public ByteBuffer()
	{
		m_buffer = new byte[64];
		_nAddPos = 0;
		_nReadPos = 0;
	}

	public byte[] array()
	{
		return m_buffer;
	}

	/// <summary>Empties the buffer for reuse: both positions go back to 0.</summary>
	public void clear()
	{
		_nAddPos = 0;
		_nReadPos = 0;
	}

	public void put(byte value)
	{
		ensure(1);
		m_buffer[_nAddPos++] = value;
	}

	public void put(byte[] src, int offset, int count)
	{
		if (count <= 0)
			return;
		ensure(count);
		Buffer.BlockCopy(src, offset, m_buffer, _nAddPos, count);
		_nAddPos += count;
	}

	public byte get()
	{
		need(1);
		return m_buffer[_nReadPos++];
	}

	public void get(byte[] dst, int offset, int count)
	{
		if (count <= 0)
			return;
		need(count);
		Buffer.BlockCopy(m_buffer, _nReadPos, dst, offset, count);
		_nReadPos += count;
	}

	private void ensure(int count)
	{
		if (_nAddPos + count <= m_buffer.Length)
			return;
		int size = m_buffer.Length * 2;
		while (size < _nAddPos + count)
			size *= 2;
		Array.Resize(ref m_buffer, size);
	}

	// A read past what was written means writer and reader disagree on the layout.
	private void need(int count)
	{
		if (_nReadPos + count > _nAddPos)
			throw new System.IO.EndOfStreamException("ByteBuffer: read of " + count + " byte(s) at " + _nReadPos + " passes the end (" + _nAddPos + ")");
	}
}
