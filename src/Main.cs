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
	static Camp camp;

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

	// キャンプ中: 警告の表示時間を数える
	void Camp_Step()
	{
		effect_count++;
		if (MT_KeikokuCont > 0 && (effect_count & 7) == 0) {
			MT_KeikokuCont--;
			if (MT_KeikokuCont == 0) {
				MT_KeikokuY = 0;
			}
		}
	}

	void MapChange_Step()
	{
		throw new System.NotImplementedException("issue 5: Maps: loading, drawing, scrolling and walls");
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
			}
			if (check_tekiteam_inmap(AllMapDispNum, false) >= 0 && check_myteam_inmap(AllMapDispNum) >= 0) {
				MapNum = AllMapDispNum;
				camp.Hito_screen_set(MapNum);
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
		throw new System.NotImplementedException("issue 8: Events, dialogue and the prologue");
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

	public int item_id_suu_check(int team, int hito)
	{
		// パックにある品番 hito の数
		int slot = item_slot(team, hito);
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

	public void item_set(int team, int itemId, int count, bool flag)
	{
		// flag: 同じ品の枠に重ねる (false は空き枠に置く)
		if (itemId <= 0 || count <= 0) {
			return;
		}
		int slot = flag ? item_set_sim(team, itemId) : item_slot(team, 0);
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
		throw new System.NotImplementedException();
	}

	public void ItemBuffa_Set(int flagId)
	{
		throw new System.NotImplementedException();
	}

	public void itempack_koukan(int team, int hito, int toTeam, int itemId)
	{
		// team のパックの hito と toTeam のパックの itemId を一つずつ取り替える
		if (item_id_suu_check(team, hito) <= 0 || item_id_suu_check(toTeam, itemId) <= 0) {
			return;
		}
		item_dec(team, hito, 1);
		item_dec(toTeam, itemId, 1);
		if (item_set_sim(toTeam, hito) < 0 || item_set_sim(team, itemId) < 0) {
			item_set(team, hito, 1, true);
			item_set(toTeam, itemId, 1, true);
		} else {
			item_set(toTeam, hito, 1, true);
			item_set(team, itemId, 1, true);
		}
		item_sort(team);
		item_sort(toTeam);
	}

	public void itempack_tuika(int team, int hito, int toTeam)
	{
		// team のパックの品 hito を一つ toTeam のパックへ移す
		if (item_id_suu_check(team, hito) <= 0 || item_set_sim(toTeam, hito) < 0) {
			return;
		}
		item_dec(team, hito, 1);
		item_set(toTeam, hito, 1, true);
		item_sort(toTeam);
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
		// hito1 (team1) と hito2 (team2) を入れ替える。hito2 < 0 は hito1 を team2 の最後に移す。
		// 隊長が抜ける時、mode 0 は新隊長選出の確認 (camp_state 22) を出し、1 は次の者を隊長にする。
		// 最後の一人なら部隊は消え、パックは team2 へ渡す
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
		if (p1 == 0 && mode == 0) {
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
