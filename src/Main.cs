using UnityEngine;

public class Main : MonoBehaviour
{
	static FQWEB Fqweb;
	static Status status;
	static Grand grand;
	static TeamManeger team;
	static DataTable datatb;
	static EventData eventdata;
	static YaManeger ya;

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
	public bool b_CanCamp;
	public bool b_DrawFatig;
	public bool b_DrawLife;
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
	public bool b_MCCFlg;
	public bool b_Mouseinflag;
	public bool b_OpenEvent;
	public bool b_OutOfMouse;
	public bool b_ScrollLock;
	public bool b_ScrollTyousei;
	public bool b_SpeedScroll;
	public bool b_StatusDraw;
	public bool b_USE_AUTOCHG;
	public bool b_USE_CROSKEY_ITEM;
	public bool b_USE_F_ICON;
	public bool b_USE_F_ICON_BAR;
	public bool b_USE_F_ICON_NAME;
	public bool b_USE_KOTEIKEY;
	public bool b_UseMapDirect;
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
	public int[] CIL_Table;
	public int[] CIL_Table_Flag;
	public int[] CIL_Table_use;
	public int Click_Hito;
	public int[] CommandCode;
	public int Control_Hito;
	public int Control_Hito_GX;
	public int Control_Hito_GY;
	public int Control_Key;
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
	public int Fade_count_dec;
	public int Fade_count_dec_org;
	public int[] FQ1AUTOEVENT;
	public float fScale;
	public int fukidasi_c;
	public int fukidasi_num;
	public int fukidasi_off;
	public int fukidasi_x;
	public int fukidasi_xl;
	public int fukidasi_y;
	public int fukidasi_yl;
	public bool g_bDispTITLE_BAR;
	public bool g_bDispUnderBar;
	public bool g_bDispYMDF;
	public bool g_bStatusDraw_s;
	public bool g_bUseMoveCenter;
	public float g_fCrossKeyX;
	public float g_fCrossKeyY;
	public int g_iAdsPoint;
	public int g_iCrossKeyIn;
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
	public int LDMapNumPush;
	public int MANUAL_NUM;
	public int Manual_Ypos;
	public AssetBundle ManualeBundleCache;
	public float ManualeBundleProg;
	public int MAP_H;
	public int[] MAP_ITEM;
	public int[] MAP_KANTI;
	public int Map_Mouse_X;
	public int Map_Mouse_Y;
	public int Map_SX;
	public int Map_SY;
	public int MAP_W;
	public int[] MAP_WARP;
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
	public int[] MapOutCheck;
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
	public int[,] MEMBER_HAGURE;
	public int MiniST_X;
	public int MiniST_XL;
	public int MiniST_Y;
	public int MiniST_YL;
	public bool MouseBK;
	public int MouseMemCatch;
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
	public int MT_KeikokuNum2;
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
	public int SoundVol;
	public string strMyUrl;
	public int Suuji_Start;
	public int Sys_Count1;
	public int Sys_Count2;
	public int Sys_fpsCount;
	public float Sys_SikouWait;
	public float Sys_SikouTime;
	public float Sys_SikouWait_event;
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
	public int DEAD_MOTION;
	public int DRAW_ALLTEAM_XL;
	public int DRAW_SCR_X;
	public int DRAW_SCR_Y;
	public int EFLAGMAX = 1999;
	public int EFLAGSTART = 1800;
	public int FLAG_KOUDOU_132_op;
	public int FLAG_KOUDOU_60;
	public int FLAG_KOUDOU_60_h;
	public int FLAG_KOUDOU_60_op;
	public string[] FQ1Serif;
	public string[] FQ1Serif_T;
	public int GK_OIKAKE_L;
	public int GK_OIKAKE_S;
	public int GK_SARTCH;
	public int GRADMAX = 3824;
	public int KAIKOBUTAI = 32;
	public int MAP_HEYA;
	public int MAP_HEYAMAX;
	public int MAXMORAL;
	public int MEMBERMAX = 16;
	public int MYTEAMMAX = 12;
	public int OBJMAX;
	public int PHITOMAX = 128;
	public int Pouse_ALLMAP;
	public int Pouse_BOOK;
	public int Pouse_CCHANGE;
	public int Pouse_ICHANGE;
	public int Pouse_ITEMYN;
	public int Pouse_MAGIC;
	public int Pouse_MANUAL;
	public int Pouse_MAPOUTME;
	public int Pouse_MAPSEL;
	public int Pouse_off;
	public int Pouse_RELOAD;
	public int Pouse_SYSTEM;
	public int RANGAI_XLMAX;
	public int SERIF_XMAX;
	public int SERIF_YMAX;
	public int SERIFDISPOFFX;
	public int SERIFDISPOFFY;
	public int SERIFLIM_DOWN;
	public int SERIFLIM_LEFT;
	public int SERIFLIM_RIGHT;
	public int SERIFLIM_UP;
	public int SET_GAMELEVEL = 1990;
	public int SITA_STATE_HYOUJI;
	public int SITA_STATE_Y_PARA_TATE;
	public int SITA_STATE_YL;
	public int SITA_STATE_YLMAX;
	public int SKIPBOTTAN_DY;
	public int SKIPBOTTAN_RX;
	public int TITLE_BAR_YL;
	public int TITLE_BAR_YLMAX;
	public int TKTEAMMAX = 20;
	public int YARARE_CHECK;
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

	public void AUTOEVENT_End()
	{
		throw new System.NotImplementedException();
	}

	public void AUTOEVENT_StartInit()
	{
		throw new System.NotImplementedException();
	}

	public void change_allmap()
	{
		throw new System.NotImplementedException();
	}

	public void change_underbar()
	{
		throw new System.NotImplementedException();
	}

	public int check_myteam_inmap(int MapNum)
	{
		// A squad of the player's other than NowMyTeam on the map, or -1.
		for (int t = 0; t < MYTEAMMAX; t++) {
			if (MapNum >= 0 && t != NowMyTeam && Get_grbuf(t, team.TM_NINZU) > 0 && Get_grbuf(t, team.TM_MAP) == MapNum) return t;
		}
		return -1;
	}

	public int check_tekiteam_inmap(int mapNum, bool flag)
	{
		// An enemy squad on the map, or -1; with flag only one the world map shows.
		for (int t = MYTEAMMAX; t < MYTEAMMAX + TKTEAMMAX; t++) {
			if (mapNum < 0 || Get_grbuf(t, team.TM_NINZU) == 0 || Get_grbuf(t, team.TM_MAP) != mapNum) continue;
			int k = Get_grbuf(t, team.TM_TEKI) & 3;
			if (flag && (k == 1 || (k == 3 && (Get_grbuf(t, team.TM_SETFLAG) & 1) == 0))) continue;
			return t;
		}
		return -1;
	}

	// True when an enemy team stands on MapNum. MapNum_Teki is the map of an enemy team that shares
	// its map with a team of the player's, or -1.
	public bool CheckTekiTeam()
	{
		bool b = false;
		MapNum_Teki = -1;
		for (int i = MYTEAMMAX; i < MYTEAMMAX + TKTEAMMAX; i++) {
			if (Get_grbuf(i, team.TM_NINZU) == 0) continue;
			int map = Get_grbuf(i, team.TM_MAP);
			if (map == MapNum) b = true;
			for (int j = 0; j < MYTEAMMAX && MapNum_Teki < 0; j++) {
				if (Get_grbuf(j, team.TM_NINZU) > 0 && Get_grbuf(j, team.TM_MAP) == map) MapNum_Teki = map;
			}
		}
		return b;
	}

	public void debug_tekizenmetu()
	{
		throw new System.NotImplementedException();
	}

	public void doJoinDowaf()
	{
		throw new System.NotImplementedException();
	}

	public void doJoinKentouros()
	{
		throw new System.NotImplementedException();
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

	void MapLoad_Step()
	{
		throw new System.NotImplementedException("issue 5: Maps: loading, drawing, scrolling and walls");
	}

	void Field_Step()
	{
		// The world stands while paused; otherwise one tick per Sys_SikouWait seconds (the event's
		// speed while a scene runs).
		if (i_Pouse != Pouse_off) return;
		float w = (b_EventData || b_EventData145) ? Sys_SikouWait_event : Sys_SikouWait;
		if (Time.realtimeSinceStartup - Sys_SikouTime < w - 0.001f) return;
		Sys_SikouTime = Time.realtimeSinceStartup;
		Sys_Count1++;
		Sys_fpsCount++;
		if ((Sys_Count1 & 3) == 0) {
			Sys_Count2++;
			if (MT_KeikokuCont > 0 && --MT_KeikokuCont == 0) MT_KeikokuY = 0;
			if (MT_ItemGetCont > 0) MT_ItemGetCont--;
			if (MT_PointGetCont > 0) MT_PointGetCont--;
		}
		if (MT_KaijyoCont > 0) MT_KaijyoCont--;
		if (!isSikouStop) {
			team.update_team();
			ya.update_tama();
			Senkyou_Check();
		}
		Event_Tick();
	}

	// The end of a battle. Lost: the squad is stored back, and control passes to another squad of
	// the player's (step 75) or, with none left, the defeat begins (step 80, issue 10). Won: the
	// way out and the camp stay open.
	void Senkyou_Check()
	{
		int k = team.senkyou();
		if (k > 0) Debug.Log("Map " + MapNum + " won");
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

	void Camp_Step()
	{
		throw new System.NotImplementedException("issue 9: The camp");
	}

	void MapChange_Step()
	{
		throw new System.NotImplementedException("issue 5: Maps: loading, drawing, scrolling and walls");
	}

	void AllMap_Step()
	{
		throw new System.NotImplementedException("issue 9: The camp: teams, items, the world map");
	}

	// Events and speech bubbles, once per field tick.
	void Event_Tick()
	{
		throw new System.NotImplementedException("issue 8: Events, dialogue and the prologue");
	}

	// Enters the camp (GameStep 50) from the camp icon.
	public void Camp_Enter()
	{
		throw new System.NotImplementedException("issue 9: The camp");
	}

	void Reload_Step()
	{
		// 89 reloads the autosave, 90 the camp's save (else the autosave); 91 and 92 restart the
		// prologue or the main chapter. A save that does not load starts the prologue anew.
		allobj_cls();
		if (GameStep == 89) {
			Fqweb.ParaLoad();
		} else if (GameStep == 90) {
			if (!Fqweb.ParaLoad_sub("Fq1s_data", "Fq2s_data", false)) Fqweb.ParaLoad();
		} else {
			grbufdataloaded = 0;
			if (GameStep == 92) Fqweb.ParaReLoad_Honpen();
			else Fqweb.ParaReLoad();
		}
		BundleLoadStart();
		CheckTekiTeam();
		isAllMap = false;
		i_Pouse = Pouse_off;
		GameStep = 0;
	}

	void End_Step()
	{
		throw new System.NotImplementedException("issue 10: Defeat, retry, the prologue's end, the ending and the result roll");
	}

	// Takes a buffer fresh from Fq1dataCL16 (mode 0) or Fq1dataCL26 (mode 1) as the working state;
	// only the points carry over from before.
	public void Game_Analaze(int mode)
	{
		Setwork2grbufdata();
		grbufdata[2] = (byte)mode;
		Setgrbufdata2work();
		savedataloaded = false;
		savedatasaved = false;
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

	public int get_item_MD(int itemId)
	{
		return status.get_item_MD(itemId);
	}

	public int get_item_YD(int itemId)
	{
		return status.get_item_YD(itemId);
	}

	public Texture GetManualFromAssetBundle(string fname)
	{
		throw new System.NotImplementedException();
	}

	public bool Hani_chk(float x1, float y1, float x2, float y2, float len)
	{
		throw new System.NotImplementedException();
	}

	public bool Headon_m(float x, float y, int tx, int ty, float rate, int sizeX, int sizeY)
	{
		throw new System.NotImplementedException();
	}

	public int iJoinCamerott()
	{
		throw new System.NotImplementedException();
	}

	public int iJoinElf()
	{
		throw new System.NotImplementedException();
	}

	public void InputCheck_main()
	{
		throw new System.NotImplementedException();
	}

	public bool isHonpen()
	{
		throw new System.NotImplementedException();
	}

	public bool IsYadoya(int MapNum)
	{
		throw new System.NotImplementedException();
	}

	public int item_check(int team, int slot)
	{
		throw new System.NotImplementedException();
	}

	public int item_dec(int team, int itemId, int count)
	{
		throw new System.NotImplementedException();
	}

	public void item_del_inteam(int team, int itemId)
	{
		throw new System.NotImplementedException();
	}

	public int item_id_check(int team, int itemId)
	{
		throw new System.NotImplementedException();
	}

	public int item_id_inteam(int team, int itemId)
	{
		throw new System.NotImplementedException();
	}

	public int item_id_suu_check(int team, int hito)
	{
		throw new System.NotImplementedException();
	}

	public bool item_kaisyuu(int itemId)
	{
		throw new System.NotImplementedException();
	}

	public void item_set(int team, int itemId, int count, bool flag)
	{
		throw new System.NotImplementedException();
	}

	public int item_set_sim(int team, int itemId)
	{
		throw new System.NotImplementedException();
	}

	public void item_sort(int team)
	{
		throw new System.NotImplementedException();
	}

	public int item_team_suu_1(int team, int itemId)
	{
		throw new System.NotImplementedException();
	}

	public int item_team_suu_2(int team, int itemId)
	{
		throw new System.NotImplementedException();
	}

	public bool ItemBuffa_Check(int flagId)
	{
		return (grbufdata[GRFLAG + (flagId >> 3)] & (1 << (flagId & 7))) != 0;
	}

	public void ItemBuffa_Set(int flagId)
	{
		grbufdata[GRFLAG + (flagId >> 3)] |= (byte)(1 << (flagId & 7));
	}

	public void itempack_koukan(int team, int hito, int toTeam, int itemId)
	{
		throw new System.NotImplementedException();
	}

	public void itempack_tuika(int team, int hito, int toTeam)
	{
		throw new System.NotImplementedException();
	}

	public void Kakudai_Init()
	{
		throw new System.NotImplementedException();
	}

	public float kyori(float x1, float y1, float x2, float y2)
	{
		throw new System.NotImplementedException();
	}

	public int mahoubougyo(int item, int dt, int chn)
	{
		return ya.mahoubougyo(item, dt, chn);
	}

	public bool make_newteam(int hito, int team)
	{
		throw new System.NotImplementedException();
	}

	public void Manti_Fire()
	{
		throw new System.NotImplementedException();
	}

	public void Manti_jisin()
	{
		throw new System.NotImplementedException();
	}

	public void Manti_L_panchi()
	{
		throw new System.NotImplementedException();
	}

	public void Manti_R_panchi()
	{
		throw new System.NotImplementedException();
	}

	public void Manti_Tail()
	{
		throw new System.NotImplementedException();
	}

	public void ManualBundleRelease()
	{
		throw new System.NotImplementedException();
	}

	public void Map_EventSet_46()
	{
		throw new System.NotImplementedException();
	}

	public void Map_EventSet_47()
	{
		throw new System.NotImplementedException();
	}

	public bool map_hani_atari(float x, float y, int sizeX, int sizeY)
	{
		throw new System.NotImplementedException();
	}

	public void Map_HanyouFlag_cls()
	{
		throw new System.NotImplementedException();
	}

	public void member_swap(int hito1, int team1, int hito2, int team2, int mode)
	{
		throw new System.NotImplementedException();
	}

	public void OpeningEventEnd()
	{
		throw new System.NotImplementedException();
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

	public void ParaLoad_opening()
	{
		throw new System.NotImplementedException();
	}

	System.Random rnd = new System.Random();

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
			WWW www = new WWW(strMyUrl + "/" + name[i] + ".zip");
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
		return rnd.Next(n);
	}

	public void Screen_ParaSet(bool force)
	{
		throw new System.NotImplementedException();
	}

	public void SE_IconON()
	{
		throw new System.NotImplementedException();
	}

	public int SefiruChange(int serifCod, int serifEv)
	{
		throw new System.NotImplementedException();
	}

	public void SefiruEvent()
	{
		throw new System.NotImplementedException();
	}

	public void Set_Draw_Offset()
	{
		throw new System.NotImplementedException();
	}

	public void Set_gage()
	{
		// DispGage 0 no bars, 1 life, 2 life and fatigue, 3 enemies' life only.
		b_DrawLife = DispGage != 0;
		b_DrawFatig = DispGage == 2;
		b_DrawLifeTekiNomi = DispGage == 3;
	}

	public void Set_grbuf(int team, int grbufIdx, int value)
	{
		grbufdata[GRTEAM + team * GRTEAMSIZE + grbufIdx] = (byte)value;
	}

	public void Set_hpara(int hito, int hparaIdx, int value)
	{
		grbufdata[GRADMAX + hito * 32 + hparaIdx] = (byte)value;
	}

	public void SetAllmapPara()
	{
		throw new System.NotImplementedException();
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
	}

	public void SetMap(int mapNum)
	{
		throw new System.NotImplementedException();
	}

	public void SetMapPara()
	{
		throw new System.NotImplementedException();
	}

	public void SetTama(int slot, int a1, int a2, int a3, int a4, float speed)
	{
		// Shot slot: a component of its own object, numbered a1, drawn at depth a4.
		Tama t = new GameObject("Tama" + slot).AddComponent<Tama>();
		t.TOOSHINUM = a1;
		t.drawz = a4;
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
		throw new System.NotImplementedException();
	}

	public void USE_F_ICON_SET()
	{
		throw new System.NotImplementedException();
	}

	public void Ya_SetOne_send(int chn, int hito, float x, float y, int zokuj)
	{
		// The burst a dagger (3) or nail (17, 23) leaves where it hits, as update_tama adds it.
		if (chn == 3) ya.Ya_SetOne(4, 2, hito, -1, x, y, 0, 10, zokuj, 0);
		else ya.Ya_SetOne(16, 5, hito, -1, x, y, 0, 10, zokuj, 0);
	}

	public int yabougyo(int item, int dt, int chn)
	{
		return ya.yabougyo(item, dt, chn);
	}

}

public enum FG_Control_Key
{
	Key_U = 0,
	Key_L = 1,
	Key_D = 2,
	Key_R = 3,
}
