/// <summary>
/// Notice that a user left; the field comment says szMsg is free-form data passed between servers.
/// </summary>
public class R_EXIT
{
	public int byGotoFlag = 0;
	public string szID = string.Empty;	//나간 유저 ID
	public string szMsg = string.Empty;	//SERVER1<->SERVER2간 보낸 자유 형식 DATA
						//->서버에서 내부적으로 사용
	
	public R_EXIT(ByteBuffer[] bBuffer)
	{
		byGotoFlag = PKMAKER.get_Byte(bBuffer);
		szID = PKMAKER.get_String(bBuffer);
		szMsg = PKMAKER.get_String(bBuffer);
	}
}
