/// <summary>
/// send() writes only the chat text string; unlike R_SESSIONCHATMSG, no ID or nickname goes into
/// the outgoing packet.
/// </summary>
public class S_SESSIONCHATMSG
{
	public string szCHATMSG = string.Empty;
	
	public S_SESSIONCHATMSG()
	{
		szCHATMSG = string.Empty;
	}
	
	public void send()
	{
		ByteBuffer bw = new ByteBuffer();
		
		PKMAKER.make_String( bw, szCHATMSG );

        GameSocket.WritePacket(3520, bw.array(), bw._nAddPos);
	}
	
	~S_SESSIONCHATMSG()
	{
	}
	
	public void clear()
	{
		szCHATMSG = string.Empty;
	}
}
