using System.IO;
using FQStart;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[Collection("engine")]
public class TeamTests : FreshPrefs
{
	Runner r;
	Main m;
	TeamManeger t;

	// A new game started as the example starts it, its opening ended (as its closing scene ends
	// it), on the field (GameStep 40) of team 0's map 152.
	void Field()
	{
		r = new Runner(new StringWriter());
		r.EnterID("alice", "secret");
		r.LoadScript("60 tap 480 320");
		r.Run(20);
		GameObject mc = GameObject.Find("MainCamera");
		m = mc.GetComponent<Main>();
		t = mc.GetComponent<TeamManeger>();
		m.ItemBuffa_Set(m.FLAG_KOUDOU_60_h);
		m.OpeningEventEnd();
		Run(400, () => m.GameStep == 40);
	}

	void Run(int frames, System.Func<bool> until)
	{
		for (int i = 0; i < frames && !until(); i++) r.Run(1);
	}

	// Squad zt (enemy squad 12 unless told) of n class units chn, led from x, y on the current map,
	// put on the field; returns its first unit.
	int Teki(int chn, int n, int x, int y, int zt = 12, int teki = 2, int serif = 0, int code = 0)
	{
		m.Set_grbuf(zt, t.TM_TEKI, teki);
		m.Set_grbuf(zt, t.TM_SERIF, serif);
		m.Set_grbuf(zt, t.TM_SERIF + 1, code);
		m.Set_grbuf(zt, t.TM_MAP, m.MapNum);
		m.Set_grbuf(zt, t.TM_NINZU, n);
		m.Set_grbuf(zt, t.TM_LEADX, x);
		m.Set_grbuf(zt, t.TM_LEADY, y);
		for (int i = 0; i < m.MEMBERMAX; i++) m.Set_grbuf_mannum(zt, i, i < n ? 1000 + chn : 0xffff);
		t.allhito_dasu();
		for (int i = 0; i < t.Total_Hito; i++) if (t.sonzai_chk(i) && t.hito_[i].TM_ZNUM == zt) return i;
		return -1;
	}

	int Kills()
	{
		int k = 0;
		for (int i = 0; i < t.Total_Hito; i++) if (t.hito_[i].TM_NUM == m.Control_Team) k += t.hito_[i].GET_MONSTER;
		return k;
	}

	[Fact]
	public void EnemySquadIsFoughtAndTheMapWon()
	{
		Field();
		Gocha me = t.hito_[m.Control_Hito];
		int e = Teki(20, 3, (int)me.f_X + 6, (int)me.f_Y);
		Assert.Equal(0, t.hito_[e].ZOKUA);
		int pt = m.g_iAdsPoint;
		for (int i = e; i < e + 3; i++) { t.hito_[i].LIFE = t.hito_[i].MLIF = t.MDAMBAI; pt += System.Math.Max(1, t.hito_[i].LV); }
		Run(3000, () => Engine.log.Exists(l => l.Contains("won")));
		Assert.Contains("LOG Map " + m.MapNum + " won", Engine.log);
		Assert.Equal(3, Kills());
		Assert.Equal(pt, m.g_iAdsPoint);
		Assert.Equal(0, m.Get_grbuf(m.MYTEAMMAX, t.TM_NINZU));
		Assert.Equal(40, m.GameStep);
	}

	[Fact]
	public void MeleeDamageIsAttackLessDefenceAndPowerUpsCount()
	{
		Field();
		Gocha a = t.hito_[m.Control_Hito];
		Gocha b = t.hito_[Teki(20, 1, (int)a.f_X, (int)a.f_Y - 2)];
		a.PAT = 30; a.PAR = t.ParaMax; a.ITEM = 0; a.POWUP_KIND = 0;
		b.PDF = 10; b.PDR = 0; b.ITEM = 0;
		int[] lo = { 200, 10, 0 }, hi = { 270, 70, 0 };
		for (int k = 0; k < 3; k++) {
			b.POWUP_KIND = new[] { 0, 6, 2 }[k];
			b.POWUP_SIZE = 20;
			b.LIFE = 10000;
			for (int i = 0; i < 40 && b.LIFE == 10000; i++) { a.CUNTY = 0; t.teki_hit_check(a.TOOSI_NUM); }
			Assert.InRange(10000 - b.LIFE, lo[k], hi[k]);
		}
		Assert.True((b.FLG0 & m.YARARE_CHECK) != 0);
	}

	[Fact]
	public void DeathIsRecordedAndItsCardShown()
	{
		Field();
		r.Run(30);
		int n = Member();
		Gocha g = t.hito_[n];
		int e = Teki(20, 1, 2, 2);
		t.givedam(e, n, g.LIFE + 5, true);
		Assert.Equal(0, g.LIFE);
		t.dead(n, e);
		t.dead(n, e);
		Assert.Equal(1, t.hito_[e].GET_TEKIHEI);
		Assert.Equal(64, m.Get_hpara(g.HITO_NUM, t.Hp_FLAG) & 64);
		Assert.Equal(t.hito_[e].CHN, m.Get_hpara(g.HITO_NUM, t.Hp_HRC));
		Assert.Equal(m.MapNum, m.Get_hpara(g.HITO_NUM, t.Hp_MAP));
		Assert.False(t.sonzai_chk(n));
		Run(300, () => (g.FLG0 & 8) != 0);
		Assert.Equal(10000 + n, m.MT_MessageNum);
		Assert.Equal(0, t.DERU_FLG0[n] & 0x8000);
	}

	[Fact]
	public void LevelsRiseWithExperienceUpToLevelMax()
	{
		Field();
		Gocha g = t.hito_[m.Control_Hito];
		g.LV = 3; g.LEVELC = 0; g.PAT = 20; g.MLIF = 400;
		t.levelup(g.TOOSI_NUM, 0, 15);
		Assert.Equal(3, g.LV);
		t.levelup(g.TOOSI_NUM, 0, 1);
		Assert.Equal(4, g.LV);
		Assert.Equal(0, g.LEVELC);
		Assert.Equal(21, g.PAT);
		Assert.Equal(400 + 2 * t.LIFEBAI, g.MLIF);
		Assert.True(g.LEVELUPC > 0);
		g.LV = t.LevelMax;
		t.levelup(g.TOOSI_NUM, 0, 500);
		Assert.Equal(t.LevelMax, g.LV);
	}

	// From the main chapter's start (camp.txt's first taps) the leader walks out of room 60's door
	// at the bottom, says yes, and the squad stands at the top of the room's field map 0.
	[Fact]
	public void SquadLeavesItsRoomForTheRoomsFieldMap()
	{
		ToTheDoor();
		Run(1990, () => m.i_Pouse == 5);
		Assert.Equal(60, m.MapNum);
		Assert.Equal(new[] { 0, 1 }, m.MapOutCheck);
		Assert.Equal(0, m.NextMapNum);
		Run(300, () => m.MapNum == 0 && m.GameStep == 40);
		Assert.Equal(0, m.Get_grbuf(0, t.TM_MAP));
		Assert.Equal(m.MAP_YS, (int)t.hito_[m.Control_Hito].f_Y);
	}

	[Fact]
	public void LeavingTheMapBringsTheTeamToTheNextMapsEdge()
	{
		Field();
		int zt = m.NowMyTeam, alive = 0;
		for (int i = 0; i < t.Total_Hito; i++) if (t.sonzai_chk(i) && t.hito_[i].TM_NUM == m.Control_Team) alive++;
		m.NextMapNum = 0;
		m.MapOutDir = 0;
		m.MapStartX = m.MapStartY = -1;
		int from = m.MapNum;
		t.SetNextMapNum();
		Assert.Equal(70, m.GameStep);
		Assert.Equal(0, m.Get_grbuf(zt, t.TM_MAP));
		Assert.Equal(alive, m.Get_grbuf(zt, t.TM_NINZU));
		Run(100, () => m.GameStep == 71 && m.isAllMapSenyou);
		Assert.Equal(new[] { zt, from, 0 }, new[] { m.AllMapIdoTeam, m.AllMapOldDispNum, m.AllMapDispNum });
		Run(400, () => m.GameStep == 40);
		Assert.Equal(0, m.MapNum);
		Assert.Equal(m.MAP_YE - 8, (int)t.hito_[m.Control_Hito].f_Y);
	}

	// Maps 1-59 share map 0's layout: walked from map 1 to map 9 the exits are map 9's. Its bottom
	// leads nowhere and asks nothing; its top leads to map 8.
	[Fact]
	public void ExitsFollowTheMapShownAndAnEdgeToNowhereAsksNothing()
	{
		Field();
		foreach (int map in new[] { 1, 9 }) {
			m.NextMapNum = map;
			m.MapOutDir = 2;
			t.SetNextMapNum();
			Run(400, () => m.MapNum == map && m.GameStep == 40);
		}
		Assert.Equal(new[] { 1, 0 }, m.MapOutCheck);
		t.MyTeam_MapOut(0, 2);
		Assert.Equal(m.Pouse_off, m.i_Pouse);
		t.MyTeam_MapOut(0, 0);
		Assert.Equal(5, m.i_Pouse);
		Assert.Equal(8, m.NextMapNum);
	}

	[Fact]
	public void LosingTheTeamPassesControlOrEndsTheGame()
	{
		Field();
		int zt = m.NowMyTeam, other = -1;
		for (int i = 0; i < m.MYTEAMMAX && other < 0; i++) if (i != zt && m.Get_grbuf(i, t.TM_NINZU) > 0) other = i;
		for (int i = 0; i < t.Total_Hito; i++) if (t.sonzai_chk(i) && t.hito_[i].TM_NUM == m.Control_Team) t.dead(i, -1);
		Run(300, () => m.GameStep != 40);
		Assert.Equal(0, m.Get_grbuf(zt, t.TM_NINZU));
		Assert.Contains("LOG Map " + m.MapNum + " lost, team " + zt, Engine.log);
		Assert.Equal(other >= 0 ? 75 : 80, m.GameStep);
		if (other >= 0) Assert.Equal(other, m.NowMyTeam);
	}
	// A scene's hold (cmSet_TeamStop 0) keeps a squad where it stands; a negative value lets it go.
	[Fact]
	public void HeldSquadStandsUntilLetGo()
	{
		Field();
		Gocha me = t.hito_[m.Control_Hito];
		int e = Teki(16, 2, (int)me.f_X + 10, (int)me.f_Y);
		float x = t.hito_[e].f_X;
		t.Set_TeamStop(t.hito_[e].TM_NUM, 0);
		Run(200, () => false);
		Assert.Equal(x, t.hito_[e].f_X);
		t.Set_TeamStop(t.hito_[e].TM_NUM, -1);
		Run(200, () => t.hito_[e].f_X != x);
		Assert.NotEqual(x, t.hito_[e].f_X);
	}

	// Zako numbers count the rank and file of the side against the player's camp first, then the
	// units after the lead: a scene's Zako_off 1 takes an enemy soldier, not one of the squad's.
	[Fact]
	public void ZakoNumbersCountTheEnemyRankAndFileFirst()
	{
		Field();
		Assert.Equal(1, t.Zako_sarch(1));
		Gocha me = t.hito_[m.Control_Hito];
		int e = Teki(16, 3, (int)me.f_X + 8, (int)me.f_Y);
		Assert.Equal(e + 1, t.Zako_sarch(1));
		Assert.Equal(e + 2, t.Zako_sarch(2));
		Assert.Equal(1, t.Zako_sarch(3));
		t.Zako_off(1);
		Assert.Equal(e + 2, t.Zako_sarch(1));
		for (int i = 0; i < e; i++) Assert.True(t.sonzai_chk(i));
	}

	// A squad of type 0 (the player's side) whose leader has a line with code 2 speaks when the
	// controlled unit is near; closing the bubble asks to join, and yes brings it into team 0.
	[Fact]
	public void SquadThatSpeaksAsksToJoinAndYesJoinsIt()
	{
		Field();
		Gocha me = t.hito_[m.Control_Hito];
		int n = m.Get_grbuf(m.NowMyTeam, t.TM_NINZU);
		Teki(9, 3, (int)me.f_X, (int)me.f_Y - 4, 19, 0, 1, 2);
		Run(600, () => m.MT_MessageCont != 0);
		Assert.Equal(2, m.MT_MessageEvent);
		r.LoadScript((r.sceneFrame + 1) + " tap 480 20\n" + (r.sceneFrame + 20) + " tap 480 300");
		Run(10, () => false);
		Assert.Equal(11, m.i_Pouse);
		Run(20, () => false);
		Assert.Equal(n + 3, m.Get_grbuf(m.NowMyTeam, t.TM_NINZU));
		Assert.Equal(1009, m.Get_grbuf_mannum(m.NowMyTeam, n));
		Assert.Equal(0, m.Get_grbuf(19, t.TM_NINZU));
		Assert.Contains("LOG Squad 19 joins team " + m.NowMyTeam, Engine.log);
	}

	// The main chapter's start (camp.txt's first taps): team 0 leaves room 60 by its door and stands on
	// field map 0.
	void MapZero()
	{
		ToTheDoor();
		Run(2400, () => m.MapNum == 0 && m.GameStep == 40);
	}

	// The main chapter's start with camp.txt's first taps, then the leader walked to room 60's door.
	void ToTheDoor()
	{
		r = new Runner(new StringWriter());
		r.EnterID("alice", "secret");
		string s = File.ReadAllText(Path.Combine(Engine.resourcesPath, "..", "example", "camp.txt"));
		r.LoadScript(s.Substring(0, s.IndexOf("\n1660 ")) + "\n1600 key LeftArrow 24\n1630 key DownArrow 70\n1690 tap 480 300");
		r.Run(1);
		m = GameObject.Find("MainCamera").GetComponent<Main>();
		t = m.gameObject.GetComponent<TeamManeger>();
	}

	// Team 0's person 5 leads a new squad (team 2), put on map; map 0 is loaded again as after a move.
	void SquadOn(int map)
	{
		Assert.True(m.make_newteam(5, 0));
		m.Set_grbuf(2, t.TM_MAP, map);
		m.GameStep = 75;
		Run(300, () => m.GameStep == 40);
	}

	void Tap(int x, int y)
	{
		r.LoadScript(r.sceneFrame + " tap " + x + " " + y);
		r.Run(3);
	}

	// Map 0's bottom edge, with a squad of the player's waiting on map 1 beyond it: the switch question
	// (pause 20); はい switches with that squad, which comes in at this edge while team 0 goes to map 1.
	[Fact]
	public void EdgeWithASquadBeyondAsksToSwitchWithIt()
	{
		MapZero();
		SquadOn(1);
		Assert.True(m.b_CanCall);
		t.MyTeam_MapOut(0, 2);
		r.Run(1);
		Assert.Equal(20, m.i_Pouse);
		Assert.Contains(Engine.screen, d => d.text == "他の部隊にする");
		Tap(480, 225);
		Run(100, () => m.GameStep == 40);
		Assert.Equal(2, m.NowMyTeam);
		Assert.Equal(new[] { 1, 0 }, new[] { m.Get_grbuf(0, t.TM_MAP), m.Get_grbuf(2, t.TM_MAP) });
		Assert.Equal(5, t.hito_[m.Control_Hito].HITO_NUM);
		Assert.Equal(m.MAP_YE - 8, (int)t.hito_[m.Control_Hito].f_Y);
		Assert.False(m.b_YN_MODE);
	}

	// Its other rows: 他の部隊にする lists the squads beyond (pause 13) and the one chosen comes in;
	// やめる gives the map-out question (pause 5); with no squad beyond, that question comes at once.
	[Fact]
	public void SwitchQuestionListsTheSquadsBeyondOrGivesWay()
	{
		MapZero();
		SquadOn(1);
		t.MyTeam_MapOut(0, 2);
		r.Run(1);
		Tap(480, 300);
		Assert.Equal(13, m.i_Pouse);
		Tap(300, 130);
		Run(100, () => m.GameStep == 40);
		Assert.Equal(2, m.NowMyTeam);
		t.MyTeam_MapOut(0, 2);
		r.Run(1);
		Tap(480, 375);
		Assert.Equal(5, m.i_Pouse);
		Assert.True(m.b_YN_MODE);
		m.i_Pouse = m.Pouse_off;
		m.Set_grbuf(0, t.TM_MAP, 5);
		t.MyTeam_MapOut(0, 2);
		r.Run(1);
		Assert.Equal(5, m.i_Pouse);
	}

	// An enemy squad on a joint map of the controlled squad's map comes in from that side: the world
	// map shows its move under warning 3 naming this map, then it stands at that edge of the field
	// under warning 8 naming the map it left. From map 1, below map 0, at the bottom edge; from map 0,
	// above map 1, at the top edge. A squad of type 0 (the player's side, team 18) does not come in.
	[Fact]
	public void EnemySquadOnAJointMapComesInFromThatSide()
	{
		MapZero();
		m.Set_grbuf(18, t.TM_MAP, 1);
		Run(50, () => m.GameStep != 40);
		Assert.Equal(40, m.GameStep);
		int zt = m.MYTEAMMAX;
		m.Set_grbuf(zt, t.TM_MAP, 1);
		for (int k = 0; k < 2; k++) {
			Run(600, () => m.GameStep == 71 && m.AllMapIdoTeam == zt);
			Assert.Equal(new[] { 1 - k, k }, new[] { m.AllMapOldDispNum, m.AllMapDispNum });
			Assert.Equal(new[] { 3, k }, new[] { m.MT_KeikokuNum, m.NextMapNum_Teki });
			Run(400, () => m.GameStep == 40);
			Assert.Equal(new[] { 8, 1 - k }, new[] { m.MT_KeikokuNum, m.NextMapNum_Teki });
			Assert.Equal(k, m.Get_grbuf(zt, t.TM_MAP));
			int e = -1;
			for (int i = 0; i < t.Total_Hito; i++) if (t.sonzai_chk(i) && t.hito_[i].TM_ZNUM == zt && t.hito_[i].TM_POS1 == 0) e = i;
			// At that edge, beside the squad that stands there.
			Assert.InRange((int)t.hito_[e].f_Y - (k == 0 ? m.MAP_YE - 8 : m.MAP_YS), 0, 2);
			Assert.Equal(0, t.hito_[e].ZOKUA);
			m.NextMapNum = 1;
			m.MapOutDir = 2;
			t.SetNextMapNum();
		}
	}

	// The enemy squad comes on to a map where two squads of the player's stand: the attack select
	// (GameStep 73) lists them, and the one chosen is deployed.
	[Fact]
	public void EnemyComingOnToTwoSquadsOpensTheAttackSelect()
	{
		MapZero();
		SquadOn(0);
		m.Set_grbuf(m.MYTEAMMAX, t.TM_MAP, 1);
		Run(200, () => m.GameStep == 73);
		Assert.Equal(73, m.GameStep);
		r.Run(1);
		Tap(300, 165);
		Run(300, () => m.GameStep == 40);
		Assert.Equal(2, m.NowMyTeam);
		Assert.Equal(5, t.hito_[m.Control_Hito].HITO_NUM);
		Assert.Equal(0, m.Get_grbuf(m.MYTEAMMAX, t.TM_MAP));
	}

	// A member of the controlled squad other than its leader.
	int Member(int skip = -1)
	{
		for (int i = 0; i < t.Total_Hito; i++) if (t.sonzai_chk(i) && i != m.Control_Hito && i != skip && t.hito_[i].TM_NUM == m.Control_Team) return i;
		return -1;
	}

	// The game menu's 陣形 rows (Status.FORMNAME) set the formation a + 1: 横隊 stands the followers
	// side by side, 縦隊 one behind another.
	[Fact]
	public void FormationsStandAsTheirNamesSay()
	{
		Field();
		string[] name = m.gameObject.GetComponent<Status>().FORMNAME;
		Assert.Equal(new[] { "横隊", "縦隊" }, new[] { name[0], name[1] });
		for (int a = 0; a < 2; a++) {
			t.form_change(m.NowMyTeam, a + 1);
			var x = new System.Collections.Generic.HashSet<int>();
			var y = new System.Collections.Generic.HashSet<int>();
			for (int i = 0; i < t.Total_Hito; i++) {
				Gocha h = t.hito_[i];
				if (t.sonzai_chk(i) && h.TM_NUM == m.Control_Team && h.TM_POS1 > 0) { x.Add(h.XFOR); y.Add(h.YFOR); }
			}
			Assert.Equal(a == 0, y.Count == 1);
			Assert.Equal(a == 1, x.Count <= 2 && y.Count > 2);
		}
	}

	// A scene's facing (cmSetEventTooshiNum_DIR) holds the unit, drawn facing that way, while its
	// leader walks off; -1 lets it go back to its place in the formation.
	[Fact]
	public void SceneFacingHoldsTheUnitUntilLetGo()
	{
		Field();
		int n = Member();
		Gocha g = t.hito_[n], b = t.hito_[m.Control_Hito];
		float x = g.f_X, y = g.f_Y;
		t.Set_KyouseiDir(n, 3);
		t.Set_KyouseiY(m.Control_Hito, (int)b.f_Y > 10 ? (int)b.f_Y - 6 : (int)b.f_Y + 6);
		r.Run(120);
		Assert.Equal(new[] { x, y }, new[] { g.f_X, g.f_Y });
		Assert.Equal(3, (g.EVENT_DIR >> 2) & 3);
		t.Set_KyouseiDir(n, -1);
		r.Run(300);
		Assert.True(m.kyori(g.f_X, g.f_Y, b.f_X + g.XFOR, b.f_Y + g.YFOR) < m.kyori(x, y, b.f_X + g.XFOR, b.f_Y + g.YFOR));
	}

	// 自動交代 (system menu): when the controlled member is gone, control passes to the leader only
	// with it on.
	[Fact]
	public void AutoChangePassesControlOnlyWhenOn()
	{
		Field();
		int leader = m.Control_Hito;
		int[] n = { Member(), -1 };
		n[1] = Member(n[0]);
		for (int k = 0; k < 2; k++) {
			m.b_USE_AUTOCHG = k == 1;
			m.Control_Hito = n[k];
			t.dead(n[k], -1);
			Run(300, () => (t.hito_[n[k]].FLG0 & 8) != 0);
			r.Run(2);
			Assert.Equal(k == 1 ? leader : n[k], m.Control_Hito);
		}
	}

	// A level-up to 20 in the controlled squad offers the class change (Pouse 12): no keeps the
	// class; at the next level-up yes changes it (soldier 9 to fighter 8) for 10 levels.
	[Fact]
	public void LevelUpOffersTheClassChange()
	{
		Field();
		r.Run(40);
		Gocha g = t.hito_[Member()];
		g.CHN = t.CHN_MYSOLDER; g.LV = 19; g.LEVELC = 0;
		for (int k = 0; k < 2; k++) {
			t.levelup(g.TOOSI_NUM, 0, t.LEVELUP_EXP + 2 * g.LV);
			Assert.Equal(12, m.i_Pouse);
			// The offer waits for a click, then the yes (DialogY + 7) or no (DialogY + 80) row.
			int f = r.sceneFrame, x = (int)(m.DialogX * m.fScale), y = (int)((m.DialogY + (k == 0 ? 80 : 7)) * m.fScale);
			r.LoadScript((f + 20) + " tap " + x + " " + y + "\n" + (f + 40) + " tap " + x + " " + y);
			Run(200, () => m.i_Pouse == m.Pouse_off);
			Assert.Equal(k == 0 ? 9 : 8, g.CHN);
		}
		Assert.Equal(11, g.LV);
	}

	// A tap on the lower right of a member's drawn sprite (not on its body tiles) takes control.
	[Fact]
	public void TapOnAUnitsLowerRightTakesControl()
	{
		Field();
		r.Run(30);
		int n = Member();
		Gocha g = t.hito_[n];
		float k = Status.Fqweb.g_fKakudai;
		float x = ((g.drawx + g.CharaWidth - 6) * k + m.Draw_Offset_X + m.GameSX) * m.fScale;
		float y = ((g.drawy - m.jisin_Y + g.CharaHeight - 6) * k + m.Draw_Offset_Y + m.GameSY) * m.fScale;
		r.LoadScript((r.sceneFrame + 1) + " tap " + x + " " + y);
		r.Run(4);
		Assert.Equal(n, m.Control_Hito);
	}

	// 変身 (spell 18, the magic menu's row 3) turns a magic girl into the bat, class 68, which casts
	// too (the magic icon needs CTOK 4096), and back.
	[Fact]
	public void TransformedCasterTurnsBack()
	{
		Field();
		Gocha g = t.hito_[m.Control_Hito];
		g.CHN = t.CHN_MAGICCHAN;
		g.hito_tokusei();
		YaManeger ya = m.gameObject.GetComponent<YaManeger>();
		Assert.Equal(18, m.gameObject.GetComponent<Status>().MagicHenkanM(3));
		ya.Ya_Init(18, g.TOOSI_NUM, -1, g.f_X, g.f_Y, 0, g.ZOKUJ, g.PAT, 0, g.FLG0, false);
		Assert.Equal(68, g.CHN);
		Assert.NotEqual(0, g.CTOK & 4096);
		ya.Ya_Init(18, g.TOOSI_NUM, -1, g.f_X, g.f_Y, 0, g.ZOKUJ, g.PAT, 0, g.FLG0, false);
		Assert.Equal(0, g.CHN);
	}

	// The small window (下のバー → 小ウインドウ) is inside the screen and holds the item name it draws
	// lowest.
	[Fact]
	public void SmallWindowHoldsWhatItDraws()
	{
		Field();
		m.g_bDispUnderBar = false;
		m.g_bStatusDraw_s = true;
		m.change_underbar();
		t.hito_[m.Control_Hito].ITEM = t.ITEM_YAKUSOU;
		r.Run(2);
		Rect box = Engine.screen.Find(d => d.texture == "mini_st").rect;
		Rect name = Engine.screen.Find(d => d.text == m.gameObject.GetComponent<Status>().ITEMNAME[t.ITEM_YAKUSOU]).rect;
		Assert.True(box.x + box.width <= Screen.width && box.y + box.height <= Screen.height);
		Assert.InRange(name.x, box.x, box.x + box.width);
		Assert.InRange(name.y + 12 * m.fScale, box.y, box.y + box.height);
	}
}
