/// <summary>
/// Pairs an ID string with a serial sent as one byte. set() reads and get() writes them string
/// first, the layout every message that embeds this type relies on.
/// </summary>
public class stUSERID
{
	public string szID = string.Empty;						/* 유저 ID */
	public int nSERIAL = 0;					/* 유저 SERIAL */
	
	public stUSERID()
	{
		szID = string.Empty;
		nSERIAL = 0;
	}
	
	~stUSERID()
	{
	}
	
	public void set(ByteBuffer[] bBuffer)
	{
		szID = PKMAKER.get_String(bBuffer);
		nSERIAL = PKMAKER.get_Byte(bBuffer);
	}
	
	public void get(ByteBuffer bBuffer)
	{		
		PKMAKER.make_String( bBuffer, szID );
		PKMAKER.make_Byte( bBuffer, nSERIAL );
	}
	
	public void clear()
	{
		szID = string.Empty;
		nSERIAL = 0;
	}
}
