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
	public int SoundVol;
	public string strMyUrl;
	public int Suuji_Start;
	public int Sys_Count1;
	public int Sys_Count2;
	public int Sys_fpsCount;
	public float Sys_SikouWait;
	public float Sys_SikouWait_event = 0.03f;
	public bool test_debug_disp;
	public int u_EventCount;
	public bool UseFQ1Serif_T;
	public int UseSave;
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
	public int EFLAGMAX;
	public int EFLAGSTART;
	public int FLAG_KOUDOU_132_op = 2002;
	public int FLAG_KOUDOU_60 = 2000;
	public int FLAG_KOUDOU_60_h = 2010;
	public int FLAG_KOUDOU_60_op = 2003;
	public string[] FQ1Serif;
	public string[] FQ1Serif_T;
	// The opening's teams in turn (their maps from the save data), the closing scene's last.
	public int[] OPENING_TEAM = { 0, 18, 13, 5, 9, 3, 17, 14, 15, 16, 5 };
	public int FLAG_JOIN_DOWAF = 1840;
	public int FLAG_JOIN_KENTOUROS = 1841;
	public int FLAG_JOIN_ELF = 1842;
	public int FLAG_JOIN_CAMEROTT = 1843;
	int OpeningNo;
	int KantiIn = -1;
	int SerifMap = -1;
	public int GK_OIKAKE_L;
	public int GK_OIKAKE_S;
	public int GK_SARTCH;
	public int GRADMAX;
	public int KAIKOBUTAI;
	public int MAP_HEYA;
	public int MAP_HEYAMAX;
	public int MAXMORAL;
	public int MEMBERMAX;
	public int MYTEAMMAX;
	public int OBJMAX;
	public int PHITOMAX;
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
	public int SET_GAMELEVEL;
	public int SITA_STATE_HYOUJI;
	public int SITA_STATE_Y_PARA_TATE;
	public int SITA_STATE_YL;
	public int SITA_STATE_YLMAX;
	public int SKIPBOTTAN_DY;
	public int SKIPBOTTAN_RX;
	public int TITLE_BAR_YL;
	public int TITLE_BAR_YLMAX;
	public int TKTEAMMAX;
	public int YARARE_CHECK;
	public void allobj_cls()
	{
		throw new System.NotImplementedException();
	}

	public int allteam_chnsuu(int chn)
	{
		throw new System.NotImplementedException();
	}

	// After a scene: its bottom line, map-name banner, scroll drift and followed unit are let go.
	public void AUTOEVENT_End()
	{
		MT_MessageNum_AT = 0;
		status.b_EventMapDraw = false;
		DistanceX = DistanceY = 0;
		Screen_Hito = -1;
	}

	// A scene starts from its first pair, with the map's dialogue.
	public void AUTOEVENT_StartInit()
	{
		u_EventCount = 0;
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
		throw new System.NotImplementedException();
	}

	public int check_tekiteam_inmap(int mapNum, bool flag)
	{
		throw new System.NotImplementedException();
	}

	public bool CheckTekiTeam()
	{
		throw new System.NotImplementedException();
	}

	public void debug_tekizenmetu()
	{
		throw new System.NotImplementedException();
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
		throw new System.NotImplementedException("issue 6: Units and battle: TeamManeger and the field tick");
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
		Serif_Set();
		if (b_OpenEvent && !b_AutoNoSkip && Tap_Take(Fqweb.SCREEN_X - SKIPBOTTAN_RX, Fqweb.SCREEN_Y - SKIPBOTTAN_DY, 128, 64)) {
			Opening_Skip();
			return;
		}
		if (Message_Tick() || GameStep != 40 || i_Pouse != Pouse_off) {
			return;
		}
		if (MapNum == 145 && ItemBuffa_Check(1856) && !b_EventData145) {
			eventdata.LASSBOSS_EventSet();
			AUTOEVENT_StartInit();
			b_EventData145 = true;
		}
		if (!b_EventData) {
			Kanti_Check();
		}
		eventdata.Auto_Event_Check();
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

	// The boxes of flow 1.5: warnings and alert lifts count down; an item is handed over; the item
	// and point boxes and the bubble wait for a tap. True while one of them holds the scene.
	bool Message_Tick()
	{
		if (MT_KeikokuCont > 0 && --MT_KeikokuCont == 0) {
			MT_KeikokuY = 0;
		}
		if (MT_KaijyoCont > 0) {
			MT_KaijyoCont--;
			team.TEKI[MT_KaijyoTeam] &= ~0x38;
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
			return true;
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
		if (MT_MessageEvent >= 2 && Join_Done(MT_MessageEvent) == 0) {
			i_Pouse = 11;
			i_YN = 0;
			b_YN_MODE = true;
		} else {
			MT_MessageEvent = 0;
		}
	}

	// 1 when the join of bubble code cod (6 dwarves, 7 centaurs) is made, else 0.
	int Join_Done(int cod)
	{
		if (cod == 6) {
			return ItemBuffa_Check(FLAG_JOIN_DOWAF) ? 1 : 0;
		}
		if (cod == 7) {
			return ItemBuffa_Check(FLAG_JOIN_KENTOUROS) ? 1 : 0;
		}
		return 0;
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
			int num = MAP_KANTI[k * 6 + 5];
			MAP_KANTI[k * 6 + 5] = 0;
			eventdata.SetAUTOEVENT(num, k);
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
		throw new System.NotImplementedException("issue 9: The camp");
	}

	void Reload_Step()
	{
		throw new System.NotImplementedException("issue 4: Save data, starting a new game and continuing a saved one");
	}

	void End_Step()
	{
		throw new System.NotImplementedException("issue 10: Defeat, retry, the prologue's end, the ending and the result roll");
	}

	public void Game_Analaze(int mode)
	{
		throw new System.NotImplementedException();
	}

	public bool Game_Start_OK()
	{
		throw new System.NotImplementedException();
	}

	public int Get_grbuf(int team, int grbufIdx)
	{
		throw new System.NotImplementedException();
	}

	public int Get_grbuf_mannum(int team, int slot)
	{
		throw new System.NotImplementedException();
	}

	public int Get_hpara(int hito, int hparaIdx)
	{
		throw new System.NotImplementedException();
	}

	public int Get_hparaW(int hito, int hparaIdx)
	{
		throw new System.NotImplementedException();
	}

	public int get_item_MD(int itemId)
	{
		throw new System.NotImplementedException();
	}

	public int get_item_YD(int itemId)
	{
		throw new System.NotImplementedException();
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
		throw new System.NotImplementedException();
	}

	public void ItemBuffa_Set(int flagId)
	{
		throw new System.NotImplementedException();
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
		throw new System.NotImplementedException();
	}

	public bool make_newteam(int hito, int team)
	{
		throw new System.NotImplementedException();
	}

	// The last boss's attacks (map 145, KOUDOU_145_1-5): a shake or flash, and the player's units
	// in reach are stunned. Fire falls on the controlled unit.
	public void Manti_Fire()
	{
		if (Control_Hito >= 0) {
			Manti_Attack(team.hito_[Control_Hito].f_X, team.hito_[Control_Hito].f_Y, 3f, 0xff0000);
		}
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
		throw new System.NotImplementedException();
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

	// The running scene and its boxes stop where they are.
	void Event_Stop()
	{
		b_EventData = false;
		MT_MessageCont = 0;
		MT_NextMessageNum = 0;
		eventdata.Auto_Event_ParaReset();
		AUTOEVENT_End();
	}

	public void ParaInit()
	{
		throw new System.NotImplementedException();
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

	public int random(int n)
	{
		throw new System.NotImplementedException();
	}

	public void Screen_ParaSet(bool force)
	{
		throw new System.NotImplementedException();
	}

	public void SE_IconON()
	{
		throw new System.NotImplementedException();
	}

	// A unit whose join (code 6, 7) is made says the line after its offer; -1 leaves the line.
	public int SefiruChange(int serifCod, int serifEv)
	{
		return (Join_Done(serifCod) != 0) ? serifEv + 1 : -1;
	}

	// The player speaks to a unit: held keys and drags are let go, no old continuation is left.
	public void SefiruEvent()
	{
		Control_Key = -1;
		b_KeyPressd = false;
		DragFlag = false;
		MT_NextMessageNum = 0;
	}

	public void Set_Draw_Offset()
	{
		throw new System.NotImplementedException();
	}

	public void Set_gage()
	{
		throw new System.NotImplementedException();
	}

	public void Set_grbuf(int team, int grbufIdx, int value)
	{
		throw new System.NotImplementedException();
	}

	public void Set_hpara(int hito, int hparaIdx, int value)
	{
		throw new System.NotImplementedException();
	}

	public void SetAllmapPara()
	{
		throw new System.NotImplementedException();
	}

	public void Setgrbufdata2work()
	{
		throw new System.NotImplementedException();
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
		throw new System.NotImplementedException();
	}

	public void Setwork2grbufdata()
	{
		throw new System.NotImplementedException();
	}

	public void TamaCls(int tooshiNum)
	{
		throw new System.NotImplementedException();
	}

	public void Tamasetdasu(int ia)
	{
		throw new System.NotImplementedException();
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
		throw new System.NotImplementedException();
	}

	public int yabougyo(int item, int dt, int chn)
	{
		throw new System.NotImplementedException();
	}

}

public enum FG_Control_Key
{
	Key_U = 0,
	Key_L = 1,
	Key_D = 2,
	Key_R = 3,
}
