using System.IO;
using System.Reflection;
using FQStart;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class EventsTests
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
		Assert.Equal(152, m.MapNum);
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
	public void SkipButtonGoesToTheClosingSceneWhichCannotBeSkipped()
	{
		Build();
		m.ParaLoad_opening();
		m.GameStep = 40;
		Tap(10, 10);
		Assert.Equal(40, m.GameStep);
		Tap(w.SCREEN_X - m.SKIPBOTTAN_RX + 60, w.SCREEN_Y - m.SKIPBOTTAN_DY + 30);
		Assert.Equal(75, m.GameStep);
		Assert.Equal(5, m.NowMyTeam);
		GameObject.Find("MainCamera").GetComponent<EventData>().Map_EventSet(60);
		Assert.True(m.b_EventData && m.b_AutoNoSkip);
		m.GameStep = 40;
		Tap(w.SCREEN_X - m.SKIPBOTTAN_RX + 60, w.SCREEN_Y - m.SKIPBOTTAN_DY + 30);
		Assert.Equal(40, m.GameStep);
	}

	[Fact]
	public void LastBossAttacksOneAfterAnotherOnMap145()
	{
		Build();
		m.MapNum = 145;
		m.ItemBuffa_Set(1856);
		int hits = 0, ends = 0;
		for (int i = 0; i < 400; i++) {
			m.jisin_Count = m.Effect_Fadein_count = 0;
			Tick();
			if (m.jisin_Count > 0 || m.Effect_Fadein_count > 0) hits++;
			if (!m.b_EventData145) ends++;
		}
		Assert.True(ends >= 3);
		Assert.True(hits >= ends);
	}

	[Fact]
	public void MapReloadFadesOutLoadsTheLayoutAndFadesIn()
	{
		Build();
		m.MapNum = m.LDMapNum = 0;
		m.GameInitStep = 5;
		Tick();
		Assert.Equal(6, m.GameInitStep);
		Assert.Equal(255, m.Event_Fadeout_count);
		Tick();
		Assert.Equal(6, m.GameInitStep);
		m.Event_Fadeout_count = 1;
		for (int i = 0; i < 8 && m.GameInitStep == 6; i++) {
			Tick();
			r.Frame();
		}
		Assert.Equal(7, m.GameInitStep);
		Assert.Equal(255, m.Event_Fadein_count);
		Assert.Equal(40, m.GameStep);
		Assert.Equal(960, m.MapWidth);
	}
}
