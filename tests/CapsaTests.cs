// Capsa Susun table: swapping the middle and back rows (C_Cardmanager.ChangeCardLine) sends S_CARDMOVE 5555
// with the origin and destination slot of each of the five card moves; after a hand, the table's initialisation
// for a room change clears the other seats.
using UnityEngine;
using Xunit;

public class CapsaTests
{
	// The table as the program shows it, reached from the main home, on a loopback channel server.
	static void AtTheTable(System.Action<Loopback> run)
	{
		try
		{
			using (Loopback server = TestKit.MainHome())
			{
				// The table's Start lays out the card objects.
				gPTBuffer.Channel_serverIP = "127.0.0.1";            // the channel server joined before the table
				Start.Scene["C_Game_Scene"].SetActive(true);
				Engine.Step(1f / 60f);
				run(server);
			}
		}
		finally
		{
			gPTBuffer.Channel_serverIP = string.Empty;
			if (Start.Scene.TryGetValue("C_Game_Scene", out var root)) root.SetActive(false);
		}
	}

	[Fact]
	public void ChangingTheMiddleAndBackRowsSendsTheFiveSlotMoves()
	{
		AtTheTable(server =>
		{
			// My seat holds the thirteen dealt cards.
			C_Player me = C_GameMain.Instance.Obj_Player[0].GetComponent<C_Player>();
			me.userJokbo = new CS.stCardAndJokbo();
			for (int i = 0; i < 13; i++)
			{
				var card = new CS.stCARDINFO();
				card.nCARDNUM = i; card.nCARDKIND = 1 + i % 4;
				me.userJokbo.vtCard.Add(card);
			}
			me.nLIVE = 1;
			me.isAvtive = true;
			C_Cardmanager.Instance.PlayCardSet();            // deals my row cards, slots 0-12
			for (int i = 0; i < 60; i++) Engine.Step(1f / 60f);

			C_Cardmanager.Instance.ChangeCardLine();

			ByteBuffer[] body = server.Next((int)CS.PK.S_CARDMOVE);
			var moves = new SerializableList<CS.stCardMove>();
			moves.set(body);
			Assert.Equal(5, moves.Count);
			for (int i = 0; i < 5; i++)
			{
				// The middle card of slot 3+i now holds back slot 8+i's serial and the back card 3+i's.
				Assert.Equal(8 + i, moves[i].byOrgCardIndex);
				Assert.Equal(3 + i, moves[i].byDstCardIndex);
			}
		});
	}

	[Fact]
	public void AfterAHandARoomChangeClearsTheOtherSeats()
	{
		AtTheTable(server =>
		{
			C_GameMain table = C_GameMain.Instance;
			foreach (int seat in new[] { 0, 3 })
			{
				C_Player p = table.Obj_Player[seat].GetComponent<C_Player>();
				p.nLIVE = 1;
				p.isAvtive = true;
				table.Obj_Player[seat].SetActive(true);
			}
			C_Cardmanager.Instance.CardInitialize();    // the hand's end: the seats' results are put away
			table.GameInitialize();                     // the room change
			Assert.False(table.Obj_Player[3].activeSelf);
			Assert.Equal(0, table.Obj_Player[3].GetComponent<C_Player>().nLIVE);
			Assert.True(table.Obj_Player[0].activeSelf);
		});
	}
}
