using System;
using System.IO;
using System.Reflection;
using FQStart;
using PrivifenFQ1Project;
using StoreStandIn;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[Collection("engine")]
public class CampTests : FreshPrefs
{
	Main m;
	TeamManeger tm;
	Camp c;
	Status st;
	Runner r;

	// Scene1 started as the example starts it, on the new game's data, team 0 active (as once the
	// world map's scene hands over): team 0 (persons 12-16, pack 1x3 2x1 55x2), team 1 (the world
	// map's), team 3 (17-20), team 9 (24-28, pack 1x2 55x1).
	void Scene1()
	{
		r = new Runner(new StringWriter());
		r.EnterID("alice", "secret");
		r.Frame();
		GameObject mc = GameObject.Find("MainCamera");
		m = mc.GetComponent<Main>();
		m.NowMyTeam = 0;
		tm = mc.GetComponent<TeamManeger>();
		c = mc.GetComponent<Camp>();
		st = mc.GetComponent<Status>();
	}

	void Call(string name, params object[] a)
	{
		// Only non-public instance methods are searched, so a public name gives null and Invoke
		// throws; an exception inside the method arrives wrapped in TargetInvocationException.
		typeof(Camp).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, a);
	}

	// An answer (row 0 yes, 1 no) of the Y/N panel of camp_state, chosen with the keys.
	void Yes(int state, int row = 0)
	{
		m.camp_state = state;
		m.b_YN_MODE = true;
		m.y_corsor = row;
		m.b_KeyPressd = m.Bottan_L = true;
		m.MouseBK = false;
		m.MouseX = m.MouseY = -9999;
		m.Control_Key = -1;
		Call("message_draw");
	}

	[Fact]
	public void SwapExchangesTwoSoldiersBetweenSquads()
	{
		Scene1();
		m.member_swap(13, 0, 18, 3, 0);
		Assert.Equal(18, m.Get_grbuf_mannum(0, 1));
		Assert.Equal(13, m.Get_grbuf_mannum(3, 1));
		// With -1 as the other person, 14 moves alone: team 0 drops from five to four, 15 moves up
		// to slot 2, and 14 takes slot 4 after team 3's four.
		m.member_swap(14, 0, -1, 3, 0);
		Assert.Equal(4, m.Get_grbuf(0, tm.TM_NINZU));
		Assert.Equal(15, m.Get_grbuf_mannum(0, 2));
		Assert.Equal(14, m.Get_grbuf_mannum(3, 4));
	}

	[Fact]
	public void LeaderLeavingAsksOnlyWhenTheSquadEmptiesWhichHandsOnItsPack()
	{
		Scene1();
		m.member_swap(12, 0, -1, 3, 0);
		Assert.NotEqual(22, m.camp_state);
		Assert.Equal(13, m.Get_grbuf_mannum(0, 0));
		Assert.Equal(12, m.Get_grbuf_mannum(3, 4));
		Assert.Equal(0, m.NowMyTeam);
		Assert.True(m.make_newteam(16, 0));
		Assert.Equal(16, m.Get_grbuf_mannum(2, 0));
		Assert.Equal(152, m.Get_grbuf(2, tm.TM_MAP));
		m.item_set(2, 55, 2, true);
		// Moving 16, team 2's only member, would empty it, so camp_state turns to 22 and nothing
		// moves yet; the wk_ fields keep the pending swap.
		m.member_swap(16, 2, -1, 0, 0);
		Assert.Equal(22, m.camp_state);
		Assert.Equal(1, m.Get_grbuf(2, tm.TM_NINZU));
		// Repeating the swap from the wk_ fields with 1 as the last argument carries it out: 16
		// rejoins team 0 at slot 3, and team 2's two of item 55 join team 0's two, making 4.
		m.member_swap(m.wk_hito1, m.wk_team1, m.wk_hito2, m.wk_team2, 1);
		Assert.Equal(0, m.Get_grbuf(2, tm.TM_NINZU));
		Assert.Equal(16, m.Get_grbuf_mannum(0, 3));
		Assert.Equal(4, m.item_id_check(0, 55));
		Assert.Equal(0, m.item_id_check(2, 55));
	}

	// 部隊を作る on the main chapter's team 0: a tap on a member's row, person 0's (the lead
	// person) too, makes him the leader of a new squad.
	[Fact]
	public void ATapOnAnyMembersRowMakesHimTheLeaderOfANewSquad()
	{
		Scene1();
		m.GameStep = 92;
		m.FQ_Main();
		Assert.Equal(0, m.Get_grbuf_mannum(0, 0));
		m.Camp_Enter();
		m.camp_state = 31;
		m.irekae_team1 = m.irekae_hito_team = 0;
		m.MouseX = (int)(250 / m.fScale);
		m.MouseY = (int)(140 / m.fScale);
		m.b_KeyPressd = m.Bottan_L = true;
		m.MouseBK = false;
		Call("make_new_team", 60);
		Assert.Equal(0, m.Get_grbuf_mannum(2, 0));
		Assert.Equal(1, m.Get_grbuf(2, tm.TM_NINZU));
		Assert.Equal(-1, m.irekae_hito_team);
	}

	// Warnings count down every 8 paints in the camp, whatever the count when it is entered.
	[Fact]
	public void CampWarningGoesWhateverTheEntryFrame()
	{
		Scene1();
		for (int e = 0; e < 2; e++) {
			m.Camp_Enter();
			m.effect_count = e;
			m.MT_KeikokuCont = 2;
			// If each frame paints once, the first count falls within 8 paints and the second 8
			// after it, so 24 frames cover both entry phases with room to spare.
			r.Run(24);
			Assert.Equal(0, m.MT_KeikokuCont);
		}
	}

	[Fact]
	public void EachCampScreenShowsItsTitle()
	{
		Scene1();
		m.Camp_Enter();
		var screens = new (int, string)[] { (41, "アイテム交換"), (21, "兵士交換"), (31, "部隊編成"), (95, "ポイント交換"), (97, "ポイント購入") };
		foreach (var (state, title) in screens) {
			m.camp_state = state;
			m.irekae_team1 = m.irekae_team2 = m.irekae_hito_team = 0;
			r.Frame();
			Assert.Contains(Engine.screen, d => d.text == title);
		}
	}

	[Fact]
	public void PacksTradeOneForOneAndAFullPackTakesNothing()
	{
		Scene1();
		// One of team 0's item 55 goes for one of team 9's item 1: team 0 goes from 3 to 4 of item
		// 1 and from 2 to 1 of item 55, and team 9 the other way.
		m.itempack_koukan(0, 55, 9, 1);
		Assert.Equal(4, m.item_id_check(0, 1));
		Assert.Equal(1, m.item_id_check(0, 55));
		Assert.Equal(1, m.item_id_check(9, 1));
		Assert.Equal(2, m.item_id_check(9, 55));
		Assert.Equal(0, m.item_dec(0, 55, 1));
		Assert.Equal(2, m.item_check(0, 1));
		// Items 1 to 80 fill team 5's pack, item 2 at 255, leaving no room, so team 0 keeps its
		// one item 2.
		for (int i = 1; i <= 80; i++) m.item_set(5, i, (i == 2) ? 255 : 1, true);
		m.itempack_tuika(0, 2, 5);
		Assert.Equal(1, m.item_id_check(0, 2));
	}

	// The exchange's first rows are the restorative and the ration the camp's rest uses; yes buys
	// one into the active squad's pack, no gives nothing.
	[Fact]
	public void PointExchangeOffersTheRestorativeAndRationFirstAndBuysIntoThePack()
	{
		Scene1();
		Call("make_point");
		int[] buf = (int[])typeof(Camp).GetField("point_koukan_buf", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c);
		Assert.Equal(new[] { tm.ITEM_HIROUKAIFUKUZAI, tm.ITEM_KEITAISYOKU }, new[] { buf[0], buf[1] });
		Assert.Equal(new[] { "回復薬", "携帯食" }, new[] { st.ITEMNAME[buf[0]], st.ITEMNAME[buf[1]] });
		m.g_iAdsPoint = 50;
		m.g_iKoukanPoint = 5;
		m.MT_ItemGetNum = buf[1];
		// The answer takes 10 from g_iAdsPoint, 50 to 40, adds 10 to g_iKoukanPoint, 5 to 15, and
		// leaves 3 of buf[1] in team 0's pack.
		Yes(91);
		Assert.Equal(40, m.g_iAdsPoint);
		Assert.Equal(15, m.g_iKoukanPoint);
		Assert.Equal(3, m.item_id_check(m.NowMyTeam, buf[1]));
		Assert.Equal(0, m.camp_state);
		m.MT_ItemGetNum = buf[0];
		// Row 1 is no: the points stay at 40 and camp_state goes back to 95, the exchange screen.
		Yes(91, 1);
		Assert.Equal(40, m.g_iAdsPoint);
		Assert.Equal(95, m.camp_state);
		// With person 13 at 90 on Hp_HIROU, useitem_auto(0, 1) uses one buf[1] item, bringing the
		// value to 20 and the pack from 3 to 2.
		m.Set_hpara(13, tm.Hp_HIROU, 90);
		Assert.True((bool)typeof(Camp).GetMethod("useitem_auto", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { 0, 1 }));
		Assert.Equal(20, m.Get_hpara(13, tm.Hp_HIROU));
		Assert.Equal(2, m.item_id_check(0, buf[1]));
	}

	[Fact]
	public void CampSaveGoesToItsOwnSlotAndLoadsBack()
	{
		Scene1();
		m.member_swap(12, 0, 13, 0, 0);
		Yes(64);
		Assert.Equal(43, m.MT_KeikokuNum);
		Assert.True(PlayerPrefs.HasKey("Fq1s_data"));
		// Swapping back puts 12 in front again, so each load shows which order its slot holds: the
		// camp slot gives 13 as leader, the Fq1data slot 12.
		m.member_swap(12, 0, 13, 0, 0);
		Assert.True(m.gameObject.GetComponent<FQWEB>().ParaLoad_sub("Fq1s_data", "Fq2s_data", false));
		Assert.Equal(13, m.Get_grbuf_mannum(0, 0));
		Assert.True(m.gameObject.GetComponent<FQWEB>().ParaLoad_sub("Fq1data", "Fq2data", false));
		Assert.Equal(12, m.Get_grbuf_mannum(0, 0));
	}

	[Fact]
	public void PurchaseIsRefusedUnpaidAndOnlyAPaidAnswerGivesPoints()
	{
		Scene1();
		Purchaser p = m.gameObject.GetComponent<Purchaser>();
		Assert.Equal(1, m.MT_PurchasInit);
		m.g_iAdsPoint = 5;
		m.MT_PurchasNum = 1;
		Yes(92);
		Assert.Equal(5, m.g_iAdsPoint);
		Assert.False(m.isPurchasDone);
		Assert.Equal(-1, m.MT_PurchasNum);
		Assert.Equal(55, m.MT_KeikokuNum);
		// After Store.PayNext the same answer pays: 500 points are added, 5 to 505, and camp_state
		// moves to 93.
		Store.PayNext();
		m.MT_PurchasNum = 1;
		Yes(92);
		Assert.Equal(505, m.g_iAdsPoint);
		Assert.True(m.isPurchasDone);
		Assert.Equal(93, m.camp_state);
	}

	// Team 0 leaves map 152 for map 0 (enemy team 16 is there) by the world map (GameStep 70).
	int Travel()
	{
		m.NextMapNum = 0;
		m.GameStep = 70;
		m.FQ_Main();
		// f starts at 2 and follows each f_ZentaizuMove, so the value must never rise; the
		// 200-call cap ends a stuck trip at 71 or 72.
		float f = 2f;
		for (int i = 0; i < 200 && (m.GameStep == 71 || m.GameStep == 72); i++) {
			Assert.True(m.f_ZentaizuMove <= f);
			f = m.f_ZentaizuMove;
			m.FQ_Main();
		}
		return m.GameStep;
	}

	[Fact]
	public void WorldMapTravelEndsInDeployOrInTheAttackSelect()
	{
		Scene1();
		Assert.Equal(75, Travel());
		Assert.Equal(0, m.Get_grbuf(0, tm.TM_MAP));
		Assert.False(m.isAllMapSenyou);
		m.Set_grbuf(3, tm.TM_MAP, 0);
		Assert.Equal(73, Travel());
		Assert.Equal(0, m.MapNum);
		Assert.False(m.isAllMap);
	}

	[Fact]
	public void MainChapterAsksTheDifficultyOnceItsFirstSceneIsOver()
	{
		var s = new System.Text.StringBuilder("300 tap 860 590\n");
		// Taps at (480, 20) every 20 frames from 420 to 1580, 59 in all, after the one at frame
		// 300.
		for (int f = 420; f <= 1580; f += 20) s.Append(f + " tap 480 20\n");
		s.Append("1600 key DownArrow\n1610 key Return\n");
		Runner r = new Runner(new StringWriter());
		r.EnterID("alice", "secret");
		r.LoadScript(s.ToString());
		r.Run(1590);
		m = GameObject.Find("MainCamera").GetComponent<Main>();
		Assert.True(m.isHonpen());
		Assert.Equal(19, m.i_Pouse);
		int tick = m.Sys_Count1;
		r.Run(10);
		Assert.Equal(tick, m.Sys_Count1);
		// These 14 frames reach 1614, past the DownArrow at 1600 and the Return at 1610.
		r.Run(14);
		Assert.Equal(2, m.GameLevel);
		Assert.True(m.ItemBuffa_Check(m.SET_GAMELEVEL));
		r.Run(40);
		Assert.Equal(0, m.i_Pouse);
		Assert.True(m.Sys_Count1 > tick);
	}
}
