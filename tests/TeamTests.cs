using System.IO;
using FQStart;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[Collection("engine")]
public class TeamTests
{
	Runner r;
	Main m;
	TeamManeger t;

	// The game started as the example starts it, twice (the first start writes the save that the
	// second continues), on the field (GameStep 40) of the saved map.
	void Field()
	{
		Engine.prefsPath = Path.Combine(Path.GetTempPath(), "fq-team-" + System.Guid.NewGuid() + ".json");
		for (int k = 0; k < 2; k++) {
			Statics();
			r = new Runner(new StringWriter());
			r.EnterID("alice", "secret");
			r.LoadScript("60 tap 480 320");
			r.Run(k == 0 ? 100 : 1);
		}
		GameObject mc = GameObject.Find("MainCamera");
		m = mc.GetComponent<Main>();
		t = mc.GetComponent<TeamManeger>();
		for (int i = 0; i < 400 && m.GameStep != 40; i++) r.Run(1);
		Assert.Equal(40, m.GameStep);
	}

	// Units and shots keep their managers in statics filled once; a new scene needs them empty.
	static void Statics()
	{
		foreach (System.Type ty in new[] { typeof(Gocha), typeof(Tama) })
			foreach (var f in ty.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.FieldType.IsValueType) f.SetValue(null, null);
	}

	// Enemy squad 12 of class units chn, led from x, y on the current map, put on the field.
	int Teki(int chn, int n, int x, int y)
	{
		int zt = m.MYTEAMMAX;
		m.Set_grbuf(zt, t.TM_MAP, m.MapNum);
		m.Set_grbuf(zt, t.TM_NINZU, n);
		m.Set_grbuf(zt, t.TM_FORM, 1);
		m.Set_grbuf(zt, t.TM_LEADX, x);
		m.Set_grbuf(zt, t.TM_LEADY, y);
		for (int i = 0; i < m.MEMBERMAX; i++) m.Set_grbuf_mannum(zt, i, i < n ? 1000 + chn : 0xffff);
		t.allhito_dasu();
		return zt;
	}

	int Unit(int zt)
	{
		for (int i = 0; i < t.Total_Hito; i++) if (t.sonzai_chk(i) && t.hito_[i].TM_ZNUM == zt) return i;
		return -1;
	}

	[Fact]
	public void EnemySquadComesFightsAndDies()
	{
		Field();
		Gocha me = t.hito_[m.Control_Hito];
		File.AppendAllText("/tmp/team/dbg.txt", "field " + m.MapNum + " " + me.f_X + "," + me.f_Y + "\n");
		int zt = Teki(20, 3, (int)me.f_X + 6, (int)me.f_Y);
		File.AppendAllText("/tmp/team/dbg.txt", "placed\n");
		int e = Unit(zt);
		Assert.True(e >= 0);
		Assert.Equal(7, t.hito_[e].ZOKUJ);
		int life = 0;
		for (int i = 0; i < t.Total_Hito; i++) if (t.sonzai_chk(i)) life += t.hito_[i].LIFE;
		for (int k = 0; k < 600; k++) { r.Run(1); if (k % 50 == 0) File.AppendAllText("/tmp/team/dbg.txt", "f" + k + "\n"); }
		int after = 0;
		for (int i = 0; i < t.Total_Hito; i++) if (t.sonzai_chk(i)) after += t.hito_[i].LIFE;
		File.WriteAllLines("/tmp/team/log.txt", Engine.log);
		for (int i = 0; i < t.Total_Hito; i++) File.AppendAllText("/tmp/team/dbg.txt", i + " z" + t.hito_[i].ZOKUJ + " tm" + t.hito_[i].TM_NUM + " L" + t.hito_[i].LIFE + " F" + t.hito_[i].FLG0 + " lv" + t.hito_[i].LV + " xy" + t.hito_[i].f_X + "," + t.hito_[i].f_Y + " k" + t.hito_[i].GET_MONSTER + " d" + t.DERU_FLG0[i] + "\n");
		Assert.True(after < life);
	}
}
