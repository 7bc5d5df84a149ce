/*
 * Decodes a 32-bit count followed by that many stSESSIONINVITELIST entries. A count of zero or
 * less yields an empty list, and clear() empties it.
 */
using System.Collections.Generic;

public class R_SESSIONINVITEREQUEST
{
	public List<stSESSIONINVITELIST> lUSERS = null;
	
	public R_SESSIONINVITEREQUEST(ByteBuffer[] bBuffer)
	{
		int nCNT = 0;
		lUSERS = new List<stSESSIONINVITELIST>();
		nCNT = PKMAKER.get_Int32(bBuffer);
		for ( int i = 0; i < nCNT; i++ )
		{
			stSESSIONINVITELIST singleitem = new stSESSIONINVITELIST();
			singleitem.set(bBuffer);
			lUSERS.Add( singleitem );
		}

	}
	
	~R_SESSIONINVITEREQUEST()
	{
	}
	
	public void clear()
	{
		lUSERS.Clear();
	}
}
