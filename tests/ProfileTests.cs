// The own profile: ProfileManager.ShowAniStart asks for it (9035) and the reply (9036) fills the profile, today's and
// the general history with the wins, losses, win rates and best-hand names of Capsa and Baduki.
using UnityEngine;
using Xunit;
using static TestKit;

public class ProfileTests
{
	/// <summary>
	/// Play counts are the sum of wins and losses, so History(7, 3, ...) gives playCntCS 10 with
	/// winCntCS 7; the best hands go in as their enum values cast to int.
	/// </summary>
	static stPlayHistory History(int csWin, int csLose, Capsa_Jokbo_Info csBest, int bWin, int bLose, BadukiValue_Result bBest) =>
		new stPlayHistory { gainChip = 5000, loseChip = 1200, playCntCS = csWin + csLose, winCntCS = csWin, loseCntCS = csLose, bestJokboCS = (int)csBest,
			playCntBaduki = bWin + bLose, winCntBaduki = bWin, loseCntBaduki = bLose, bestJokboBaduki = (int)bBest };

	[Fact]
	public void ProfileReplyGivesWinsLossesRatesAndBestHandsOfBothGames()
	{
		using (Loopback server = MainHome())
		{
			gPTBuffer.stMyInfo.szID = "test";
			// Next skips other ids but stops at the first match, so this early request is read off
			// first; otherwise the check below would read it instead of the one ShowAniStart
			// sends.
			server.Next((int)CSBaccarat.INSIDEPROTOCOL.PTCL_GETPROFILE_REQ);   // the main home's own, as it opened
			ProfileManager profile = ProfileManager.Instance;
			profile.ShowAniStart();
			Assert.Equal("test", PKMAKER.get_String(server.Next((int)CSBaccarat.INSIDEPROTOCOL.PTCL_GETPROFILE_REQ)));
			// The first history written becomes the general tab and the second today's tab, as the
			// checks below show.
			Receive(9036, w =>
			{
				PKMAKER.make_String(w, "test"); PKMAKER.make_String(w, string.Empty); PKMAKER.make_String(w, "Tester");
				PKMAKER.make_Int32(w, 1); PKMAKER.make_Int32(w, 12); PKMAKER.make_Int64(w, 2500000); PKMAKER.make_Int64(w, 40); PKMAKER.make_Int32(w, 9);
				History(7, 3, Capsa_Jokbo_Info.FULL_HOUSE, 1, 3, BadukiValue_Result.TYPE_7_MADE).get(w);
				History(0, 2, Capsa_Jokbo_Info.ONEPAIR, 2, 0, BadukiValue_Result.A_GOLD_FRONT).get(w);
				PKMAKER.make_Int32(w, 0);                       // no activecons
			});
			// The reply only sits queued in S_Process until frames run.
			Step(0.1f);
			// The 12, 40 and 9 written above come back as the level, candy and like texts.
			Assert.Equal(new[] { "Tester", "12", "40", "9" }, new[] { profile.L_Nick.text, profile.L_Lv.text, profile.L_Candy.text, profile.L_Like.text });

			// Today's tab first.
			Assert.Equal(new[] { "0 Win", "2 Lose", "(0%)", "Pair" }, new[] { profile.L_winCntCS.text, profile.L_loseCntCS.text, profile.L_per.text, profile.L_bestJokboCS.text });
			// Rates are wins over wins plus losses: 2 of 2 gives 100.00%, while today's Capsa with
			// no wins shows (0%) without decimals.
			Assert.Equal(new[] { "2 Win", "0 Lose", "(100.00%)", "GOLF" },
				new[] { profile.L_winCntBaduki.text, profile.L_loseCntBaduki.text, profile.L_perBaduki.text, profile.L_bestJokboBaduki.text });

			profile.GeneralTab();
			// 7 of 10 gives 70.00%; Baduki's 1 of 4 gives 25.00%.
			Assert.Equal(new[] { "7 Win", "3 Lose", "(70.00%)", "Full House" }, new[] { profile.L_winCntCS.text, profile.L_loseCntCS.text, profile.L_per.text, profile.L_bestJokboCS.text });
			Assert.Equal(new[] { "1 Win", "3 Lose", "(25.00%)", "7 MADE" },
				new[] { profile.L_winCntBaduki.text, profile.L_loseCntBaduki.text, profile.L_perBaduki.text, profile.L_bestJokboBaduki.text });
		}
	}
}
