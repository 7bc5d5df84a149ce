/// <summary>
/// Holds the one string read from the buffer array at construction.
/// </summary>
public class R_GOTO_LOBBY
{
	public string szCMSG;

	public R_GOTO_LOBBY(ByteBuffer[] bBuffer)
	{
		szCMSG = PKMAKER.get_String(bBuffer);
	}
}
