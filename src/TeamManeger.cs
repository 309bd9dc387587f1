using UnityEngine;

public class TeamManeger : MonoBehaviour
{
	public int[] DERU_FLG0;
	public int HirouMax = 1000;
	public Gocha[] hito_;
	public int[] LEADER;
	public int LevelMax = 30;
	public int LifeMax = 2550;
	public int man_ar3;
	public int man_at3;
	public int man_de3;
	public int man_dr3;
	public int[] MOVE_DIR;
	public int MyStartTeam;
	public int[] NINZU;
	public int ParaMax = 99;
	public int[] Point_cntbuf;
	public int[] Point_pobuf;
	public int[] Point_xbuf;
	public int[] Point_ybuf;
	public int[] TEKI;
	public int Total_Hito;
	public int CHN_ANGEL = 28;
	public int CHN_BARD = 74;
	public int CHN_BARDMAN = 41;
	public int CHN_BOWFIGHTER = 6;
	public int CHN_DRAGON = 91;
	public int CHN_GAME_GURUMI = 82;
	public int CHN_GOJI_GURUMI = 83;
	public int CHN_INU_GURUMI = 79;
	public int CHN_JANE = 23;
	public int CHN_KANGOSI = 71;
	public int CHN_KEMONOTUKAI = 72;
	public int CHN_KNIGHT = 4;
	public int CHN_LANCE = 12;
	public int CHN_MAGIC_BAT = 68;
	public int CHN_MAGICCHAN = 0;
	public int CHN_MAKENSI = 13;
	public int CHN_MYSOLDER = 9;
	public int CHN_OOTAKO = 90;
	public int CHN_OTOKO = 22;
	public int CHN_OTOKONOKO = 25;
	public int CHN_QUEEN = 55;
	public int CHN_SKALHEISI = 58;
	public int CHN_SKELFIGHTER = 85;
	public int CHN_SKELTON = 20;
	public int CHN_TEKISOLDER = 16;
	public int CHN_ZOMBI = 21;
	public int CHN_ZOMBIWOLF = 88;
	public int HIROUBAI = 10;
	public int HM_CONSTANTIN = 12;
	public int HM_GOINKYO = 9;
	public int HM_RITCHIMOND = 0;
	public int Hp_AR = 6;
	public int Hp_AT = 5;
	public int Hp_CHR = 0;
	public int Hp_DF = 7;
	public int Hp_DR = 8;
	public int Hp_FLAG = 19;
	public int Hp_GETM = 18;
	public int Hp_GETMW = 24;
	public int Hp_GETT = 17;
	public int Hp_GETTW = 22;
	public int Hp_HEAL = 4;
	public int Hp_HGUR = 11;
	public int Hp_HIROU = 12;
	public int Hp_HRC = 21;
	public int Hp_ITEM = 15;
	public int Hp_ITM2 = 16;
	public int Hp_LIFE = 3;
	public int Hp_LV = 1;
	public int Hp_LVC = 2;
	public int Hp_MAP = 20;
	public int Hp_MD = 10;
	public int Hp_MOLA = 13;
	public int Hp_SPED = 14;
	public int Hp_YD = 9;
	public int ITEM_EXCALVER = 11;
	public int ITEM_HIKARINOISI = 10;
	public int ITEM_HIROUKAIFUKUZAI = 53;
	public int ITEM_IYASINOAME = 9;
	public int ITEM_JHOHANSHILD = 13;
	public int ITEM_KAKUREMINO = 8;
	public int ITEM_KAMINOMEGUMI = 6;
	public int ITEM_KEITAISYOKU = 55;
	public int ITEM_KIZUGUSURI = 2;
	public int ITEM_KYUUKYOKUARROW = 15;
	public int ITEM_SYUKUFUKUNOAME = 5;
	public int ITEM_YAKUSOU = 1;
	public int LIFEBAI = 10;
	public int MDAMBAI = 10;
	public int TM_DIR = 9;
	public int TM_FORM = 4;
	public int TM_LEADX = 5;
	public int TM_LEADY = 7;
	public int TM_MAP = 0;
	public int TM_NINZU = 1;
	public int TM_SETFLAG = 3;
	public int TM_TEKI = 2;
	// The dialogue number and code of a squad's leader (gocha.initialize's serif, s_code).
	public int TM_SERIF = 10;
	public int TOPHITO;
	public int HITOMAX = 128;
	public int TEAMMAX = 40;
	public int[] TM_GRTEAM;
	public int TEAM_SUU;
	public int[] TEKI_CNT;
	public int[] FORM_ABS;
	public int LEVELUP_EXP = 10;
	public int HITO_MAP = -1;
	public bool TEKI_ITA;
	static Main fqmain;
	static Grand grand;
	static Status status;
	static FQWEB Fqweb;
	static DataTable datatb;
	static CharaData charadata;

	void Awake()
	{
		GameObject cam = GameObject.Find("MainCamera");
		fqmain = cam.GetComponent<Main>();
		grand = cam.GetComponent<Grand>();
		status = cam.GetComponent<Status>();
		Fqweb = cam.GetComponent<FQWEB>();
		datatb = cam.GetComponent<DataTable>();
		charadata = cam.GetComponent<CharaData>();
		hito_ = new Gocha[HITOMAX];
		DERU_FLG0 = new int[HITOMAX];
		for (int i = 0; i < HITOMAX; i++) DERU_FLG0[i] = 0x0F;
		TEKI = new int[TEAMMAX];
		TEKI_CNT = new int[TEAMMAX];
		MOVE_DIR = new int[TEAMMAX];
		NINZU = new int[TEAMMAX];
		LEADER = new int[TEAMMAX];
		TM_GRTEAM = new int[TEAMMAX];
		Point_cntbuf = new int[20];
		Point_pobuf = new int[20];
		Point_xbuf = new int[20];
		Point_ybuf = new int[20];
		FORM_ABS = new int[20 * 6];
		// The squad orders are kept per team slot of the map.
		if (fqmain.CommandCode == null) fqmain.CommandCode = new int[TEAMMAX];
	}

	// Each unit is its own object, made once every manager is on MainCamera; the slots are reused
	// from map to map.
	void Start()
	{
		for (int i = 0; i < HITOMAX; i++) hito_[i] = new GameObject("Hito" + i).AddComponent<Gocha>();
	}

	// Slot n holds a unit placed on the map and not yet gone.
	bool deru(int n)
	{
		return n >= 0 && n < Total_Hito && (DERU_FLG0[n] & 8) == 0 && (DERU_FLG0[n] & 0x8000) != 0;
	}

	// b is an enemy of a: b attacks a's side.
	bool tekitai(int a, int b)
	{
		return hito_[b].ZOKUA == hito_[a].ZOKUJ;
	}

	// Frees every unit slot and team slot (map change, reload).
	public void allhito_cls()
	{
		for (int i = 0; i < HITOMAX; i++) {
			DERU_FLG0[i] = 0x0F;
			if (hito_[i]) hito_[i].FLG0 = 8;
		}
		Total_Hito = 0;
		TEAM_SUU = 0;
		for (int t = 0; t < TEAMMAX; t++) {
			TEKI[t] = 0; TEKI_CNT[t] = 0; NINZU[t] = 0; LEADER[t] = -1; TM_GRTEAM[t] = -1; MOVE_DIR[t] = 0;
		}
		for (int i = 0; i < 20; i++) Point_cntbuf[i] = 0;
		MyStartTeam = -1;
		HITO_MAP = -1;
		TEKI_ITA = false;
	}

	// Places one unit in a free slot; returns its TOOSI_NUM or -1 when every slot is taken.
	public int hito_set(int chn, int tm, int hm, int pos, int boss, int set_fl, int xs, int ys, int xe, int ye,
		int zoku, int nige, int zt, int dir, int m_flag, int serif, int s_code)
	{
		int n = -1;
		for (int i = 0; i < HITOMAX; i++) {
			if ((DERU_FLG0[i] & 0x8000) == 0 && (i >= Total_Hito || (DERU_FLG0[i] & 8) != 0)) { n = i; break; }
		}
		if (n < 0) return -1;
		if (n >= Total_Hito) Total_Hito = n + 1;
		Gocha h = hito_[n];
		h.PANIC_KIND = h.PANIC_COUNT = 0;
		h.POWUP_KIND = h.POWUP_SIZE = h.POWUP_COUNT = h.POWUPDISPC = 0;
		h.KUROKOGE = h.EVENT_PAT = h.YAHIT_DIR = 0;
		h.initialize(n, chn, tm, hm, pos, boss < 0 ? n : boss, set_fl, xs, ys, xe, ye, zoku, nige, zt, dir, m_flag, serif, s_code, 0);
		DERU_FLG0[n] |= 0x8000;
		DERU_FLG0[n] &= ~8;
		return n;
	}

	// The team slot for grbuf team zt, opened when new.
	int team_slot(int zt)
	{
		for (int t = 0; t < TEAM_SUU; t++) if (zt >= 0 && TM_GRTEAM[t] == zt) return t;
		if (TEAM_SUU >= TEAMMAX) return -1;
		int s = TEAM_SUU++;
		TM_GRTEAM[s] = zt; TEKI[s] = 0; TEKI_CNT[s] = 0; NINZU[s] = 0; LEADER[s] = -1;
		MOVE_DIR[s] = (zt >= 0 && zt < fqmain.MYTEAMMAX) ? -1 : 0;
		return s;
	}

	// Puts grbuf team zt on the map as units, the leader at TM_LEADX/TM_LEADY or at random.
	public int team_dasu(int zt)
	{
		for (int t = 0; t < TEAM_SUU; t++) if (TM_GRTEAM[t] == zt && NINZU[t] > 0) return t;
		int s = team_slot(zt);
		if (s < 0) return -1;
		// The controlled squad's camp (the player's squads, or the enemy's in the opening) is side 0;
		// a squad of type 0 (the world map's friend mark) is of the player's camp.
		int my = ((fqmain.Get_grbuf(zt, TM_TEKI) & 3) == 0) == ((fqmain.Get_grbuf(fqmain.NowMyTeam, TM_TEKI) & 3) == 0) ? 1 : 0;
		int lx = fqmain.Get_grbuf(zt, TM_LEADX) + (fqmain.Get_grbuf(zt, TM_LEADX + 1) << 8);
		int ly = fqmain.Get_grbuf(zt, TM_LEADY) + (fqmain.Get_grbuf(zt, TM_LEADY + 1) << 8);
		// Codes 2 and 1 (with Y 0) bring the team in at the top or the bottom edge; a start set by
		// the map exit wins for the player's team.
		if (ly == 0 && (lx == 1 || lx == 2)) {
			ly = lx == 2 ? fqmain.MAP_YS : fqmain.MAP_YE - 8;
			lx = fqmain.MAP_XS + fqmain.MAP_XLM / 2;
		}
		if (zt == fqmain.NowMyTeam && fqmain.MapStartX >= 0 && fqmain.MapStartY >= 0) { lx = fqmain.MapStartX; ly = fqmain.MapStartY; }
		int form = fqmain.Get_grbuf(zt, TM_FORM) % 100;
		if (form < 1 || form > 8) form = 1;
		int dir = fqmain.Get_grbuf(zt, TM_DIR) & 3;
		int boss = -1;
		for (int i = 0; i < fqmain.MEMBERMAX; i++) {
			int hm = fqmain.Get_grbuf_mannum(zt, i);
			if (hm < 0) continue;
			int chn = hm < fqmain.PHITOMAX ? fqmain.Get_hpara(hm, Hp_CHR) : hm % 100;
			if (hm < fqmain.PHITOMAX && (fqmain.Get_hpara(hm, Hp_FLAG) & 0xf0) != 0) continue;
			int pos = boss < 0 ? 0 : NINZU[s];
			int x = lx, y = ly, fl = 0;
			if (boss < 0 && lx <= 0 && ly <= 0) { fl = -1; x = -1; y = -1; }
			else {
				int bx = boss < 0 ? System.Math.Max(fqmain.MAP_XS, System.Math.Min(lx, fqmain.MAP_XE - 2)) : (int)hito_[boss].f_X + Formation_X(form, pos - 1);
				int by = boss < 0 ? System.Math.Max(fqmain.MAP_YS, System.Math.Min(ly, fqmain.MAP_YE - 2)) : (int)hito_[boss].f_Y + Formation_Y(form, pos - 1);
				// The leader's place or a place of the formation off the map, in a wall or taken: a
				// free tile in the box around it.
				x = bx; y = by;
				for (int k = 0; k < 12 * 12 && !aki(x, y); k++) {
					x = bx + k % 12 - 6;
					y = by + k / 12 - 6;
				}
				if (!aki(x, y)) { x = boss < 0 ? bx : (int)hito_[boss].f_X; y = boss < 0 ? by : (int)hito_[boss].f_Y; }
			}
			int n = hito_set(chn, s, hm, pos, boss, fl, x, y, x + 12, y + 12, my == 1 ? 0 : 1, my == 1 ? 2 : 0, zt, dir, 0,
				pos == 0 ? fqmain.Get_grbuf(zt, TM_SERIF) : 0, pos == 0 ? fqmain.Get_grbuf(zt, TM_SERIF + 1) : 0);
			if (n < 0) break;
			if (boss < 0) { boss = n; hito_[n].TM_BOSS = n; LEADER[s] = n; }
			hito_[n].XFOR = Formation_X(form, pos - 1);
			hito_[n].YFOR = Formation_Y(form, pos - 1);
			if (pos == 0) hito_[n].XFOR = hito_[n].YFOR = 0;
			hito_[n].FLG3 &= ~0x10;
			NINZU[s]++;
		}
		return s;
	}

	bool aki(int x, int y)
	{
		return x >= fqmain.MAP_XS && y >= fqmain.MAP_YS && x <= fqmain.MAP_XE - 2 && y <= fqmain.MAP_YE - 2
			&& !grand.map_hani_atari(x, y + 1, 2, 1) && hito_kasanari_check(-1, x, y, 2, 0) < 0;
	}

	// Every team on the current map that is not on the field yet appears: the player's team
	// NowMyTeam first, which becomes MyStartTeam and the controlled team.
	public void allhito_dasu()
	{
		if (HITO_MAP != fqmain.MapNum) allhito_cls();
		HITO_MAP = fqmain.MapNum;
		int s = team_dasu(fqmain.NowMyTeam);
		if (s >= 0 && NINZU[s] > 0) {
			MyStartTeam = s;
			fqmain.Control_Team = s;
			fqmain.Control_Hito = LEADER[s];
			hito_[LEADER[s]].isControl = true;
			TOPHITO = hito_[LEADER[s]].HITO_NUM;
		}
		for (int zt = 0; zt < fqmain.MYTEAMMAX + fqmain.TKTEAMMAX; zt++) {
			if (zt != fqmain.NowMyTeam && fqmain.Get_grbuf(zt, TM_NINZU) > 0 && fqmain.Get_grbuf(zt, TM_MAP) == fqmain.MapNum) team_dasu(zt);
		}
	}

	// One field tick of every unit: update_hito, then the on-screen bit, the attack pose, the
	// freeing of gone bodies and the team tables.
	public void update_team()
	{
		for (int t = 0; t < TEAM_SUU; t++) NINZU[t] = 0;
		float kaku = Fqweb.g_fKakudai;
		for (int i = 0; i < Total_Hito; i++) {
			if (!deru(i)) continue;
			Gocha h = hito_[i];
			h.update_hito();
			int x = (int)(h.drawx * kaku), y = (int)(h.drawy * kaku);
			if (x > -h.CharaWidth && y > -h.CharaHeight && x < fqmain.DRAW_SCR_X && y < fqmain.DRAW_SCR_Y) h.FLG0 |= 128;
			else h.FLG0 &= ~128;
			if (h.CUNTY == 0 && h.AT_CNT == 0) h.FLG1 &= ~4;
			if ((h.FLG0 & 8) != 0) {
				DERU_FLG0[i] |= 0x0F;
				DERU_FLG0[i] &= ~0x8000;
				continue;
			}
			if (h.TM_NUM >= 0 && h.TM_NUM < TEAM_SUU && (h.FLG0 & 7) == 0) NINZU[h.TM_NUM]++;
		}
		for (int t = 0; t < TEAM_SUU; t++) {
			if (NINZU[t] > 0 && !sonzai_chk(LEADER[t])) leader_kawari(t);
			// Seeing an enemy close (0x10, 0x20) raises the team to full alert (0xC0); the alert
			// drops after 512 ticks without a sighting.
			if ((TEKI[t] & 0x30) != 0) { TEKI[t] |= 0xc0; TEKI_CNT[t] = 512; }
			else if (TEKI_CNT[t] > 0 && --TEKI_CNT[t] == 0) TEKI[t] &= ~0xc0;
			TEKI[t] &= ~0x38;
		}
		// Control falls back to the leader when none is set, and with 自動交代 (b_USE_AUTOCHG) when the
		// controlled member is gone; without it the player taps the next one.
		int ct = fqmain.Control_Team;
		if (!fqmain.b_EventData && ct >= 0 && ct < TEAM_SUU && !sonzai_chk(fqmain.Control_Hito) && sonzai_chk(LEADER[ct])
			&& (fqmain.Control_Hito < 0 || (fqmain.b_USE_AUTOCHG && (hito_[fqmain.Control_Hito].FLG0 & 8) != 0))) fqmain.Control_Hito = LEADER[ct];
		if (fqmain.MT_KaijyoCont > 0 && fqmain.MT_KaijyoTeam >= 0 && fqmain.MT_KaijyoTeam < TEAM_SUU) {
			TEKI[fqmain.MT_KaijyoTeam] = 0;
			TEKI_CNT[fqmain.MT_KaijyoTeam] = 0;
		}
	}

	// The battle on the map: 1 when the last unit against the player's side has fallen, -1 when
	// the player's team is gone, else 0. A squad wiped out leaves grbuf.
	public int senkyou()
	{
		int t = MyStartTeam, teki = 0, mikata = 0, z = -1;
		bool taore = false;
		for (int i = 0; i < Total_Hito; i++) if (deru(i) && hito_[i].TM_NUM == t) { mikata++; z = hito_[i].ZOKUJ; }
		for (int i = 0; i < Total_Hito; i++) {
			if (!deru(i) || hito_[i].ZOKUA != z) continue;
			if (sonzai_chk(i) && (hito_[i].FLG2 & 0x20) == 0) teki++;
			else if ((hito_[i].FLG0 & 7) != 0) taore = true;
		}
		for (int s = 0; s < TEAM_SUU; s++) {
			if (NINZU[s] == 0 && TM_GRTEAM[s] >= 0 && s != t) { fqmain.Set_grbuf(TM_GRTEAM[s], TM_NINZU, 0); TM_GRTEAM[s] = -1; }
		}
		if (t < 0 || t >= TEAM_SUU) return 0;
		if (mikata == 0) return -1;
		bool kachi = teki == 0 && TEKI_ITA && taore;
		TEKI_ITA = teki > 0;
		return kachi ? 1 : 0;
	}

	// The living member nearest the head of team t becomes its leader.
	void leader_kawari(int t)
	{
		int b = -1;
		for (int i = 0; i < Total_Hito; i++) {
			if (sonzai_chk(i) && hito_[i].TM_NUM == t && (b < 0 || hito_[i].TM_POS1 < hito_[b].TM_POS1)) b = i;
		}
		if (b < 0) return;
		int old = LEADER[t];
		LEADER[t] = b;
		hito_[b].TM_POS1 = 0;
		hito_[b].XFOR = hito_[b].YFOR = 0;
		for (int i = 0; i < Total_Hito; i++) if (deru(i) && hito_[i].TM_NUM == t) hito_[i].TM_BOSS = b;
		if (fqmain.b_USE_AUTOCHG && old >= 0 && old == fqmain.Control_Hito && t == fqmain.Control_Team) {
			fqmain.Control_Hito = b;
			hito_[b].isControl = true;
		}
	}

	public void bougr(int Control_Hito)
	{
		if (!deru(Control_Hito)) { man_de3 = man_dr3 = 0; return; }
		Gocha h = hito_[Control_Hito];
		man_de3 = bougyoryoku(h.ITEM, h.PDF, h.POWUP_KIND, h.POWUP_SIZE);
		man_dr3 = bougyoritu(h.ITEM, h.PDR, h.POWUP_KIND, h.POWUP_SIZE);
	}

	// The four battle values: base + item bonus, plus the power-up of its kind (4 AT, 5 AR, 6 DF,
	// 7 DR) passed as kind and size, kept within 0..ParaMax.
	int para_hosei(int v, int kind, int want, int size)
	{
		if (kind == want) v += size;
		if (v < 0) v = 0;
		if (v > ParaMax) v = ParaMax;
		return v;
	}

	public int bougyoritu(int item, int baseValue, int powup_kind, int powup_size)
	{
		return para_hosei(baseValue + status.get_item_DR(item), powup_kind, 7, powup_size);
	}

	public int bougyoryoku(int item, int baseValue, int powup_kind, int powup_size)
	{
		return para_hosei(baseValue + status.get_item_DF(item), powup_kind, 6, powup_size);
	}

	// False while a unit that loads its own image has not got it yet.
	public bool check_load_all_chara()
	{
		for (int i = 0; i < Total_Hito; i++) {
			if (!deru(i) || (hito_[i].RTYP & 64) != 0 || hito_[i].CHN < 0) continue;
			if (!hito_[i].CharaLoadCalled || !hito_[i].CharaImageOk) return false;
		}
		return true;
	}

	// Class-change bonus of class chn: atr 1 AT, 2 AR, 3 DF, 4 DR, 5 YD, 6 MD, 7 HEAL; the gap
	// between the new class's defaults and a plain soldier's.
	public int CLACHA_ATR_GET(int c_change_newchn, int atr)
	{
		int[] hp = { 0, Hp_AT, Hp_AR, Hp_DF, Hp_DR, Hp_YD, Hp_MD, Hp_HEAL };
		if (atr < 1 || atr > 7) return 0;
		return charadata.HITO_PARA_GET(c_change_newchn, hp[atr]) - charadata.HITO_PARA_GET(CHN_MYSOLDER, hp[atr]);
	}

	// The direction from the unit to the controlled unit, for a unit of another team standing
	// idle within talking range; -1 otherwise.
	public int Control_Hito_muku(int toosi_num)
	{
		int c = fqmain.Control_Hito;
		if (!sonzai_chk(toosi_num) || !sonzai_chk(c) || c == toosi_num) return -1;
		Gocha h = hito_[toosi_num];
		if (h.TM_NUM == fqmain.Control_Team || tekitai(toosi_num, c)) return -1;
		if (fqmain.kyori(h.f_X, h.f_Y, hito_[c].f_X, hito_[c].f_Y) > 7) return -1;
		return grand.Nerai_xy(h.f_X, h.f_Y, hito_[c].f_X, hito_[c].f_Y, 0);
	}

	// Starts the death of a unit, and records it: kills for the killer, and for a person of the
	// save the dead flag, the map and the killer's class; a kill of the player's side shows points.
	public void dead(int toosi_num, int aite_a)
	{
		if (!deru(toosi_num)) return;
		Gocha h = hito_[toosi_num];
		if ((h.FLG0 & 15) != 0) return;
		h.LIFE = 0;
		h.FLG0 |= 6;
		h.MO_CNT = fqmain.DEAD_MOTION;
		h.FLG2 |= 128;
		h.MOVE_COUNT = 0;
		if (h.TM_NUM >= 0 && h.TM_NUM < TEAM_SUU) TEKI[h.TM_NUM] |= 0x08;
		bool killer = sonzai_chk(aite_a);
		Debug.Log("Unit " + toosi_num + " of team " + h.TM_NUM + " fell" + (killer ? " to unit " + aite_a : ""));
		if (killer) {
			if (h.ZOKUJ == 7) hito_[aite_a].GET_MONSTER++;
			else hito_[aite_a].GET_TEKIHEI++;
		}
		if (h.HITO_NUM >= 0 && h.HITO_NUM < fqmain.PHITOMAX) {
			fqmain.Set_hpara(h.HITO_NUM, Hp_FLAG, fqmain.Get_hpara(h.HITO_NUM, Hp_FLAG) | 64);
			// The player's fallen are marked for the result roll (Hp_ITM2 bit 1).
			if (h.TM_ZNUM >= 0 && h.TM_ZNUM < fqmain.MYTEAMMAX) fqmain.Set_hpara(h.HITO_NUM, Hp_ITM2, fqmain.Get_hpara(h.HITO_NUM, Hp_ITM2) | 1);
			fqmain.Set_hpara(h.HITO_NUM, Hp_LIFE, 0);
			fqmain.Set_hpara(h.HITO_NUM, Hp_MAP, fqmain.MapNum);
			fqmain.Set_hpara(h.HITO_NUM, Hp_HRC, killer ? hito_[aite_a].CHN : 255);
		}
		if (killer && hito_[aite_a].TM_NUM == fqmain.Control_Team) {
			// A kill by the player's squad earns the fallen unit's level in points (ten times for a big unit).
			int p = System.Math.Max(1, h.LV);
			if (h.C_SIZE > 4) p *= 10;
			fqmain.g_iAdsPoint += p;
			for (int i = 0; i < 20; i++) {
				if (Point_cntbuf[i] > 0) continue;
				Point_cntbuf[i] = 20;
				Point_pobuf[i] = p;
				Point_xbuf[i] = h.drawx_g;
				Point_ybuf[i] = h.drawy_g;
				break;
			}
		}
	}

	// Sets the formation of grbuf team NowMyTeam, keeping the +100 hold flag, and the members'
	// places in it.
	public void form_change(int NowMyTeam, int a)
	{
		int f = fqmain.Get_grbuf(NowMyTeam, TM_FORM);
		fqmain.Set_grbuf(NowMyTeam, TM_FORM, (f >= 100 ? 100 : 0) + a);
		for (int i = 0; i < Total_Hito; i++) {
			Gocha h = hito_[i];
			if (!deru(i) || h.TM_ZNUM != NowMyTeam || h.TM_POS1 <= 0) continue;
			h.XFOR = Formation_X(a, h.TM_POS1 - 1);
			h.YFOR = Formation_Y(a, h.TM_POS1 - 1);
		}
	}

	// Called each tick by the controlled team's leader: the fixed spots of the hold formation
	// follow the leader until the hold is set.
	public void form_tuibi_in(float f_X, float f_Y)
	{
		int t = fqmain.Control_Team;
		if (t < 0 || t >= TEAM_SUU || TM_GRTEAM[t] < 0) return;
		int f = fqmain.Get_grbuf(TM_GRTEAM[t], TM_FORM);
		if (f > 20) return;
		for (int p = 0; p < 20; p++) {
			FORM_ABS[p * 6] = (int)f_X + (p == 0 ? 0 : Formation_X(f, p - 1));
			FORM_ABS[p * 6 + 1] = (int)f_Y + (p == 0 ? 0 : Formation_Y(f, p - 1));
		}
	}

	public int Formation_abs_(int tm_pos1)
	{
		if (tm_pos1 < 0 || tm_pos1 >= FORM_ABS.Length) return 0;
		return FORM_ABS[tm_pos1];
	}

	// Place of follower j (0..19) of formation f (1..8, as Status.FORMNAME names them) from the
	// leader, in tiles; units are 2 tiles wide. 1 横隊 line, 2 縦隊 column, 3 方陣 block, 4 楔形
	// wedge, 5 鶴翼 reverse wedge, 6 円陣 ring, 7 散開 loose block, 8 密集 two files by the leader.
	public int Formation_X(int f, int j)
	{
		int k = j / 2 + 1, s = (j & 1) == 0 ? -1 : 1;
		switch (f % 100) {
			case 1: return s * 2 * k;
			case 3: return (j % 4) * 2 - 3;
			case 4: return s * 2 * k;
			case 5: return s * 2 * k;
			case 6: return (int)(System.Math.Cos(j * 0.314) * (6 + j / 10 * 3));
			case 7: return (j % 4) * 4 - 6;
			case 8: return s * 2;
			default: return (j & 1) * 2 - 1;
		}
	}

	public int Formation_Y(int f, int j)
	{
		int k = j / 2 + 1;
		switch (f % 100) {
			case 1: return (j / 8) * 2 + 1;
			case 3: return (j / 4) * 2 + 2;
			case 4: return 2 * k;
			case 5: return 20 - 2 * k;
			case 6: return (int)(System.Math.Sin(j * 0.314) * (6 + j / 10 * 3));
			case 7: return (j / 4) * 4 + 3;
			case 8: return 2 * k;
			default: return 2 * (j + 1);
		}
	}

	// Member pos of the controlled team when that member may change class, else -1.
	public int get_clschg_hito(int c_change_pos)
	{
		int t = fqmain.Control_Team;
		for (int i = 0; i < Total_Hito; i++) {
			if (sonzai_chk(i) && hito_[i].TM_NUM == t && hito_[i].TM_POS1 == c_change_pos)
				return message_claschg_check(i) >= 0 ? i : -1;
		}
		return -1;
	}

	// The field view centred on the leader of team NowMyTeam: where it stands when on the field,
	// else at the place kept for it (which may be 0,0 or an edge code).
	public void Get_MapDispAd(int NowMyTeam)
	{
		GameObject mc = GameObject.Find("MainCamera");
		Main m = mc.GetComponent<Main>();
		int x = m.Get_grbuf(NowMyTeam, TM_LEADX) + (m.Get_grbuf(NowMyTeam, TM_LEADX + 1) << 8);
		int y = m.Get_grbuf(NowMyTeam, TM_LEADY) + (m.Get_grbuf(NowMyTeam, TM_LEADY + 1) << 8);
		for (int t = 0; t < TEAM_SUU; t++) if (TM_GRTEAM[t] == NowMyTeam && sonzai_chk(LEADER[t])) { x = (int)hito_[LEADER[t]].f_X; y = (int)hito_[LEADER[t]].f_Y; }
		mc.GetComponent<Grand>().Hito_screen_d(x * 16f, y * 16f, 0);
	}

	public int GetBoss(int param)
	{
		if (param < 0 || param >= TEAM_SUU) return -1;
		return LEADER[param];
	}

	// Takes damage off the target's life and, with yarare, stuns it for a moment.
	public void givedam(int attacker, int target, int damage, bool yarare)
	{
		if (!deru(target) || damage <= 0) return;
		Gocha h = hito_[target];
		h.LIFE -= damage;
		if (h.LIFE < 0) h.LIFE = 0;
		if (yarare) h.FLG0 |= fqmain.YARARE_CHECK;
		if (h.TM_NUM >= 0 && h.TM_NUM < TEAM_SUU) TEKI[h.TM_NUM] |= 0x08;
		if (sonzai_chk(attacker)) { h.AITE_D = attacker; }
	}

	// Regeneration rate of a unit: heal with its item and the RE power-up.
	public int heal(int toosi_num)
	{
		if (!deru(toosi_num)) return 0;
		Gocha h = hito_[toosi_num];
		return heal_item(h.ITEM, h.HEAL, h.POWUP_KIND == 3 ? h.POWUP_SIZE : 0);
	}

	public int heal_item(int item, int baseValue, int powup_size)
	{
		return para_hosei(baseValue + status.get_item_LR(item) + powup_size, 0, 1, 0);
	}

	// The unit whose body the next step in dir would touch, or -1. nakama_tooru 1 lets friends of the
	// same team be stepped past (they side-step).
	public int hito_check_dir(int toosi_num, float f_X, float f_Y, int dir, int nakama_tooru)
	{
		float x = f_X, y = f_Y;
		switch (dir & 3) { case 0: y--; break; case 1: x--; break; case 2: y++; break; default: x++; break; }
		int s = hito_[toosi_num].C_SIZE;
		for (int i = 0; i < Total_Hito; i++) {
			if (i == toosi_num || !deru(i) || (hito_[i].FLG0 & 15) != 0 || (hito_[i].FLG2 & 0x20) != 0) continue;
			Gocha o = hito_[i];
			if (nakama_tooru != 0 && o.TM_NUM == hito_[toosi_num].TM_NUM && o.TOOSI_NUM != hito_[toosi_num].TM_BOSS) continue;
			if (kasanaru(x, y, s, o.f_X, o.f_Y, o.C_SIZE) && !kasanaru(f_X, f_Y, s, o.f_X, o.f_Y, o.C_SIZE)) return i;
		}
		return -1;
	}

	bool kasanaru(float x, float y, int s, float ox, float oy, int os)
	{
		return x < ox + os && ox < x + s && y < oy + os && oy < y + s;
	}

	// The controlled unit: nakama_tooru as hito_check_dir's (set_dir_c passes 1, so its own members
	// let it through and do not hold it inside its formation).
	public int hito_check_dir_c(int toosi_num, float f_X, float f_Y, int dir, int nakama_tooru)
	{
		return hito_check_dir(toosi_num, f_X, f_Y, dir, nakama_tooru);
	}

	public int Hito_CHN(int tm_boss)
	{
		return deru(tm_boss) ? hito_[tm_boss].CHN : -1;
	}

	public int Hito_CUNT2(int i)
	{
		return deru(i) ? hito_[i].CUNT2 : 0;
	}

	public int Hito_DIR(int tm_boss)
	{
		return deru(tm_boss) ? hito_[tm_boss].DIR : 0;
	}

	public float Hito_f_X(int Control_Hito)
	{
		return deru(Control_Hito) ? hito_[Control_Hito].f_X : 0;
	}

	public float Hito_f_Y(int Control_Hito)
	{
		return deru(Control_Hito) ? hito_[Control_Hito].f_Y : 0;
	}

	public int Hito_FLG1(int i)
	{
		return deru(i) ? hito_[i].FLG1 : 0;
	}

	public float Hito_fY(int aite_d)
	{
		return Hito_f_Y(aite_d);
	}

	// Another unit whose body overlaps this one, or -1.
	public int hito_kasanari_check(int toosi_num, float f_X, float f_Y, int c_size, int p4)
	{
		for (int i = 0; i < Total_Hito; i++) {
			if (i == toosi_num || !deru(i) || (hito_[i].FLG0 & 15) != 0 || (hito_[i].FLG2 & 0x20) != 0) continue;
			if (kasanaru(f_X, f_Y, c_size, hito_[i].f_X, hito_[i].f_Y, hito_[i].C_SIZE)) return i;
		}
		return -1;
	}

	public void hito_nerai_set(int toosi_num, int tm_boss, int len)
	{
		if (!deru(toosi_num) || !deru(tm_boss)) return;
		Gocha h = hito_[toosi_num];
		h.TEKI_LEN = len;
		h.AITE_A = tm_boss;
		h.XNE = hito_[tm_boss].f_X;
		h.YNE = hito_[tm_boss].f_Y;
	}

	// The way out of an overlap: away from the other unit.
	public int hito_nukaiai_dir(int toosi_num, int p)
	{
		Gocha h = hito_[toosi_num];
		if (!deru(p)) return h.DIR;
		int d = grand.Nige(h.f_X, h.f_Y, hito_[p].f_X, hito_[p].f_Y, 1);
		return d >= 0 && d < 4 ? d : fqmain.random(4);
	}

	public int hito_search_num(int toosi_num, int aite_d, int k_sartch)
	{
		if (!sonzai_chk(aite_d) || !deru(toosi_num)) return -1;
		int l = (int)fqmain.kyori(hito_[toosi_num].f_X, hito_[toosi_num].f_Y, hito_[aite_d].f_X, hito_[aite_d].f_Y);
		return l < k_sartch ? l : -1;
	}

	public float Hito_XMOKU(int tm_boss)
	{
		return deru(tm_boss) ? hito_[tm_boss].XMOKU : 0;
	}

	public float Hito_YMOKU(int tm_boss)
	{
		return deru(tm_boss) ? hito_[tm_boss].YMOKU : 0;
	}

	public int Hito_ZOKUA(int aite_a)
	{
		return deru(aite_a) ? hito_[aite_a].ZOKUA : -1;
	}

	public int Hito_ZOKUJ(int Control_Hito)
	{
		return deru(Control_Hito) ? hito_[Control_Hito].ZOKUJ : -1;
	}

	public void HitoToGrBuf(int MyStartTeam)
	{
		// Writes the persons of on-map team MyStartTeam back into their save records: stats that
		// class changes and level-ups raise, fatigue, the held item, the map and the kill counts
		// (into the fields the unit read them from: bytes in the prologue, words in the main chapter).
		for (int i = 0; i < Total_Hito; i++) {
			Gocha h = hito_[i];
			if (!deru(i) || h.TM_NUM != MyStartTeam || h.HITO_NUM < 0 || h.HITO_NUM >= fqmain.PHITOMAX) continue;
			int[] para = { Hp_CHR, h.CHN, Hp_LV, h.LV, Hp_LVC, h.LEVELC, Hp_LIFE, h.MLIF / LIFEBAI, Hp_HEAL, h.HEAL,
				Hp_AT, h.PAT, Hp_AR, h.PAR, Hp_DF, h.PDF, Hp_DR, h.PDR, Hp_YD, h.PYD, Hp_MD, h.PMD, Hp_HGUR, h.PYR,
				Hp_HIROU, h.FATIG / HIROUBAI, Hp_MOLA, h.LSHIP, Hp_ITEM, h.ITEM, Hp_MAP, fqmain.MapNum, Hp_GETT, h.GET_TEKIHEI, Hp_GETM, h.GET_MONSTER };
			for (int j = 0; j < para.Length - (fqmain.isHonpen() ? 4 : 0); j += 2) {
				fqmain.Set_hpara(h.HITO_NUM, para[j], System.Math.Min(para[j + 1], 255));
			}
			if (!fqmain.isHonpen()) continue;
			fqmain.Set_hpara(h.HITO_NUM, Hp_GETTW, h.GET_TEKIHEI);
			fqmain.Set_hpara(h.HITO_NUM, Hp_GETTW + 1, h.GET_TEKIHEI >> 8);
			fqmain.Set_hpara(h.HITO_NUM, Hp_GETMW, h.GET_MONSTER);
			fqmain.Set_hpara(h.HITO_NUM, Hp_GETMW + 1, h.GET_MONSTER >> 8);
		}
	}

	// Pushes an overlapping unit one step away from p; true when this unit moved.
	public bool knock(int toosi_num, int p, int p2, int p3)
	{
		if (!deru(toosi_num) || !deru(p)) return false;
		Gocha h = hito_[toosi_num];
		if (h.mov_off != 0 || h.C_SIZE > 4) return false;
		int d = hito_nukaiai_dir(toosi_num, p);
		map_houkou_atari(d, (int)h.f_X, (int)h.f_Y, toosi_num);
		if ((h.BitMapAtari & 4) != 0) return false;
		h.DIR = d;
		h.move(h.mov_x, h.mov_y);
		return true;
	}

	public int kougekiritu(int item, int baseValue, int powup_kind, int powup_size)
	{
		return para_hosei(baseValue + status.get_item_AR(item), powup_kind, 5, powup_size);
	}

	public int kougekiryoku(int item, int baseValue, int powup_kind, int powup_size)
	{
		return para_hosei(baseValue + status.get_item_AT(item), powup_kind, 4, powup_size);
	}

	public void kougr(int Control_Hito)
	{
		if (!deru(Control_Hito)) { man_at3 = man_ar3 = 0; return; }
		Gocha h = hito_[Control_Hito];
		man_at3 = kougekiryoku(h.ITEM, h.PAT, h.POWUP_KIND, h.POWUP_SIZE);
		man_ar3 = kougekiritu(h.ITEM, h.PAR, h.POWUP_KIND, h.POWUP_SIZE);
	}

	// Experience: a level every LEVELUP_EXP + 2*LV points, up to LevelMax, each raising the four
	// battle values by one and the life by 2; LEVELUPC shows it.
	public void levelup(int aite_a, int p1, int exp)
	{
		if (!sonzai_chk(aite_a)) return;
		Gocha h = hito_[aite_a];
		if (h.LV >= LevelMax) return;
		h.LEVELC += exp;
		while (h.LEVELC >= LEVELUP_EXP + 2 * h.LV && h.LV < LevelMax) {
			h.LEVELC -= LEVELUP_EXP + 2 * h.LV;
			h.LV++;
			h.PAT = para_hosei(h.PAT + 1, 0, 1, 0);
			h.PAR = para_hosei(h.PAR + 1, 0, 1, 0);
			h.PDF = para_hosei(h.PDF + 1, 0, 1, 0);
			h.PDR = para_hosei(h.PDR + 1, 0, 1, 0);
			h.MLIF = System.Math.Min(h.MLIF + 2 * LIFEBAI, h.C_SIZE > 4 ? int.MaxValue : LifeMax);
			h.LIFE = System.Math.Min(h.LIFE + 2 * LIFEBAI, h.MLIF);
			h.LEVELUPC = 64;
			Debug.Log("Unit " + aite_a + " of team " + h.TM_NUM + " reached level " + h.LV);
			// A level-up in the controlled squad offers the class change (Pouse 12, message_claschg).
			if (h.TM_NUM == fqmain.Control_Team && fqmain.i_Pouse == fqmain.Pouse_off && !fqmain.b_EventData
				&& message_claschg_check(aite_a) >= 0) fqmain.i_Pouse = 12;
		}
		if (h.LV >= LevelMax) h.LEVELC = 0;
	}

	// Units that load their own image (RTYP 128, or not in the shared stock) get it now.
	public void load_all_chara()
	{
		for (int i = 0; i < Total_Hito; i++) {
			Gocha h = hito_[i];
			if (!deru(i) || (h.RTYP & 64) != 0 || h.CHN < 0 || h.CharaLoadCalled) continue;
			h.CharaLoadone();
			h.RTYP |= 0x80;
		}
	}

	// A surrounded caster slips out: it is put down at a free spot near its leader.
	public void Magic_Escape(int hito)
	{
		if (!sonzai_chk(hito)) return;
		Gocha h = hito_[hito];
		int b = sonzai_chk(h.TM_BOSS) && h.TM_BOSS != hito ? h.TM_BOSS : hito;
		for (int k = 0; k < 16; k++) {
			int x = (int)hito_[b].f_X + fqmain.random(13) - 6, y = (int)hito_[b].f_Y + fqmain.random(13) - 6;
			if (x < fqmain.MAP_XS || y < fqmain.MAP_YS || x > h.x_movmax || y > h.y_movmax) continue;
			if (grand.map_hani_atari(x, y + 1, h.C_SIZE, h.C_SIZE - 1) || hito_kasanari_check(hito, x, y, h.C_SIZE, 0) >= 0) continue;
			h.f_X = h.XO = h.XO2 = h.XMOKU = h.XH = x;
			h.f_Y = h.YO = h.YO2 = h.YMOKU = h.YH = y;
			h.mov_off = 0;
			h.T_KAKOMARE = 0;
			return;
		}
	}

	// Before leaving the map: members of the player's team who stay behind. Column 0 of
	// MEMBER_HAGURE is 1001 for a member that strays, 101 for one that is down, 1 for one that
	// is too far from the leader; then HITO_NUM, LV, CHN.
	public void MaigoCheck()
	{
		for (int i = 0; i < 20; i++) fqmain.MEMBER_HAGURE[i, 0] = -1;
		int t = fqmain.Control_Team, n = 0;
		int b = t >= 0 && t < TEAM_SUU ? LEADER[t] : -1;
		for (int i = 0; i < Total_Hito && n < 20; i++) {
			Gocha h = hito_[i];
			if (!deru(i) || h.TM_NUM != t || i == b || h.HITO_NUM < 0 || h.HITO_NUM >= fqmain.PHITOMAX) continue;
			int c;
			if ((h.FLG0 & 7) != 0) c = 101;
			else if ((h.FLG1 & 18) != 0 || (h.FLG3 & 0x1000) != 0) c = 1001;
			else if (sonzai_chk(b) && fqmain.kyori(h.f_X, h.f_Y, hito_[b].f_X, hito_[b].f_Y) > fqmain.GK_SARTCH) c = 1;
			else continue;
			fqmain.MEMBER_HAGURE[n, 0] = c;
			fqmain.MEMBER_HAGURE[n, 1] = h.HITO_NUM;
			fqmain.MEMBER_HAGURE[n, 2] = h.LV;
			fqmain.MEMBER_HAGURE[n, 3] = h.CHN;
			if (c == 1001) {
				fqmain.Set_hpara(h.HITO_NUM, Hp_FLAG, fqmain.Get_hpara(h.HITO_NUM, Hp_FLAG) | 128);
				fqmain.Set_hpara(h.HITO_NUM, Hp_ITM2, fqmain.Get_hpara(h.HITO_NUM, Hp_ITM2) | 1);
			}
			n++;
		}
	}

	int map_atr(Gocha h)
	{
		int i = (int)h.f_Y * (fqmain.MAP_W / 16) + (int)h.f_X;
		if (fqmain.mapatrdata == null || i < 0 || i >= fqmain.mapatrdata.Length) return 0;
		return fqmain.mapatrdata[i];
	}

	// Tile bit 7 hurts whoever stands on it, once a call.
	public bool map_damege(int toosi_num)
	{
		Gocha h = hito_[toosi_num];
		if ((h.CTOK & 16) != 0 || h.C_SIZE > 4 || (h.FLG0 & 15) != 0 || (map_atr(h) & 0x80) == 0) return false;
		givedam(-1, toosi_num, 5 * MDAMBAI, false);
		if (h.LIFE <= 0) dead(toosi_num, -1);
		return true;
	}

	// The step vector for dir, and BitMapAtari 4+dir when a wall is in the way.
	public bool map_houkou_atari(int dir, int mx, int my, int toosi_num)
	{
		Gocha h = hito_[toosi_num];
		h.mov_x = h.mov_y = 0;
		switch (dir & 3) { case 0: h.mov_y = -1; break; case 1: h.mov_x = -1; break; case 2: h.mov_y = 1; break; default: h.mov_x = 1; break; }
		bool kabe = (h.CTOK & 16) == 0 && grand.map_hani_atari(mx + h.mov_x, my + h.mov_y + 1, h.C_SIZE, h.C_SIZE - 1);
		h.BitMapAtari = kabe ? 4 + (dir & 3) : 0;
		return kabe;
	}

	// Floor speed: tile bit 3 is slow ground (bits 4-6 are the shots' passage, Tama).
	public int map_speed(int toosi_num)
	{
		Gocha h = hito_[toosi_num];
		if ((h.CTOK & 16) != 0) return 0;
		return (map_atr(h) & 8) != 0 ? -1 : 0;
	}

	// A bubble of a unit at its place on the screen, coloured by side.
	public void mess_fukidasi_set(int s_ccc, int drawx, int drawy, int zokuj)
	{
		fqmain.fukidasi_num = s_ccc;
		fqmain.fukidasi_x = (int)(drawx * Fqweb.g_fKakudai) + fqmain.Draw_Offset_X + fqmain.GameSX;
		fqmain.fukidasi_y = (int)(drawy * Fqweb.g_fKakudai) + fqmain.Draw_Offset_Y + fqmain.GameSY;
		fqmain.fukidasi_c = zokuj == 7 ? 1 : 0;
	}

	// The class a person of level 20 and up may change to (paid with 10 levels), the next of its
	// line; -1 when none.
	public int message_claschg_check(int c_change_h_num)
	{
		if (!sonzai_chk(c_change_h_num)) return -1;
		Gocha h = hito_[c_change_h_num];
		if (h.LV < 20 || h.HITO_NUM < 0 || h.HITO_NUM >= fqmain.PHITOMAX) return -1;
		// soldier 9 > fighter 8 > knight 4 > lance 12; shooter 17 > bow fighter 6 > armour shooter 7;
		// enemy soldier 16 > soldier 9
		int[] cc = { 9, 8, 8, 4, 4, 12, 17, 6, 6, 7, 16, 9 };
		for (int i = 0; i < cc.Length; i += 2) if (h.CHN == cc[i]) return cc[i + 1];
		return -1;
	}

	// An ally in the fight close by: the unit joins when a member of its side within range is
	// hit or at full alert.
	public int mikata_engo(int toosi_num, float f_X, float f_Y, int k_sartch, int p4, int p5)
	{
		Gocha h = hito_[toosi_num];
		if ((TEKI[h.TM_NUM] & 0xc0) != 0 || h.ZOKUJ == 8) return -1;
		for (int i = 0; i < Total_Hito; i++) {
			if (i == toosi_num || !sonzai_chk(i)) continue;
			Gocha o = hito_[i];
			if (o.ZOKUJ != h.ZOKUJ || o.TM_NUM == h.TM_NUM || (o.FLG0 & fqmain.YARARE_CHECK) == 0 || !sonzai_chk(o.AITE_D)) continue;
			if (fqmain.kyori(f_X, f_Y, o.f_X, o.f_Y) >= k_sartch / p5) continue;
			teki_set(h, o.AITE_D, (int)fqmain.kyori(f_X, f_Y, hito_[o.AITE_D].f_X, hito_[o.AITE_D].f_Y));
			return o.AITE_D;
		}
		return -1;
	}

	// A squad of count units of class s_chn comes to help beside the caller; -1 no room, -2 no
	// caller.
	public int MikataTuikaButai(int kazu, int s_chn, int level, int hito_toosinum)
	{
		if (!sonzai_chk(hito_toosinum)) return -2;
		Gocha c = hito_[hito_toosinum];
		int s = team_slot(-1);
		if (s < 0) return -1;
		MOVE_DIR[s] = -1;
		int boss = -1, x = (int)c.f_X, y = (int)c.f_Y;
		for (int i = 0; i < kazu; i++) {
			int n = hito_set(s_chn, s, 1000 + s_chn, i, boss, -1, x - 8, y - 8, x + 8, y + 8, c.ZOKUJ == 7 ? 1 : 2, 0, -1, c.DIR, 0, 0, 0);
			if (n < 0) { if (i == 0) { TEAM_SUU--; return -1; } break; }
			if (boss < 0) { boss = n; LEADER[s] = n; hito_[n].TM_BOSS = n; }
			hito_[n].ZOKUJ = c.ZOKUJ; hito_[n].ZOKUA = c.ZOKUA;
			hito_[n].FLG3 &= ~0x10;
			hito_[n].XFOR = Formation_X(4, i - 1); hito_[n].YFOR = Formation_Y(4, i - 1);
			if (i == 0) hito_[n].XFOR = hito_[n].YFOR = 0;
			for (int l = 0; l < level; l++) levelup(n, 0, LEVELUP_EXP + 2 * hito_[n].LV);
			NINZU[s]++;
		}
		TEKI[s] |= 0xc0;
		TEKI_CNT[s] = 512;
		return s;
	}

	// Room 141: the monsters of its event wake and go for the player's team.
	public void Monst_Set141()
	{
		for (int i = 0; i < Total_Hito; i++) {
			if (!sonzai_chk(i) || hito_[i].ZOKUJ != 7) continue;
			hito_[i].FLG2 &= ~(0x20 | 0x10 | 0x400);
			hito_[i].FLG3 &= ~(0x04 | 0x10);
			if (hito_[i].TM_NUM >= 0 && hito_[i].TM_NUM < TEAM_SUU) { TEKI[hito_[i].TM_NUM] |= 0xc0; TEKI_CNT[hito_[i].TM_NUM] = 512; }
		}
	}

	// Room 145: the same, and nobody of the monsters may run.
	public void Monst_Set145()
	{
		Monst_Set141();
		for (int i = 0; i < Total_Hito; i++) if (sonzai_chk(i) && hito_[i].ZOKUJ == 7) hito_[i].RRAT = 0;
	}

	// The controlled leader at the top (dir 0) or bottom (dir 2) edge: asks whether to leave,
	// when that side leads somewhere; the cursor starts on no (1) when the team walks back.
	public void MyTeam_MapOut(int which, int dir)
	{
		if (fqmain.i_Pouse != fqmain.Pouse_off || fqmain.b_EventData) return;
		int side = dir == 0 ? 0 : 1;
		if (fqmain.MapOutCheck[side] == 0) return;
		int m = fqmain.MapNum * 8 + side * 4;
		// A room's way out leads to the field map it stands in.
		bool heya = fqmain.MapNum >= fqmain.MAP_HEYA;
		fqmain.NextMapNum_1 = heya ? datatb.CAMPZA_GET(fqmain.MapNum - fqmain.MAP_HEYA + 240) : datatb.MAPJTAB_GET(m);
		fqmain.NextMapNum_2 = !heya && datatb.MAPJTAB_GET(m + 3) != 0 ? datatb.MAPJTAB_GET(m + 2) : -1;
		fqmain.MapOutCode_1 = fqmain.MapOutCode_2 = 0;
		if (!heya && datatb.MAPJTAB_GET(m + 1) == 0) fqmain.NextMapNum_1 = fqmain.NextMapNum_2;
		if (fqmain.NextMapNum_1 < 0) return;
		fqmain.MapOutDir = dir;
		fqmain.NextMapNum = fqmain.NextMapNum_2 >= 0 && fqmain.NextMapNum_2 != fqmain.NextMapNum_1 ? -1 : fqmain.NextMapNum_1;
		fqmain.MapStartX = fqmain.MapStartY = -1;
		// With a squad of the player's about (b_CanCall), the switch question comes first (pause 20).
		fqmain.i_Pouse = fqmain.b_CanCall ? 20 : 5;
		fqmain.b_YN_MODE = true;
		fqmain.y_corsor = which;
	}

	// Exit side 0 (top: joints 1, 2) or 1 (bottom: joints 3, 4) leads to a map; a room's
	// door, at its bottom, leads to its field map.
	public bool NextMap_check(int which)
	{
		if (fqmain.MapNum >= fqmain.MAP_HEYA) return which == 1 && fqmain.MapNum <= fqmain.MAP_HEYAMAX;
		int m = fqmain.MapNum * 8 + which * 4;
		return datatb.MAPJTAB_GET(m + 1) != 0 || datatb.MAPJTAB_GET(m + 3) != 0;
	}

	// The nuke: every unit within 12 tiles, whatever its side, loses half its life, or
	// all of it close by.
	public void nova_damege(float f_X, float f_Y)
	{
		for (int i = 0; i < Total_Hito; i++) {
			if (!sonzai_chk(i) || hito_[i].POWUP_KIND == 2) continue;
			Gocha h = hito_[i];
			float l = fqmain.kyori(f_X, f_Y, h.f_X, h.f_Y);
			if (l >= 12) continue;
			givedam(-1, i, l < 4 ? h.LIFE : h.MLIF / 2, true);
			if (h.LIFE <= 0) dead(i, -1);
		}
	}

	// A direction in which an enemy stands in a straight line within range, or -1.
	public int onfire_line(int toosi_num, float f_X, float f_Y, int k_yumi_fire, int t_myteam)
	{
		Gocha h = hito_[toosi_num];
		int best = -1;
		float bl = k_yumi_fire;
		for (int i = 0; i < Total_Hito; i++) {
			if (i == toosi_num || !sonzai_chk(i) || !tekitai(toosi_num, i) || (hito_[i].FLG2 & 0x30) != 0) continue;
			float dx = hito_[i].f_X - f_X, dy = hito_[i].f_Y - f_Y;
			int d = -1;
			if (System.Math.Abs(dx) < h.C_SIZE) d = dy < 0 ? 0 : 2;
			else if (System.Math.Abs(dy) < h.C_SIZE) d = dx < 0 ? 1 : 3;
			float l = System.Math.Abs(dx) + System.Math.Abs(dy);
			if (d < 0 || l >= bl) continue;
			bl = l;
			best = d;
		}
		return best;
	}

	// Units over the map, under the shots. While a scene runs, its pose (cmSetEventAnime, -1 none)
	// is the picture its unit is drawn with, as cmSet_Pat's.
	public void paint_team()
	{
		int e = fqmain.i_EventAnime >= 0 && (fqmain.b_EventData || fqmain.b_EventData145) ? status.i_EventTooshiNum : -1;
		for (int i = 0; i < Total_Hito; i++) {
			if (!deru(i)) continue;
			Gocha h = hito_[i];
			int f = h.FLG2, p = h.EVENT_PAT;
			if (i == e) { h.FLG2 |= 0x800; h.EVENT_PAT = fqmain.i_EventAnime; }
			h.paint_hito();
			if (i == e) { h.FLG2 = f; h.EVENT_PAT = p; }
		}
	}

	// Knocked about: a random turn and step while scorched.
	public void random_mawari_check(int toosi_num)
	{
		Gocha h = hito_[toosi_num];
		if ((h.KUROKOGE & 7) != 0 || h.mov_off != 0) return;
		int d = fqmain.random(4);
		h.DIR = d;
		map_houkou_atari(d, (int)h.f_X, (int)h.f_Y, toosi_num);
		if ((h.BitMapAtari & 4) == 0 && hito_check_dir(toosi_num, h.f_X, h.f_Y, d, 0) < 0) h.move(h.mov_x, h.mov_y);
	}

	public void Set_CTOK(int i_EventTooshiNum, int param)
	{
		if (deru(i_EventTooshiNum)) hito_[i_EventTooshiNum].CTOK = param;
	}

	// A scene turns a unit, which stands so (FLG2 0x400 holds it) until -1 or Zako_free lets it
	// go: EVENT_DIR bits 2-3 are the facing drawn, bits 0-1 the way it steps (Set_KyouseiMoveDir).
	public void Set_KyouseiDir(int i_EventTooshiNum, int param)
	{
		if (!deru(i_EventTooshiNum)) return;
		Gocha h = hito_[i_EventTooshiNum];
		if (param < 0) { h.FLG2 &= ~0x100; h.FLG3 &= ~0x04; return; }
		h.DIR = param & 3;
		h.EVENT_DIR = (param & 3) * 5;
		h.FLG2 |= 0x100 | 0x400;
	}

	public void Set_KyouseiMove(int i_EventTooshiNum, int param)
	{
		if (deru(i_EventTooshiNum)) hito_[i_EventTooshiNum].MOVE_COUNT = param;
	}

	public void Set_KyouseiMoveDir(int i_EventTooshiNum, int param)
	{
		if (!deru(i_EventTooshiNum)) return;
		hito_[i_EventTooshiNum].EVENT_DIR = (hito_[i_EventTooshiNum].EVENT_DIR & ~3) | (param & 3);
		hito_[i_EventTooshiNum].DIR = param & 3;
	}

	public void Set_KyouseiX(int i_EventTooshiNum, int param)
	{
		if (!deru(i_EventTooshiNum)) return;
		Gocha h = hito_[i_EventTooshiNum];
		h.f_X = h.XO = h.XO2 = h.XH = h.XMOKU = h.XNE = param;
		h.mov_off = 0; h.draw_dx = 0;
	}

	public void Set_KyouseiY(int i_EventTooshiNum, int param)
	{
		if (!deru(i_EventTooshiNum)) return;
		Gocha h = hito_[i_EventTooshiNum];
		h.f_Y = h.YO = h.YO2 = h.YH = h.YMOKU = h.YNE = param;
		h.mov_off = 0; h.draw_dy = 0;
	}

	// An event picture (negative: back to the walk frames).
	public void Set_Pat(int i_EventTooshiNum, int param)
	{
		if (!deru(i_EventTooshiNum)) return;
		Gocha h = hito_[i_EventTooshiNum];
		h.EVENT_PAT = param;
		if (param < 0) h.FLG2 &= ~0x800; else h.FLG2 |= 0x800;
	}

	public void Set_PatRepeat(int i_EventTooshiNum, int param)
	{
		if (!deru(i_EventTooshiNum)) return;
		if (param != 0) hito_[i_EventTooshiNum].FLG2 |= 0x8000; else hito_[i_EventTooshiNum].FLG2 &= ~0x8000;
	}

	public void Set_TeamPat(int i_EventTeamNum, int param)
	{
		for (int i = 0; i < Total_Hito; i++) if (deru(i) && hito_[i].TM_NUM == i_EventTeamNum) Set_Pat(i, param);
	}

	public void Set_TeamStop(int i_EventTeamNum, int param)
	{
		for (int i = 0; i < Total_Hito; i++) if (deru(i) && hito_[i].TM_NUM == i_EventTeamNum) Set_TyouninStop(i, param);
	}

	public void Set_TyouninMAxSpeed(int i_EventTooshiNum)
	{
		if (deru(i_EventTooshiNum)) hito_[i_EventTooshiNum].SPEED = 512;
	}

	public void Set_TyouninSpeed(int i_EventTooshiNum, int param)
	{
		if (deru(i_EventTooshiNum)) hito_[i_EventTooshiNum].SPEED = param <= 0 ? 256 : param;
	}

	// Holds a unit where it stands (param 0 up) or lets it go (negative, the scenes' "off").
	public void Set_TyouninStop(int i_EventTooshiNum, int param)
	{
		if (!deru(i_EventTooshiNum)) return;
		Gocha h = hito_[i_EventTooshiNum];
		if (param >= 0) { h.FLG3 |= 0x04; h.FLG2 |= 0x400; h.EVENT_DIR = (h.EVENT_DIR & ~3) | (h.DIR & 3); }
		else { h.FLG3 &= ~0x04; h.FLG2 &= ~0x400; }
	}

	// The move to NextMapNum: the team is stored back and leaves by the world map (GameStep 70),
	// which shows the move and then deploys it, or first asks which squad attacks.
	public void SetNextMapNum()
	{
		Team_Back(fqmain.NowMyTeam, MyStartTeam);
		HitoToGrBuf(MyStartTeam);
		SetNextMapNumSet();
		fqmain.GameStep = 70;
	}

	// The departing team NowMyTeam is put on NextMapNum, at the edge it walks in from.
	public void SetNextMapNumSet()
	{
		int t = fqmain.NowMyTeam;
		if (fqmain.NextMapNum < 0) return;
		fqmain.Set_grbuf(t, TM_MAP, fqmain.NextMapNum);
		fqmain.Set_grbuf(t, TM_LEADX, fqmain.MapOutDir == 0 ? 1 : 2);
		fqmain.Set_grbuf(t, TM_LEADX + 1, 0);
		fqmain.Set_grbuf(t, TM_LEADY, 0);
		fqmain.Set_grbuf(t, TM_LEADY + 1, 0);
		fqmain.Set_grbuf(t, TM_DIR, fqmain.MapOutDir == 0 ? 0 : 2);
	}

	// An enemy squad on a joint map comes in (k from Status.tekigun_iru_mawari: its team, +1000
	// through joints 1-2, the top): it is put at that edge of this map, the controlled team is
	// stored back, and the world map shows the move (GameStep 71) under warning 3 naming this map.
	public void tekigun_kuru(int k)
	{
		int t = k % 1000, top = k / 1000;
		fqmain.AllMapIdoTeam = t;
		fqmain.AllMapOldDispNum = fqmain.Get_grbuf(t, TM_MAP);
		fqmain.AllMapDispNum = fqmain.NextMapNum_Teki = fqmain.MapNum;
		fqmain.Set_grbuf(t, TM_MAP, fqmain.MapNum);
		fqmain.Set_grbuf(t, TM_LEADX, 1 + top);
		fqmain.Set_grbuf(t, TM_LEADX + 1, 0);
		fqmain.Set_grbuf(t, TM_LEADY, 0);
		fqmain.Set_grbuf(t, TM_LEADY + 1, 0);
		fqmain.Set_grbuf(t, TM_DIR, 2 * top);
		fqmain.MT_KeikokuNum = 3;
		fqmain.MT_KeikokuCont = 16;
		fqmain.MT_KeikokuY = fqmain.TITLE_BAR_YL + 32;
		Team_Back(fqmain.NowMyTeam, MyStartTeam);
		HitoToGrBuf(MyStartTeam);
		fqmain.GameStep = 71;
	}

	public bool sonzai_chk(int tm_boss)
	{
		return deru(tm_boss) && (hito_[tm_boss].FLG0 & 15) == 0 && hito_[tm_boss].LIFE > 0;
	}

	// A big unit of an enemy squad (room 145's last boss) still stands.
	public bool Deka_sonzai()
	{
		for (int i = 0; i < Total_Hito; i++) if (sonzai_chk(i) && hito_[i].C_SIZE > 4 && hito_[i].TM_ZNUM >= fqmain.MYTEAMMAX) return true;
		return false;
	}

	// Summons kazu units of class s_chn around the summoner, on its side, living jyumyou ticks
	// (power-up 1); at most max of them at a time. -2 no summoner, -1 no room.
	int syoukan(int kazu, int s_chn, int jyumyou, int level, int hito, int len, int max)
	{
		if (!sonzai_chk(hito)) return -2;
		Gocha c = hito_[hito];
		int aru = 0, s = -1;
		for (int i = 0; i < Total_Hito; i++) {
			if (sonzai_chk(i) && i != hito && hito_[i].TM_BOSS == hito && hito_[i].TM_ZNUM == -1) { aru++; s = hito_[i].TM_NUM; }
		}
		if (aru >= max) return -1;
		if (s < 0) s = team_slot(-1);
		if (s < 0) return -1;
		MOVE_DIR[s] = c.TM_NUM >= 0 && c.TM_NUM < TEAM_SUU ? MOVE_DIR[c.TM_NUM] : 0;
		LEADER[s] = hito;
		int r = System.Math.Max(2, len / 4), n = 0;
		for (; n < kazu && aru + n < max; n++) {
			int k = hito_set(s_chn, s, 1000 + s_chn, n + 1, hito, -1, (int)c.f_X - r, (int)c.f_Y - r, (int)c.f_X + r, (int)c.f_Y + r, c.ZOKUJ == 7 ? 1 : 2, 0, -1, c.DIR, 0, 0, 0);
			if (k < 0) break;
			Gocha h = hito_[k];
			h.ZOKUJ = c.ZOKUJ; h.ZOKUA = c.ZOKUA;
			h.FLG3 &= ~0x10;
			h.XFOR = fqmain.random(2 * r + 1) - r; h.YFOR = fqmain.random(2 * r + 1) - r;
			h.POWUP_KIND = 1; h.POWUP_COUNT = jyumyou;
			for (int l = 0; l < level; l++) levelup(k, 0, LEVELUP_EXP + 2 * h.LV);
		}
		TEKI[s] |= 0xc0;
		TEKI_CNT[s] = 512;
		return n > 0 ? n : -1;
	}

	public int Syoukan_MIkataTuikaInit(int kazu, int s_chn, int jyumyou, int level, int hito, int len)
	{
		return syoukan(kazu, s_chn, jyumyou, level, hito, len, 10);
	}

	// The queen's summons: 4 at a call up to kazu_max.
	public int Syoukan_TekiTuikaInit(int kazu_max, int num, int yuusen, int teki_kankei, int hito_toosinum, int jumyou)
	{
		return syoukan(4, num, yuusen, teki_kankei, hito_toosinum, jumyou, kazu_max);
	}

	// Stores team slot MyStartTeam back into grbuf team NowMyTeam: its living members in order,
	// the leader's place and facing.
	public void Team_Back(int NowMyTeam, int MyStartTeam)
	{
		if (MyStartTeam < 0 || MyStartTeam >= TEAM_SUU) return;
		int n = 0;
		for (int p = 0; p < 20 && n < fqmain.MEMBERMAX; p++) {
			for (int i = 0; i < Total_Hito; i++) {
				Gocha h = hito_[i];
				if (!sonzai_chk(i) || h.TM_NUM != MyStartTeam || h.TM_POS1 != p || h.HITO_NUM < 0 || (h.FLG1 & 18) != 0) continue;
				fqmain.Set_grbuf_mannum(NowMyTeam, n++, h.HITO_NUM);
				if (n == 1) {
					fqmain.Set_grbuf(NowMyTeam, TM_LEADX, (int)h.f_X & 255);
					fqmain.Set_grbuf(NowMyTeam, TM_LEADX + 1, (int)h.f_X >> 8);
					fqmain.Set_grbuf(NowMyTeam, TM_LEADY, (int)h.f_Y & 255);
					fqmain.Set_grbuf(NowMyTeam, TM_LEADY + 1, (int)h.f_Y >> 8);
					fqmain.Set_grbuf(NowMyTeam, TM_DIR, h.DIR & 3);
				}
			}
		}
		for (int i = n; i < fqmain.MEMBERMAX; i++) fqmain.Set_grbuf_mannum(NowMyTeam, i, 0xffff);
		fqmain.Set_grbuf(NowMyTeam, TM_NINZU, n);
	}

	// Control passes to the squad NowMyTeam: the squad that left goes off the field and the new
	// one comes in.
	public void Team_IrekaeInit()
	{
		int old = MyStartTeam;
		for (int i = 0; i < Total_Hito; i++) {
			if (deru(i) && hito_[i].TM_NUM == old) { DERU_FLG0[i] |= 0x0F; DERU_FLG0[i] &= ~0x8000; hito_[i].FLG0 |= 8; }
		}
		if (old >= 0) { NINZU[old] = 0; LEADER[old] = -1; TM_GRTEAM[old] = -1; }
		allhito_dasu();
	}

	// After a yes to joining: the nearest unit of another team on the player's side (kind 2), or
	// its whole team (kinds 0, 1), joins the controlled team, and the persons its grbuf team.
	public void team_nakamairi(int mode)
	{
		int c = fqmain.Control_Hito, t = fqmain.Control_Team;
		if (!sonzai_chk(c)) return;
		int k = -1;
		float bl = 9999;
		for (int i = 0; i < Total_Hito; i++) {
			if (!sonzai_chk(i) || hito_[i].TM_NUM == t || hito_[i].ZOKUJ != hito_[c].ZOKUJ) continue;
			float l = fqmain.kyori(hito_[c].f_X, hito_[c].f_Y, hito_[i].f_X, hito_[i].f_Y);
			if (l < bl) { bl = l; k = i; }
		}
		if (k < 0) return;
		int kt = hito_[k].TM_NUM, kz = hito_[k].TM_ZNUM;
		int zt = fqmain.NowMyTeam, n = fqmain.Get_grbuf(zt, TM_NINZU);
		int form = fqmain.Get_grbuf(zt, TM_FORM) % 100;
		for (int i = 0; i < Total_Hito; i++) {
			Gocha h = hito_[i];
			if (!sonzai_chk(i) || (mode == 2 ? i != k : h.TM_NUM != kt) || n >= fqmain.MEMBERMAX) continue;
			if (kz >= 0) for (int j = 0; j < fqmain.MEMBERMAX; j++) if (fqmain.Get_grbuf_mannum(kz, j) == h.HITO_NUM) fqmain.Set_grbuf_mannum(kz, j, 0xffff);
			fqmain.Set_grbuf_mannum(zt, n, h.HITO_NUM);
			h.TM_NUM = t; h.TM_ZNUM = zt; h.TM_BOSS = LEADER[t]; h.TM_POS1 = n;
			h.XFOR = Formation_X(form, n - 1); h.YFOR = Formation_Y(form, n - 1);
			h.ZOKUJ = hito_[c].ZOKUJ; h.ZOKUA = hito_[c].ZOKUA;
			h.FLG3 &= ~0x14; h.SERIFEV = 0;
			n++;
		}
		fqmain.Set_grbuf(zt, TM_NINZU, n);
		if (kz >= 0 && mode != 2) fqmain.Set_grbuf(kz, TM_NINZU, 0);
		Debug.Log((mode == 2 ? "Unit " + k : "Squad " + kz) + " joins team " + zt);
	}

	// An enemy touching the unit, or -1.
	public int teki_check(int toosi_num)
	{
		Gocha h = hito_[toosi_num];
		for (int i = 0; i < Total_Hito; i++) {
			if (i == toosi_num || !sonzai_chk(i) || !tekitai(toosi_num, i) || (hito_[i].FLG2 & 0x30) != 0) continue;
			Gocha o = hito_[i];
			if (kasanaru(h.f_X - 1, h.f_Y - 1, h.C_SIZE + 2, o.f_X, o.f_Y, o.C_SIZE)) return i;
		}
		return -1;
	}

	// Melee: a unit touching an enemy strikes when its cooldown is over. The hit chance is
	// 50 + hit rate - defence rate (5..95), the damage attack + up to a quarter more - defence,
	// at least 1, times MDAMBAI.
	public void teki_hit_check(int toosi_num)
	{
		Gocha h = hito_[toosi_num];
		if (h.CUNTY != 0 || h.WAKIDASI_C > 0 || (h.FLG2 & 0x10) != 0 || h.PANIC_KIND == 1 || h.PANIC_KIND == 2) return;
		int e = teki_check(toosi_num);
		if (e < 0) return;
		Gocha o = hito_[e];
		int d = grand.Nerai_xy(h.f_X, h.f_Y, o.f_X, o.f_Y, 0);
		if (d >= 0 && d < 4 && h.mov_off == 0) h.DIR = d;
		h.CUNTY = 30 + fqmain.random(10);
		h.AT_CNT = 8;
		h.FLG1 |= 4;
		h.AITE_A = e;
		if (o.POWUP_KIND == 2) return;
		int at = kougekiryoku(h.ITEM, h.PAT, h.POWUP_KIND, h.POWUP_SIZE);
		int ar = kougekiritu(h.ITEM, h.PAR, h.POWUP_KIND, h.POWUP_SIZE);
		int df = bougyoryoku(o.ITEM, o.PDF, o.POWUP_KIND, o.POWUP_SIZE);
		int dr = bougyoritu(o.ITEM, o.PDR, o.POWUP_KIND, o.POWUP_SIZE);
		if (fqmain.random(100) >= System.Math.Max(5, System.Math.Min(95, 50 + ar - dr))) return;
		int dam = System.Math.Max(1, at + fqmain.random(at / 4 + 1) - df) * MDAMBAI;
		givedam(toosi_num, e, dam, true);
		if (o.FATIG < HirouMax) o.FATIG++;
		if (o.LIFE <= 0) {
			dead(e, toosi_num);
			levelup(toosi_num, 0, fqmain.GameLevel <= 1 ? 10 : 5);
		}
	}

	// The unit that the searcher at x,y would go for within range, and its distance: enemies,
	// or the controlled unit for a unit with something to say or a line waiting to come back.
	// Mode 1 picks the weakest, mode 20 the one nearest the searcher's leader, others the
	// nearest; 99 enemies only.
	int sagasu(int toosi_num, float x, float y, float range, int mode, out int len)
	{
		Gocha h = hito_[toosi_num];
		int best = -1;
		float bs = 0;
		len = -1;
		for (int i = 0; i < Total_Hito; i++) {
			if (i == toosi_num || !sonzai_chk(i) || (hito_[i].FLG2 & 0x30) != 0) continue;
			Gocha o = hito_[i];
			bool teki = tekitai(toosi_num, i);
			if (!teki && (mode == 99 || (h.SERIFEV | h.SERIFEV_PUSH) == 0 || i != fqmain.Control_Hito || h.TM_NUM == fqmain.Control_Team)) continue;
			float l = fqmain.kyori(x, y, o.f_X, o.f_Y);
			if (l >= range) continue;
			float sc = l;
			if (mode == 1) sc = o.LIFE;
			else if (mode == 20 && sonzai_chk(h.TM_BOSS)) sc = fqmain.kyori(hito_[h.TM_BOSS].f_X, hito_[h.TM_BOSS].f_Y, o.f_X, o.f_Y);
			if (best >= 0 && sc >= bs) continue;
			best = i; bs = sc; len = (int)l;
		}
		return best;
	}

	void teki_set(Gocha h, int i, int len)
	{
		h.TEKI_LEN = len;
		h.AITE_A = h.AITE_D = i;
		h.XNE = hito_[i].f_X;
		h.YNE = hito_[i].f_Y;
	}

	public int teki_search(int toosi_num, float f_X, float f_Y, int k_sartch, int p4, int mode)
	{
		int len;
		int i = sagasu(toosi_num, f_X, f_Y, k_sartch, mode, out len);
		if (i >= 0) teki_set(hito_[toosi_num], i, len);
		else hito_[toosi_num].TEKI_LEN = -1;
		return i;
	}

	// The same search from a probe point: only the distance is kept, to compare with.
	public int teki_search_ja(int toosi_num, float f_X, float f_Y, int k_sartch, int p4, int mode)
	{
		int len;
		int i = sagasu(toosi_num, f_X, f_Y, k_sartch, mode, out len);
		if (i >= 0) hito_[toosi_num].TEKI_LEN = len;
		return i;
	}

	// An enemy within range that is after a member of the searcher's team.
	public int teki_search_op1(int toosi_num, float f_X, float f_Y, int k_sartch, int p4, int p5)
	{
		Gocha h = hito_[toosi_num];
		for (int i = 0; i < Total_Hito; i++) {
			if (i == toosi_num || !sonzai_chk(i) || !tekitai(toosi_num, i)) continue;
			Gocha o = hito_[i];
			if (!sonzai_chk(o.AITE_A) || hito_[o.AITE_A].TM_NUM != h.TM_NUM) continue;
			float l = fqmain.kyori(f_X, f_Y, o.f_X, o.f_Y);
			if (l >= k_sartch) continue;
			teki_set(h, i, (int)l);
			return i;
		}
		return -1;
	}

	public int teki_search_thunder(int hito, float x, float y, float range)
	{
		int len;
		return sagasu(hito, x, y, range, 99, out len);
	}

	// Changes the side of every unaffiliated unit (ZOKUJ param; 7 attacks side 0, others 7).
	public void Zako_AllZokuJ(int param)
	{
		for (int i = 0; i < Total_Hito; i++) if (sonzai_chk(i) && hito_[i].TM_ZNUM == -1) zoku_set(hito_[i], param);
	}

	// The same for every unit of the enemy squads.
	public void Zako_AllZokuJ_T(int param)
	{
		for (int i = 0; i < Total_Hito; i++) if (sonzai_chk(i) && hito_[i].TM_ZNUM >= fqmain.MYTEAMMAX) zoku_set(hito_[i], param);
	}

	void zoku_set(Gocha h, int z)
	{
		h.ZOKUJ = z;
		h.ZOKUA = z == 7 ? 0 : 7;
	}

	public void Zako_Dasu(int param)
	{
		int i = Zako_sarch(param);
		if (i >= 0) hito_[i].FLG2 &= ~(0x20 | 0x10);
	}

	public void Zako_free(int param)
	{
		int i = Zako_sarch(param);
		if (i < 0) return;
		Set_TyouninStop(i, -1);
		hito_[i].MOVE_COUNT = 0;
		hito_[i].FLG2 &= ~(0x100 | 0x800 | 0x8000);
	}

	public void Zako_Kieru(int param)
	{
		int i = Zako_sarch(param);
		if (i >= 0) hito_[i].FLG2 |= 0x20;
	}

	public void Zako_off(int param)
	{
		int i = Zako_sarch(param);
		if (i >= 0) hito_[i].FLG0 |= 8;
	}

	// Minor unit k ("zako") of a scene, counted in placing order among the units on the map: the
	// rank and file of the side against the player's camp first, then the units after the lead.
	public int Zako_sarch(int param)
	{
		for (int teki = 1; teki >= 0; teki--) {
			for (int i = 1; i < Total_Hito; i++) {
				if (!deru(i) || (hito_[i].FLG0 & 8) != 0 || (hito_[i].ZOKUA == 0 ? 1 : 0) != teki || (teki == 1 && hito_[i].TM_POS1 == 0)) continue;
				if (--param == 0) return i;
			}
		}
		return -1;
	}

}
