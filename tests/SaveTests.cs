/*
 * These tests cover saving and loading through a fresh prefs store. Start points the engine at the
 * inherited prefs path, logs in through a Runner, runs six frames and returns the Main component
 * on MainCamera. Calling Start a second time on the same path stands for the next launch. The
 * tests change state through Main's setters, write it with FQWEB's savefile or savefile2, and then
 * either restart or drive FQ_Main with a chosen GameStep to check what comes back from the Fq1data
 * and Fq2data keys.
 */
using System.IO;
using FQStart;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[Collection("engine")]
public class SaveTests : FreshPrefs
{
	static Main Start(string prefs)
	{
		// The path must be set before the Runner is built, because the run reads its prefs from
		// it.
		Engine.prefsPath = prefs;
		Runner r = new Runner(new StringWriter());
		r.EnterID("alice", "secret");
		r.Run(6);
		return GameObject.Find("MainCamera").GetComponent<Main>();
	}

	static TeamManeger Team(Main m) { return m.gameObject.GetComponent<TeamManeger>(); }

	[Fact]
	public void FirstStartIsANewGameWithAnAutosave()
	{
		Main m = Start(prefs);
		Assert.False(m.savedataloaded);
		// The first start writes both slots, each 7920 characters long.
		Assert.Equal(7920, PlayerPrefs.GetString("Fq1data", "").Length);
		Assert.Equal(7920, PlayerPrefs.GetString("Fq2data", "").Length);
		Assert.Equal(Team(m).HM_CONSTANTIN, m.SHUJINKOU);
		Assert.Equal(30, Team(m).LevelMax);
		Assert.Equal(202, m.MapNum);
		Assert.Equal(m.SHUJINKOU, m.Get_grbuf_mannum(0, 0));
		Assert.True(m.Get_grbuf(3, Team(m).TM_NINZU) > 0 && m.Get_grbuf(9, Team(m).TM_NINZU) > 0);
		// The slot after the team's last member holds -1, so the member list ends there.
		Assert.Equal(-1, m.Get_grbuf_mannum(0, m.Get_grbuf(0, Team(m).TM_NINZU)));
		Assert.NotNull(m.CharaBundleCache.LoadAsset<Texture>("C07.png"));
		Assert.Null(m.CharaBundleCache.LoadAsset<Texture>("C57.png"));
		Assert.Equal(1f, m.ManualeBundleProg);
	}

	[Fact]
	public void SavedStateComesBackOnTheNextStart()
	{
		Main m = Start(prefs);
		TeamManeger t = Team(m);
		// Setting grbufdata[2] to 1 marks the main chapter, as in the last test, where it switches
		// the kills to the word field.
		m.grbufdata[2] = 1;
		m.ItemBuffa_Set(1925);
		m.Set_hpara(13, t.Hp_LV, 7);
		// The low byte comes first and the high byte second, so the word read back is 0x1234.
		m.Set_hpara(13, t.Hp_GETTW, 0x34);
		m.Set_hpara(13, t.Hp_GETTW + 1, 0x12);
		m.Set_grbuf(3, t.TM_MAP, 42);
		m.NowMyTeam = 3;
		m.MapNum = 42;
		m.GameLevel = 2;
		m.n_MapIdouCount = 300;
		m.g_iAdsPoint = 123456;
		Assert.True(m.gameObject.GetComponent<FQWEB>().savefile());

		m = Start(prefs);
		t = Team(m);
		Assert.True(m.savedataloaded);
		Assert.True(m.ItemBuffa_Check(1925));
		Assert.False(m.ItemBuffa_Check(1924));
		Assert.Equal(7, m.Get_hpara(13, t.Hp_LV));
		Assert.Equal(0x1234, m.Get_hparaW(13, t.Hp_GETTW));
		Assert.Equal(42, m.Get_grbuf(3, t.TM_MAP));
		Assert.Equal(3, m.NowMyTeam);
		Assert.Equal(42, m.MapNum);
		Assert.Equal(2, m.GameLevel);
		Assert.Equal(300, m.n_MapIdouCount);
		Assert.Equal(123456, m.g_iAdsPoint);
		Assert.Equal(t.HM_CONSTANTIN, m.SHUJINKOU);
	}

	// A save of the prologue is its start: continued, it plays the opening from its first scene.
	[Fact]
	public void ContinuingAPrologueSavePlaysTheOpening()
	{
		Start(prefs);
		// The first Start autosaves the prologue, and this start loads that save.
		Main m = Start(prefs);
		Assert.True(m.savedataloaded);
		Assert.True(m.b_OpenEvent);
		Assert.Equal(m.OPENING_TEAM[0], m.NowMyTeam);
		Assert.Equal(202, m.MapNum);
	}

	static void RunTo(Main m, int step)
	{
		// The 300-frame cap stops a step that never comes from hanging the test; the asserts after
		// it catch that case.
		for (int i = 0; i < 300 && m.GameStep != step; i++) Engine.Frame();
	}

	// The main chapter's start (the opening over) loaded again (the system menu's ロード), then a
	// deploy: entering the map is the first move after the load, and it is autosaved.
	[Fact]
	public void TheFirstMapChangeAfterALoadIsAutosaved()
	{
		Main m = Start(prefs);
		m.b_OpenEvent = false;
		// Step 92 restarts into the main chapter, as the restart test shows. Step 89 then loads
		// its save and sets savedataloaded.
		m.GameStep = 92;
		m.FQ_Main();
		m.GameStep = 89;
		m.FQ_Main();
		Assert.True(m.savedataloaded);
		RunTo(m, 40);
		// Step 75 loads the map again as after a move. That counts as the first map change after
		// the load, so it autosaves and clears savedataloaded.
		m.GameStep = 75;
		RunTo(m, 40);
		Assert.Equal(1, m.n_MapIdouCount);
		Assert.False(m.savedataloaded);
		Assert.True(m.savedatasaved);
	}

	[Fact]
	public void ADamagedSaveStartsANewGame()
	{
		Main m = Start(prefs);
		m.MapNum = 42;
		m.gameObject.GetComponent<FQWEB>().savefile();
		char[] s = PlayerPrefs.GetString("Fq1data", "").ToCharArray();
		// Flipping bit 1 of one character keeps the length at 7920 but fails the check. The
		// failure is logged as "Check Sam Error", and the next start falls back to a new game on
		// map 202.
		s[100] = (char)(s[100] ^ 0x02);
		PlayerPrefs.SetString("Fq1data", new string(s));
		PlayerPrefs.Save();

		m = Start(prefs);
		Assert.False(m.savedataloaded);
		Assert.Equal(202, m.MapNum);
		Assert.Contains(Engine.log, l => l.Contains("Check Sam Error"));
	}

	[Fact]
	public void RestartingTheMainChapterTakesItsFileAndKeepsThePoints()
	{
		Main m = Start(prefs);
		m.g_iAdsPoint = 50;
		m.g_iKoukanPoint = 20;
		m.NowMyTeam = 5;
		m.GameStep = 92;
		m.FQ_Main();
		Assert.Equal(0, m.GameStep);
		Assert.True(m.isHonpen());
		Assert.Equal(Team(m).HM_RITCHIMOND, m.SHUJINKOU);
		Assert.Equal(50, Team(m).LevelMax);
		Assert.Equal(0, m.NowMyTeam);
		Assert.Equal(m.Get_grbuf(0, Team(m).TM_MAP), m.MapNum);
		// The 20 exchange points are added to the 50: 50 + 20 = 70. The exchange points are then
		// zeroed.
		Assert.Equal(70, m.g_iAdsPoint);
		Assert.Equal(0, m.g_iKoukanPoint);
	}

	[Fact]
	public void TheCampsLoadTakesTheCampsSave()
	{
		Main m = Start(prefs);
		m.grbufdata[2] = 1;
		m.NowMyTeam = 3;
		m.ItemBuffa_Set(1801);
		// savefile2 writes the camp's save. Step 90 loads it, so team 9 and item 1802, set after
		// the save, are dropped.
		m.gameObject.GetComponent<FQWEB>().savefile2();
		m.NowMyTeam = 9;
		m.ItemBuffa_Set(1802);
		m.GameStep = 90;
		m.FQ_Main();
		Assert.Equal(3, m.NowMyTeam);
		Assert.True(m.ItemBuffa_Check(1801));
		Assert.False(m.ItemBuffa_Check(1802));
		Assert.True(m.savedataloaded);
	}

	[Fact]
	public void AnEnemyOnTheCampMapIsFound()
	{
		Main m = Start(prefs);
		m.MapNum = 152;
		Assert.False(m.CheckTekiTeam());
		// Map 21's squad 12 is of type 0, on the player's side (team 9's): no enemy.
		m.MapNum = 21;
		Assert.False(m.CheckTekiTeam());
		m.MapNum = 132;
		m.Set_grbuf(3, Team(m).TM_MAP, 132);
		// Team 3 is moved onto map 132 so that it has a squad there, and MapNum_Teki records the
		// map found.
		Assert.True(m.CheckTekiTeam());
		Assert.Equal(132, m.MapNum_Teki);
	}

	[Fact]
	public void AUnitIsWrittenBackToItsPerson()
	{
		Main m = Start(prefs);
		TeamManeger t = Team(m);
		Gocha g = new GameObject("unit").AddComponent<Gocha>();
		g.TM_NUM = 0;
		g.HITO_NUM = 13;
		g.LV = 9;
		// Life and fatigue are held scaled by LIFEBAI and HIROUBAI; writing back divides them down
		// to 62 and 25.
		g.MLIF = 62 * t.LIFEBAI;
		g.FATIG = 25 * t.HIROUBAI;
		g.ITEM = t.ITEM_YAKUSOU;
		g.GET_TEKIHEI = 300;
		t.hito_ = new Gocha[] { g };
		t.DERU_FLG0 = new int[] { 0x8000 };
		t.Total_Hito = 1;
		t.HitoToGrBuf(0);
		Assert.Equal(9, m.Get_hpara(13, t.Hp_LV));
		Assert.Equal(62, m.Get_hpara(13, t.Hp_LIFE));
		Assert.Equal(25, m.Get_hpara(13, t.Hp_HIROU));
		Assert.Equal(t.ITEM_YAKUSOU, m.Get_hpara(13, t.Hp_ITEM));
		// The kills go back where the unit read them: the byte in the prologue, the word in the main
		// chapter, never both (the roll adds the two).
		Assert.Equal(255, m.Get_hpara(13, t.Hp_GETT));
		Assert.Equal(0, m.Get_hparaW(13, t.Hp_GETTW));
		m.grbufdata[2] = 1;
		// The byte is cleared so that a main-chapter write to it would show. Reading 0 afterwards
		// proves only the word was written.
		m.Set_hpara(13, t.Hp_GETT, 0);
		t.HitoToGrBuf(0);
		Assert.Equal(300, m.Get_hparaW(13, t.Hp_GETTW));
		Assert.Equal(0, m.Get_hpara(13, t.Hp_GETT));
	}
}
