/// <summary>
/// Same wire layout as R_EXITBOOTKING: an ID string then an exit flag byte.
/// </summary>
public class R_EXITFLAG
{
	public string szID = string.Empty;						/* BOOTKING한 유저 아이디 */
	public int nEXIT = 0;						/* BOOTKING한 유저 퇴장 여부 */
	
	public R_EXITFLAG(ByteBuffer[] bBuffer)
	{
		szID = PKMAKER.get_String(bBuffer);
		nEXIT = PKMAKER.get_Byte(bBuffer);
	}
	
	~R_EXITFLAG()
	{
	}
	
	public void clear()
	{
		szID = string.Empty;
		nEXIT = 0;
	}
}
