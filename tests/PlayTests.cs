using System.IO;
using FQStart;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[Collection("engine")]
public class PlayTests
{
	Runner r;
	Main m;
	TeamManeger t;
	StringWriter o = new StringWriter();

	// A new game run as the example runs it, with one of its scripts.
	void Start(string script)
	{
		Engine.prefsPath = Path.Combine(Path.GetTempPath(), "fq-play-" + System.Guid.NewGuid() + ".json");
		r = new Runner(o);
		r.EnterID("alice", "secret");
		r.LoadScript(File.ReadAllText(Path.Combine(Engine.resourcesPath, "..", "example", script)));
		r.Run(1);
		GameObject mc = GameObject.Find("MainCamera");
		m = mc.GetComponent<Main>();
		t = mc.GetComponent<TeamManeger>();
	}

	// Room 145 as ending.txt plays it: the last boss is drawn from its own sheet, its attacks (SE07)
	// stop once it falls, the ending's dark screens play the KO sound (SE07), and the squad's persons
	// carry the run into the result roll: the fallen marked (Hp_ITM2 bit 1), the kills in one field.
	[Fact]
	public void TeamOneDeployedFromTheCampWinsRoom145AndTheEndingFollows()
	{
		Start("ending.txt");
		bool drawn = false;
		for (int i = 0; i < 4700 && m.GameStep != 104 && m.GameStep != 105; i++) {
			r.Run(1);
			drawn |= m.MapNum == 145 && Engine.screen.Exists(d => d.texture == "C92");
		}
		r.FlushLog();
		Assert.Contains("Map 145 won", o.ToString());
		Assert.True(m.ItemBuffa_Check(1856));
		Assert.True(drawn);
		int b = 0;
		while (t.hito_[b].C_SIZE != 6) b++;
		var log = Engine.log;
		int fall = log.FindIndex(l => l.StartsWith("LOG Unit " + b + " of team " + t.hito_[b].TM_NUM + " fell"));
		int won = log.IndexOf("LOG Map 145 won");
		Assert.InRange(fall, 0, won);
		Assert.True(log.FindIndex(l => l.Contains("SE07")) < fall);
		Assert.DoesNotContain("SOUND shot SE07", log.GetRange(fall, won - fall));
		Assert.Contains("SOUND shot SE07", log.GetRange(won, log.Count - won));
		Gocha lost = null, lead = null;
		for (int i = 0; i < t.Total_Hito; i++) {
			if (t.hito_[i].TM_NUM != t.MyStartTeam) continue;
			if (t.hito_[i].LIFE == 0) lost = t.hito_[i]; else if (t.hito_[i].GET_MONSTER > 0) lead = t.hito_[i];
		}
		Assert.NotNull(lost);
		Assert.NotNull(lead);
		Assert.Equal(1, m.Get_hpara(lost.HITO_NUM, t.Hp_ITM2) & 1);
		Assert.Equal(0, m.Get_hpara(lead.HITO_NUM, t.Hp_ITM2) & 1);
		Assert.Equal(lead.GET_MONSTER, m.Get_hparaW(lead.HITO_NUM, t.Hp_GETMW) + m.Get_hpara(lead.HITO_NUM, t.Hp_GETM));
		Assert.Equal(145, m.Get_hpara(lead.HITO_NUM, t.Hp_MAP));
	}

	// At the hard level team 1, alone after team 0's soldiers are retired, loses room 145: the
	// defeat's steps follow, and the result roll's skip button ends the game.
	[Fact]
	public void HardLevelLosesRoom145AndTheDefeatEndsTheGame()
	{
		Start("defeat.txt");
		var steps = new System.Collections.Generic.List<int>();
		for (int i = 0; i < 5360 && !Engine.quit; i++) {
			r.Run(1);
			if (steps.Count == 0 || steps[steps.Count - 1] != m.GameStep) steps.Add(m.GameStep);
		}
		r.FlushLog();
		Assert.Equal(3, m.GameLevel);
		Assert.Contains("Map 145 lost, team 1", o.ToString());
		Assert.Equal(new[] { 80, 81, 82, 110, 120 }, steps.GetRange(steps.IndexOf(80), 5));
		Assert.True(Engine.quit);
		// The roll lists the squad's fallen (Hp_ITM2 bit 1), where they fell.
		int n = 0;
		for (int i = 0; i < t.Total_Hito; i++) {
			Gocha h = t.hito_[i];
			if (h.TM_NUM != t.MyStartTeam || h.LIFE > 0) continue;
			Assert.Equal(1, m.Get_hpara(h.HITO_NUM, t.Hp_ITM2) & 1);
			Assert.Equal(145, m.Get_hpara(h.HITO_NUM, t.Hp_MAP));
			n++;
		}
		Assert.Equal(3, n);
	}

	// The magic menu's row is read from the list the caster's class shows: row 3 of the magic
	// girl's list transforms her, row 2 casts 地震, which tires her and sets her cooldown though it
	// turns no unit, and row 0 of the bard's calls the elves (none have joined: warning 19).
	[Fact]
	public void MenuRowCastsTheSpellOfTheCastersOwnList()
	{
		Start("battle.txt");
		for (int i = 0; i < 2000 && (m.GameStep != 40 || m.Control_Hito < 0); i++) r.Run(1);
		Gocha h = t.hito_[m.Control_Hito];
		h.CHN = t.CHN_MAGICCHAN;
		h.hito_tokusei();
		h.CUNTY = h.FATIG = 0;
		m.i_MagicNum = 3;
		h.hassya(0);
		Assert.Equal(t.CHN_MAGIC_BAT, h.CHN);
		h.CHN = t.CHN_MAGICCHAN;
		h.hito_tokusei();
		h.CUNTY = h.FATIG = 0;
		m.i_MagicNum = 2;
		h.hassya(0);
		Assert.Equal(160, h.CUNTY);
		Assert.Equal(5, h.FATIG);
		h.CHN = t.CHN_BARD;
		h.hito_tokusei();
		h.CUNTY = 0;
		m.i_MagicNum = 0;
		m.MT_KeikokuNum = 0;
		h.hassya(0);
		Assert.Equal(19, m.MT_KeikokuNum);
		Assert.Equal(-1, m.gameObject.GetComponent<Status>().MagicHenkanM(9));
	}
}
