using System.IO;
using System.Reflection;
using FQStart;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class EventsTests : FreshPrefs
{
	Runner r;
	Main m;
	FQWEB w;

	void Build()
	{
		r = new Runner(new StringWriter());
		r.EnterID("alice", "secret");
		r.Frame();
		GameObject mc = GameObject.Find("MainCamera");
		m = mc.GetComponent<Main>();
		w = mc.GetComponent<FQWEB>();
		m.Screen_ParaSet(true);
		m.GameStep = 40;
		m.Control_Hito = -1;
	}

	void Tick(int n = 1)
	{
		for (int i = 0; i < n; i++) {
			typeof(Main).GetMethod("Event_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m, null);
		}
	}

	void Tap(int x = 100, int y = 100)
	{
		m.MouseX = x;
		m.MouseY = y;
		m.Bottan_L = true;
		m.MouseBK = false;
		Tick();
		m.Bottan_L = false;
	}

	[Fact]
	public void SceneHoldsOnItsBubbleAndPointBoxThenEnds()
	{
		Build();
		m.MapNum = 47;
		m.Map_EventSet_47();
		Tick();
		Assert.Equal(3, m.MT_MessageCont);
		Assert.Equal("（47番の台詞4）", m.FQ1Serif_T[m.MT_MessageNum]);
		int at = m.u_EventCount;
		Tick(20);
		Assert.Equal(at, m.u_EventCount);
		Tap();
		Assert.Equal(0, m.MT_MessageCont);
		Tick(5);
		Assert.True(m.ItemBuffa_Check(1925));
		Assert.Equal(200, m.MT_PointGet);
		int pt = m.g_iAdsPoint;
		Tick(30);
		Assert.True(m.b_EventData);
		Tap();
		Assert.Equal(pt + 200, m.g_iAdsPoint);
		Tick(5);
		Assert.False(m.b_EventData);
	}

	[Fact]
	public void BubbleGoesOnToItsNextPartThenAsksToJoin()
	{
		Build();
		m.MT_MessageCont = 3;
		m.MT_MessageNum = 1;
		m.MT_NextMessageNum = 3;
		m.MT_MessageEvent = 6;
		m.eventflagsetyoyaku = 1850;
		Tap();
		Assert.Equal(3, m.MT_MessageNum);
		Assert.Equal(3, m.MT_MessageCont);
		Tap();
		Assert.Equal(0, m.MT_MessageCont);
		Assert.True(m.ItemBuffa_Check(1850));
		Assert.Equal(11, m.i_Pouse);
		Assert.True(m.b_YN_MODE);
		// A join already made asks no more, and the unit says its next line.
		m.i_Pouse = 0;
		m.ItemBuffa_Set(m.FLAG_JOIN_DOWAF);
		m.MT_MessageCont = 3;
		m.MT_MessageEvent = 6;
		Tap();
		Assert.Equal(0, m.i_Pouse);
		Assert.Equal(0, m.MT_MessageEvent);
		Assert.Equal(5, m.SefiruChange(6, 4));
	}

	[Fact]
	public void OpeningGoesTeamByTeamAndEndsWithTheHero()
	{
		Build();
		m.ParaLoad_opening();
		Assert.True(m.b_OpenEvent);
		Assert.Equal(202, m.MapNum);
		// The world map's scene hands over to team 0 (cmSetNowMyTeam 0), whose scene ends the first.
		m.NowMyTeam = 0;
		m.OpeningEventEnd();
		Assert.Equal(18, m.NowMyTeam);
		Assert.Equal(75, m.GameStep);
		// 60_op hands over to team 9 itself; the chain goes on after it.
		m.NowMyTeam = 9;
		m.OpeningEventEnd();
		Assert.Equal(3, m.NowMyTeam);
		m.ItemBuffa_Set(m.FLAG_KOUDOU_60_h);
		m.OpeningEventEnd();
		Assert.False(m.b_OpenEvent);
		Assert.Equal(0, m.NowMyTeam);
	}

	[Fact]
	public void SkipButtonLetsTheScrollGoAndGoesToTheClosingSceneWhichCannotBeSkipped()
	{
		Build();
		m.ParaLoad_opening();
		m.GameStep = 40;
		GameObject.Find("MainCamera").GetComponent<EventData>().Map_EventSet(202);
		Tap(10, 10);
		Assert.Equal(40, m.GameStep);
		Assert.True(m.b_ScrollLock && m.b_SpeedScroll);
		Tap(w.SCREEN_X - m.SKIPBOTTAN_RX + 60, w.SCREEN_Y - m.SKIPBOTTAN_DY + 30);
		Assert.Equal(75, m.GameStep);
		// The skipped scene lets the scroll go, as its own end does.
		Assert.False(m.b_ScrollLock || m.b_SpeedScroll);
		Assert.Equal(5, m.NowMyTeam);
		GameObject.Find("MainCamera").GetComponent<EventData>().Map_EventSet(60);
		Assert.True(m.b_EventData && m.b_AutoNoSkip);
		m.GameStep = 40;
		Tap(w.SCREEN_X - m.SKIPBOTTAN_RX + 60, w.SCREEN_Y - m.SKIPBOTTAN_DY + 30);
		Assert.Equal(40, m.GameStep);
	}

	int BossHits(int ticks, ref int ends)
	{
		int hits = 0;
		for (int i = 0; i < ticks; i++) {
			m.jisin_Count = m.Effect_Fadein_count = 0;
			Tick();
			if (m.jisin_Count > 0 || m.Effect_Fadein_count > 0) hits++;
			if (!m.b_EventData145) ends++;
		}
		return hits;
	}

	// The last boss (a big unit of an enemy squad) attacks scene after scene while it stands.
	[Fact]
	public void LastBossAttacksOneAfterAnotherOnMap145UntilItFalls()
	{
		Build();
		m.MapNum = 145;
		m.ItemBuffa_Set(1856);
		TeamManeger t = m.GetComponent<TeamManeger>();
		int b = t.hito_set(92, 0, 1092, 0, -1, 0, 10, 10, 30, 30, 1, 0, m.MYTEAMMAX, 0, 0, 0, 0);
		int ends = 0;
		int hits = BossHits(400, ref ends);
		Assert.True(ends >= 3);
		Assert.True(hits >= ends);
		t.dead(b, -1);
		for (int i = 0; i < 400 && m.b_EventData145; i++) Tick();
		ends = 0;
		Assert.Equal(0, BossHits(400, ref ends));
		Assert.Equal(400, ends);
	}

	// The reload (cmMapReLoad) fades out, loads the layout that MapDataLoad picks by the scenes'
	// flags and fades in: map 4 without the tide's flag 1810 has row 10's wall, layout 153 not.
	[Fact]
	public void MapReloadFadesOutLoadsTheFlaggedLayoutAndFadesIn()
	{
		Build();
		Grand g = m.GetComponent<Grand>();
		m.MapNum = 4;
		for (int k = 0; k < 2; k++) {
			if (k == 1) m.ItemBuffa_Set(1810);
			m.GameInitStep = 5;
			Tick();
			Assert.Equal(255, m.Event_Fadeout_count);
			Tick();
			Assert.Equal(6, m.GameInitStep);
			m.Event_Fadeout_count = 1;
			for (int i = 0; i < 8 && m.GameInitStep == 6; i++) {
				Tick();
				r.Frame();
			}
			Assert.Equal(7, m.GameInitStep);
			Assert.Equal(k == 0, g.map_hani_atari(15, 10, 1, 1));
		}
		Assert.Equal(153, m.LDMapNum);
		Assert.True(m.Event_Fadein_count > 200);
		Assert.Equal(40, m.GameStep);
	}

	// A scene's scroll (cmSetScrollUP … cmSetScrollSTOP) with no unit followed goes on step after
	// step until its stop; a followed unit's request lasts one step.
	[Fact]
	public void SceneScrollLastsUntilItsStop()
	{
		Build();
		MethodInfo step = typeof(Main).GetMethod("MapScroll_Step", BindingFlags.NonPublic | BindingFlags.Instance);
		m.MapHeight = 2000;
		m.Screen_Hito = -1;
		m.DispMapY = 400;
		m.DistanceY = 1;
		step.Invoke(m, null);
		step.Invoke(m, null);
		Assert.Equal(392, m.DispMapY);
		m.Control_Hito = 0;
		step.Invoke(m, null);
		step.Invoke(m, null);
		Assert.Equal(388, m.DispMapY);
	}

	[Fact]
	public void EnteringATriggerZonePlaysItsSceneOnce()
	{
		Build();
		TeamManeger t = GameObject.Find("MainCamera").GetComponent<TeamManeger>();
		t.Total_Hito = 1;
		t.DERU_FLG0[0] = 0x8000;
		t.hito_[0].FLG0 = 0;
		t.hito_[0].LIFE = 1;
		t.hito_[0].f_X = 2;
		t.hito_[0].f_Y = 2;
		m.Control_Hito = 0;
		m.MapNum = 4;
		int[] z = { 0, 0, 4, 4, 0, 1000, 8, 8, 12, 12, 0, 1018 };
		z.CopyTo(m.MAP_KANTI, 0);
		// The camp's zone plays nothing without b_CanCamp and keeps its number, and standing in it
		// starts nothing more.
		m.b_CanCamp = false;
		Tick();
		Assert.Equal(1000, m.MAP_KANTI[5]);
		m.b_CanCamp = true;
		Tick();
		Assert.False(m.b_EventData);
		t.hito_[0].f_X = 10;
		t.hito_[0].f_Y = 10;
		Tick();
		Assert.True(m.b_EventData);
		Assert.Equal(0, m.MAP_KANTI[11]);
		Assert.Equal("（4番の台詞1）", m.FQ1Serif_T[m.MT_MessageNum]);
	}

	[Fact]
	public void ItemBoxWaitsForATapUnlessTheItemCannotBeKept()
	{
		Build();
		m.NowMyTeam = 0;
		m.MT_ItemGetMess = 21;
		Tick(120);
		Assert.Equal(0, m.MT_ItemGetStat);
		Assert.Equal(1, m.MT_ItemGetCont);
		Assert.True(m.item_id_check(0, 21) > 0);
		Tap();
		Assert.Equal(0, m.MT_ItemGetCont);
		// A team with no pack cannot keep it: "はもう持てない" shows, then goes by itself.
		m.NowMyTeam = m.MYTEAMMAX;
		m.MT_ItemGetMess = 21;
		Tick();
		Assert.Equal(3, m.MT_ItemGetStat);
		Tick(120);
		Assert.Equal(0, m.MT_ItemGetCont);
	}
}
