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

	[Fact]
	public void TeamOneDeployedFromTheCampWinsRoom145AndTheEndingFollows()
	{
		Start("ending.txt");
		for (int i = 0; i < 3400 && m.GameStep < 101; i++) r.Run(1);
		r.FlushLog();
		Assert.Contains("Map 145 won", o.ToString());
		Assert.True(m.ItemBuffa_Check(1856));
		Assert.InRange(m.GameStep, 101, 105);
	}

	// At the hard level team 1, alone after team 0's soldiers are retired, loses room 145: the
	// defeat's steps follow, and the result roll's skip button ends the game.
	[Fact]
	public void HardLevelLosesRoom145AndTheDefeatEndsTheGame()
	{
		Start("defeat.txt");
		var steps = new System.Collections.Generic.List<int>();
		for (int i = 0; i < 4200 && !Engine.quit; i++) {
			r.Run(1);
			if (steps.Count == 0 || steps[steps.Count - 1] != m.GameStep) steps.Add(m.GameStep);
		}
		r.FlushLog();
		Assert.Equal(3, m.GameLevel);
		Assert.Contains("Map 145 lost, team 1", o.ToString());
		Assert.Equal(new[] { 80, 81, 82, 110, 120 }, steps.GetRange(steps.IndexOf(80), 5));
		Assert.True(Engine.quit);
	}

	// The magic menu's row is read from the list the caster's class shows: row 3 of the magic
	// girl's list transforms her, row 0 of the bard's calls the elves (none have joined: warning 19).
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
