/// <summary>
/// A kick by a user, with a one-byte flag saying whether that user exits.
/// </summary>
public class R_EXITBOOTKING
{
	public string szID = null;						/* BOOTKING한 유저 아이디 */
	public int nEXIT = 0;						/* BOOTKING한 유저 퇴장 여부 */
	
	public R_EXITBOOTKING(ByteBuffer[] bBuffer)
	{
		szID = PKMAKER.get_String(bBuffer);
		nEXIT = PKMAKER.get_Byte(bBuffer);
	}
	
	~R_EXITBOOTKING()
	{
	}
	
	public void clear()
	{
		szID = string.Empty;
		nEXIT = 0;
	}
}
