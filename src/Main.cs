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
	public bool b_ScrollTyousei;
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
	public int[] CIL_Table;
	public int[] CIL_Table_Flag;
	public int[] CIL_Table_use;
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
	public int SoundVol = 10;
	public string strMyUrl;
	public int Suuji_Start;
	public int Sys_Count1;
	public int Sys_Count2;
	public int Sys_fpsCount;
	public float Sys_SikouWait = 0.03f;
	public float Sys_SikouWait_event;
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
	public int FLAG_KOUDOU_132_op;
	public int FLAG_KOUDOU_60;
	public int FLAG_KOUDOU_60_h;
	public int FLAG_KOUDOU_60_op;
	public string[] FQ1Serif;
	public string[] FQ1Serif_T;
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
		// The manual menu's last row: the world map over the field, set up as the camp sets it.
		allmap_hito = Control_Hito;
		i_Pouse = Pouse_ALLMAP;
		MouseBK = true;
		Fqweb.Allmap_graphicload();
		gameObject.GetComponent<Camp>().allmapmode_set(Get_grbuf(NowMyTeam, team.TM_MAP));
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
		// Landscape shows the under bar at its full height or not at all; portrait always keeps it.
		if (isTatenaga) {
			USE_F_ICON_SET();
		} else {
			SITA_STATE_YL = g_bDispUnderBar ? SITA_STATE_YLMAX : 0;
			SITA_STATE_HYOUJI = SITA_STATE_YL;
		}
		status.IconResize();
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
		throw new System.NotImplementedException("issue 8: Events, dialogue and the prologue");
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
		if (ManualeBundleCache == null) { return null; }
		return ManualeBundleCache.LoadAsset<Texture>(fname);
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
			if (team.LEADER[team.MyStartTeam] < 0) { return false; }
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
		if (i_Pouse == p || (p == 1 && i_Pouse != Pouse_off)) {
			Menu_Close();
		} else if (i_Pouse == Pouse_off || Menu_Mode()) {
			i_Pouse = p;
			corsor_keypos = 0;
			MANUAL_NUM = 0;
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
		for (int i = 0; i < team.Total_Hito; i++) {
			Gocha h = team.hito_[i];
			if ((team.DERU_FLG0[i] & 32768) == 0 || (h.FLG0 & 8) != 0) { continue; }
			if (x >= h.drawx && x < h.drawx + h.C_SIZE * 16 && y >= h.drawy && y < h.drawy + h.C_SIZE * 16) {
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
		}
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
		// Only the page shown is let go: the bundle stays for the next page.
		Resources.UnloadAsset(Fqweb.ManualBmp);
		Fqweb.ManualBmp = null;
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
		throw new System.NotImplementedException();
	}

	public void ParaLoad_opening()
	{
		throw new System.NotImplementedException();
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
		if (SoundVol == 0) { return; }
		Fqweb.EffectSound.PlayOneShot(Fqweb.EffectClip[0]);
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
		// DispGage rows: life and fatigue, life only, enemies' life only, none.
		b_DrawLife = DispGage != 3;
		b_DrawFatig = DispGage == 0;
		b_DrawLifeTekiNomi = DispGage == 2;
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
		// Portrait: the formation icons or the status rows sit above the command icons; with the
		// status hidden the under bar shrinks to the commands and keys.
		if (!isTatenaga) { return; }
		int para = b_StatusDraw ? 168 : 0;
		SITA_STATE_YL = SITA_STATE_YLMAX - 168 + para;
		SITA_STATE_Y_PARA_TATE = para;
		SITA_STATE_HYOUJI = SITA_STATE_YL;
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
