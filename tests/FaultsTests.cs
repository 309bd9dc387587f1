using System.IO;
using System.Reflection;
using FQStart;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// Rules of the icons, the defence, the map edge and the point list, checked on a built Scene1.
[Collection("engine")]
public class FaultsTests : FreshPrefs
{
	const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

	// start: a new game is started from the ID entry and runs its first frames.
	static GameObject Scene1(bool start = false)
	{
		Runner r = new Runner(TextWriter.Null);
		if (start) {
			r.EnterID("alice", "secret");
			r.Run(6);
		} else Engine.LoadScene("Scene1");
		return GameObject.Find("MainCamera");
	}

	[Fact]
	public void IconResizeLaysOutFixedAndFreeKeyApart()
	{
		GameObject cam = Scene1();
		Main m = cam.GetComponent<Main>();
		Status s = cam.GetComponent<Status>();
		m.isTatenaga = true;
		m.SITA_STATE_YL = 160;
		m.SITA_STATE_Y_PARA_TATE = 20;
		int row = Status.Fqweb.SCREEN_Y - 140;
		m.b_USE_KOTEIKEY = true;
		s.IconResize();
		Assert.Equal(new[] { row + 8, row + 20, row + 76 }, new[] { s.ic_y2, s.ic_item_y, s.ic_fire_y });
		m.b_USE_KOTEIKEY = false;
		s.IconResize();
		Assert.Equal(new[] { row + 16, row + 32, row + 32 }, new[] { s.ic_y2, s.ic_item_y, s.ic_fire_y });
	}

	[Fact]
	public void DefenceCountsOnceAgainstSeveralShotsAndOnlyTheHitterIsNamed()
	{
		GameObject cam = Scene1();
		TeamManeger team = cam.GetComponent<TeamManeger>();
		YaManeger ya = cam.GetComponent<YaManeger>();
		team.HirouMax = 100;
		team.MDAMBAI = 1;
		// Two enemy daggers far off, then one on the unit at (10,10).
		float[] x = { 40, 10, 10 }, y = { 10, 40, 10 };
		for (int i = 0; i < 3; i++) {
			Tama t = ya.tama[i] = new GameObject("tama").AddComponent<Tama>();
			t.Tama_Init(i, 1, 3, 5 + i, 0, x[i], y[i], i, 40, 1, 0);
			ya.YA_DERU_FLG0[i] = 0x8000;
		}
		int aite = -1, dir = -1;
		// PMD 10, +10 for the doll class, against power 40.
		Assert.Equal(20, ya.Ya_damege(10, 10, 2, 0, 0, 10, 0, 0, team.CHN_GOJI_GURUMI, 0, 0, 0, 1, ref aite, ref dir));
		Assert.Equal(new[] { 7, 2 }, new[] { aite, dir });
		aite = dir = -1;
		Assert.Equal(0, ya.Ya_damege(10, 10, 2, 0, 0, 10, 0, 0, team.CHN_GOJI_GURUMI, 0, 0, 0, 1, ref aite, ref dir));
		Assert.Equal(new[] { -1, -1 }, new[] { aite, dir });
	}

	[Fact]
	public void LeaderTakesPositionZeroAndLeavesTheMapAtItsEdge()
	{
		GameObject cam = Scene1(true);
		Main m = cam.GetComponent<Main>();
		TeamManeger team = cam.GetComponent<TeamManeger>();
		// The head of the player's team placed at the map's top edge, as team_dasu places it.
		Gocha g = team.hito_[team.hito_set(1, team.MyStartTeam, 12, 0, -1, 0, m.MAP_XS + 4, m.MAP_YS,
			m.MAP_XS + 16, m.MAP_YS + 12, 0, 2, m.NowMyTeam, 0, 0, 0, 0)];
		Assert.Equal(0, g.TM_POS1);
		// Pushing a top edge that leads somewhere (update_hito's last check) opens the exit prompt.
		m.MapOutCheck[0] = 1;
		typeof(Gocha).GetMethod("map_limmit", Any).Invoke(g, new object[] { 0 });
		Assert.Equal(5, m.i_Pouse);
	}

	[Fact]
	public void PointCatalogueListsEveryEntry()
	{
		GameObject cam = Scene1();
		Camp c = cam.GetComponent<Camp>();
		Status s = cam.GetComponent<Status>();
		DataTable d = cam.GetComponent<DataTable>();
		Main m = cam.GetComponent<Main>();
		m.MapNum = 1;
		s.ITEMMAX = 99;
		s.Item_Mrk = new int[100 * 12];
		for (int i = 1; i < 100; i++) s.Item_Mrk[i * 12 + 11] = 10;
		// The first entry of tier 0 has no price, so it is left out.
		s.Item_Mrk[d.Get_point_koukan_item(0, 2) * 12 + 11] = 0;
		typeof(Camp).GetMethod("make_point", Any).Invoke(c, null);
		int[] buf = (int[])typeof(Camp).GetField("point_koukan_buf", Any).GetValue(c);
		int n = 0;
		for (int k = 3; k < 30; k++) {
			int i = d.Get_point_koukan_item(0, k);
			if (i > 0) { Assert.Contains(i, buf); n++; }
		}
		Assert.True(n > 0);
	}
}
