using System.IO;
using FQStart;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[Collection("engine")]
public class MapTests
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
		m.GameStep = 40;
		int x = m.DispMapX;
		try { m.FQ_Main(); } catch (System.NotImplementedException) { }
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
}
