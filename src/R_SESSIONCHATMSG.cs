/// <summary>
/// Reads an ID, a chat text and a nickname string in that order; szNickname is declared after the
/// constructor but is still filled there.
/// </summary>
public class R_SESSIONCHATMSG
{
	public string szID = null;
	public string szCHATMSG = null;								
	
	public R_SESSIONCHATMSG(ByteBuffer[] bBuffer)
	{
		szID = PKMAKER.get_String(bBuffer);
		szCHATMSG = PKMAKER.get_String(bBuffer);
		szNickname = PKMAKER.get_String(bBuffer);
	}
	
	public string szNickname = null;

	~R_SESSIONCHATMSG()
	{
	}
	
	public void clear()
	{
		szID = string.Empty;
		szCHATMSG = string.Empty;
		szNickname = string.Empty;
	}
}
