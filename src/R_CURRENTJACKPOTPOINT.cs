/// <summary>
/// Holds one 64-bit amount read from the buffer array; clear() sets it back to zero.
/// </summary>
public class R_CURRENTJACKPOTPOINT
{
	public long nMONEY = 0;												/* 잭팟 머니  */
	
	public R_CURRENTJACKPOTPOINT(ByteBuffer[] bBuffer)
	{
		nMONEY = PKMAKER.get_Int64(bBuffer);
	}
	
	~R_CURRENTJACKPOTPOINT()
	{
	}
	
	public void clear()
	{
		nMONEY = 0;
	}
}
