/// <summary>
/// Can be built empty or decoded from the buffer array as an ID string, a one-byte index and a
/// 64-bit amount; clear() returns it to the empty state.
/// </summary>
public class R_JACKPOTOPEN
{
	public string szID = string.Empty;						/* 잭팟 당한 유저 */
	public int nJOKBOIDX = 0;						/* 족보 번호 */
	public long nMONEY = 0;						/* 잭팟 머니  */
	
	public R_JACKPOTOPEN()
	{
		szID = string.Empty;
		nJOKBOIDX = 0;
		nMONEY = 0;
	}
	
	public R_JACKPOTOPEN(ByteBuffer[] bBuffer)
	{
		szID = PKMAKER.get_String(bBuffer);
		nJOKBOIDX = PKMAKER.get_Byte(bBuffer);
		nMONEY = PKMAKER.get_Int64(bBuffer);
	}
	
	~R_JACKPOTOPEN()
	{
	}
	
	public void clear()
	{
		szID = string.Empty;
		nJOKBOIDX = 0;
		nMONEY = 0;
	}
}
