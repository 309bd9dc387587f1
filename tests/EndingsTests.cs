/*
 * Tests of the defeat, retry, prologue-end and ending steps. Build starts the first scene, sets
 * the start fields and GameMode 3 and forces a GameStep, then the tests run frames and feed taps
 * and keys through Engine.Input. Results are read from Main's fields, the engine's log and the
 * texts and texture names in Engine.screen.
 */
using System.IO;
using System.Linq;
using FQStart;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[Collection("engine")]
public class EndingsTests : FreshPrefs
{
	Runner r;
	Main m;
	Camp c;
	TeamManeger t;

	// Scene1 as the start builds it, running at the given step.
	void Build(int step)
	{
		r = new Runner(new StringWriter());
		r.EnterID("alice", "secret");
		r.Frame();
		GameObject mc = GameObject.Find("MainCamera");
		m = mc.GetComponent<Main>();
		c = mc.GetComponent<Camp>();
		t = mc.GetComponent<TeamManeger>();
		m.GameInitStep = m.Camp_Start = m.EventData_Start = m.Suuji_Start = m.YaManeger_Start = 1;
		m.GameMode = 3;
		m.GameStep = step;
	}

	void Run(int n) { for (int i = 0; i < n; i++) r.Frame(); }

	void Tap(float x = 480, float y = 320)
	{
		Engine.Input(new Event(EventType.MouseDown) { mousePosition = new Vector2(x, y) });
		// The press is held for two frames, and one more frame follows the release.
		Run(2);
		Engine.Input(new Event(EventType.MouseUp) { mousePosition = new Vector2(x, y) });
		r.Frame();
	}

	// Moves the retry choice's cursor down n rows and confirms.
	void Choose(int n)
	{
		// The loop runs n + 1 times, n DownArrow presses and then Return, so Choose(2) sends down,
		// down, Return.
		for (int i = 0; i <= n; i++) {
			KeyCode k = (i < n) ? KeyCode.DownArrow : KeyCode.Return;
			Engine.Input(new Event(EventType.KeyDown) { keyCode = k });
			Run(2);
			Engine.Input(new Event(EventType.KeyUp) { keyCode = k });
			r.Frame();
		}
	}

	/// <summary>
	/// Substring match on text or texture name, so "endgrph" also matches while "endgrph2" is
	/// drawn.
	/// </summary>
	bool Shows(string s) { return Engine.screen.Any(d => (d.text ?? d.texture ?? "").Contains(s)); }

	[Fact]
	public void DefeatOffersRetryThenEndImageRollAndEnd()
	{
		Build(80);
		Run(80);
		Assert.Equal(81, m.GameStep);
		Assert.Equal(62, m.camp_state);
		Assert.True(Shows("yarinaosi"));
		Choose(2);
		Run(2);
		Assert.Equal(82, m.GameStep);
		Assert.True(Shows("endgrph"));
		// A tap straight after the end image is not taken; after 60 more frames the next tap moves
		// on to step 110.
		Tap();
		Assert.Equal(82, m.GameStep);
		Run(60);
		Tap();
		Assert.Equal(110, m.GameStep);
		Run(70);
		Assert.True(Shows("あなたの勇敢なる兵士たち"));
		// The skip button comes after one full pass of the roll; it ends the game.
		for (int i = 0; i < 5000 && !Shows("Skip"); i++) r.Frame();
		Draw skip = Engine.screen.First(d => d.texture == "Skip");
		Tap(skip.rect.x + skip.rect.width / 2, skip.rect.y + skip.rect.height / 2);
		Assert.Equal(120, m.GameStep);
		r.Frame();
		Assert.Contains("QUIT", Engine.log);
	}

	[Fact]
	public void RetryAfterDefeatRestartsTheMainChapter()
	{
		Build(80);
		Run(80);
		Choose(1);
		Assert.InRange(m.GameStep, 0, 19);
		Assert.Equal(0, m.camp_state);
		Assert.Equal(1, m.grbufdata[2]);
	}

	[Fact]
	public void PrologueEndStartsMainChapterWithItsResults()
	{
		Build(40);
		// Blocks of 32 values after GRADMAX, here for persons 5 and 6.
		int ad = m.GRADMAX + 5 * 32, dead = m.GRADMAX + 6 * 32;
		m.grbufdata[ad + t.Hp_GETT] = 7;
		m.grbufdata[ad + t.Hp_LV] = 40;
		m.grbufdata[ad + t.Hp_AT] = 99;
		m.grbufdata[dead + t.Hp_LV] = 40;
		m.grbufdata[dead + t.Hp_FLAG] |= 64;
		byte[] hon = ((TextAsset)Resources.Load("binary/Fq1dataCL26", typeof(TextAsset))).bytes;
		m.GameStep = 100;
		m.FQ_Main();
		Assert.Equal(0, m.GameStep);
		Assert.Equal(1, m.grbufdata[2]);
		Assert.Equal(t.HM_RITCHIMOND, m.SHUJINKOU);
		// Person 5 keeps level 40 and 99 on Hp_AT and adds his 7 to the file's Hp_GETTW, while
		// person 6, with bit 64 set in Hp_FLAG, gets the file's Hp_LV back.
		Assert.Equal(hon[ad + t.Hp_GETTW] + 7, m.Get_hparaW(5, t.Hp_GETTW));
		Assert.Equal(40, m.Get_hpara(5, t.Hp_LV));
		Assert.Equal(99, m.Get_hpara(5, t.Hp_AT));
		Assert.Equal(hon[dead + t.Hp_LV], m.Get_hpara(6, t.Hp_LV));
	}

	[Fact]
	public void EndingDarkensShowsEndImagePlaysMovieAndClosingText()
	{
		Build(40);
		m.gameObject.GetComponent<FQWEB>().End_graphicload(0);
		m.Ending_Start();
		Assert.Equal(101, m.GameStep);
		r.Frame();
		Assert.False(Shows("endgrph"));
		for (int i = 0; i < 400 && m.GameStep == 101; i++) r.Frame();
		Assert.Equal(102, m.GameStep);
		Assert.Contains(Engine.screen, d => d.texture == "magic");
		Run(101);
		Assert.Equal(103, m.GameStep);
		Assert.True(Shows("endgrph2"));
		Run(500);
		Assert.Contains(Engine.log, l => l.Contains("MOVIE Fq1End.mp4"));
		Assert.Equal(105, m.GameStep);
		r.Frame();
		Assert.True(Shows("突然の大音響と共に、天井が崩れ出した。"));
		// With ending_mess_sy forced to 1300, three frames are enough to reach step 110.
		c.ending_mess_sy = 1300;
		Run(3);
		Assert.Equal(110, m.GameStep);
	}
}
