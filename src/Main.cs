using UnityEngine;
using System.Collections;

public class Main : MonoBehaviour
{
	static FQWEB Fqweb;
	static Status status;
	static Grand grand;
	static TeamManeger team;
	static DataTable datatb;
	static EventData eventdata;
	static YaManeger ya;
	static Camp camp;

	// Map loads started (a newer one ends an older one).
	int MapLoadNo;
	string MAPATR_CHR = ".#=_~";
	int[] MAPATR_VAL = { 0x00, 0x75, 0x76, 0x03, 0x08 };
	// Maps with an inn.
	int[] YADOYAMAP = { 60 };

	void Awake()
	{
		GameObject mc = GameObject.Find("MainCamera");
		Fqweb = mc.GetComponent<FQWEB>();
		status = mc.GetComponent<Status>();
		grand = mc.GetComponent<Grand>();
		team = mc.GetComponent<TeamManeger>();
		datatb = mc.GetComponent<DataTable>();
		eventdata = mc.GetComponent<EventData>();
		ya = mc.GetComponent<YaManeger>();
		camp = mc.GetComponent<Camp>();
	}

	public int allmap_dispmode;
	public int AllMapDispNum;
	public int AllMapIdoTeam;
	public int AllMapOldDispNum;
	public int alpha_count;
	public bool b_AutoMode;
	public bool b_AutoMove;
	public bool b_AutoNoSkip;
	public bool b_CanCall;
	public bool b_CanCamp = true;
	public bool b_DrawFatig = true;
	public bool b_DrawLife = true;
	public bool b_DrawLifeTekiNomi;
	public bool b_Escape;
	public bool b_EventData;
	public bool b_EventData145;
	public bool b_FireKeyEnable;
	public bool b_FireKeyOn;
	public bool b_ItemKeyEnable;
	public bool b_ItemKeyOn;
	public bool b_KeyPressd;
	public bool b_KyouseiScroll;
	public bool b_MCCFlg = true;
	public bool b_Mouseinflag;
	public bool b_OpenEvent;
	public bool b_OutOfMouse;
	public bool b_ScrollLock;
	public bool b_ScrollTyousei = true;
	public bool b_SpeedScroll;
	public bool b_StatusDraw = true;
	public bool b_USE_AUTOCHG;
	public bool b_USE_CROSKEY_ITEM;
	public bool b_USE_F_ICON = true;
	public bool b_USE_F_ICON_BAR;
	public bool b_USE_F_ICON_NAME;
	public bool b_USE_KOTEIKEY;
	public bool b_UseMapDirect = true;
	public bool b_YN_MODE;
	public bool bDispUnderBar_Push;
	public AssetBundle BGMBundleCache;
	public float BGMBundleProg;
	public bool Bottan_L;
	public bool Bottan_R;
	public int Camp_Start;
	public int camp_state;
	public AssetBundle CharaBundleCache;
	public float CharaBundleProg;
	public int CHEIS_SX;
	public int CHEIS_SY;
	public int CIL_SUU;
	// Character image stock, OBJMAX slots (FQWEB.CharaImage).
	public int[] CIL_Table = new int[64];
	public int[] CIL_Table_Flag = new int[64];
	public int[] CIL_Table_use = new int[64];
	public int Click_Hito = -1;
	public int[] CommandCode;
	public int Control_Hito;
	public int Control_Hito_GX;
	public int Control_Hito_GY;
	public int Control_Key = -1;
	public int Control_Map_GX;
	public int Control_Map_GY;
	public int Control_Team;
	public int corsor_keypos;
	public int DialogX;
	public int DialogY;
	public int DispGage;
	public int DispMapX;
	public int DispMapY;
	public int DispMark;
	public int DistanceX;
	public int DistanceY;
	public bool DragFlag;
	public int Draw_Offset_X;
	public int Draw_Offset_Y;
	public int effect_count;
	public int Effect_Fade_color;
	public int Effect_Fadein_count;
	public int Effect_Fadein_count_dec;
	public int Effect_Fadeout_count;
	public int Effect_Fadeout_count_dec;
	public AssetBundle EffectBundleCache;
	public float EffectBundleProg;
	public int Event_Fadein_count;
	public int Event_Fadeout_count;
	public int EventData_Start;
	public int eventflagsetyoyaku;
	public float f_ZentaizuMove;
	public int Fade_count_dec = 10;
	public int Fade_count_dec_org = 10;
	public int[] FQ1AUTOEVENT;
	public float fScale;
	public int fukidasi_c;
	public int fukidasi_num;
	public int fukidasi_off;
	public int fukidasi_x;
	public int fukidasi_xl;
	public int fukidasi_y;
	public int fukidasi_yl;
	public bool g_bDispTITLE_BAR = true;
	public bool g_bDispUnderBar = true;
	public bool g_bDispYMDF;
	public bool g_bStatusDraw_s;
	public bool g_bUseMoveCenter;
	public float g_fCrossKeyX;
	public float g_fCrossKeyY;
	public int g_iAdsPoint;
	public int g_iCrossKeyIn = -1;
	public int g_iKoukanPoint;
	public bool g_isTouchOK;
	public int g_MapScrlStep;
	public int g_MapScrlYoff;
	public int g_TouchCount;
	public int GameInitStep;
	public int GameLevel;
	public int GameMode;
	public int GameStep;
	public int GameSX;
	public int GameSY;
	public int gCHN_D;
	public float gf_WindVx;
	public float gf_WindVy;
	public int gi_Effect;
	public int giCrossKey_dx;
	public int giCrossKey_dy;
	public byte[] grbufdata;
	public byte[] grbufdata_1;
	public byte[] grbufdata_2;
	public byte[] grbufdata_ango1;
	public byte[] grbufdata_ango2;
	public byte[] grbufdata_ran1;
	public int grbufdataloaded;
	public int i_EventAnime;
	public int i_MagicNum;
	public int i_Pouse;
	public int i_ShoukanCout;
	public int i_YN;
	public int iLoad_error;
	public int irekae_hito;
	public int irekae_hito_team;
	public int irekae_team1;
	public int irekae_team2;
	public bool isAllMap;
	public bool isAllMapSenyou;
	public bool isAllNamedisp;
	public bool isCrossKey;
	public int iSetumeiStae;
	public bool isKoteiKey;
	public bool isPurchasDone;
	public bool isSikouStop;
	public bool isTatenaga;
	public int item_hito;
	public int item_hito_team;
	public int item_suu;
	public int jisin_Count;
	public int jisin_CountLimmit;
	public int jisin_DY;
	public int jisin_DYMAX;
	public int jisin_Y;
	public int Kabe_len;
	public int LDMapNum;
	public int LDMapNumPush = -1;
	public int MANUAL_NUM;
	public int Manual_Ypos;
	public AssetBundle ManualeBundleCache;
	public float ManualeBundleProg;
	public int MAP_H;
	public int[] MAP_ITEM = new int[8 * 4];
	public int[] MAP_KANTI = new int[16 * 6];
	public int Map_Mouse_X;
	public int Map_Mouse_Y;
	public int Map_SX;
	public int Map_SY;
	public int MAP_W;
	public int[] MAP_WARP = new int[160];
	public int MAP_XE;
	public int MAP_XLM;
	public int MAP_XLM_U;
	public int MAP_XS;
	public int MAP_YE;
	public int MAP_YLM;
	public int MAP_YLM_U;
	public int MAP_YS;
	public byte[] mapatrdata;
	public int mapatrdataloaded;
	public AssetBundle MapBundleCache;
	public float MapBundleProg;
	public int MapDatProg;
	public int MapHeight;
	public int MapHeightUp;
	public int maploaded;
	public Texture MapLtex;
	public int MapNum;
	public int MapNum_Teki;
	public int mapoptloaded;
	public int MapOptProg;
	public int[] MapOutCheck = new int[2];
	public int MapOutCode;
	public int MapOutCode_1;
	public int MapOutCode_2;
	public int MapOutDir;
	public int MapProg;
	public int MapStartX;
	public int MapStartY;
	public Texture Maptextex;
	public float MapTotalProg;
	public int mapuploaded;
	public int MapUpProg;
	public int MapWidth;
	public int MapWidthUp;
	public int[,] MEMBER_HAGURE = new int[20, 4];
	public int MiniST_X;
	public int MiniST_XL;
	public int MiniST_Y;
	public int MiniST_YL;
	public bool MouseBK;
	public int MouseMemCatch = -1;
	public int MouseMemPos;
	public int MouseX;
	public int MouseY;
	public int MT_DispMen_CHNNum;
	public int MT_DispMen_LevelNum;
	public int MT_DispMen_Num;
	public int MT_DispMen_WorkNum;
	public int MT_ItemGetCont;
	public int MT_ItemGetMess;
	public int MT_ItemGetNum;
	public int MT_ItemGetStat;
	public int MT_KaijyoCont;
	public int MT_KaijyoTeam;
	public int MT_KeikokuCont;
	public int MT_KeikokuItemNum;
	public int MT_KeikokuNum;
	public int MT_KeikokuNum2 = -1;
	public int MT_KeikokuY;
	public int MT_Message_X;
	public int MT_Message_Y;
	public int MT_MessageCont;
	public int MT_MessageEvent;
	public int MT_MessageNum;
	public int MT_MessageNum_AT;
	public int MT_NextMessageNum;
	public int MT_PointGet;
	public int MT_PointGetCont;
	public int MT_PurchasInit;
	public int MT_PurchasNum;
	public int n_MapIdouCount;
	public int NextMapNum;
	public int NextMapNum_1;
	public int NextMapNum_2;
	public int NextMapNum_Teki;
	public int NowMyTeam;
	public int Open_Fadein_count;
	public int Open_Fadeout_count;
	public int Paint_count;
	public int PCount_S;
	public int PCount_T;
	public int Ran_1;
	public int Ran_2;
	public int Ran_3;
	public int Ran_4;
	public int Ran_5;
	public int Ran_6;
	public float Ran_Step_XL;
	public int randloaded;
	public int Rangai_XL;
	public bool savedataloaded;
	public bool savedatasaved;
	public int Screen_Hito;
	public int SHUJINKOU;
	public int SoundVol = 10;
	public string strMyUrl;
	public int Suuji_Start;
	public int Sys_Count1;
	public int Sys_Count2;
	public int Sys_fpsCount;
	public float Sys_SikouWait = 0.03f;
	public float Sys_SikouTime;
	public float Sys_SikouWait_event = 0.03f;
	public bool test_debug_disp;
	public int u_EventCount;
	public bool UseFQ1Serif_T;
	public int UseSave = 1;
	public int wk_hito1;
	public int wk_hito2;
	public int wk_team1;
	public int wk_team2;
	public int y_corsor;
	public int YaManeger_Start;
	public int CASIMOTOHOSEI;
	public int CHEIS_SXL;
	public int CHEIS_SYL;
	public int DEAD_MOTION = 16;
	public int DRAW_ALLTEAM_XL;
	public int DRAW_SCR_X;
	public int DRAW_SCR_Y;
	public int EFLAGMAX = 1999;
	public int EFLAGSTART = 1800;
	public int FLAG_KOUDOU_132_op = 2002;
	public int FLAG_KOUDOU_60 = 2000;
	public int FLAG_KOUDOU_60_h = 2010;
	public int FLAG_KOUDOU_60_op = 2003;
	public string[] FQ1Serif;
	public string[] FQ1Serif_T;
	// The opening's teams in turn (their maps from the save data): the world map's first, whose
	// scene hands over to team 0; the closing scene's last.
	public int[] OPENING_TEAM = { 1, 0, 18, 13, 5, 9, 3, 17, 14, 15, 16, 5 };
	public int FLAG_JOIN_DOWAF = 1840;
	public int FLAG_JOIN_KENTOUROS = 1841;
	public int FLAG_JOIN_ELF = 1842;
	public int FLAG_JOIN_CAMEROTT = 1843;
	int OpeningNo;
	int KantiIn = -1;
	int SerifMap = -1;
	bool b_MapReLoad;
	public int GK_OIKAKE_L = 20;
	public int GK_OIKAKE_S = 10;
	public int GK_SARTCH = 50;
	public int GRADMAX = 3824;
	public int KAIKOBUTAI = 32;
	public int MAP_HEYA = 60;
	public int MAP_HEYAMAX = 201;
	public int MAXMORAL = 12;
	public int MEMBERMAX = 16;
	public int MYTEAMMAX = 12;
	public int OBJMAX = 64;
	public int PHITOMAX = 128;
	public int Pouse_ALLMAP = 16;
	public int Pouse_BOOK = 9;
	public int Pouse_CCHANGE = 3;
	public int Pouse_ICHANGE = 4;
	public int Pouse_ITEMYN = 17;
	public int Pouse_MAGIC = 15;
	public int Pouse_MANUAL = 7;
	public int Pouse_MAPOUTME = 6;
	public int Pouse_MAPSEL = 10;
	public int Pouse_off = 0;
	public int Pouse_RELOAD = 18;
	public int Pouse_SYSTEM = 8;
	public int RANGAI_XLMAX;
	public int SERIF_XMAX;
	public int SERIF_YMAX;
	public int SERIFDISPOFFX;
	public int SERIFDISPOFFY;
	public int SERIFLIM_DOWN;
	public int SERIFLIM_LEFT;
	public int SERIFLIM_RIGHT;
	public int SERIFLIM_UP;
	public int SET_GAMELEVEL = 2040;
	public int SITA_STATE_HYOUJI;
	public int SITA_STATE_Y_PARA_TATE;
	public int SITA_STATE_YL;
	public int SITA_STATE_YLMAX;
	public int SKIPBOTTAN_DY;
	public int SKIPBOTTAN_RX;
	public int TITLE_BAR_YL;
	public int TITLE_BAR_YLMAX;
	public int TKTEAMMAX = 20;
	public int YARARE_CHECK = 0x70;
	public int GRFLAG = 64;
	public int GRTEAM = 320;
	public int GRTEAMSIZE = 48;
	public int GRMEN = 16;
	public int GRPACK = 1904;
	public void allobj_cls()
	{
		team.allhito_cls();
		ya.Init_YaManeger();
	}

	public int allteam_chnsuu(int chn)
	{
		// Persons of class chn in all of the player's squads.
		int n = 0;
		for (int t = 0; t < MYTEAMMAX; t++) {
			for (int i = 0; i < MEMBERMAX && i < Get_grbuf(t, team.TM_NINZU); i++) {
				int h = Get_grbuf_mannum(t, i);
				if (h >= 0 && h < PHITOMAX && Get_hpara(h, team.Hp_CHR) == chn) n++;
			}
		}
		return n;
	}

	// After a scene: its bottom line, map-name banner, scroll drift and followed unit are let go.
	public void AUTOEVENT_End()
	{
		MT_MessageNum_AT = 0;
		status.b_EventMapDraw = false;
		DistanceX = DistanceY = 0;
		Screen_Hito = -1;
	}

	// A scene starts from its first pair, with no bubble left open and with the map's dialogue.
	public void AUTOEVENT_StartInit()
	{
		u_EventCount = 0;
		MT_MessageCont = 0;
		eventdata.Auto_Event_ParaReset();
		Serif_Set();
	}

	void AUTOEVENT_Set(int[] ev)
	{
		if (b_EventData && FQ1AUTOEVENT == ev) {
			return;
		}
		FQ1AUTOEVENT = ev;
		b_EventData = true;
		AUTOEVENT_StartInit();
	}

	// The world map over the field (Pouse_ALLMAP) and back.
	public void change_allmap()
	{
		// The manual menu's last row: the world map over the field, set up as the camp sets it.
		allmap_hito = Control_Hito;
		i_Pouse = Pouse_ALLMAP;
		MouseBK = true;
		Fqweb.Allmap_graphicload();
		camp.allmapmode_set(Get_grbuf(NowMyTeam, team.TM_MAP));
	}

	int allmap_hito = -1;

	// Back from the world map to the team's field map (camp_state 53 and 54 do the same).
	void AllMap_Exit()
	{
		MapNum = Get_grbuf(NowMyTeam, team.TM_MAP);
		Fqweb.MapDataLoad(true);
		isAllMap = false;
		MapWidth = MAP_W = MapLtex.width;
		MapHeight = MAP_H = MapLtex.height;
		MapWidthUp = Maptextex.width;
		MapHeightUp = Maptextex.height;
		grand.Grand_init();
		Kakudai_Init();
		team.Get_MapDispAd(NowMyTeam);
		Control_Hito = allmap_hito;
		i_Pouse = Pouse_off;
	}

	public void change_underbar()
	{
		// Screen_ParaSet lays the bars out again from g_bDispUnderBar and the status flags.
		Screen_ParaSet(true);
	}

	public int check_myteam_inmap(int MapNum)
	{
		// A squad of the player's other than NowMyTeam on the map, or -1.
		for (int t = 0; t < MYTEAMMAX; t++) {
			if (MapNum >= 0 && t != NowMyTeam && Get_grbuf(t, team.TM_NINZU) > 0 && Get_grbuf(t, team.TM_MAP) == MapNum) return t;
		}
		return -1;
	}

	public int check_tekiteam_inmap(int mapNum, bool allmapOnly)
	{
		// An enemy squad on the map (not one of type 0, the player's side), or -1; with allmapOnly only one
		// the world map shows.
		for (int t = MYTEAMMAX; t < MYTEAMMAX + TKTEAMMAX; t++) {
			if (mapNum < 0 || Get_grbuf(t, team.TM_NINZU) == 0 || Get_grbuf(t, team.TM_MAP) != mapNum) continue;
			int k = Get_grbuf(t, team.TM_TEKI) & 3;
			if (k == 0 || (allmapOnly && (k == 1 || (k == 3 && (Get_grbuf(t, team.TM_SETFLAG) & 1) == 0)))) continue;
			return t;
		}
		return -1;
	}

	// True when an enemy team stands on MapNum. MapNum_Teki is the map of an enemy team that shares
	// its map with a team of the player's, or -1.
	public bool CheckTekiTeam()
	{
		bool iru = false;
		MapNum_Teki = -1;
		for (int i = MYTEAMMAX; i < MYTEAMMAX + TKTEAMMAX; i++) {
			// A squad of type 0 is of the player's side, no enemy.
			if (Get_grbuf(i, team.TM_NINZU) == 0 || (Get_grbuf(i, team.TM_TEKI) & 3) == 0) continue;
			int map = Get_grbuf(i, team.TM_MAP);
			if (map == MapNum) iru = true;
			for (int j = 0; j < MYTEAMMAX && MapNum_Teki < 0; j++) {
				if (Get_grbuf(j, team.TM_NINZU) > 0 && Get_grbuf(j, team.TM_MAP) == map) MapNum_Teki = map;
			}
		}
		return iru;
	}

	// Debug only (test_debug_disp): every enemy on the map falls. The fixed-key toggle calls it.
	public void debug_tekizenmetu()
	{
		if (!test_debug_disp) { return; }
		for (int i = 0; i < team.Total_Hito; i++) {
			if (team.sonzai_chk(i) && team.hito_[i].ZOKUA == 0) { team.dead(i, -1); }
		}
	}

	// "Yes" to a bubble of code 6 (dwarves) or 7 (centaurs): they join as units do, remembered.
	public void doJoinDowaf()
	{
		team.team_nakamairi(0);
		ItemBuffa_Set(FLAG_JOIN_DOWAF);
	}

	public void doJoinKentouros()
	{
		team.team_nakamairi(0);
		ItemBuffa_Set(FLAG_JOIN_KENTOUROS);
	}

	public void FQ_Main()
	{
		// Steps below 20 load a map; 20, 25 and 30 are taken on by paint_main; 40 is field play.
		if (GameStep < 20)
		{
			MapLoad_Step();
		}
		else if (GameStep == 40)
		{
			MapScroll_Step();
			Field_Step();
		}
		else if (GameStep == 50)
		{
			Camp_Step();
		}
		else if ((GameStep >= 71) && (GameStep <= 73))
		{
			AllMap_Step();
		}
		else if ((GameStep >= 60) && (GameStep <= 78))
		{
			MapChange_Step();
		}
		else if ((GameStep >= 89) && (GameStep <= 92))
		{
			Reload_Step();
		}
		else if (GameStep >= 80)
		{
			End_Step();
		}
	}

	// Steps 0-2: the map of NowMyTeam is loaded, its teams placed, characters, events and BGM
	// set, then 20.
	void MapLoad_Step()
	{
		switch (GameStep) {
		case 0:
			// The five bundles first: maps, characters and BGM come from them.
			if (MapBundleCache == null || CharaBundleCache == null || EffectBundleCache == null || BGMBundleCache == null || ManualeBundleCache == null) break;
			Screen_ParaSet(false);
			MapNum = Get_grbuf(NowMyTeam, team.TM_MAP);
			Fqweb.MapDataLoad(true);
			GameStep = 1;
			break;
		case 1:
			MapTotalProg = (MapProg + MapUpProg + MapOptProg + MapDatProg) / 4.0f;
			if (maploaded == 0 || mapuploaded == 0 || mapoptloaded == 0 || mapatrdataloaded == 0) break;
			MapWidth = MapLtex.width;
			MapHeight = MapLtex.height;
			MAP_W = MapLtex.width;
			MAP_H = MapLtex.height;
			MapWidthUp = Maptextex.width;
			MapHeightUp = Maptextex.height;
			Fqweb.MapDataLoadDone();
			grand.Grand_init();
			GameStep = 2;
			break;
		default:
			team.allhito_dasu();
			Fqweb.CharaLoad();
			eventdata.Map_EventSet(MapNum);
			if (b_EventData) AUTOEVENT_StartInit();
			Fqweb.BgmLoad(true);
			Fqweb.engun_iru_mawari_();
			ya.Init_YaManeger();
			Paint_count = 0;
			GameStep = 20;
			break;
		}
	}

	// The scroll requests (DistanceX/Y, one step each way): the followed unit's are asked afresh
	// each tick; a scene's, with no unit followed, last until cmSetScrollSTOP. The forced scroll
	// (cmSetKyouseiScroll) brings the scene's unit to the view's centre.
	void MapScroll_Step()
	{
		int pitch = b_SpeedScroll ? 8 : 4;
		if (DistanceX != 0) grand.MapScroll((DistanceX < 0) ? 3 : 1, pitch);
		if (DistanceY != 0) grand.MapScroll((DistanceY < 0) ? 2 : 0, pitch);
		if (Screen_Hito >= 0 || Control_Hito >= 0) DistanceX = DistanceY = 0;
		int e = status.i_EventTooshiNum;
		if (b_KyouseiScroll && team.sonzai_chk(e)) grand.Hito_screen_d(team.hito_[e].f_X * 16, team.hito_[e].f_Y * 16, pitch);
	}

	void Field_Step()
	{
		// The world stands while paused; otherwise one tick per Sys_SikouWait seconds (the event's
		// speed while a scene runs). The message boxes count down in Event_Tick.
		if (i_Pouse != Pouse_off) return;
		// The main chapter's difficulty is asked once its first scene is over (Pouse 19).
		if (isHonpen() && !ItemBuffa_Check(SET_GAMELEVEL) && !b_EventData && MT_MessageCont == 0) {
			i_Pouse = 19;
			y_corsor = 0;
			return;
		}
		float w = (b_EventData || b_EventData145) ? Sys_SikouWait_event : Sys_SikouWait;
		float d = Time.realtimeSinceStartup - Sys_SikouTime;
		if (d < w - 0.001f) return;
		// The next tick is due one wait after this one was, so a wait between two frames keeps its
		// pace; a tick fallen behind (a pause, a wait of 0) starts from now.
		Sys_SikouTime = (d < 2 * w) ? Sys_SikouTime + w : Time.realtimeSinceStartup;
		Sys_Count1++;
		Sys_fpsCount++;
		if ((Sys_Count1 & 3) == 0) Sys_Count2++;
		if (!isSikouStop) {
			team.update_team();
			ya.update_tama();
			Senkyou_Check();
		}
		Event_Tick();
	}

	// The end of a battle. Lost: the squad is stored back, and control passes to another squad of
	// the player's (step 75) or, with none left, the defeat begins (step 80). Won: the
	// way out and the camp stay open.
	void Senkyou_Check()
	{
		int k = team.senkyou();
		if (k > 0) Debug.Log("Map " + MapNum + " won");
		if (k > 0 && MapNum == 145 && ItemBuffa_Check(1856)) Ending_Start();
		if (k >= 0) return;
		team.Team_Back(NowMyTeam, team.MyStartTeam);
		int t = 0;
		for (; t < MYTEAMMAX; t++) if (Get_grbuf(t, team.TM_NINZU) > 0) break;
		Debug.Log("Map " + MapNum + " lost, team " + NowMyTeam);
		if (t < MYTEAMMAX) {
			NowMyTeam = t;
			GameStep = 75;
		} else {
			GameStep = 80;
		}
	}

	// キャンプ中: 警告の表示時間を数える (effect_count は paint_main が一枚ごとに進める)
	void Camp_Step()
	{
		if (MT_KeikokuCont > 0 && (effect_count & 7) == 0) {
			MT_KeikokuCont--;
			if (MT_KeikokuCont == 0) {
				MT_KeikokuY = 0;
			}
		}
	}

	// 60: the team leaves for NextMapNum. 70: the same by the world map (71-73). 75: team
	// NowMyTeam is deployed on its map: the field is cleared and the map loaded (steps 0-19).
	void MapChange_Step()
	{
		switch (GameStep) {
		case 60:
		case 70:
			AllMapIdoTeam = NowMyTeam;
			AllMapOldDispNum = MapNum;
			AllMapDispNum = NextMapNum;
			f_ZentaizuMove = 1.0f;
			Set_grbuf(NowMyTeam, team.TM_MAP, NextMapNum);
			GameStep = (GameStep == 70) ? 71 : 75;
			break;
		case 75:
			allobj_cls();
			n_MapIdouCount++;
			savedatasaved = false;
			savedataloaded = false;
			GameStep = 0;
			break;
		default:
			GameStep = 0;
			break;
		}
	}

	// 71: 全体図で部隊 AllMapIdoTeam が AllMapOldDispNum から AllMapDispNum へ移る様子 (f_ZentaizuMove 1→0)。
	// 始める側は三つの番号を入れて GameStep = 71 にする。72: 着いた地図に敵と味方がいれば 73 (攻め込む
	// 部隊の選択、semekomi_select が 75 へ)、そうでなければ NowMyTeam の地図へ 75。
	void AllMap_Step()
	{
		if (GameStep == 71) {
			if (isAllMapSenyou == false) {
				isAllMapSenyou = true;
				Fqweb.Allmap_graphicload();
				camp.allmapmode_set(AllMapOldDispNum);
				f_ZentaizuMove = 1f;
			} else if (f_ZentaizuMove > 0f) {
				f_ZentaizuMove -= 1f / 64;
			} else {
				f_ZentaizuMove = 0f;
				GameStep = 72;
			}
		} else if (GameStep == 72) {
			isAllMapSenyou = false;
			if (AllMapIdoTeam < MYTEAMMAX) {
				NowMyTeam = AllMapIdoTeam;
			} else {
				// An enemy squad came in: in the field, warning 8 names the map it came from.
				NextMapNum_Teki = AllMapOldDispNum;
				MT_KeikokuNum = 8;
				MT_KeikokuCont = 16;
			}
			if (check_tekiteam_inmap(AllMapDispNum, false) >= 0 && check_myteam_inmap(AllMapDispNum) >= 0) {
				MapNum = AllMapDispNum;
				camp.Hito_screen_set(MapNum);
				isAllMap = false;
				GameStep = 73;
			} else {
				isAllMap = false;
				GameStep = 75;
			}
		}
	}

	// Events and speech bubbles, once per field tick.
	void Event_Tick()
	{
		MapReLoad_Tick();
		Serif_Set();
		if (b_OpenEvent && !b_AutoNoSkip && Tap_Take(Fqweb.SCREEN_X - SKIPBOTTAN_RX, Fqweb.SCREEN_Y - SKIPBOTTAN_DY, 128, 64)) {
			Opening_Skip();
			return;
		}
		if (Message_Tick() || GameStep != 40) {
			return;
		}
		if (MapNum == 145 && ItemBuffa_Check(1856) && !b_EventData145 && team.Deka_sonzai()) {
			// The last boss's attacks are its own scenes: the big unit is their unit.
			for (int i = 0; i < team.Total_Hito; i++) if (team.sonzai_chk(i) && team.hito_[i].C_SIZE > 4) status.i_EventTooshiNum = i;
			eventdata.LASSBOSS_EventSet();
			AUTOEVENT_StartInit();
			b_EventData145 = true;
		}
		if (!b_EventData) {
			int k = status.tekigun_iru_mawari();
			if (k >= 0) {
				team.tekigun_kuru(k);
				return;
			}
			Kanti_Check();
		}
		eventdata.Auto_Event_Check();
	}

	// cmMapReLoad (GameInitStep 5): the field fades to white (6), the map's other layout, which
	// FQWEB.MapDataLoad picks by the scene's flag, is loaded and taken as the load's step 1 takes it,
	// and the field fades back in (7). The units stay.
	void MapReLoad_Tick()
	{
		if (GameInitStep == 5) {
			Event_Fadeout_count = 255;
			GameInitStep = 6;
		} else if (GameInitStep == 6 && Event_Fadeout_count == 1) {
			if (!b_MapReLoad) {
				b_MapReLoad = true;
				Fqweb.MapDataLoad(false);
			}
			GameStep = 1;
			MapLoad_Step();
			if (GameStep == 2) {
				b_MapReLoad = false;
				Event_Fadein_count = 255;
				GameInitStep = 7;
			}
			GameStep = 40;
		}
	}

	// A fresh tap (inside x, y, w, h when w > 0), taken so that no other handler sees it.
	bool Tap_Take(int x, int y, int w, int h)
	{
		if (!Bottan_L || MouseBK) {
			return false;
		}
		if (w > 0 && (MouseX <= x || MouseX >= x + w || MouseY <= y || MouseY >= y + h)) {
			return false;
		}
		MouseBK = true;
		return true;
	}

	// The message boxes: warnings (every 4 ticks) and alert lifts (TeamManeger's) count down;
	// an item is handed over; the item and point boxes and the bubble wait for a tap. True while one
	// of them holds the scene.
	bool Message_Tick()
	{
		if (MT_KeikokuCont > 0 && (Sys_Count1 & 3) == 0 && --MT_KeikokuCont == 0) {
			MT_KeikokuY = 0;
		}
		if (MT_KaijyoCont > 0) {
			MT_KaijyoCont--;
		}
		if (MT_ItemGetMess > 0) {
			MT_ItemGetNum = MT_ItemGetMess;
			MT_ItemGetMess = 0;
			MT_ItemGetStat = (item_set_sim(NowMyTeam, MT_ItemGetNum) >= 0) ? 0 : 3;
			if (MT_ItemGetStat == 0) {
				item_set(NowMyTeam, MT_ItemGetNum, 1, true);
			}
			MT_ItemGetCont = (MT_ItemGetStat == 0) ? 16 : 100;
		}
		if (MT_ItemGetCont > 0) {
			// "next" mark (stats 0, 6-8): closed by a tap; the others time out.
			bool next = MT_ItemGetStat == 0 || (MT_ItemGetStat >= 6 && MT_ItemGetStat <= 8);
			if (MT_ItemGetCont > 1 || !next) {
				MT_ItemGetCont--;
			} else if (Tap_Take(0, 0, 0, 0)) {
				MT_ItemGetCont = 0;
			}
			return true;
		}
		if (MT_PointGetCont > 0) {
			if (MT_PointGetCont > 1) {
				MT_PointGetCont--;
			} else if (Tap_Take(0, 0, 0, 0)) {
				g_iAdsPoint += MT_PointGet;
				MT_PointGet = 0;
				MT_PointGetCont = 0;
			}
			return true;
		}
		if (MT_MessageCont != 0) {
			if (Tap_Take(0, 0, 0, 0)) {
				if (MT_NextMessageNum != 0) {
					MT_MessageNum = MT_NextMessageNum;
					MT_NextMessageNum = 0;
				} else {
					Message_Close();
				}
			}
			// A notice of a map or of a death (9000 up) leaves the scene running.
			return MT_MessageNum > 0 && MT_MessageNum < 9000;
		}
		return false;
	}

	// A bubble closes: its booked flag is set, and a unit's offer (code 2 up) asks to join unless
	// that join is already made.
	void Message_Close()
	{
		MT_MessageCont = 0;
		MT_MessageNum = 0;
		if (eventflagsetyoyaku != 0) {
			ItemBuffa_Set(eventflagsetyoyaku);
			eventflagsetyoyaku = 0;
		}
		if (MT_MessageEvent >= 2 && !Join_Done(MT_MessageEvent)) {
			i_Pouse = 11;
			i_YN = 0;
			b_YN_MODE = true;
		} else {
			MT_MessageEvent = 0;
		}
	}

	// The join of bubble code cod (6 dwarves, 7 centaurs) is made.
	bool Join_Done(int cod)
	{
		return (cod == 6 && ItemBuffa_Check(FLAG_JOIN_DOWAF)) || (cod == 7 && ItemBuffa_Check(FLAG_JOIN_KENTOUROS));
	}

	// The trigger zones (MAP_KANTI: x1, y1, x2, y2, p, number): the controlled unit entering one
	// plays its scene; SetAUTOEVENT puts the number back when the scene does not play.
	void Kanti_Check()
	{
		int k = -1;
		int h = Control_Hito;
		if (h >= 0 && team.sonzai_chk(h)) {
			float x = team.hito_[h].f_X;
			float y = team.hito_[h].f_Y;
			for (int i = 0; i < MAP_KANTI.Length / 6 && k < 0; i++) {
				int o = i * 6;
				if (MAP_KANTI[o + 5] >= 1000 && x >= MAP_KANTI[o] && x <= MAP_KANTI[o + 2] && y >= MAP_KANTI[o + 1] && y <= MAP_KANTI[o + 3]) {
					k = i;
				}
			}
		}
		if (k >= 0 && k != KantiIn) {
			int evNum = MAP_KANTI[k * 6 + 5];
			MAP_KANTI[k * 6 + 5] = 0;
			eventdata.SetAUTOEVENT(evNum, k);
		}
		KantiIn = k;
	}

	// The dialogue: FQ1Serif_T of the map shown and FQ1Serif, from binary/FQ1Serif.
	void Serif_Set()
	{
		if (FQ1Serif == null) {
			FQ1Serif = Serif_Load("S");
		}
		if (SerifMap != MapNum || FQ1Serif_T == null) {
			FQ1Serif_T = Serif_Load(MapNum.ToString());
			SerifMap = MapNum;
		}
	}

	// A line "@key key ..." starts a section: "@S" the units' table, "@60" map 60's. A block is its
	// lines up to an empty one, read as the "\0" that SerifNum counts; entry 0 is one, so block 1
	// starts at index 1. "\0"s at the end end the last block.
	string[] Serif_Load(string key)
	{
		System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
		TextAsset ta = Resources.Load("binary/FQ1Serif", typeof(TextAsset)) as TextAsset;
		bool on = false;
		l.Add("\0");
		if (ta != null) {
			foreach (string r in ta.text.Replace("\r", "").Split('\n')) {
				if (r.StartsWith("@")) {
					on = System.Array.IndexOf(r.Substring(1).Split(' '), key) >= 0;
				} else if (on) {
					l.Add((r.Length == 0) ? "\0" : r);
				}
			}
		}
		for (int i = 0; i < 6; i++) {
			l.Add("\0");
		}
		return l.ToArray();
	}

	// Enters the camp (GameStep 50) from the camp icon.
	public void Camp_Enter()
	{
		team.Team_Back(NowMyTeam, team.MyStartTeam);
		team.HitoToGrBuf(team.MyStartTeam);
		GameStep = 50;
		GameMode = 5;
		camp_state = 0;
		i_Pouse = Pouse_off;
		bDispUnderBar_Push = g_bDispUnderBar;
		g_bDispUnderBar = false;
		change_underbar();
		grand.Screen_Tyousei();
	}

	void Reload_Step()
	{
		// 89 reloads the autosave, 90 the camp's save (else the autosave); 91 and 92 restart the
		// prologue or the main chapter. A save that does not load starts the prologue anew.
		// The working state is dropped first, so a fresh buffer keeps its start values.
		allobj_cls();
		grbufdataloaded = 0;
		if (GameStep == 89) {
			Fqweb.ParaLoad();
		} else if (GameStep == 90) {
			if (!Fqweb.ParaLoad_sub("Fq1s_data", "Fq2s_data", false)) Fqweb.ParaLoad();
		} else {
			if (GameStep == 92) Fqweb.ParaReLoad_Honpen();
			else Fqweb.ParaReLoad();
		}
		BundleLoadStart();
		CheckTekiTeam();
		isAllMap = false;
		i_Pouse = Pouse_off;
		camp_state = 0;
		GameStep = 0;
	}

	// Ticks spent in the current step of End_Step.
	public int End_count;

	// 80: the player's side is beaten; 81: the retry choice (camp_state 62, drawn over the field);
	// 82: the end image. 100: the prologue is over, the main chapter starts. 101-103: the last
	// boss falls, meteors and darkening circles (paint moves 101 to 102); 104: the movie; 105: the
	// closing text. 110: the roll of the soldiers, whose skip button gives 120, the end.
	void End_Step()
	{
		End_count++;
		switch (GameStep) {
		case 80:
			if (End_count < 75) break;
			camp_state = 62;
			i_YN = 0;
			y_corsor = isHonpen() ? 1 : 0;
			// A press held from the battle does not choose.
			MouseBK = Bottan_L;
			End_Next(81);
			break;
		case 81:
			// A restart gives 91/92 (Camp.data_restert); "やめる" or back leaves the choice.
			if (camp_state == 62) break;
			Fqweb.End_graphicload(0);
			End_Next(82);
			break;
		case 82:
		case 103:
			if (End_count < 50 || (End_count < 500 && !(Bottan_L && !MouseBK))) break;
			MouseBK = true;
			if (GameStep == 103) camp.ending_mess_init();
			End_Next((GameStep == 103) ? 104 : 110);
			break;
		case 100:
			byte[] jyosyou = grbufdata;
			End_count = 0;
			GameStep = 92;
			Reload_Step();
			Jyosyou_Kekka(jyosyou);
			Fqweb.savefile();
			Debug.Log("Main chapter starts, team " + NowMyTeam + " on map " + MapNum);
			break;
		case 102:
			if (End_count < 100) break;
			Fqweb.End_graphicload(1);
			End_Next(103);
			break;
		case 105:
			if (camp.ending_mess_sy > 1300) End_Next(110);
			break;
		case 120:
			Application.Quit();
			break;
		}
	}

	void End_Next(int step)
	{
		End_count = 0;
		GameStep = step;
	}

	// The last boss has fallen on map 145: the squad and its persons go back to the save buffer,
	// and the ending begins.
	public void Ending_Start()
	{
		team.Team_Back(NowMyTeam, team.MyStartTeam);
		team.HitoToGrBuf(team.MyStartTeam);
		b_EventData = false;
		b_EventData145 = false;
		i_Pouse = Pouse_off;
		Fqweb.meteo_step = 0;
		Fqweb.umaru_step = 0;
		// The end image (drawn from step 82 on) comes once the screen is dark, not an earlier defeat's.
		Fqweb.EndBmp = null;
		// Each paint of steps 101-103 adds 2, so an odd start meets the KO sound's (Paint_count & 31) == 1.
		Paint_count = 1;
		End_Next(101);
	}

	// The prologue's results in the main chapter's start data (jyo holds the prologue's buffer):
	// kills add to the chapter totals, and whoever lived and rose above the preset level keeps the
	// grown record.
	void Jyosyou_Kekka(byte[] jyo)
	{
		int[] w = { team.Hp_GETTW, team.Hp_GETT, team.Hp_GETMW, team.Hp_GETM };
		for (int h = 0; h < PHITOMAX; h++) {
			int ad = GRADMAX + h * 32;
			for (int i = 0; i < 4; i += 2) {
				int n = System.Math.Min(Get_hparaW(h, w[i]) + jyo[ad + w[i + 1]], 0xffff);
				Set_hpara(h, w[i], n & 0xff);
				Set_hpara(h, w[i] + 1, n >> 8);
			}
			if ((jyo[ad + team.Hp_FLAG] & 64) != 0 || jyo[ad + team.Hp_LV] <= Get_hpara(h, team.Hp_LV)) continue;
			for (int i = team.Hp_LV; i <= team.Hp_SPED; i++) {
				if (i != team.Hp_HIROU) Set_hpara(h, i, jyo[ad + i]);
			}
		}
	}

	// Takes a buffer fresh from Fq1dataCL16 (mode 0) or Fq1dataCL26 (mode 1) as the working state;
	// only the points carry over from before.
	public void Game_Analaze(int mode)
	{
		Setwork2grbufdata();
		grbufdata[2] = (byte)mode;
		Setgrbufdata2work();
		grbufdataloaded = 1;
		savedataloaded = false;
		savedatasaved = false;
		Debug.Log("*Game_Analaze mode=" + mode + " SHUJINKOU=" + SHUJINKOU + " MapNum=" + MapNum + " NowMyTeam=" + NowMyTeam);
	}

	public bool Game_Start_OK()
	{
		return GameInitStep >= 1 && Camp_Start > 0 && EventData_Start > 0 && Suuji_Start > 0 && YaManeger_Start > 0;
	}

	// grbufdata, the save buffer. binary/Fq1dataCL16 (prologue) and Fq1dataCL26 (main chapter) hold its
	// start values and are of equal length; binary/Fq1sabd, the save mask, is as long. Bytes:
	//   0-1      checksum, written by FQWEB.savefile_sub
	//   2        chapter: 0 prologue, 1 main chapter
	//   3 SHUJINKOU, 4 team.LevelMax, 5 GameLevel, 6 NowMyTeam, 7 MapNum, 8-9 n_MapIdouCount,
	//   10-13 g_iAdsPoint, 14-17 g_iKoukanPoint (words low byte first)
	//   GRFLAG   256 bytes of flags: flag n is bit (n & 7) of byte n >> 3 (ItemBuffa_Check/Set)
	//   GRTEAM   teams 0..KAIKOBUTAI of GRTEAMSIZE bytes: the TM_* fields, then from GRMEN MEMBERMAX
	//            person numbers of 2 bytes, leader first, 0xffff empty; players 0..MYTEAMMAX-1,
	//            enemies MYTEAMMAX..MYTEAMMAX+TKTEAMMAX-1 (person numbers 1000+ are class units)
	//   GRPACK   item packs of teams 0..MYTEAMMAX-1: status.ITEMMAX slots of (item id, count)
	//   GRADMAX  persons 0..PHITOMAX-1 of 32 bytes: the Hp_* fields (Hp_GETTW, Hp_GETMW are words)
	// Setwork2grbufdata/Setgrbufdata2work carry the header; the rest is read and written in place.
	public int Get_grbuf(int team, int grbufIdx)
	{
		return grbufdata[GRTEAM + team * GRTEAMSIZE + grbufIdx];
	}

	public int Get_grbuf_mannum(int team, int slot)
	{
		int ad = GRTEAM + team * GRTEAMSIZE + GRMEN + slot * 2;
		int hito = grbufdata[ad] + (grbufdata[ad + 1] << 8);
		if (hito == 0xffff) return -1;
		return hito;
	}

	public void Set_grbuf_mannum(int team, int slot, int hito)
	{
		int ad = GRTEAM + team * GRTEAMSIZE + GRMEN + slot * 2;
		grbufdata[ad] = (byte)hito;
		grbufdata[ad + 1] = (byte)(hito >> 8);
	}

	public int Get_hpara(int hito, int hparaIdx)
	{
		return grbufdata[GRADMAX + hito * 32 + hparaIdx];
	}

	public int Get_hparaW(int hito, int hparaIdx)
	{
		return Get_hpara(hito, hparaIdx) + (Get_hpara(hito, hparaIdx + 1) << 8);
	}

	public Texture GetManualFromAssetBundle(string fname)
	{
		if (ManualeBundleCache == null) { return null; }
		return ManualeBundleCache.LoadAsset<Texture>(fname);
	}

	public bool Hani_chk(float x1, float y1, float x2, float y2, float len)
	{
		return kyori(x1, y1, x2, y2) <= len;
	}

	// A shot at x, y meets the body of sizeX x sizeY tiles at tx, ty, the reach widened by rate.
	public bool Headon_m(float x, float y, int tx, int ty, float rate, int sizeX, int sizeY)
	{
		return System.Math.Abs(x - tx - sizeX / 2f) * 2 < sizeX + rate && System.Math.Abs(y - ty - sizeY / 2f) * 2 < sizeY + rate;
	}

	// Allies that may be called as reinforcements: 1 once their join is made.
	public int iJoinCamerott()
	{
		return ItemBuffa_Check(FLAG_JOIN_CAMEROTT) ? 1 : 0;
	}

	public int iJoinElf()
	{
		return ItemBuffa_Check(FLAG_JOIN_ELF) ? 1 : 0;
	}

	public void InputCheck_main()
	{
		Event ev = Event.current;
		if (ev == null) { return; }
		float sc = (fScale > 0) ? fScale : 1f;
		MouseX = (int)(ev.mousePosition.x / sc);
		MouseY = (int)(ev.mousePosition.y / sc);
		switch (ev.type)
		{
			case EventType.MouseDown:
				if (ev.button != 0) { Bottan_R = true; return; }
				Bottan_L = true;
				g_TouchCount = 1;
				Map_Mouse_Set();
				// While a scene runs the press is only seen as held (bubbles, skip), not as play.
				if (!b_OutOfMouse) { Mouse_Down(); }
				break;
			case EventType.MouseDrag:
				Map_Mouse_Set();
				if (isCrossKey) {
					CrossKey_Set(MouseX - g_fCrossKeyX, MouseY - g_fCrossKeyY);
				} else if (isKoteiKey) {
					KoteiKey_Set();
				}
				break;
			case EventType.MouseUp:
				if (ev.button != 0) { Bottan_R = false; return; }
				if (MouseMemCatch >= 0) { Member_Drop(); }
				Bottan_L = false;
				MouseBK = false;
				g_TouchCount = 0;
				DragFlag = false;
				b_FireKeyOn = false;
				isCrossKey = false;
				isKoteiKey = false;
				g_iCrossKeyIn = -1;
				giCrossKey_dx = 0;
				giCrossKey_dy = 0;
				break;
			case EventType.KeyDown:
				Key_Down(ev.keyCode);
				break;
			case EventType.KeyUp:
				Key_Up(ev.keyCode);
				break;
		}
	}

	// The map tile under the pointer: the inverse of the unit drawing (Gocha.paint_hito).
	void Map_Mouse_Set()
	{
		float k = (Fqweb.g_fKakudai > 0) ? Fqweb.g_fKakudai : 1f;
		Map_Mouse_X = (int)((MouseX - Draw_Offset_X - GameSX) / k + DispMapX) / 16;
		Map_Mouse_Y = (int)((MouseY - Draw_Offset_Y - GameSY) / k + DispMapY) / 16;
	}

	void Mouse_Down()
	{
		if (GameStep == 40 && (Icon_Tap() || TateKey_Tap())) { return; }
		if (GameStep == 50 && TITLE_BAR_YL > 0 && Camp_Icon_Tap()) { return; }
		if (MouseY <= TITLE_BAR_YL || MouseY >= Fqweb.SCREEN_Y - SITA_STATE_YL) { return; }
		if (isAllMap) {
			// The world map scrolls with a pad put down where the press is.
			CrossKey_Start();
		} else if (GameStep == 40) {
			Field_Tap();
		}
	}

	bool Icon_Hit(int x, int y)
	{
		return MouseX > x && MouseX < x + status.ic_szb_x && MouseY > y && MouseY < y + status.ic_szb_y;
	}

	// The title bar's icons as Status.title_draw lays them out; true when the press hit one.
	bool Icon_Tap()
	{
		Status st = status;
		int y = st.ic_y;
		if (b_OpenEvent || isAllMapSenyou || b_AutoMode) { return false; }
		if (!g_bDispTITLE_BAR && i_Pouse != Pouse_ALLMAP && i_Pouse != Pouse_MANUAL) { return false; }
		if (Icon_Hit(st.ic_soku, y)) {
			Pouse_Set(Pouse_MANUAL);
		} else if (Icon_Hit(st.ic_system, y)) {
			Pouse_Set(Pouse_SYSTEM);
		} else if (Icon_Hit(st.ic_book, y)) {
			Pouse_Set(Pouse_BOOK);
		} else if (Icon_Hit(st.ic_leader, y)) {
			if (team.MyStartTeam < 0 || team.LEADER[team.MyStartTeam] < 0) { return false; }
			Control_Hito = team.LEADER[team.MyStartTeam];
		} else if (Icon_Hit(st.ic_magic, y) && Control_Hito >= 0 && (team.hito_[Control_Hito].CTOK & 4096) != 0) {
			Pouse_Set(Pouse_MAGIC);
		} else if (Icon_Hit(st.ic_camp, y)) {
			if (!b_CanCamp || i_Pouse != Pouse_off) { return false; }
			Camp_Enter();
		} else if (Icon_Hit(st.ic_pouse, y)) {
			Pouse_Set(1);
		} else if (isTatenaga || !Command_Tap(y)) {
			return false;
		}
		MouseBK = true;
		SE_IconON();
		return true;
	}

	// The four commands: normal, attack, retreat, stop.
	bool Command_Tap(int y)
	{
		int[] ic = { status.ic_tuujyo, status.ic_kouige, status.ic_nige, status.ic_teisi };
		for (int i = 0; i < 4; i++) {
			if (Icon_Hit(ic[i], y)) {
				CommandCode[Control_Team] = i;
				return true;
			}
		}
		return false;
	}

	// Pause modes the icons, the pause icon and the back key may open and close.
	bool Menu_Mode()
	{
		return i_Pouse == 1 || i_Pouse == Pouse_MANUAL || i_Pouse == Pouse_SYSTEM || i_Pouse == Pouse_BOOK
			|| i_Pouse == Pouse_MAGIC || i_Pouse == Pouse_CCHANGE;
	}

	// An icon opens its mode, or closes it when it is open; the pause icon closes any menu.
	void Pouse_Set(int p)
	{
		if (i_Pouse == p || (p == 1 && i_Pouse != Pouse_off) || (p == Pouse_MANUAL && i_Pouse == Pouse_ALLMAP)) {
			Menu_Close();
		} else if (i_Pouse == Pouse_off || Menu_Mode()) {
			i_Pouse = p;
			corsor_keypos = 0;
			Manual_Back();
		}
	}

	// Back: a manual page goes back to the manual menu, the world map to the field, a menu closes.
	bool Menu_Close()
	{
		if (i_Pouse == Pouse_ALLMAP) {
			AllMap_Exit();
		} else if (i_Pouse == Pouse_MANUAL && Manual_Back()) {
		} else if (Menu_Mode()) {
			i_Pouse = Pouse_off;
		} else {
			return false;
		}
		corsor_keypos = 0;
		return true;
	}

	// From a manual page back to the manual menu.
	bool Manual_Back()
	{
		if (MANUAL_NUM <= 0) { return false; }
		MANUAL_NUM = 0;
		if (Fqweb.ManualBmp != null) { ManualBundleRelease(); }
		return true;
	}

	// The camp's title icons as Camp.title_draw shows them: the settings book (70), the manual (80),
	// and back, which is the back key.
	bool Camp_Icon_Tap()
	{
		Status st = status;
		int y = st.ic_y;
		int cs = camp_state;
		if (Icon_Hit(st.ic_book_c, y) && (cs == 2 || cs == 70)) {
			camp_state = (cs == 2) ? 70 : 2;
		} else if (Icon_Hit(st.ic_soku_c, y) && (cs == 2 || cs == 80)) {
			if (cs == 2) {
				camp_state = 80;
			} else if (!Manual_Back()) {
				camp_state = 2;
			}
		} else if (Icon_Hit(st.ic_camp_c, y) && cs != 1 && cs != 2 && !b_YN_MODE) {
			if (cs != 80 || !Manual_Back()) { Control_Key = 99; }
		} else {
			return false;
		}
		MouseBK = true;
		SE_IconON();
		return true;
	}

	// The portrait under bar (Status.TateComIcon): commands, the item and fire keys, the fixed cross key.
	bool TateKey_Tap()
	{
		Status st = status;
		if (!isTatenaga || !g_bDispUnderBar || b_AutoMode || b_OpenEvent || isAllMapSenyou) { return false; }
		if (Command_Tap(st.ic_y2)) {
			MouseBK = true;
			SE_IconON();
		} else if (MouseX > st.ic_fire_kanti_xs && MouseX < st.ic_fire_kanti_xs + st.ic_fire_kanti_xl
			&& MouseY > st.ic_fire_y && MouseY < st.ic_fire_y + st.ic_fire_yl) {
			b_FireKeyOn = true;
		} else if (MouseX > st.ic_item_kanti_xs && MouseX < st.ic_item_kanti_xs + st.ic_item_kanti_xl
			&& MouseY > st.ic_item_y && MouseY < st.ic_item_y + st.ic_item_yl) {
			b_ItemKeyOn = true;
		} else if (b_USE_KOTEIKEY && MouseX > st.croskey_kotei_x && MouseX < st.croskey_kotei_x + st.croskey_size
			&& MouseY > st.croskey_kotei_y && MouseY < st.croskey_kotei_y + st.croskey_size) {
			isKoteiKey = true;
			KoteiKey_Set();
		} else {
			return false;
		}
		return true;
	}

	void KoteiKey_Set()
	{
		float h = status.croskey_size / 2;
		CrossKey_Set(MouseX - status.croskey_kotei_x - h, MouseY - status.croskey_kotei_y - h);
	}

	void CrossKey_Start()
	{
		isCrossKey = true;
		g_fCrossKeyX = MouseX;
		g_fCrossKeyY = MouseY;
		CrossKey_Set(0, 0);
	}

	// The pad's input from the pointer's offset to its centre, in the pad's 128-dot space: the arm
	// (0 up, 1 left, 2 down, 3 right) on the longer axis, 5 (the whole pad) at the centre, and
	// dx/dy as step counts whose ratio walks a slant.
	void CrossKey_Set(float dx, float dy)
	{
		float e = 128f / status.croskey_size;
		dx *= e;
		dy *= e;
		giCrossKey_dx = (int)(dx / 16);
		giCrossKey_dy = (int)(dy / 16);
		if (giCrossKey_dx == 0 && giCrossKey_dy == 0) {
			g_iCrossKeyIn = 5;
		} else if (System.Math.Abs(dx) > System.Math.Abs(dy)) {
			g_iCrossKeyIn = (dx < 0) ? 1 : 3;
		} else {
			g_iCrossKeyIn = (dy < 0) ? 0 : 2;
		}
	}

	// The unit drawn under the pointer, or -1.
	int Hito_Tap()
	{
		float k = (Fqweb.g_fKakudai > 0) ? Fqweb.g_fKakudai : 1f;
		float x = (MouseX - Draw_Offset_X - GameSX) / k;
		float y = (MouseY - Draw_Offset_Y - GameSY) / k;
		// The box paint_hito draws (CharaWidth x CharaHeight at drawx, drawy - jisin_Y); the unit
		// drawn last lies on top.
		for (int i = team.Total_Hito - 1; i >= 0; i--) {
			Gocha h = team.hito_[i];
			if ((team.DERU_FLG0[i] & 32768) == 0 || (h.FLG0 & 8) != 0) { continue; }
			if (x >= h.drawx && x < h.drawx + h.CharaWidth && y >= h.drawy - jisin_Y && y < h.drawy - jisin_Y + h.CharaHeight) {
				return i;
			}
		}
		return -1;
	}

	// A press on the field: a unit of the controlled team takes control (or, the controlled one,
	// opens the character change), otherwise the controlled unit walks toward the point.
	void Field_Tap()
	{
		int h = Hito_Tap();
		bool mine = h >= 0 && team.hito_[h].TM_NUM == Control_Team;
		if (h >= 0) { Click_Hito = h; }
		if (i_Pouse == Pouse_CCHANGE) {
			if (MouseX >= MiniST_X && MouseX < MiniST_X + MiniST_XL && MouseY >= MiniST_Y && MouseY < MiniST_Y + MiniST_YL) {
				return;
			}
			if (mine) { Control_Hito = h; }
			i_Pouse = Pouse_off;
		} else if (i_Pouse != Pouse_off) {
			return;
		} else if (mine && h == Control_Hito) {
			i_Pouse = Pouse_CCHANGE;
		} else if (mine && b_MCCFlg) {
			Control_Hito = h;
		} else {
			if (b_UseMapDirect) {
				DragFlag = true;
			} else {
				CrossKey_Start();
			}
			return;
		}
		MouseBK = true;
		SE_IconON();
	}

	// A name dropped on another column of the status bar trades formation places with it.
	void Member_Drop()
	{
		int c = (int)((MouseX - 8 - Rangai_XL) / Ran_Step_XL);
		if (c > 0 && c < status.TeamST_1.Length && MouseY > Fqweb.SCREEN_Y - SITA_STATE_YL) {
			Gocha a = team.hito_[MouseMemCatch];
			Gocha b = team.hito_[status.TeamST_1[c]];
			if (b != a && b.TM_NUM == a.TM_NUM && b.TM_POS1 > 0) {
				int p = a.TM_POS1;
				a.TM_POS1 = b.TM_POS1;
				b.TM_POS1 = p;
			}
		}
		MouseMemCatch = -1;
	}

	// Keys as Control_Key: the arrows (or WASD) as FG_Control_Key, 5 fire (Space, Z), 6 item (X),
	// 99 back (Escape, Backspace); -1 for others.
	int Key_Code(KeyCode k)
	{
		switch (k)
		{
			case KeyCode.UpArrow: case KeyCode.W: return (int)FG_Control_Key.Key_U;
			case KeyCode.LeftArrow: case KeyCode.A: return (int)FG_Control_Key.Key_L;
			case KeyCode.DownArrow: case KeyCode.S: return (int)FG_Control_Key.Key_D;
			case KeyCode.RightArrow: case KeyCode.D: return (int)FG_Control_Key.Key_R;
			case KeyCode.Space: case KeyCode.Z: return 5;
			case KeyCode.X: return 6;
			case KeyCode.Escape: case KeyCode.Backspace: return 99;
		}
		return -1;
	}

	void Key_Down(KeyCode k)
	{
		if (b_OutOfMouse) { return; }
		int c = Key_Code(k);
		if (k == KeyCode.Return) {
			// Confirm: the menus take a held key with the button as a click.
			b_KeyPressd = true;
			Bottan_L = true;
		} else if (c == 99 && ((GameStep == 40 && Menu_Close()) || (GameStep == 50 && camp_state == 80 && Manual_Back()))) {
			Control_Key = -1;
		} else if (c >= 0) {
			Control_Key = c;
			b_KeyPressd = true;
			if (c == 6) { b_ItemKeyOn = true; }
		}
	}

	void Key_Up(KeyCode k)
	{
		int c = Key_Code(k);
		if (k == KeyCode.Return) {
			b_KeyPressd = false;
			Bottan_L = false;
			MouseBK = false;
		} else if (c >= 0 && (c == Control_Key || Control_Key < 0)) {
			Control_Key = -1;
			b_KeyPressd = false;
			if (c == 6) { b_ItemKeyOn = false; }
		}
	}

	// The main chapter (save byte 2, set from Fq1dataCL26 or when the prologue hands over).
	public bool isHonpen()
	{
		return grbufdata[2] != 0;
	}

	public bool IsYadoya(int MapNum)
	{
		return System.Array.IndexOf(YADOYAMAP, MapNum) >= 0;
	}

	public int item_check(int team, int slot)
	{
		// アイテムパックの枠 slot の品番 (空きは 0)。個数は item_suu
		item_suu = 0;
		if (team < 0 || team >= MYTEAMMAX || slot < 0 || slot >= status.ITEMMAX) {
			return 0;
		}
		int ad = pack_ad(team, slot);
		item_suu = grbufdata[ad + 1];
		return (item_suu > 0) ? grbufdata[ad] : 0;
	}

	public int item_dec(int team, int itemId, int count)
	{
		// パックから itemId を count 個減らし、残りの数を返す。無ければ -1
		int slot = item_slot(team, itemId);
		if (slot < 0) {
			return -1;
		}
		int ad = pack_ad(team, slot);
		int n = grbufdata[ad + 1] - count;
		if (n <= 0) {
			n = 0;
			grbufdata[ad] = 0;
		}
		grbufdata[ad + 1] = (byte)n;
		if (n == 0) {
			item_sort(team);
		}
		return n;
	}

	public void item_del_inteam(int team, int itemId)
	{
		int i = item_id_inteam(team, itemId);
		if (i >= 0) {
			int hito = Get_grbuf_mannum(team, i);
			Gocha g = hito_live(team, hito);
			if (g != null) {
				g.ITEM = 0;
			}
			Set_hpara(hito, Main.team.Hp_ITEM, 0);
		}
	}

	public int item_id_check(int team, int itemId)
	{
		return item_id_suu_check(team, itemId);
	}

	public int item_id_inteam(int team, int itemId)
	{
		// itemId を持っている隊員の並び番号。いなければ -1 (戦場に出ている兵士は今の持ち物を見る)
		int n = Get_grbuf(team, Main.team.TM_NINZU);
		for (int i = 0; i < n; i++) {
			int hito = Get_grbuf_mannum(team, i);
			Gocha g = hito_live(team, hito);
			if (((g != null) ? g.ITEM : Get_hpara(hito, Main.team.Hp_ITEM)) == itemId) {
				return i;
			}
		}
		return -1;
	}

	public int item_id_suu_check(int team, int itemId)
	{
		// パックにある品番 itemId の数
		int slot = item_slot(team, itemId);
		return (slot < 0) ? 0 : grbufdata[pack_ad(team, slot) + 1];
	}

	public bool item_kaisyuu(int itemId)
	{
		// 倒れた兵士の持ち物を操作中の部隊のパックに回収する
		if (item_set_sim(NowMyTeam, itemId) < 0) {
			return false;
		}
		item_set(NowMyTeam, itemId, 1, true);
		return true;
	}

	public void item_set(int team, int itemId, int count, bool stack)
	{
		// stack: 同じ品の枠に重ねる (false は空き枠に置く)
		if (itemId <= 0 || count <= 0) {
			return;
		}
		int slot = stack ? item_set_sim(team, itemId) : item_slot(team, 0);
		if (slot < 0) {
			return;
		}
		int ad = pack_ad(team, slot);
		int n = grbufdata[ad + 1] + count;
		grbufdata[ad] = (byte)itemId;
		grbufdata[ad + 1] = (byte)((n > 255) ? 255 : n);
	}

	public int item_set_sim(int team, int itemId)
	{
		// itemId を一つ入れる枠 (同じ品の枠か空き枠)。入らなければ -1。品が無い (0) なら 0
		if (team < 0 || team >= MYTEAMMAX) {
			return -1;
		}
		if (itemId <= 0) {
			return 0;
		}
		int slot = item_slot(team, itemId);
		if (slot >= 0 && grbufdata[pack_ad(team, slot) + 1] < 255) {
			return slot;
		}
		return item_slot(team, 0);
	}

	public void item_sort(int team)
	{
		// 空き枠を詰めて品番の順に並べる
		int max = status.ITEMMAX;
		int ad0 = pack_ad(team, 0);
		int[] buf = new int[max];
		int n = 0;
		for (int i = 0; i < max; i++) {
			if (item_check(team, i) > 0) {
				buf[n++] = (grbufdata[ad0 + i * 2] << 8) | item_suu;
			}
		}
		System.Array.Sort(buf, 0, n);
		for (int i = 0; i < max; i++) {
			grbufdata[ad0 + i * 2] = (byte)((i < n) ? buf[i] >> 8 : 0);
			grbufdata[ad0 + i * 2 + 1] = (byte)((i < n) ? buf[i] : 0);
		}
	}

	public int item_team_suu_1(int team, int itemId)
	{
		// 隊員の持ち物とパックを合わせた数
		return item_team_suu_2(team, itemId) + item_id_suu_check(team, itemId);
	}

	public int item_team_suu_2(int team, int itemId)
	{
		// itemId を持っている隊員の数
		int c = 0;
		int n = Get_grbuf(team, Main.team.TM_NINZU);
		for (int i = 0; i < n; i++) {
			if (Get_hpara(Get_grbuf_mannum(team, i), Main.team.Hp_ITEM) == itemId) {
				c++;
			}
		}
		return c;
	}

	public bool ItemBuffa_Check(int flagId)
	{
		return (grbufdata[GRFLAG + (flagId >> 3)] & (1 << (flagId & 7))) != 0;
	}

	public void ItemBuffa_Set(int flagId)
	{
		grbufdata[GRFLAG + (flagId >> 3)] |= (byte)(1 << (flagId & 7));
	}

	public void itempack_koukan(int team, int itemId, int toTeam, int toItemId)
	{
		// team のパックの itemId と toTeam のパックの toItemId を一つずつ取り替える
		if (item_id_suu_check(team, itemId) <= 0 || item_id_suu_check(toTeam, toItemId) <= 0) {
			return;
		}
		item_dec(team, itemId, 1);
		item_dec(toTeam, toItemId, 1);
		if (item_set_sim(toTeam, itemId) < 0 || item_set_sim(team, toItemId) < 0) {
			item_set(team, itemId, 1, true);
			item_set(toTeam, toItemId, 1, true);
		} else {
			item_set(toTeam, itemId, 1, true);
			item_set(team, toItemId, 1, true);
		}
		item_sort(team);
		item_sort(toTeam);
	}

	public void itempack_tuika(int team, int itemId, int toTeam)
	{
		// team のパックの品 itemId を一つ toTeam のパックへ移す
		if (item_id_suu_check(team, itemId) <= 0 || item_set_sim(toTeam, itemId) < 0) {
			return;
		}
		item_dec(team, itemId, 1);
		item_set(toTeam, itemId, 1, true);
		item_sort(toTeam);
	}

	// Zoom for the map now shown: 1 on the world map, else the field's last zoom.
	public void Kakudai_Init()
	{
		Fqweb.g_fKakudai = isAllMap ? 1.0f : Fqweb.g_fKakudai_old;
		Set_Draw_Offset();
	}

	public float kyori(float x1, float y1, float x2, float y2)
	{
		return (float)System.Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
	}

	public bool make_newteam(int hito, int team)
	{
		// team の兵士 hito を隊長にして空いている部隊番号に新しい部隊を作る
		int p = member_pos(team, hito);
		if (p < 0 || Get_grbuf(team, Main.team.TM_NINZU) < 2) {
			return false;
		}
		for (int t = 0; t < MYTEAMMAX; t++) {
			if (Get_grbuf(t, Main.team.TM_NINZU) == 0) {
				System.Array.Copy(grbufdata, GRTEAM + team * GRTEAMSIZE, grbufdata, GRTEAM + t * GRTEAMSIZE, GRTEAMSIZE);
				for (int i = 0; i < status.ITEMMAX * 2; i++) {
					grbufdata[pack_ad(t, 0) + i] = 0;
				}
				for (int i = 1; i < MEMBERMAX; i++) {
					Set_grbuf_mannum(t, i, 0xffff);
				}
				Set_grbuf_mannum(t, 0, hito);
				Set_grbuf(t, Main.team.TM_NINZU, 1);
				member_del(team, p);
				return true;
			}
		}
		MT_KeikokuNum = 56;		// これ以上部隊を作れない
		MT_KeikokuCont = 16;
		return false;
	}

	// The last boss's attacks (map 145, KOUDOU_145_1-5): a shake or flash, and the player's units
	// in reach are stunned. Fire falls on the controlled unit.
	public void Manti_Fire()
	{
		int h = Control_Hito;
		Manti_Attack((h >= 0) ? team.hito_[h].f_X : MAP_XS, (h >= 0) ? team.hito_[h].f_Y : MAP_YS, 3f, 0xff0000);
	}

	public void Manti_jisin()
	{
		jisin_DYMAX = 15;
		jisin_CountLimmit = 63;
		jisin_Count = jisin_CountLimmit;
		Manti_Attack(MAP_XS + MAP_XLM / 2f, MAP_YS + MAP_YLM / 2f, MAP_XLM + MAP_YLM, -1);
	}

	public void Manti_L_panchi()
	{
		Manti_Attack(MAP_XS + MAP_XLM / 4f, MAP_YS + MAP_YLM / 2f, MAP_XLM / 4f, 0xffffff);
	}

	public void Manti_R_panchi()
	{
		Manti_Attack(MAP_XS + MAP_XLM * 3 / 4f, MAP_YS + MAP_YLM / 2f, MAP_XLM / 4f, 0xffffff);
	}

	public void Manti_Tail()
	{
		Manti_Attack(MAP_XS + MAP_XLM / 2f, MAP_YS + MAP_YLM * 3 / 4f, MAP_XLM / 3f, 0xffff00);
	}

	// Stuns the player's side round x, y within len; col >= 0 flashes the screen in that colour.
	void Manti_Attack(float x, float y, float len, int col)
	{
		if (col >= 0) {
			Effect_Fadein_count = 255;
			Effect_Fadeout_count = 0;
			Effect_Fadein_count_dec = 8;
			Effect_Fadeout_count_dec = 8;
			Effect_Fade_color = col;
		}
		Fqweb.SET_SE6();
		if (Control_Hito >= 0) {
			ya.Magic_attack(-1, x, y, len, 1, 100, 50, -1, team.hito_[Control_Hito].ZOKUA, 1, 100);
		}
	}

	public void ManualBundleRelease()
	{
		// Only the page shown is let go: the bundle stays for the next page.
		Resources.UnloadAsset(Fqweb.ManualBmp);
		Fqweb.ManualBmp = null;
	}

	// Quake magic on map 46 opens the way (KOUDOU_46_p); the revival stone on map 47 (KOUDOU_47).
	public void Map_EventSet_46()
	{
		AUTOEVENT_Set(eventdata.KOUDOU_46_p);
	}

	public void Map_EventSet_47()
	{
		AUTOEVENT_Set(eventdata.KOUDOU_47);
	}

	public bool map_hani_atari(float x, float y, int sizeX, int sizeY)
	{
		return grand.map_hani_atari(x, y, sizeX, sizeY);
	}

	// Per-map work cleared for a new map.
	public void Map_HanyouFlag_cls()
	{
		Screen_Hito = -1;
		Click_Hito = -1;
		DistanceX = DistanceY = 0;
		jisin_Count = jisin_Y = 0;
		eventflagsetyoyaku = 0;
		b_KyouseiScroll = false;
	}

	public void member_swap(int hito1, int team1, int hito2, int team2, int mode)
	{
		// hito1 (team1) と hito2 (team2) を入れ替える。hito2 < 0 は hito1 を team2 の最後に移す。
		// 隊長が抜ける時は次の者が隊長になる。最後の一人なら、mode 0 は確認 (camp_state 22) を出し、
		// 1 で部隊は消え、パックは team2 へ渡す
		int p1 = member_pos(team1, hito1);
		if (p1 < 0) {
			return;
		}
		if (hito2 >= 0) {
			int p2 = member_pos(team2, hito2);
			if (p2 >= 0) {
				Set_grbuf_mannum(team1, p1, hito2);
				Set_grbuf_mannum(team2, p2, hito1);
			}
			return;
		}
		int n2 = Get_grbuf(team2, team.TM_NINZU);
		if (team1 == team2 || n2 >= MEMBERMAX) {
			return;
		}
		if (p1 == 0 && mode == 0 && Get_grbuf(team1, team.TM_NINZU) == 1) {
			wk_hito1 = hito1;
			wk_team1 = team1;
			wk_hito2 = hito2;
			wk_team2 = team2;
			camp_state = 22;
			i_YN = 0;
			b_YN_MODE = true;
			y_corsor = 1;
			return;
		}
		if (Get_grbuf(team1, team.TM_NINZU) == 1) {
			for (int i = 0; team1 < MYTEAMMAX && team2 < MYTEAMMAX && i < status.ITEMMAX; i++) {
				int it = item_check(team1, 0);
				int n = item_suu;
				if (it <= 0 || item_set_sim(team2, it) < 0) {
					break;
				}
				item_set(team2, it, n, true);
				item_dec(team1, it, n);
			}
		}
		member_del(team1, p1);
		Set_grbuf_mannum(team2, n2, hito1);
		Set_grbuf(team2, team.TM_NINZU, n2 + 1);
	}

	// A scene of the opening is over (cmOpeningEventEnd, and cmOpeningJyosyouEnd after its closing
	// scene): the next team of OPENING_TEAM is deployed. Before the last, both halves of the prologue
	// (flags 1930, 1931) are marked done, so that map 60 plays the closing KOUDOU_60_h.
	public void OpeningEventEnd()
	{
		int i = System.Array.IndexOf(OPENING_TEAM, NowMyTeam, OpeningNo) + 1;
		if (i <= 0 || i >= OPENING_TEAM.Length || ItemBuffa_Check(FLAG_KOUDOU_60_h)) {
			Opening_End();
			return;
		}
		if (i == OPENING_TEAM.Length - 1) {
			ItemBuffa_Set(1930);
			ItemBuffa_Set(1931);
		}
		OpeningNo = i;
		NowMyTeam = OPENING_TEAM[i];
		GameStep = 75;
	}

	// The skip button: the scene stops and the opening goes on to its closing scene.
	void Opening_Skip()
	{
		Event_Stop();
		OpeningNo = OPENING_TEAM.Length - 2;
		NowMyTeam = OPENING_TEAM[OpeningNo];
		OpeningEventEnd();
	}

	// The end of the opening: the hero's (SHUJINKOU's) team is deployed.
	void Opening_End()
	{
		Event_Stop();
		b_OpenEvent = false;
		b_AutoNoSkip = false;
		b_AutoMode = false;
		b_OutOfMouse = false;
		b_StatusDraw = true;
		for (int t = MYTEAMMAX - 1; t >= 0; t--) {
			if (Get_grbuf_mannum(t, 0) == SHUJINKOU) {
				NowMyTeam = t;
			}
		}
		GameStep = 75;
	}

	// The running scene and its boxes stop where they are; its scroll lock and speed scroll end,
	// as its own end leaves them.
	void Event_Stop()
	{
		b_EventData = false;
		b_ScrollLock = false;
		b_SpeedScroll = false;
		MT_MessageCont = 0;
		MT_NextMessageNum = 0;
		eventdata.Auto_Event_ParaReset();
		AUTOEVENT_End();
	}

	public void ParaInit()
	{
		grbufdataloaded = 0;
		savedataloaded = false;
		savedatasaved = false;
		SHUJINKOU = team.HM_CONSTANTIN;
		GameLevel = 1;
		NowMyTeam = 0;
		MapNum = 0;
		n_MapIdouCount = 0;
		iLoad_error = 0;
		BundleLoadStart();
	}

	// A new game starts with the opening: OPENING_TEAM's teams in turn, each on its map with the
	// map's scene (EventData.Map_EventSet), while b_OpenEvent.
	public void ParaLoad_opening()
	{
		b_OpenEvent = true;
		b_AutoNoSkip = false;
		OpeningNo = 0;
		NowMyTeam = OPENING_TEAM[0];
		MapNum = Get_grbuf(NowMyTeam, team.TM_MAP);
	}


	// The five asset bundles, downloaded from the asset server at strMyUrl; the loading steps
	// wait for them. A failed download sets iLoad_error 2, whose retry (GameStep 90) starts again.
	void BundleLoadStart()
	{
		if (!bundleLoading && (MapBundleCache == null || CharaBundleCache == null || EffectBundleCache == null || BGMBundleCache == null || ManualeBundleCache == null)) {
			bundleLoading = true;
			StartCoroutine(BundleLoad());
		}
	}

	bool bundleLoading;

	System.Collections.IEnumerator BundleLoad()
	{
		string[] name = { "Map", "Chara", "Effect", "BGM", "Manual" };
		for (int i = 0; i < name.Length; i++) {
			if (BundleProg(i, 0) >= 1f) continue;
			using WWW www = new WWW(strMyUrl + "/" + name[i] + ".zip");
			while (!www.isDone) {
				BundleProg(i, www.progress);
				yield return null;
			}
			AssetBundle b = www.error == null ? www.assetBundle : null;
			if (b == null) {
				Debug.LogError("BundleLoad " + www.url + " error: " + www.error);
				iLoad_error = 2;
				bundleLoading = false;
				yield break;
			}
			if (i == 0) MapBundleCache = b;
			if (i == 1) CharaBundleCache = b;
			if (i == 2) EffectBundleCache = b;
			if (i == 3) BGMBundleCache = b;
			if (i == 4) ManualeBundleCache = b;
			BundleProg(i, 1f);
			Debug.Log("BundleLoad " + name[i] + " done");
			yield return null;
		}
		bundleLoading = false;
	}

	// Sets the progress of bundle i when p is above it, and returns it.
	float BundleProg(int i, float p)
	{
		float[] prog = { MapBundleProg, CharaBundleProg, EffectBundleProg, BGMBundleProg, ManualeBundleProg };
		if (p <= prog[i]) return prog[i];
		if (i == 0) MapBundleProg = p;
		if (i == 1) CharaBundleProg = p;
		if (i == 2) EffectBundleProg = p;
		if (i == 3) BGMBundleProg = p;
		if (i == 4) ManualeBundleProg = p;
		return p;
	}

	public int random(int n)
	{
		if (n <= 0) return 0;
		return Random.Range(0, n);
	}

	// Logical screen size, fScale (logical -> pixels) and the layout that follows from them.
	// Landscape keeps 480 logical lines (wider screens up to f_SCREEN_MAX_X); portrait keeps
	// f_SCREEN_TATE_X logical columns.
	public void Screen_ParaSet(bool force)
	{
		FQWEB fw = Fqweb;
		int w = Screen.width;
		int h = Screen.height;
		if (!force && w == fw.SCREEN_MOTO_X_OLD && h == fw.SCREEN_MOTO_Y_OLD) return;
		fw.SCREEN_MOTO_X_OLD = fw.SCREEN_MOTO_X = w;
		fw.SCREEN_MOTO_Y_OLD = fw.SCREEN_MOTO_Y = h;
		fw.f_SCREEN_MOTO_X = w;
		fw.f_SCREEN_MOTO_Y = h;
		isTatenaga = (h > w);
		if (isTatenaga) {
			fScale = w / fw.f_SCREEN_TATE_X;
		} else {
			fScale = h / fw.f_SCREEN_MINI_Y;
			if (w / fScale > fw.f_SCREEN_MAX_X) fScale = w / fw.f_SCREEN_MAX_X;
		}
		fw.f_SCREEN_X = w / fScale;
		fw.f_SCREEN_Y = h / fScale;
		fw.SCREEN_X = (int)fw.f_SCREEN_X;
		fw.SCREEN_Y = (int)fw.f_SCREEN_Y;
		int sx = fw.SCREEN_X;
		int sy = fw.SCREEN_Y;

		TITLE_BAR_YLMAX = 40;
		RANGAI_XLMAX = 40;
		if (isTatenaga) {
			TITLE_BAR_YL = 80;
			SITA_STATE_YL = 320;
			SITA_STATE_Y_PARA_TATE = 168;
			Rangai_XL = 0;
		} else {
			TITLE_BAR_YL = 40;
			SITA_STATE_YL = 88;
			SITA_STATE_Y_PARA_TATE = 0;
			Rangai_XL = (sx >= 640) ? 28 : 0;
		}
		SITA_STATE_YLMAX = SITA_STATE_YL;
		// The under bar as set in the menus: hidden in landscape, without the status part in portrait.
		if (isTatenaga && !b_StatusDraw) {
			SITA_STATE_YL -= SITA_STATE_Y_PARA_TATE;
			SITA_STATE_Y_PARA_TATE = 0;
		} else if (!isTatenaga && !g_bDispUnderBar) {
			SITA_STATE_YL = 0;
		}
		SITA_STATE_HYOUJI = SITA_STATE_YL;
		// Status rows: six under each other in portrait, three in landscape.
		int rs = sy - SITA_STATE_YLMAX + 6;
		int rh = 26;
		Ran_1 = rs;
		Ran_2 = rs + rh;
		Ran_3 = rs + rh * 2;
		Ran_4 = rs + rh * 3;
		Ran_5 = rs + rh * 4;
		Ran_6 = rs + rh * 5;
		Ran_Step_XL = (sx - 16 - Rangai_XL) / 8.0f;

		GameSX = 0;
		GameSY = TITLE_BAR_YL;
		DRAW_SCR_X = sx;
		DRAW_SCR_Y = sy - TITLE_BAR_YL - SITA_STATE_YL;
		DialogX = sx / 2;
		DialogY = TITLE_BAR_YL + DRAW_SCR_Y / 2;
		DRAW_ALLTEAM_XL = (sx > 432) ? 400 : sx - 32;
		// The small window holds what Status.state_draw_kojin draws: columns to x+112 (its place
		// is SCREEN_X - 112), rows down to the item name at y+148.
		MiniST_XL = 112;
		MiniST_YL = 168;
		SERIF_XMAX = sx * 3 / 5;
		SERIF_YMAX = DRAW_SCR_Y * 2 / 3;
		SERIFLIM_LEFT = 0;
		SERIFLIM_RIGHT = sx;
		SERIFLIM_UP = TITLE_BAR_YL;
		SERIFLIM_DOWN = sy - SITA_STATE_YL;
		SERIFDISPOFFX = 16;
		SERIFDISPOFFY = -24;
		SKIPBOTTAN_RX = 136;
		SKIPBOTTAN_DY = 72;
		CHEIS_SXL = sx / 8;
		CHEIS_SYL = DRAW_SCR_Y / 8;
		CASIMOTOHOSEI = 8;
		g_MapScrlYoff = CASIMOTOHOSEI;
		g_MapScrlStep = DRAW_SCR_Y / 6;
		status.IconResize();
	}

	public void SE_IconON()
	{
		if (SoundVol == 0) { return; }
		Fqweb.EffectSound.PlayOneShot(Fqweb.EffectClip[0]);
	}

	// A unit whose join (code 6, 7) is made says the line after its offer; -1 leaves the line.
	public int SefiruChange(int serifCod, int serifEv)
	{
		return Join_Done(serifCod) ? serifEv + 1 : -1;
	}

	// The player speaks to a unit: held keys and drags are let go, no old continuation is left.
	public void SefiruEvent()
	{
		Control_Key = -1;
		b_KeyPressd = false;
		DragFlag = false;
		MT_NextMessageNum = 0;
	}

	// A map smaller than the view is centred in it; the view is kept inside the map.
	public void Set_Draw_Offset()
	{
		float k = Fqweb.g_fKakudai;
		Draw_Offset_X = System.Math.Max(0, (int)(DRAW_SCR_X - grand.scr_w() * k) / 2);
		Draw_Offset_Y = System.Math.Max(0, (int)(DRAW_SCR_Y - grand.scr_h() * k) / 2);
		grand.scr_limit();
	}

	public void Set_gage()
	{
		// DispGage rows: life and fatigue, life only, enemies' life only, none.
		b_DrawLife = DispGage != 3;
		b_DrawFatig = DispGage == 0;
		b_DrawLifeTekiNomi = DispGage == 2;
	}

	public void Set_grbuf(int team, int grbufIdx, int value)
	{
		grbufdata[GRTEAM + team * GRTEAMSIZE + grbufIdx] = (byte)value;
	}

	public void Set_hpara(int hito, int hparaIdx, int value)
	{
		grbufdata[GRADMAX + hito * 32 + hparaIdx] = (byte)value;
	}

	// The world map (map202 visual, map203 course) in place of the field; maploaded says it is there.
	public void SetAllmapPara()
	{
		Fqweb.Allmap_graphicload();
		maploaded = (Fqweb.ALLMAPAL != null) ? 1 : 0;
	}

	public void Setgrbufdata2work()
	{
		SHUJINKOU = grbufdata[3];
		team.LevelMax = grbufdata[4];
		GameLevel = grbufdata[5];
		NowMyTeam = grbufdata[6];
		MapNum = grbufdata[7];
		n_MapIdouCount = grbufdata[8] + (grbufdata[9] << 8);
		g_iAdsPoint = System.BitConverter.ToInt32(grbufdata, 10);
		g_iKoukanPoint = System.BitConverter.ToInt32(grbufdata, 14);
		// A save of the prologue is its start (none is written while the opening runs).
		if (!isHonpen()) ParaLoad_opening();
	}

	// Loads the four parts of map mapNum from the map bundle (mapNNN.png lower image, mapNNNu.png
	// upper, mapNNNo.txt opt layer, mapNNNa.txt attributes), each with its progress and flag.
	public void SetMap(int mapNum)
	{
		maploaded = mapuploaded = mapoptloaded = mapatrdataloaded = 0;
		MapProg = MapUpProg = MapOptProg = MapDatProg = 0;
		MapTotalProg = 0f;
		StartCoroutine(MapLoad_co(mapNum, ++MapLoadNo));
	}

	IEnumerator MapLoad_co(int mapNum, int no)
	{
		// The alternate layouts that MapDataLoad picks by items share files through DAIYOUMAPTAB too.
		for (int i = 0; datatb.DAIYOUMAPTAB_GET(i) >= 0; i += 2) {
			if (datatb.DAIYOUMAPTAB_GET(i) == mapNum) {
				mapNum = datatb.DAIYOUMAPTAB_GET(i + 1);
				break;
			}
		}
		string fn = "map" + mapNum.ToString("000");
		MapLtex = MapBundleCache.LoadAsset<Texture>(fn + ".png");
		MapProg = 1;
		maploaded = 1;
		yield return null;
		if (no != MapLoadNo) yield break;
		Maptextex = MapBundleCache.LoadAsset<Texture>(fn + "u.png");
		MapUpProg = 1;
		mapuploaded = 1;
		yield return null;
		if (no != MapLoadNo) yield break;
		MapOpt_Set(MapBundleCache.LoadAsset<TextAsset>(fn + "o.txt"));
		MapOptProg = 1;
		mapoptloaded = 1;
		yield return null;
		if (no != MapLoadNo) yield break;
		MapAtr_Set(MapBundleCache.LoadAsset<TextAsset>(fn + "a.txt"));
		MapDatProg = 1;
		mapatrdataloaded = 1;
		if (MapLtex == null || Maptextex == null) Debug.LogError("SetMap " + fn + " image missing");
	}

	// Opt layer, a line each: "ITEM x y mark flag" (MAP_ITEM, 8 at most) and
	// "KANTI x1 y1 x2 y2 p num" (MAP_KANTI, event triggers, 16 at most).
	void MapOpt_Set(TextAsset ta)
	{
		System.Array.Clear(MAP_ITEM, 0, MAP_ITEM.Length);
		System.Array.Clear(MAP_KANTI, 0, MAP_KANTI.Length);
		if (ta == null) return;
		int ni = 0, nk = 0;
		foreach (string l in ta.text.Split('\n')) {
			string[] w = l.Trim().Split(' ');
			if (w[0] == "ITEM" && w.Length == 5 && ni < 8) {
				for (int i = 0; i < 4; i++) MAP_ITEM[ni * 4 + i] = int.Parse(w[i + 1]);
				ni++;
			} else if (w[0] == "KANTI" && w.Length == 7 && nk < 16) {
				for (int i = 0; i < 6; i++) MAP_KANTI[nk * 6 + i] = int.Parse(w[i + 1]);
				nk++;
			}
		}
	}

	// Attribute data: a line a tile row, a character a tile (MAPATR_CHR, values in MAPATR_VAL:
	// ground, wall, side wall, indoor floor, slow ground); digits 1-7 are ground whose passage for
	// shots is that number. Bits 0-1 kind (what of the upper image covers a unit), bit 2 wall for
	// units, bit 3 slow ground, bits 4-6 passage for shots.
	void MapAtr_Set(TextAsset ta)
	{
		if (ta == null) {
			mapatrdata = new byte[0];
			Debug.LogError("SetMap attribute data missing");
			return;
		}
		string[] rows = ta.text.Replace("\r", "").Trim().Split('\n');
		int w = rows[0].Length;
		mapatrdata = new byte[w * rows.Length];
		for (int y = 0; y < rows.Length; y++) {
			for (int x = 0; x < w && x < rows[y].Length; x++) {
				char c = rows[y][x];
				int k = MAPATR_CHR.IndexOf(c);
				mapatrdata[y * w + x] = (byte)((k >= 0) ? MAPATR_VAL[k] : ((c >= '1' && c <= '7') ? (c - '0') << 4 : 0));
			}
		}
	}

	// The map asked for is the one loaded: its parts are all there; the exits are the map's own.
	public void SetMapPara()
	{
		maploaded = mapuploaded = mapoptloaded = mapatrdataloaded = 1;
		MapProg = MapUpProg = MapOptProg = MapDatProg = 1;
		for (int i = 0; i < 2; i++) MapOutCheck[i] = team.NextMap_check(i) ? 1 : 0;
	}

	public void SetTama(int slot, int tooshiNum, int a2, int a3, int drawz, float speed)
	{
		// Shot slot: a component of its own object, numbered tooshiNum, drawn at depth drawz.
		Tama t = new GameObject("Tama" + slot).AddComponent<Tama>();
		t.TOOSHINUM = tooshiNum;
		t.drawz = drawz;
		t.Speed = speed;
		ya.tama[slot] = t;
	}

	public void Setwork2grbufdata()
	{
		// A buffer not yet taken as the working state (grbufdataloaded 0, fresh from the data file)
		// keeps its start values; the points carry over.
		if (grbufdataloaded != 0) {
			grbufdata[3] = (byte)SHUJINKOU;
			grbufdata[4] = (byte)team.LevelMax;
			grbufdata[5] = (byte)GameLevel;
			grbufdata[6] = (byte)NowMyTeam;
			grbufdata[7] = (byte)MapNum;
			grbufdata[8] = (byte)n_MapIdouCount;
			grbufdata[9] = (byte)(n_MapIdouCount >> 8);
		}
		System.BitConverter.GetBytes(g_iAdsPoint).CopyTo(grbufdata, 10);
		System.BitConverter.GetBytes(g_iKoukanPoint).CopyTo(grbufdata, 14);
	}

	public void TamaCls(int tooshiNum)
	{
		ya.YA_DERU_FLG0[tooshiNum] |= 0x0F;
		ya.YA_DERU_FLG0[tooshiNum] &= ~0x8000;
		ya.tama[tooshiNum].FC = 0;
	}

	public void Tamasetdasu(int ia)
	{
		if (!ya.tama[ia]) SetTama(ia, ia, ia / 2, 2, 12 + ia / 4, 15.0f);
	}

	public void team_taieki()
	{
		// 退役部隊の兵士を退役させて部隊を空にする
		int n = Get_grbuf(KAIKOBUTAI, team.TM_NINZU);
		for (int i = 0; i < n; i++) {
			int hito = Get_grbuf_mannum(KAIKOBUTAI, i);
			Set_hpara(hito, team.Hp_FLAG, Get_hpara(hito, team.Hp_FLAG) | 16);
			Set_grbuf_mannum(KAIKOBUTAI, i, 0xffff);
		}
		Set_grbuf(KAIKOBUTAI, team.TM_NINZU, 0);
		Set_grbuf(KAIKOBUTAI, 1, 0);
	}

	public void USE_F_ICON_SET()
	{
		change_underbar();
	}

	public void Ya_SetOne_send(int chn, int hito, float x, float y, int zokuj)
	{
		// The burst a dagger (3) or nail (17, 23) leaves where it hits, as update_tama adds it.
		if (chn == 3) ya.Ya_SetOne(4, 2, hito, -1, x, y, 0, 10, zokuj, 0);
		else ya.Ya_SetOne(16, 5, hito, -1, x, y, 0, 10, zokuj, 0);
	}


	// パック team の枠 slot の番地
	int pack_ad(int team, int slot)
	{
		return GRPACK + (team * status.ITEMMAX + slot) * 2;
	}

	// パックで itemId のある枠 (0 は空き枠)。無ければ -1
	int item_slot(int team, int itemId)
	{
		for (int i = 0; team >= 0 && team < MYTEAMMAX && i < status.ITEMMAX; i++) {
			if (item_check(team, i) == itemId) {
				return i;
			}
		}
		return -1;
	}

	// 戦場 (GameMode 3) に出ている部隊 t の兵士 hito。いなければ null
	Gocha hito_live(int t, int hito)
	{
		for (int i = 0; GameMode == 3 && i < team.Total_Hito; i++) {
			if ((team.DERU_FLG0[i] & 0x8008) == 0x8000 && team.hito_[i].TM_ZNUM == t && team.hito_[i].HITO_NUM == hito) {
				return team.hito_[i];
			}
		}
		return null;
	}

	// 部隊 team での兵士 hito の並び番号。いなければ -1
	int member_pos(int team, int hito)
	{
		int n = Get_grbuf(team, Main.team.TM_NINZU);
		for (int i = 0; i < n; i++) {
			if (Get_grbuf_mannum(team, i) == hito) {
				return i;
			}
		}
		return -1;
	}

	// 部隊 team の p 番目を抜いて後ろを詰める (隊長が抜ければ次の者が隊長)
	void member_del(int team, int p)
	{
		int n = Get_grbuf(team, Main.team.TM_NINZU);
		for (int i = p; i < n - 1; i++) {
			Set_grbuf_mannum(team, i, Get_grbuf_mannum(team, i + 1));
		}
		Set_grbuf_mannum(team, n - 1, 0xffff);
		Set_grbuf(team, Main.team.TM_NINZU, n - 1);
	}

}

public enum FG_Control_Key
{
	Key_U = 0,
	Key_L = 1,
	Key_D = 2,
	Key_R = 3,
}
