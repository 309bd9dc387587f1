using System.IO;
using System.Reflection;
using FQStart;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[Collection("engine")]
public class MapTests : FreshPrefs
{
	Runner r;
	Main m;
	Grand g;
	FQWEB w;

	// Scene1 built, and a map loaded through loading step 1 (map 0: the 60x40-tile field).
	void Load(int map)
	{
		r = new Runner(new StringWriter());
		r.EnterID("alice", "secret");
		r.Frame();
		GameObject mc = GameObject.Find("MainCamera");
		m = mc.GetComponent<Main>();
		g = mc.GetComponent<Grand>();
		w = mc.GetComponent<FQWEB>();
		for (int i = 0; i < 40 && m.ManualeBundleCache == null; i++) r.Frame();
		m.Screen_ParaSet(true);
		m.SetMap(map);
		m.GameStep = 1;
		for (int i = 0; i < 8 && m.GameStep == 1; i++) {
			r.Frame();
			m.FQ_Main();
		}
	}

	[Fact]
	public void ScreenFitsLandscapeAndPortrait()
	{
		Load(0);
		Assert.Equal(720, w.SCREEN_X);
		Assert.Equal(480, w.SCREEN_Y);
		Assert.False(m.isTatenaga);
		Assert.Equal(w.SCREEN_Y, m.DRAW_SCR_Y + m.TITLE_BAR_YL + m.SITA_STATE_YL);
		Engine.screenWidth = 640;
		Engine.screenHeight = 1136;
		m.Screen_ParaSet(false);
		Assert.True(m.isTatenaga);
		Assert.Equal(640, w.SCREEN_X);
		Assert.Equal(1.0f, m.fScale);
		Engine.screenWidth = 960;
		Engine.screenHeight = 640;
	}

	[Fact]
	public void MapPartsLoadAndTheFieldIsDrawnAtTheView()
	{
		// 171, map 46's layout after the quake, shares the field layout map000.
		Load(171);
		Assert.Equal(2, m.GameStep);
		Assert.Equal(960, m.MapWidth);
		Assert.Equal(60, m.MAP_XLM_U);
		Assert.Equal(60 * 40, m.mapatrdata.Length);
		Assert.Equal(1f, m.MapTotalProg);
		m.DispMapX = 100;
		m.DispMapY = 40;
		r.Frame();
		g.paint_grand();
		Assert.Contains(Engine.screen, d => d.texture == "map000.png");
	}

	[Fact]
	public void ViewFollowsAndStaysInTheMap()
	{
		Load(0);
		g.Hito_screen_d(30 * 16, 20 * 16, 0);
		Assert.Equal(30 * 16 - 360, m.DispMapX);
		m.DistanceX = -1;
		int x = m.DispMapX;
		typeof(Main).GetMethod("MapScroll_Step", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m, null);
		Assert.Equal(x + 4, m.DispMapX);
		Assert.Equal(0, m.DistanceX);
		g.Hito_screen_d(59 * 16, 39 * 16, 0);
		Assert.Equal(960 - 720, m.DispMapX);
		Assert.Equal(640 - m.DRAW_SCR_Y, m.DispMapY);
		g.MapScroll(1, 2000);
		Assert.Equal(0, m.DispMapX);
	}

	[Fact]
	public void WallsStopUnitsAndAWayRoundIsFound()
	{
		Load(0);
		// Row 10 is a wall from x 10 to 40, open at 25-27.
		Assert.True(g.map_hani_atari(20, 10, 1, 1));
		Assert.False(g.map_hani_atari(20, 11, 2, 1));
		Assert.True(m.map_hani_atari(0, 39, 2, 2));
		// A 2-tile body at (22, 10) (feet on row 11) going up meets the wall; right is the short way.
		Assert.Equal(3, g.go_keisan(0, 22, 10, 0, 2));
		Assert.Equal(3, m.Kabe_len);
		Assert.Equal(0, g.go_keisan(0, 25, 10, 0, 2));
		Assert.Equal(0, g.go_keisan(0, 22, 10, 16, 2));
		Assert.Equal(-10, g.go_keisan(0, 5, 0, 0, 2));
		Assert.Equal(1, g.Tutai_idosub(0, 22, 10, 0, 0, 2));
		// Fleeing down from (20, 8) the feet would meet the wall: a free side instead.
		Assert.Equal(3, g.Nige(20, 8, 20, 4, 1));
		g.kaihi_hosei(20, 14, 20, 9, 0, 2);
		Assert.Equal(10f, g.moku_Y);
	}

	[Fact]
	public void WorldMapShowsTheTeamsMap()
	{
		Load(0);
		GameObject.Find("MainCamera").GetComponent<Camp>().allmapmode_set(5);
		Assert.Equal(1, m.maploaded);
		Assert.Equal((3 + 5 * 3) * 32 - 360, m.DispMapX);
		Assert.Equal(0, m.DispMapY);
		r.Frame();
		g.paint_grand();
		Assert.Contains(Engine.screen, d => d.texture == "map203.png");
	}

	// The start as the example runs it, on the save kept in prefs (none: a new game).
	void Start(string prefs, int frames)
	{
		Engine.prefsPath = prefs;
		r = new Runner(new StringWriter());
		r.EnterID("alice", "secret");
		r.Frame();
		m = GameObject.Find("MainCamera").GetComponent<Main>();
		g = m.gameObject.GetComponent<Grand>();
		r.Run(frames);
	}

	[Fact]
	public void NewAndContinuedGamesShowTheMapTheirUnitsAndPlayItsBgm()
	{
		for (int n = 0; n < 2; n++) {
			Start(prefs, 60);
			Assert.Equal(40, m.GameStep);
			Assert.Contains(Engine.screen, d => d.texture == m.MapLtex.name);
			Assert.Contains(Engine.screen, d => d.texture != null && d.texture.StartsWith("C"));
			int bgm = m.b_OpenEvent ? 10 : m.gameObject.GetComponent<DataTable>().BGMDAT_GET(m.MapNum);
			Assert.Contains("play bgm" + bgm.ToString("00") + ".mp3 loop", Engine.sounds);
		}
	}

	// A new game whose opening has ended (as its closing scene ends it), on team 0's map 152, its
	// leader moved to tile (x, y).
	Gocha Leader(int x, int y)
	{
		Start(prefs, 20);
		m.ItemBuffa_Set(m.FLAG_KOUDOU_60_h);
		m.OpeningEventEnd();
		r.Run(40);
		Gocha h = m.gameObject.GetComponent<TeamManeger>().hito_[m.Control_Hito];
		h.f_X = h.XO = h.XO2 = x;
		h.f_Y = h.YO = h.YO2 = y;
		return h;
	}

	[Fact]
	public void ViewFollowsTheControlledUnit()
	{
		// The room layout is 30 tiles high, the view 22: it scrolls down to keep the leader in it.
		Gocha h = Leader(20, 26);
		r.Run(150);
		Assert.True(m.DispMapY > 0);
		Assert.InRange((h.f_Y * 16 - m.DispMapY) * m.gameObject.GetComponent<FQWEB>().g_fKakudai, 0, m.DRAW_SCR_Y);
	}

	[Fact]
	public void TheLeaderCannotStepIntoTheRoomsTopWall()
	{
		// Rows 0 (wall) and 1 (side wall): the feet, the body's lower row, stop on row 2.
		Gocha h = Leader(20, 2);
		TeamManeger t = m.gameObject.GetComponent<TeamManeger>();
		Assert.False(t.map_houkou_atari(0, 20, 2, h.TOOSI_NUM));
		Assert.True(t.map_houkou_atari(0, 20, 1, h.TOOSI_NUM));
		Assert.Equal(4, h.BitMapAtari);
		// No opening along it: the keys do not slide the leader sideways.
		Assert.Equal(-1, g.go_keisan(0, 20, 1, h.CTOK, h.C_SIZE));
	}

	[Fact]
	public void BackFromTheWorldMapTheViewIsOnTheLeaderNotItsStartPlace()
	{
		Leader(20, 26);
		m.gameObject.GetComponent<TeamManeger>().Get_MapDispAd(m.NowMyTeam);
		Assert.True(m.DispMapY > 0);
	}

	[Fact]
	public void ASquadComingInAtTheTopEdgeStandsClearOfTheWall()
	{
		Leader(20, 10);
		TeamManeger t = m.gameObject.GetComponent<TeamManeger>();
		int zt = m.MYTEAMMAX;
		m.Set_grbuf(zt, t.TM_MAP, m.MapNum);
		m.Set_grbuf(zt, t.TM_NINZU, 1);
		// Code 2 with Y 0: in at the middle of the top edge, where row 1 is a side wall.
		m.Set_grbuf(zt, t.TM_LEADX, 2);
		m.Set_grbuf(zt, t.TM_LEADY, 0);
		for (int i = 0; i < m.MEMBERMAX; i++) m.Set_grbuf_mannum(zt, i, i < 1 ? 1001 : 0xffff);
		Gocha e = t.hito_[t.LEADER[t.team_dasu(zt)]];
		Assert.False(g.map_hani_atari(e.f_X, e.f_Y + 1, e.C_SIZE, e.C_SIZE - 1));
	}

	[Fact]
	public void OnlySlowGroundSlowsUnitsNotTheShotsPassage()
	{
		Gocha h = Leader(20, 10);
		TeamManeger t = m.gameObject.GetComponent<TeamManeger>();
		m.mapatrdata[10 * m.MAP_XLM_U + 20] = 0x10;
		Assert.Equal(0, t.map_speed(h.TOOSI_NUM));
		m.mapatrdata[10 * m.MAP_XLM_U + 20] = 0x08;
		Assert.Equal(-1, t.map_speed(h.TOOSI_NUM));
	}
}
