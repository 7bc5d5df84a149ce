/*
 * Holds two 64-bit amounts and four lists and moves them both ways. set() reads the amounts, the
 * notice list, the string list, the gift list and the message list from the buffer array, and
 * get() writes the same fields in the same order. The two methods must change together.
 */
using System.Collections.Generic;

public class stMAINHOME
{
    public long nMoney = 0;
    public long nCash = 0;

    /// <summary>
    /// The lists are created at declaration, so set() and get() can be called right after
    /// construction.
    /// </summary>
    public SerializableList<stNotice> noticeList = new SerializableList<stNotice>();

    public List<string> inviteFacebookIDList = new List<string>();

    public SerializableList<stGift> giftList = new SerializableList<stGift>();

    public SerializableList<stMessage> messagesList = new SerializableList<stMessage>();

    public stMAINHOME()
	{
	}
	
	public void set(ByteBuffer[] bBuffer)
	{
		nMoney = PKMAKER.get_Int64(bBuffer);
		nCash = PKMAKER.get_Int64(bBuffer);

        noticeList.set(bBuffer);
        SerializeUtil.setString(inviteFacebookIDList, bBuffer);

        giftList.set(bBuffer);
        messagesList.set(bBuffer);
	}
	
	public void get(ByteBuffer bBuffer)
	{		
		PKMAKER.make_Int64( bBuffer, nMoney );
		PKMAKER.make_Int64( bBuffer, nCash );

        noticeList.get(bBuffer);
        SerializeUtil.getString(inviteFacebookIDList, bBuffer);

        giftList.get(bBuffer);
        messagesList.get(bBuffer);
	}
}
