// The gift box's take-all: GiftBoxManager.ClickGiftAll asks for every gift (9003 with -1), the reply (9004) sums the chips
// and the candy of the gifts by kind in the summary, and the summary's flight (GiftEffAni) adds those sums to the wallet.
using System.Linq;
using UnityEngine;
using Xunit;
using static TestKit;

public class GiftBoxTests
{
	static stGift Gift(long idx, int kind, long value) =>
		new stGift { idx = idx, userid = "test", fromUserid = "admin", msg = "gift", giftKind = 1, itemKind = kind, itemIndex = 1001, itemValue = value, remainSeconds = 3600 };

	static void Gifts(ByteBuffer w, params stGift[] gifts)
	{
		PKMAKER.make_Int32(w, gifts.Length);
		foreach (stGift g in gifts) g.get(w);
	}

	[Fact]
	public void TakingAllSumsTheChipsAndCandyByKindAndAddsThem()
	{
		using (Loopback server = MainHome())
		{
			gPTBuffer.stMyInfo.nMONEY = 1000;
			gPTBuffer.stMyInfo.nCASH = 5;
			GiftBoxManager box = GiftBoxManager.Instance;
			box.ShowAniStart();
			server.Next((int)ClientGamePacket.S_GIFTLIST_REQ);
			stGift[] gifts = { Gift(1, 1, 300), Gift(2, 2, 4), Gift(3, 1, 2000), Gift(4, 3, 1), Gift(5, 2, 6) };
			Receive(9002, w => Gifts(w, gifts));
			Step(0.1f);
			Assert.Equal(5, box.m_GiftItemObj.Count);

			box.ClickGiftAll();
			Assert.Equal(-1, PKMAKER.get_Int64(server.Next((int)ClientGamePacket.S_GIFTITEM_REQ)));
			Receive(9004, w => { PKMAKER.make_Int64(w, -1); Gifts(w, gifts); });
			Step(0.1f);
			Assert.True(box.All_Receive.activeSelf);
			var rows = box.a_ugRoot.GetComponentsInChildren<GiftAllItem>().Select(r => r.L_Text.text).ToArray();
			Assert.Equal(new[] { Function.GetMoney(2300, false, false), "10", "1" }, rows);   // chips, candy, the activecon

			box.RemoveAllAni();                                  // the summary's clip starts the flight...
			box.GetComponentInChildren<GiftEffAni>().EndAni();   // ...whose end adds the sums
			Assert.Equal(3300, gPTBuffer.stMyInfo.nMONEY);
			Assert.Equal(15, gPTBuffer.stMyInfo.nCASH);
		}
	}
}
