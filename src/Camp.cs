/*
 * Runs the camp screen. Each frame, paint() draws the title and bottom bars, runs camp_draw, which
 * acts on fqmain.camp_state, and then runs message_draw, which handles the yes/no and selector
 * dialogs that camp_draw's menus open. Most state is shared through fields on the Main component:
 * mouse position, Bottan_L, the MouseBK click latch, Control_Key (99 means back), and the held
 * soldier, item and team selections in the irekae_* and item_hito* fields. Panels keep hover rows
 * and scroll offsets in the corsor array between frames. Awake must cache the sibling components
 * on the object named MainCamera before any draw method runs. The class also draws team sprites
 * and place names on the whole-map view, the scrolling roll of soldiers after a defeat, and the
 * ending text.
 */
using UnityEngine;
using UnityEngine.UI;
using PrivifenFQ1Project;

public class Camp : MonoBehaviour
{

			/// <summary>
			/// Font sizes in unscaled pixels; g_setFont multiplies them by fqmain.fScale.
			/// FONTSIZE_LL_H and FONTSIZE_LL_HT are also used as menu row heights for the wide and
			/// tall (isTatenaga) layouts.
			/// </summary>
			const int FONTSIZE_4L = 32;
			const int FONTSIZE_2L = 24;
			const int FONTSIZE_LL = 20;
			const int FONTSIZE_L = 16;
			const int FONTSIZE_M = 14;
			const int FONTSIZE_MS = 13;
			const int FONTSIZE_S = 12;
			const int FONTSIZE_LL_H = 28;
			const int FONTSIZE_LL_HT = 36;

	/// <summary>
	/// SMEMBER_SIZE_X is the width of the single wide panel used for one-team views and the point
	/// lists. TEAM_SIZE_X is half of it, so two team panels fit side by side around DialogX.
	/// </summary>
	const int SMEMBER_SIZE_X = 576;
	const int SMEMBER_SIZE_Y = 368;
	const int TEAM_SIZE_X = 288;
	const int TEAM_SIZE_Y = 368;

	/// <summary>
	/// Column offsets inside a team member panel, measured from its left edge: cursor frame start,
	/// name, class, level and item. In the wide layout the item column moves to 488.
	/// </summary>
	const int TM_X_C  =  56;
	const int TM_X_NA =  60;
	const int TM_X_CL = 128;
	const int TM_X_LV = 214;
	const int TM_X_ITM = 224;

	/// <summary>
	/// Size of the save/load panel, which is centred on DialogX/DialogY.
	/// </summary>
	const int SAVELOAD_SIZE_X = 256;
	const int SAVELOAD_SIZE_Y = 280;

	/// <summary>
	/// Width of the team list panel drawn by draw_team_inmap.
	/// </summary>
	const int STEAM_SIZE_X = 390;
	const int STEAM_SIZE_Y =  368;

	const int STEAM_SIZE_YH =  10;

	/// <summary>
	/// Column offsets in the team list: cursor frame, team number, leader name, class, level,
	/// headcount and the vertical scroll bar.
	/// </summary>
	const int ST_X_C = 60;
	const int ST_X_NUM = 72;
	const int ST_X_NA = 84;
	const int ST_X_CL = 200;
	const int ST_X_LV = 304;
	const int ST_X_KZ = 344;
	const int ST_X_SRB = 368;

	/// <summary>
	/// The Menu texture is sampled from 0 to these sizes in source pixels, so they must match that
	/// image.
	/// </summary>
	const int MENYU_SIZE_X = 228;
	const int MENYU_SIZE_Y = 360;

	/// <summary>
	/// Item pack grid: each column is ITEMPACK_STEP_XL wide and holds three rows of
	/// ITEMPACK_STEP_YL, so 3 × 32 equals ITEMPACK_SIZE_Y (96).
	/// </summary>
	const int ITEMPACK_SIZE_Y = 96;
	const int ITEMPACK_STEP_XL = 96;
	const int ITEMPACK_STEP_YL = 32;
	const int ITEMPACK_MOJI_YOFF = 4;


	const int s_botan_sz_x = 16;
	const int s_botan_sz_y = 16;
	const int s_botan_kan_x = 16;
	const int s_botan_kan_y = 32;
	/// <summary>
	/// Minimum width of the camp book menu. It grows only if a label is wider.
	/// </summary>
	const int CAMPBOOK_XL = 160;


	/// <summary>
	/// Being static, these references are shared by every Camp instance, and each Awake overwrites
	/// them with the components found on MainCamera.
	/// </summary>
	private static TeamManeger			team;
	private static DataTable			datatbl;
	private static Status				status;
	private static Suuji				suuji;
	private static Grand				grand;
	private static Main					fqmain;
	private static FQWEB				Fqweb;
	private static Purchaser			Puechas;

	/// <summary>
	/// Passed to campbook_menu_sub as the row to show as current in the ration submenu; -1 leaves
	/// no row highlighted in orange.
	/// </summary>
	private   int use_item_mode = -1;
	/// <summary>
	/// allmap_X/Y are grid coordinates read from the CAMPZA table by Get_allmap_xy. allmap_drawX/Y
	/// are the pixel positions derived from them (X × 32 − 16 − DispMapX). The fields ending in 2
	/// hold the destination of a moving team.
	/// </summary>
	private   int allmap_X;
	private   int allmap_Y;
	private   int allmap_drawX;
	private   int allmap_drawY;
	private   int allmap_X2;
	private   int allmap_Y2;
	private   int allmap_drawX2;
	private   int allmap_drawY2;
	/// <summary>
	/// Per-location count of sprites already drawn this frame. Each one shifts the next sprite 16
	/// px right so stacked teams fan out. The draw passes clear the first MAP_HEYA entries before
	/// they start.
	/// </summary>
	private int[] allmapset = new int[60];
	/// <summary>
	/// Slots shared by panels. Where c is the panel index (0 or 1): [c] is the hovered row, [c+2]
	/// the hovered item slot, [c+4] the item pack column offset, [c+6] the rows drawn, [c+8] the
	/// vertical scroll position in pixels, [c+12] the item pack entry count and [c+14] the
	/// horizontal scroll position. Slot [10] scrolls the team list and slot [11] the whole-map team
	/// list.
	/// </summary>
	private int[] corsor = new int[16];


	/// <summary>
	/// Cursor rows for each menu: s_ for submenus and the save panel, g_ for the camp menu, b_ for
	/// the camp book, m_ for the manual list, i_ for the team lists.
	/// </summary>
	int s_corsor;
	int g_corsor;
	int b_corsor;
	int m_corsor;
	int i_corsor;

	/// <summary>
	/// Row pitch multiplier. Lists use 32 × f_ysbai pixels per row. It is reset to 1 by
	/// modepara_init and after a second team is chosen.
	/// </summary>
	public float f_ysbai = 1f;

	/// <summary>
	/// Scratch rectangle that panel and icon draws write before use. Destination is _d*, source is
	/// _s*.
	/// </summary>
	int _dxs = 0;
	int _dys = 0;
	int _dxl = 0;
	int _dyl = 0;
	int _sxs = 0;
	int _sys = 0;
	int _sxl = 0;
	int _syl = 0;

	/// <summary>
	/// One GUIStyle shared by all text. Callers that change the size set it back to FONTSIZE_L
	/// before returning.
	/// </summary>
	GUIStyle font_style;

	/// <summary>
	/// Rectangle of the whole-map team list, rewritten each frame by draw_AllTeam.
	/// </summary>
	public int Allmap_SX = 0;
	public int Allmap_SY = 0;
	public int Allmap_XL = 0;
	public int Allmap_YL = 0;

	/// <summary>
	/// Label order matches the row numbers that the handlers test. For example, row 0 of SOUNDONOFF
	/// sets the volume to 10.
	/// </summary>
	string[] SOUNDONOFF	= new string[] {"ON", "OFF"};
	string[] MAPNAMEDISP = new string[] { "表示する", "表示しない" };
	string[] ALLMAPDISP = new string[] { "コース表示", "ビジュアル" };
	string[] USEKAIFUKU = new string[] { "所持者が使う", "使える分全部", "やめる" };
	string[] BOOKMENU	= new string[] { "全体図表示切替", "マップ名を表示", "携帯食を使う", "BGM ON/OFF", "ゲーム終了" };
	/// <summary>
	/// Indexed by the flg value passed to draw_team_inmap through select_title. Values above 5 draw
	/// no title.
	/// </summary>
	string[] SlectTitle = new string[] {  "出動部隊選択",   "兵士交換選択", "交換対象選択", "新隊長選出選択", "アイテム交換", "アイテム交換対象" };
	/// <summary>
	/// Shown when fqmain.UseSave is 0. In that case picking either of the first two rows just
	/// returns to state 0.
	/// </summary>
	string[] SaveSection_dummy = new string[] { "セーブ準備中", "ロード準備中", "初めからやり直す", "戻る" };
	string[] SaveSection	= new string[] { "セーブする", "ロードする", "初めからやり直す", "戻る" };
	/// <summary>
	/// Hint lines for the comment box: 0 while a soldier is held for a swap, 1 while none is held,
	/// and 2 while hovering the whole-map team list.
	/// </summary>
	string[] IREKAE_STR		= new string[] { 
		"交換相手選択：部隊に追加する時は、部隊下の空きをタッチします",
		"選びたい人をタップします。ピンチアウトすると間隔があきます",
		"一覧表から部隊を選びます。上下のバーでピンチアウトすると間隔があきます"
	};
	/// <summary>
	/// Row m of this list loads manual number m + 8 in c_manual_menu.
	/// </summary>
	string[] MANUALMENU = new string[] {
		"キャンプ設定の説明",
		"部隊出動の操作",
		"メンバー交換の操作",
		"部隊を作る操作",
		"アイテム交換の操作",
		"部隊切り替えの操作",
		"データセーブの操作",
		"ポイント交換の操作"
	};



	/// <summary>
	/// Origin of the ending text. ending_mess_init resets it, and ending_mess moves sy down every
	/// other frame.
	/// </summary>
	public int ending_mess_sx = 50;
	public int ending_mess_sy = -20;

	/// <summary>
	/// Scroll state of the defeat roll: the offset grows one pixel per frame, total is the number
	/// of listed soldiers, and start is subtracted from each row index.
	/// </summary>
	private int paint_kekka_yoffset;
	private int paint_kekka_total;
	private int paint_kekka_start;

	/// <summary>
	/// The first flag makes set_butaiman_mark run only once. The second turns on the skip button
	/// after the roll has scrolled all the way through.
	/// </summary>
	public bool set_butaiman_mark_sinyuuflag = false;
	public bool disp_return_mark = false;



	/* 景品 */
	int[] point_koukan_buf		= new int[30];
	/// <summary>
	/// The purchase list uses 30 slots in list order. absnum keeps the table id that is returned on
	/// a click, and a cost of 0 keeps the slot out of the count.
	/// </summary>
	string[] point_Purchaser_namebuf = new string[30];
	string[] point_Purchaser_itemID = new string[30];
	int[] point_Purchaser_costbuf = new int[30];
	int[] point_Purchaser_absnum = new int[30];

	static GameObject MainCamera = null;

	/// <summary>
	/// Every helper dereferences the components cached here, so Awake has to run before any draw.
	/// If no object named MainCamera exists, GameObject.Find returns null and the first
	/// GetComponent call throws.
	/// </summary>
	void Awake ()
	{
		MainCamera	= GameObject.Find("MainCamera");

		Fqweb		= MainCamera.GetComponent<FQWEB>();
		team		= MainCamera.GetComponent<TeamManeger>();
		grand		= MainCamera.GetComponent<Grand>();
		status		= MainCamera.GetComponent<Status>();
		suuji		= MainCamera.GetComponent<Suuji>();
		datatbl		= MainCamera.GetComponent<DataTable>();
		fqmain		= MainCamera.GetComponent<Main>();
		Puechas		= MainCamera.GetComponent<Purchaser>();

		// A GUIStyle whose font is null uses the default GUI font. The colour set here is white.
		font_style = new GUIStyle ();
		font_style.font = null;
		font_style.fontStyle = FontStyle.Normal;
		font_style.normal.textColor = new Color (1, 1, 1, 1);
		// The size is scaled by fScale as it is at Awake time. Later g_setFont calls pick up any
		// new scale.
		g_setFont (FONTSIZE_L);

		Debug.Log ("- Camp construct done! -");
	}

	void Start ()
	{
		// Counts Start calls on fqmain.Camp_Start.
		fqmain.Camp_Start++;
	}

	/// <summary>
	/// Only the destination rectangle is scaled by fScale; the source rectangle is in atlas pixels
	/// and is passed as is. The texture argument is only checked: the draw always goes through
	/// DrawTextureFQ_Icon_Set, so a different texture is logged as an error but still draws from
	/// the icon set.
	/// </summary>
	void g_drawImageFQ_Icon_dl (Texture tex, float dxs, float dys, float dxl, float dyl, float sxs, float sys, float sxl, float syl) {
		dxs *= fqmain.fScale;
		dys *= fqmain.fScale;
		dxl *= fqmain.fScale;
		dyl *= fqmain.fScale;

		if (tex != Fqweb.FQ_Icon2) {
			Debug.LogError ("g_drawImageFQ_Icon_dl tex != Fqweb.FQ_Icon2 tex:" + tex);
		}

		Fqweb.DrawTextureFQ_Icon_Set(new Rect(dxs, dys, dxl, dyl), new Rect(sxs, sys, sxl, syl));
	}



	/// <summary>
	/// Screen-space draw given as corner plus size. The destination is scaled by fScale and the
	/// source is in texture pixels.
	/// </summary>
	void g_drawImage_dl (Texture tex, float dxs, float dys, float dxl, float dyl, float sxs, float sys, float sxl, float syl) {
		dxs *= fqmain.fScale;
		dys *= fqmain.fScale;
		dxl *= fqmain.fScale;
		dyl *= fqmain.fScale;

		Fqweb.DrawTextureWithTexCoords_(new Rect(dxs, dys, dxl, dyl), new Rect(sxs, sys, sxl, syl), tex);
	}

	/// <summary>
	/// Map-space draw given as start and end corners. Each corner is zoomed by g_fKakudai, shifted
	/// by the draw offset and game origin, and then scaled; width and height come from the
	/// transformed corners. For example, x 10 with zoom 2, offset 5, GameSX 0 and fScale 1 gives
	/// 25.
	/// </summary>
	void g_drawImage_arg (Texture tex, float dxs, float dys, float dxe, float dye, float sxs, float sys, float sxe, float sye) {

		dxs = (dxs * Fqweb.g_fKakudai + fqmain.Draw_Offset_X + fqmain.GameSX) * fqmain.fScale;
		dys = (dys * Fqweb.g_fKakudai + fqmain.Draw_Offset_Y + fqmain.GameSY) * fqmain.fScale;
		dxe = (dxe * Fqweb.g_fKakudai + fqmain.Draw_Offset_X + fqmain.GameSX) * fqmain.fScale;
		dye = (dye * Fqweb.g_fKakudai + fqmain.Draw_Offset_Y + fqmain.GameSY) * fqmain.fScale;

		Fqweb.DrawTextureWithTexCoords_(new Rect(dxs, dys, dxe - dxs, dye - dys), new Rect(sxs, sys, sxe - sxs, sye - sys), tex);
	}

	/// <summary>
	/// Same transform as g_drawImage_arg, except that the lengths are only zoomed and scaled, not
	/// shifted.
	/// </summary>
	void g_drawImage_xlyl (Texture tex, float dxs, float dys, float dxl, float dyl, float sxs, float sys, float sxl, float syl) {

		dxs = (dxs * Fqweb.g_fKakudai + fqmain.Draw_Offset_X + fqmain.GameSX) * fqmain.fScale;
		dys = (dys * Fqweb.g_fKakudai + fqmain.Draw_Offset_Y + fqmain.GameSY) * fqmain.fScale;
		dxl = (dxl * Fqweb.g_fKakudai) * fqmain.fScale;
		dyl = (dyl * Fqweb.g_fKakudai) * fqmain.fScale;

		Fqweb.DrawTextureWithTexCoords_(new Rect(dxs, dys, dxl, dyl), new Rect(sxs, sys, sxl, syl), tex);
	}


	/// <summary>
	/// Integer corner-based overload. Each value is truncated after scaling, so with fScale 1.5 an
	/// x of 11 becomes 16.
	/// </summary>
	void g_drawImage(Texture tex, int dxs, int dys, int dxe, int dye, int sxs, int sys, int sxe, int sye) {

		dxs = (int)(dxs * fqmain.fScale);
		dys = (int)(dys * fqmain.fScale);
		dxe = (int)(dxe * fqmain.fScale);
		dye = (int)(dye * fqmain.fScale);

		Fqweb.DrawTextureWithTexCoords_(new Rect(dxs, dys, dxe - dxs, dye - dys), new Rect(sxs, sys, sxe - sxs, sye - sys), tex);

	}

	/// <summary>
	/// Stretches the whole texture into the scaled xl × yl box.
	/// </summary>
	void g_drawImage(Texture tex, int dxs, int dys, int xl, int yl ) {

		dxs = (int)(dxs * fqmain.fScale);
		dys = (int)(dys * fqmain.fScale);
		xl	= (int)(xl * fqmain.fScale);
		yl	= (int)(yl * fqmain.fScale);

		Fqweb.DrawTextureWithTexCoords_ (new Rect (dxs, dys, xl, yl), new Rect (0f, 0f, tex.width, tex.height), tex);
	}

	/// <summary>
	/// Only the position is scaled; the texture is drawn at its own pixel size.
	/// </summary>
	void g_drawImage(Texture tex, int dxs, int dys) {

		dxs = (int)(dxs * fqmain.fScale);
		dys = (int)(dys * fqmain.fScale);

		Fqweb.DrawTextureWithTexCoords_ (new Rect (dxs, dys, tex.width, tex.height), new Rect (0f, 0f, tex.width, tex.height), tex);
	}



	/// <summary>
	/// Thin wrappers over Fqweb; the coordinates are passed on unscaled.
	/// </summary>
	void g_setColor_b(Color col) {
		Fqweb.g_setColor_b(col);
	}

	void g_setColor(Color col) {
		Fqweb.g_setColor(col);
	}

	void g_drawRect(int sx, int sy, int xl, int yl) {
		Fqweb.g_drawRect(sx, sy, xl, yl);
	}

	void g_fillRect(int sx, int sy, int xl, int yl) {
		Fqweb.g_fillRect(sx, sy, xl, yl);
	}

	/// <summary>
	/// The label box is sized from the character count times fScale, not from the measured text.
	/// </summary>
	void g_drawString_(string str, int sx, int sy) {
		sx = (int)(sx * fqmain.fScale);
		sy = (int)(sy * fqmain.fScale);

		int strxl = (int)(str.Length * fqmain.fScale);
		int stryl = (int)(str.Length * fqmain.fScale);
		Rect rect = new Rect(sx, sy, strxl, stryl);
		Fqweb.g_drawLabel(str, rect, font_style);
	}
	void g_drawString(string str, int sx, int sy) {
		sx = (int)(sx * fqmain.fScale);
		sy = (int)(sy * fqmain.fScale);

		// Moves the text up 11 scaled pixels, so callers pass a y near the bottom of the text;
		// rows add about 15 to 17 to their top. With fScale 2, a y of 100 becomes 200 − 22 = 178.
		sy -= (int)(11f*fqmain.fScale);

		int strxl = (int)(str.Length * fqmain.fScale);
		int stryl = (int)(str.Length * fqmain.fScale);
		Rect rect = new Rect(sx, sy, strxl, stryl);
		Fqweb.g_drawLabel(str, rect, font_style);
	}

	/// <summary>
	/// Sets the scaled size and routes the colour through Fqweb.g_setColor.
	/// </summary>
	void g_setFont_opt(int size, Color col) {
		font_style.fontSize = (int)(size * fqmain.fScale);
		g_setColor (col);
	}

	void g_setFont(int size) {
		font_style.fontSize = (int)(size * fqmain.fScale);
	}

	void save_waku (int sx, int sy, int xl, int yl)
	{
		// While SaveLoadBmp is not loaded, this starts the load and draws no frame this time; a
		// later frame draws it once it exists.
		if (Fqweb.SaveLoadBmp != null) {
			g_drawImage (Fqweb.SaveLoadBmp, sx, sy, xl, yl);
		} else {
			Fqweb.graphicload_SaveLoadBmp ();
		}
	}

	void message_draw ()
	{
		// Dialogs follow one pattern: status.message_yn draws the question and sets i_YN to a
		// positive value for yes and a negative one for no, leaving 0 while there is no answer.
		// The handler then clears i_YN and b_YN_MODE and sets the next camp_state. This runs after
		// camp_draw, so the new state is drawn on the next frame.
		status.message_draw_camp ();

		// Entered from state 0 when KAIKOBUTAI slot 1 is nonzero. Yes runs team_taieki and opens
		// the camp menu (state 2); no goes to the member exchange (21).
		if (fqmain.camp_state == 1) {
			status.message_yn (5);

			if (fqmain.i_YN > 0) {
				fqmain.team_taieki ();
				fqmain.i_Pouse = 0;
				fqmain.i_YN = 0;
				fqmain.camp_state = 2;
				fqmain.b_YN_MODE = false;
			} else {
				if (fqmain.i_YN < 0) {
				fqmain.i_Pouse = 0;
				fqmain.i_YN = 0;
				fqmain.camp_state = 21;
				fqmain.b_YN_MODE = false;
				}
			}
		}




		// リスタート強制確認
		if (fqmain.camp_state == 62) {
			// State 62 is a three-way selector, not a yes/no, so b_YN_MODE is turned off and
			// message_select_yarinaosi returns the row. Rows 0 and 1 restart with the flag shown
			// in their comments; row 2 goes back.
			fqmain.b_YN_MODE = false;
			int sel = status.message_select_yarinaosi();
			status.message_restart_h();
			if (sel == 0) {
			// はじめから 遊撃
				data_restert(false);
			} else if (sel == 1) {
			// はじめから 本筋
				data_restert(true);
			} else if (sel == 2) {
				// もどる
				fqmain.i_YN = 0;
				fqmain.camp_state = 0;
			}

			// Control_Key 99 is the back key throughout this class. Setting it to -1 stops a later
			// check in the same frame from acting on it again.
			if (fqmain.Control_Key == 99) {
				fqmain.i_YN = 0;
				fqmain.camp_state = 0;
				fqmain.Control_Key = -1;
			}
		}

		// データロード確認
		if (fqmain.camp_state == 63) {
			// Load confirm. Only yes calls data_load_main, but any answer returns to state 0; i_YN
			// is still positive after a yes, so the second test also covers it.
			status.message_yn(32);
			if (fqmain.i_YN > 0) {
				data_load_main();
			}
			if (fqmain.i_YN != 0) {
				fqmain.i_YN = 0;
				fqmain.camp_state = 0;
				fqmain.b_YN_MODE = false;
			}
		}
		// データセーブ確認
		if (fqmain.camp_state == 64) {
			// Save confirm. It returns to state 0 after either answer.
			status.message_yn(30);
			if (fqmain.i_YN > 0) {
				data_save_main();
			}
			if (fqmain.i_YN != 0) {
				fqmain.i_YN = 0;
				fqmain.camp_state = 0;
				fqmain.b_YN_MODE = false;
				fqmain.MouseBK = true;		// キャンプメニューで戻るを連打するのを止める
			}
		}

		// ゲームセーブ確認
		if (fqmain.camp_state == 65) {
			// Reached after a purchase (state 98). After either answer it returns to the points
			// menu (90), not to the camp menu.
			status.message_yn(31);
			if (fqmain.i_YN > 0) {
				data_save_main();
			}
			if (fqmain.i_YN != 0) {
				fqmain.i_YN = 0;
				fqmain.camp_state = 90;
				fqmain.b_YN_MODE = false;
				fqmain.MouseBK = true;		// キャンプメニューで戻るを連打するのを止める
			}
		}

		// はじめからやり直す確認
		if (fqmain.camp_state == 66) {
			// Restart confirm. Yes moves on to the selector in state 62 and zeroes i_YN, so the
			// test below then only catches a no.
			status.message_yn(9);
			status.message_restart();
			if (fqmain.i_YN > 0) {
				fqmain.i_YN = 0;
				fqmain.camp_state = 62;
				fqmain.b_YN_MODE = false;
			}
			if (fqmain.i_YN != 0) {
				fqmain.i_YN = 0;
				fqmain.camp_state = 0;
				fqmain.b_YN_MODE = false;
			}
		}


		if (fqmain.camp_state == 22) {
			status.message_yn(8);		// 新隊長選出確認
			if (fqmain.i_YN > 0) {
				fqmain.i_Pouse = 0;		// Unpouse処理
				fqmain.i_YN = 0;
				// Mode 1 swap of the pair held in the wk_* fields. If the current team was
				// wk_team1, NowMyTeam moves to wk_team2, as the log line about a vanished team
				// suggests. State 20 then resets the exchange selections.
				fqmain.member_swap(fqmain.wk_hito1, fqmain.wk_team1, fqmain.wk_hito2, fqmain.wk_team2, 1);
				if (fqmain.NowMyTeam == fqmain.wk_team1) {
					fqmain.NowMyTeam = fqmain.wk_team2;
				}
				Debug.Log ("message_draw 部隊が消失 wk_team1:" + fqmain.wk_team1 + ", wk_team2:" + fqmain.wk_team2);
				fqmain.camp_state = 20;
				fqmain.b_YN_MODE = false;
			} else {
				if (fqmain.i_YN < 0) {
					fqmain.i_Pouse = 0;		// Unpouse処理
					fqmain.i_YN = 0;
					fqmain.camp_state = 21;
					fqmain.b_YN_MODE = false;
				}
			}
		}

		// 回復アイテム
		if (fqmain.camp_state == 71) {
			// State 71 calls useitem_auto with flag 0, which uses only rations and agents the
			// soldiers carry. State 72 uses flag 1, which also draws from the pack. When nothing
			// is used, warning 39 is queued.
			status.message_yn(16);
			if (fqmain.i_YN > 0) {
				fqmain.i_Pouse = 0;
				fqmain.i_YN = 0;
				if (useitem_auto (fqmain.NowMyTeam, 0) == false) {
					fqmain.MT_KeikokuNum = 39;
					fqmain.MT_KeikokuCont = 16;
					fqmain.MT_KeikokuY = fqmain.TITLE_BAR_YL + 32;
				}
				fqmain.camp_state = 0;
				fqmain.b_YN_MODE = false;
			} else {
				if (fqmain.i_YN < 0) {
					fqmain.i_Pouse = 0;
					fqmain.i_YN = 0;
					fqmain.camp_state = 0;
					fqmain.b_YN_MODE = false;
				}
			}
		}

		if (fqmain.camp_state == 72) {
			status.message_yn(17);
			if (fqmain.i_YN > 0) {
				fqmain.i_Pouse = 0;
				fqmain.i_YN = 0;
				if (useitem_auto (fqmain.NowMyTeam, 1) == false) {
					fqmain.MT_KeikokuNum = 39;
					fqmain.MT_KeikokuCont = 16;
					fqmain.MT_KeikokuY = fqmain.TITLE_BAR_YL + 32;
				}
				fqmain.camp_state = 0;
				fqmain.b_YN_MODE = false;
			} else {
				if (fqmain.i_YN < 0) {
					fqmain.i_Pouse = 0;
					fqmain.i_YN = 0;
					fqmain.camp_state = 0;
					fqmain.b_YN_MODE = false;
				}
			}
		}
			


			// ポイント交換確認
			if (fqmain.camp_state == 91) {
					// Point exchange confirm for the item in MT_ItemGetNum. The cost moves from
					// g_iAdsPoint to g_iKoukanPoint, the item is added to the current team's pack
					// and sorted, and warning 59 reports the item. No rebuilds the list through
					// state 95.
					status.message_yn(29);
					if (fqmain.i_YN > 0) {
							fqmain.i_Pouse = 0;		// Unpouse処理
							fqmain.i_YN = 0;
							fqmain.b_YN_MODE = false;
							int dset = fqmain.MT_ItemGetNum;
							if (dset > 0) {
									// point_item only opens this dialog when the cost is at most
									// g_iAdsPoint, so the balance is not checked again here.
									int p = status.get_item_point (dset);
									Debug.Log ("Get point_item select:" + dset + ", point:" + p);
									fqmain.g_iAdsPoint -= p;
									fqmain.g_iKoukanPoint += p;
									fqmain.item_set (fqmain.NowMyTeam, dset, 1, true);
									fqmain.item_sort (fqmain.NowMyTeam);

									// この場所でメッセージを出す
									fqmain.MT_KeikokuItemNum = dset;		// 手に入れたアイテム番号
									fqmain.MT_KeikokuNum = 59;		// アイテム番号は MT_KeikokuItemNum
									fqmain.MT_KeikokuCont = 16;
									fqmain.MT_KeikokuY = fqmain.DialogY + 128;
							}
							fqmain.MT_ItemGetNum = 0;		// 番号をクリア
							fqmain.MouseBK = true;			// アイテム購入の時にキャンプメニューに戻ってしまう対策
							fqmain.camp_state = 0;
					} else {
							if (fqmain.i_YN < 0) {
									fqmain.MT_ItemGetNum = 0;		// 番号をクリア
									fqmain.i_Pouse = 0;		// Unpouse処理
									fqmain.i_YN = 0;
									fqmain.b_YN_MODE = false;
									fqmain.camp_state = 95;
									fqmain.MouseBK = true;		// アイテム購入の時にキャンプメニューに戻ってしまう対策
							}
					}
			}



			// 課金購入確認
			if (fqmain.camp_state == 92) {
					status.message_yn(28);
					if (fqmain.i_YN > 0) {
							fqmain.i_Pouse = 0;		// Unpouse処理
							fqmain.i_YN = 0;
							fqmain.b_YN_MODE = false;
							fqmain.MouseBK = true;		// アイテム購入の時にキャンプメニューに戻ってしまう対策
						
							// Purchaser購入処理
							Puechas.BuyConsumable();

							// After BuyConsumable, state 93 waits for MT_PurchasNum to drop below
							// 0 before showing the list again. No clears the number and reopens
							// the list (97).
							fqmain.camp_state = 93;
							
					} else {
							if (fqmain.i_YN < 0) {
									fqmain.MT_PurchasNum = -1;
									fqmain.i_Pouse = 0;		// Unpouse処理
									fqmain.i_YN = 0;
									fqmain.b_YN_MODE = false;
									fqmain.camp_state = 97;
									fqmain.MouseBK = true;		// アイテム購入の時にキャンプメニューに戻ってしまう対策
							}
					}
			}

		// ポイント交換メニュー
		if (fqmain.camp_state == 90) {
			// Points menu selector: row 0 opens exchange (95), row 1 opens the shop (97) only when
			// MT_PurchasInit is not negative and otherwise queues warning 54, and row 2 goes back.
			fqmain.i_YN = 0;
			fqmain.b_YN_MODE = false;
			int dsel = status.message_select_adpoint();
			if (dsel == 0) {
				fqmain.camp_state = 95;		// ポイントで交換
				fqmain.MouseBK = true;		// 戻る連打対策
				fqmain.Control_Key = -1;	// ボタンの連打対策
			} else if (dsel == 1) {

				if (fqmain.MT_PurchasInit < 0) {
					// 課金の初期化が未完了の状態
					fqmain.MT_KeikokuCont = 16;
					fqmain.MT_KeikokuNum = 54;
					fqmain.camp_state = 0;
					fqmain.Control_Key = -1;
					fqmain.MouseBK = true;			// この処理で値を一度クリアしておかないとポップアップが閉じない
				} else {
					fqmain.camp_state = 97;		// お店で商品を購入
					fqmain.MouseBK = true;		// 戻る連打対策
				}
				fqmain.Control_Key = -1;	// ボタンの連打対策

			} else if (dsel == 2) {
				fqmain.camp_state = 0;
				fqmain.Control_Key = -1;
			}

			// キー操作 戻る
			if (fqmain.Control_Key == 99) {
				fqmain.camp_state = 0;
				fqmain.Control_Key = -1;
			}

		}
	}

	/// <summary>
	/// Draws a submenu box at (sx, sy) and returns the clicked row or -1. The width starts at 32
	/// and grows to the longest label (characters × FONTSIZE_LL + 16): for 表示する / 表示しない, 5 × 20 +
	/// 16 = 116. The row `now` is drawn in orange. With f_mesi set, rows 0 and 1 are greyed
	/// according to have_meel_check's bits; this changes only the colour, not whether they can be
	/// clicked.
	/// </summary>
	int campbook_menu_sub (int num, int xl, int now, string[] NAME, int sx, int sy, bool f_mesi) {
	
			// 動的な大きさ調整
			int moji_yl = FONTSIZE_LL_H;
			if (fqmain.isTatenaga) {
				moji_yl = FONTSIZE_LL_HT;
			}
		
			// Box height is rows × row height + 6. Two rows in the wide layout give 2 × 28 + 6 =
			// 62.
			int yl = moji_yl * num + 6;
			xl = 32;

			int moji_size = 0;
			for (int i = 0; i < num; i++) {
				moji_size = NAME[i].Length * FONTSIZE_LL;
				if (moji_size + 16 > xl) {
					xl = moji_size + 16;
				}
			}

			// 携帯食だけメッセージ
			int have = 0;
			if (f_mesi == true) {
				have = have_meel_check();
			}




			g_drawImage(Fqweb.STteamBmp, sx, sy, xl, yl);

			
			// 動的な大きさ調整
			if (fqmain.isTatenaga) {
				sy += 4;
			}
		
			for (int i = 0; i < num; i++) {
				if (f_mesi == true) {
					if (i == 0) {
						// Bit 1 (a soldier carries a ration) colours row 0 and bit 2 (the pack
						// holds one) colours row 1.
						if ((have & 1) == 0) {
							g_setColor (new Color (0.4f, 0.4f, 0.4f));
						} else if (i == now) {
							g_setColor (new Color (0.9f, 0.4f, 0.0f));
						} else {
							g_setColor (new Color (0.9f, 0.9f, 0.9f));
						}
					} else if (i == 1) {
						if ((have & 2) == 0) {
							g_setColor (new Color (0.4f, 0.4f, 0.4f));
						} else if (i == now) {
							g_setColor (new Color (0.9f, 0.4f, 0.0f));
						} else {
							g_setColor (new Color (0.9f, 0.9f, 0.9f));
						}
					} else if (i == now) {
						g_setColor (new Color (0.9f, 0.4f, 0.0f));
					} else {
						g_setColor (new Color (0.9f, 0.9f, 0.9f));
					}
				} else if (i == now) {
					g_setColor (new Color (0.9f, 0.4f, 0.0f));
				} else {
					g_setColor (new Color (0.9f, 0.9f, 0.9f));
				}
				g_drawString (NAME [i], sx + 8, i * moji_yl + sy + 16);
			}

			// Hovering the box moves s_corsor to the row under the pointer and gives keyboard
			// focus to the submenu (corsor_keypos 1; the parent list uses 0). The left and right
			// keys (Control_Key 1 and 3) move focus between the two lists.
			fqmain.b_Mouseinflag = false;
			if (fqmain.MouseX > sx && fqmain.MouseX < sx + xl &&
			    fqmain.MouseY > sy && fqmain.MouseY < sy + yl) {
				// Row = (MouseY − sy) / row height. For example, MouseY 90, sy 40 and a 28 px row
				// give row 1.
				s_corsor = (fqmain.MouseY - sy) / moji_yl;
				fqmain.corsor_keypos = 1;
				fqmain.b_Mouseinflag = true;
			}

			if (fqmain.b_KeyPressd && fqmain.Control_Key == 1) {
				fqmain.corsor_keypos = 0;
			}
			if (fqmain.b_KeyPressd && fqmain.Control_Key == 3) {
				fqmain.corsor_keypos = 1;
			}

			if (fqmain.corsor_keypos == 1) {
				if (fqmain.b_KeyPressd && fqmain.Control_Key == 2) {
					s_corsor++;
					fqmain.Control_Key = -1;
				}
				if (fqmain.b_KeyPressd && fqmain.Control_Key == 0) {
					s_corsor--;
					fqmain.Control_Key = -1;
				}

				if (s_corsor < 0) {
					s_corsor = 0;
				}
				if (s_corsor > num - 1) {
					s_corsor = num - 1;
				}
			}

			// A click counts only while MouseBK is false. Setting MouseBK latches it, so a held
			// button does not select again on the next frame.
			if (s_corsor >= 0 && s_corsor < num && fqmain.corsor_keypos == 1) {
				if (fqmain.g_isTouchOK == false) {
					g_setColor (Color.white);
			g_drawRect (sx + 6, s_corsor * moji_yl + sy + 4, xl - 10, 24);
				}
				if (fqmain.b_Mouseinflag || fqmain.b_KeyPressd) {
					if (fqmain.Bottan_L == true && fqmain.MouseBK == false) {
						fqmain.MouseBK = true;
						fqmain.Control_Key = -1;
						return s_corsor;
					}
				}
			}
		
			return -1;
	}

	void campbook_menu_mapdisp(int sx, int sy) {
		int now;
		// Row 0 turns place names on the whole map on and row 1 turns them off; the row shown as
		// current follows isAllNamedisp.
		if (fqmain.isAllNamedisp) {
			now = 0;
		} else {
			now = 1;
		}
		int sel = campbook_menu_sub(2, 80, now, MAPNAMEDISP, sx, sy, false);
		if (sel < 0) {
			return;
		}
		if (sel != 0) {
			fqmain.isAllNamedisp = false;
		} else {
				fqmain.isAllNamedisp = true;
		}
	}

	void campbook_menu_sound (int sx, int sy) {	
		int now = 5 - fqmain.SoundVol / 2;
		// Row 0 (ON) is shown as current while SoundVol is nonzero. Choosing it sets the BGM
		// volume to 10; row 1 sets it to 0.
		if (fqmain.SoundVol != 0) {
				now = 0;
		} else {
				now = 1;
		}
		
		int sel = campbook_menu_sub (2, 80, now, SOUNDONOFF, sx, sy, false);
		if (sel < 0) {
			return;
		}

		if (sel == 0) {
			Fqweb.Bgm_VolSet(10);
		} else {
			Fqweb.Bgm_VolSet(0);
		}
	}

	bool useitem_auto (int t_team, int flag)
	{
		// For each member whose fatigue (Hp_HIROU) is above 0: a carried recovery agent sets
		// fatigue to 0, and a carried ration subtracts 70 with a floor of 0; either item is then
		// removed from the soldier. With flag nonzero, members without one take from the pack,
		// trying the agent before the ration. For example, fatigue 100 with a ration becomes 30.
		// Returns whether anything was used.
		int i;
		int N;
		int hito;
		int item;
		int r;
		bool isUse = false;

		N = fqmain.Get_grbuf(t_team, team.TM_NINZU);
		if (N > 0) {

			for (i = 0; i < N; i++) {
				hito = fqmain.Get_grbuf_mannum(t_team, i);
				item = fqmain.Get_hpara(hito, team.Hp_ITEM);
				r = fqmain.Get_hpara(hito, team.Hp_HIROU);
	
				if (r > 0) {
					if (item == team.ITEM_KEITAISYOKU || item == team.ITEM_HIROUKAIFUKUZAI) {		// 携帯食か回復薬
						if (item == team.ITEM_HIROUKAIFUKUZAI) {
							r = 0;
						} else {
							r -= 70;
							if (r < 0) {
									r = 0;
							}
						}
						fqmain.Set_hpara(hito, team.Hp_HIROU, r);
						fqmain.Set_hpara(hito, team.Hp_ITEM, 0);
						isUse = true;
					} else {
						if (flag != 0) {
							// A result of 0 or more from item_dec is taken as one unit removed
							// from the team pack.
							if (fqmain.item_dec(t_team, team.ITEM_HIROUKAIFUKUZAI, 1) >= 0) {		// 回復薬
								fqmain.Set_hpara(hito, team.Hp_HIROU, 0);
								isUse = true;
							} else if ((fqmain.item_dec(t_team, team.ITEM_KEITAISYOKU, 1) >= 0)) {	// 携帯食
								r -= 70;
								if (r < 0) {
									r = 0;
								}
								fqmain.Set_hpara(hito, team.Hp_HIROU, r);
								isUse = true;
							}
						}
					}
				}
			}
		}
		return isUse;
	}


	void campbook_menu_useitem (int sx, int sy) {
		// Rows 0 and 1 open the confirm states 71 and 72 in message_draw; row 2 leaves the camp
		// book.
		int sel = campbook_menu_sub (3, 136, use_item_mode, USEKAIFUKU, sx, sy, true);
		if (sel < 0) {
			return;
		}

		if (sel == 0) {
			fqmain.camp_state = 71;
		} else if (sel == 1) {
			fqmain.camp_state = 72;
		} else if (sel == 2) {
			fqmain.camp_state = 0;
		}
	}

	void campbook_menu_mapmode(int sx, int sy) {
			// The chosen row becomes allmap_dispmode directly (0 course view, 1 visual view).
			// Get_allmap_xy uses it to choose which CAMPZA columns to read.
			int sel = campbook_menu_sub(2, 120, fqmain.allmap_dispmode, ALLMAPDISP, sx, sy, false);
			if (sel < 0) {
					return;
			}
			fqmain.allmap_dispmode = sel;
	}

	// 携帯食の所持チェック  1:所持者 2:アイテムパック
	int have_meel_check () {
		// Each bit is set independently, so 3 means both sources hold a ration and 0 means
		// neither.
		int have = 0;
		if (fqmain.item_team_suu_1 (fqmain.NowMyTeam, team.ITEM_KEITAISYOKU) > 0) {
			have |= 2;
		}
		if (fqmain.item_team_suu_2 (fqmain.NowMyTeam, team.ITEM_KEITAISYOKU) > 0) {
			have |= 1;
		}
		return have;
	}


	void campbook_menu() {
		// Only the first four BOOKMENU labels are drawn. The row under the cursor opens its
		// submenu to the right at that row's height on every frame it stays highlighted, so no
		// click is needed to show it.
		int	num = 4;
		int moji_yl = FONTSIZE_LL_H;
		int i, moji_size;

		if (fqmain.isTatenaga) {
			moji_yl = FONTSIZE_LL_HT;
		}		
		int yl = moji_yl * num + 4;
		int xl = CAMPBOOK_XL;
		int sx = 0;
		int sy = 0;

		for (i = 0; i < num; i++) {
			// The width only grows past CAMPBOOK_XL when a label is longer than 10 characters at
			// 16 px each; the longest of the four here has 7 (112 px), so it stays 160.
			moji_size = BOOKMENU [i].Length * 16;
			if (moji_size > xl) {
				xl = moji_size;
			}
		}

			sx = fqmain.DialogX - xl / 2;
			sy = fqmain.TITLE_BAR_YL;

		int have = have_meel_check();

		g_setFont(FONTSIZE_LL);

		_dxs = sx;
		_dys = sy;
		_dxl = xl;
		_dyl = yl;
		_sxs = 16;
		_sys = 48;

			g_drawImage(Fqweb.STteamBmp, sx, sy, xl, yl);
		
			if (fqmain.isTatenaga) {
				sy += 4;
			}
		
			for (i = 0; i < num; i++) {
				if (i == b_corsor) {
					if (i == 2) {
						// Row 2 (rations) is greyed when have_meel_check returns 0, whether or not
						// it is the cursor row.
						if (have == 0) {
							g_setColor(new Color(0.4f, 0.4f, 0.4f));	// カラーを有効と無効で書き換え
						} else {
							g_setColor(new Color(0.9f, 0.4f, 0.0f));
						}
					} else {
					g_setColor(new Color(0.9f, 0.4f, 0.0f));
					}
				} else {
					if (i == 2) {
						if (have == 0) {
							g_setColor(new Color(0.4f, 0.4f, 0.4f));	// カラーを有効と無効で書き換え
						} else {
							g_setColor(new Color(0.9f, 0.9f, 0.9f));
						}
					} else {
					g_setColor(new Color(0.9f, 0.9f, 0.9f));
					}
				}
				g_drawString (BOOKMENU [i], sx + 8, i * moji_yl + sy + 16);
		}

		fqmain.b_Mouseinflag = false;
		if (fqmain.MouseX > sx && fqmain.MouseX < sx + xl &&
			fqmain.MouseY > sy && fqmain.MouseY < sy + yl) {
				// Hovering the list takes focus back from a submenu (corsor_keypos 0), so the up
				// and down keys move b_corsor rather than the submenu row.
				b_corsor = (fqmain.MouseY - sy) / moji_yl;
				fqmain.corsor_keypos = 0;
				fqmain.b_Mouseinflag = true;
		}

		if (fqmain.b_KeyPressd && fqmain.Control_Key == 1) {
			fqmain.corsor_keypos = 0;
		}
		if (fqmain.b_KeyPressd && fqmain.Control_Key == 3) {
			fqmain.corsor_keypos = 1;
		}

		if (fqmain.corsor_keypos == 0) {
			if (fqmain.b_KeyPressd && fqmain.Control_Key == 2) {
				b_corsor++;
				fqmain.Control_Key = -1;
			}
			if (fqmain.b_KeyPressd && fqmain.Control_Key == 0) {
				b_corsor--;
				fqmain.Control_Key = -1;
			}
		}

		if (b_corsor < 0) {
			b_corsor = 0;
		}
		if (b_corsor > num - 1) {
			b_corsor = num - 1;
		}

			if (fqmain.corsor_keypos == 0 && fqmain.g_isTouchOK == false) {
				g_setColor(Color.white);
				g_drawRect(sx + 6, b_corsor * moji_yl + sy + 4, xl - 10, 24);
			}

		// Each submenu is placed at x = sx + xl and at the y of its parent row (row × moji_yl).
		switch (b_corsor) {
		case 0:		// 表示モード切替
			campbook_menu_mapmode(sx + xl, sy);
			break;

		case 1:		// マップ名表示
			campbook_menu_mapdisp(sx + xl, sy + moji_yl);
			break;

		case 2:		// 携帯食使う
			campbook_menu_useitem(sx + xl, sy + moji_yl * 2);
			break;

		case 3:		// BGM ON/OFF
			campbook_menu_sound(sx + xl, sy + moji_yl * 3);
			break;
		}

		// The back key closes the camp book and returns to state 0.
		if (fqmain.Control_Key == 99) {
			fqmain.camp_state = 0;
			fqmain.Control_Key = -1;
		}
		g_setFont(FONTSIZE_L);
	}

	void c_manual_menu () {

		// Same layout as the camp book, with eight rows. A click sets MANUAL_NUM to the row + 8
		// and loads that manual; paint then switches to pait_manual once ManualBmp exists.
		int	num = 8;
		int i;
		int moji_size;
		int moji_yl = FONTSIZE_LL_H;
		if (fqmain.isTatenaga) {
			moji_yl = FONTSIZE_LL_HT;
		}
		int yl = moji_yl * num + 4;
		int xl = 100;

		g_setFont(FONTSIZE_LL);

		for (i = 0; i < num; i++) {
		// The longest label, キャンプ設定の説明, has 9 characters: 9 × 20 + 16 = 196 px.
		moji_size = MANUALMENU[i].Length * FONTSIZE_LL;
			if (moji_size + 16 > xl) {
					xl = moji_size + 16;
			}
		}

		int sx = fqmain.DialogX - xl / 2;
			int sy = fqmain.TITLE_BAR_YL;

		_dxs = sx;
		_dys = sy;
		_dxl = xl;
		_dyl = yl;
		_sxs = 16;
		_sys = 48;

		g_drawImage(Fqweb.STteamBmp, sx, sy, xl, yl);
		
			if (fqmain.isTatenaga) {
				sy += 4;
			}
		
			for (i = 0; i < num; i++) {
			if (i == m_corsor) {
				g_setColor (new Color (0.9f, 0.4f, 0.0f));
			} else {
				g_setColor (new Color (0.9f, 0.9f, 0.9f));
			}
			g_drawString (MANUALMENU[i], sx + 8, i * moji_yl + sy + 16);
		}

		fqmain.b_Mouseinflag = false;
		if (fqmain.MouseX > sx && fqmain.MouseX < sx + xl &&
			fqmain.MouseY > sy && fqmain.MouseY < sy + yl) {
				m_corsor = (fqmain.MouseY - sy) / moji_yl;
			fqmain.corsor_keypos = 0;
				fqmain.b_Mouseinflag = true;
		}

		if (fqmain.b_KeyPressd && fqmain.Control_Key == 1) {
			fqmain.corsor_keypos = 0;
		}
		if (fqmain.b_KeyPressd && fqmain.Control_Key == 3) {
			fqmain.corsor_keypos = 1;
		}

		if (fqmain.corsor_keypos == 0) {
			if (fqmain.b_KeyPressd && fqmain.Control_Key == 2) {
				m_corsor++;
				fqmain.Control_Key = -1;
			}
			if (fqmain.b_KeyPressd && fqmain.Control_Key == 0) {
				m_corsor--;
				fqmain.Control_Key = -1;
			}
		}

		if (m_corsor < 0) {
			m_corsor = 0;
		}
		if (m_corsor > num - 1) {
			m_corsor = num - 1;
		}

			if (fqmain.corsor_keypos == 0 && fqmain.g_isTouchOK == false) {
				g_setColor(Color.white);
				g_drawRect(sx + 6, m_corsor * moji_yl + sy + 4, xl - 10, 24);
			}

			// The click test uses a box from the highlighted row's top down one full list height,
			// and still needs either hover or a key press.
			if (fqmain.MouseX > sx + 6 && fqmain.MouseX < sx + xl - 10 &&
				fqmain.MouseY > m_corsor * moji_yl + sy + 4 && fqmain.MouseY < m_corsor * moji_yl + sy + 4 + yl) {
				if (fqmain.b_Mouseinflag || fqmain.b_KeyPressd) {
					if (fqmain.Bottan_L == true && fqmain.MouseBK == false) {
					fqmain.MouseBK = true;
					fqmain.Control_Key = -1;
					fqmain.MANUAL_NUM = m_corsor + 8;
						// 説明書を読み込む
						Fqweb.LoadManual(fqmain.MANUAL_NUM);
				}
			}
		}

		if (fqmain.Control_Key == 99) {
			fqmain.camp_state = 0;
			fqmain.Control_Key = -1;
		}
		g_setFont(FONTSIZE_L);
	}

	// CAMPSELECT SELECT_TITLE 表示
	void select_title (int num, int cx, int sy)
	{
		// SlectTitle has six entries, so larger values draw nothing. The title is centred as cx −
		// (characters × 24 + 32) / 2: 出動部隊選択 gives cx − 88.
		if (num > 5) {
			return;
		}

		int syas = 32;
		g_setFont(FONTSIZE_2L);
		int slen = SlectTitle [num].Length * FONTSIZE_2L;
		int sxl = FONTSIZE_2L;
		int sx = cx - (slen + syas) / 2;
		g_setColor(Color.white);
		g_drawString(SlectTitle[num], sx + 10, sy + sxl + sxl / 4);
		g_setFont(FONTSIZE_L);
	}
		
	// タイトルバーの背景
	public void title_draw_back ()
	{
		// Nothing is drawn when there is no title bar. The strip comes from FQ_Title starting at
		// row 80 − TITLE_BAR_YL, so a shorter bar shows the bottom part of the 80 px band. The 180
		// × 40 piece from row 80 is drawn at status.title_y.
		if (fqmain.TITLE_BAR_YL <= 0) {
			return;
		}
			g_drawImage_dl(Fqweb.FQ_Title, 0, 0, Fqweb.SCREEN_X, fqmain.TITLE_BAR_YL, 0, 80 - fqmain.TITLE_BAR_YL, 512, fqmain.TITLE_BAR_YL);
			g_drawImage_dl(Fqweb.FQ_Title, 0, status.title_y, 180, 40, 0, 80, 180, 40);
	}
		
		

	// タイトルバーのボタン表示
	void title_draw ()
	{
		// Draws the title bar icons. sw is 0 for states below 10 and for 70, and 3 otherwise. The
		// book icon appears only in states 2 and 70, and the manual icon only in 2 and 80, with
		// base variant 4 in their own state and 5 in the camp menu. The team icon is hidden in
		// states 1 and 2 and during yes/no dialogs. The leader of NowMyTeam is named at the
		// centre.
		int sw;
		if (fqmain.TITLE_BAR_YL <= 0) {
			return;
		}

		title_draw_back();

		if (fqmain.camp_state < 10 || fqmain.camp_state == 70) {
			sw = 0;
		} else {
			sw = 3;
		}

		if (fqmain.camp_state == 2 || fqmain.camp_state == 70) {
				// CAMPBOOKのアイコン
				if (fqmain.camp_state == 70) {
						status.title_iconbase(status.ic_book_c, status.ic_y, 4, sw);
			} else {
						status.title_iconbase(status.ic_book_c, status.ic_y, 5, sw);
		}

			_dxs = status.ic_book_c;
			_dys = status.ic_y;
			_dxl = status.ic_sz_x;
			_dyl = status.ic_sz_y;
			_sxs = 240;
			_sys = 400;
			_sxl = status.ic_sz_x;
			_syl = status.ic_sz_y;
			g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, _dxs, _dys, _dxl, _dyl, _sxs, _sys, _sxl, _syl);
		}

		// CAMPTEAMのアイコン
		sw = 0;
		if (fqmain.camp_state == 1 || fqmain.camp_state == 2 || fqmain.b_YN_MODE) {
		} else {
			status.title_iconbase (status.ic_camp_c, status.ic_y, 6, sw);
			_dxs = status.ic_camp_c;
			_dys = status.ic_y;
			_dxl = status.ic_sz_x;
			_dyl = status.ic_sz_y;
			_sxs = 288;
			_sys = 400;
			_sxl = status.ic_sz_x;
			_syl = status.ic_sz_y;
			g_drawImageFQ_Icon_dl (Fqweb.FQ_Icon2, _dxs, _dys, _dxl, _dyl, _sxs, _sys, _sxl, _syl);
		}

		// 説明書
		if (fqmain.camp_state == 80) {
			status.title_iconbase(status.ic_soku_c, status.ic_y, 4, sw);
			g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, status.ic_soku_c, status.ic_y, 48, 48, 240, 352, 48, 48);
		} else if (fqmain.camp_state == 2) {
			status.title_iconbase(status.ic_soku_c, status.ic_y, 5, sw);
			g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, status.ic_soku_c, status.ic_y, 48, 48, 240, 352, 48, 48);
		}


		// 隊長の名前
		int hito = fqmain.Get_grbuf_mannum(fqmain.NowMyTeam, 0);
		suuji.Name_draw_c (hito, 0, Fqweb.SCREEN_X / 2 - FONTSIZE_S, status.ic_y + 16, 8, FONTSIZE_2L, true);
	}


	// 画面下部の操作案内
	public void state_draw() {

			// Draws the bottom bar from FQ_Title source row 256. It sits SITA_STATE_YL pixels
			// above the bottom edge and is SITA_STATE_HYOUJI pixels tall; a height of 0 or less
			// hides it.
			if (fqmain.SITA_STATE_YL <= 0) {
					return;
			}

			g_drawImage_dl(Fqweb.FQ_Title, 0, Fqweb.SCREEN_Y - fqmain.SITA_STATE_YL, Fqweb.SCREEN_X, fqmain.SITA_STATE_HYOUJI, 0, 256, 512, fqmain.SITA_STATE_HYOUJI);
	}


	// [cx, sy]を中心に一つひとつ描く
	void draw_save_str (int num, int cx, int sy)
	{
		// Draws one save panel label centred on cx: row 2 in white and the others in orange.
		// UseSave chooses between the real and placeholder label sets.
		if (num > 3) {
			return;
		}

		// 文字のパラメータ
		g_setFont(FONTSIZE_2L);
		int slen;

		if (fqmain.UseSave != 0) {
			slen = SaveSection [num].Length * FONTSIZE_2L;
		} else {
			slen = SaveSection_dummy [num].Length * FONTSIZE_2L;
		}
		int moji_size = slen + FONTSIZE_M;
		int sx = cx - moji_size / 2;

		// 色と文字
		if (num == 2) {
			g_setColor (Color.white);
		} else {
			g_setColor (new Color (0.9f, 0.4f, 0.0f));
		}
		if (fqmain.UseSave != 0) {
			g_drawString (SaveSection [num], sx + 4, (sy + 17));
		} else {
			g_drawString (SaveSection_dummy [num], sx + 4, (sy + 17));
		}
		g_setFont(FONTSIZE_L);
	}

	// セーブパネルの描画と選択位置を返す
	int draw_save_panel ()
	{

		// Rows are 60 px apart, starting 24 px below the panel top. The row is (MouseY − (sy + 4))
		// / 60: with a panel top of 100 (so sy becomes 124) and MouseY 250, that gives (250 − 128)
		// / 60 = 2, the restart row. The result is clamped to 0..3. A click plays the icon sound
		// and returns the row.
		int ksx = 30;		// カーソルのYL
		int b = 60;		// 選択カーソルの間隔
		int saveY = 15;

		int sxl = SAVELOAD_SIZE_X;
		int syl = SAVELOAD_SIZE_Y;

		// 表示位置
		int sx = fqmain.DialogX - sxl / 2;
		int sy = fqmain.DialogY - syl / 2;

		save_waku (sx, sy, sxl, syl);
		sy += FONTSIZE_2L;


		// マウスでポイント位置の調整
		fqmain.b_Mouseinflag = false;
		if (fqmain.MouseX > sx && fqmain.MouseX < sx + sxl &&
			fqmain.MouseY > sy - FONTSIZE_L && fqmain.MouseY < sy + syl) {
			s_corsor = (fqmain.MouseY - (sy + 4)) / b;
			fqmain.b_Mouseinflag = true;
		}

		// キー操作でのカーソル位置調整
		if (fqmain.b_KeyPressd && fqmain.Control_Key == 2) {
			s_corsor++;
			fqmain.Control_Key = -1;
		}
		if (fqmain.b_KeyPressd && fqmain.Control_Key == 0) {
			s_corsor--;
			fqmain.Control_Key = -1;
		}

		if (s_corsor < 0) {
			s_corsor = 0;
		}
		if (s_corsor > 3) {
			s_corsor = 3;
		}

		if (fqmain.g_isTouchOK == false) {
			g_setColor (Color.white);
			g_drawRect (sx + 8, sy + s_corsor * b + saveY + 4 - 16, sxl - 14, ksx + 16);
		}

		if (fqmain.b_Mouseinflag == true || fqmain.b_KeyPressd == true) { 
			if (fqmain.Bottan_L == true && fqmain.MouseBK == false) { 
				fqmain.SE_IconON();
				fqmain.MouseBK = true;
				fqmain.Control_Key = -1;
				return s_corsor;
			}
		}

		return -1;
	}

	void draw_scrolbar_bottan (int sx, int sy, bool on_flag)
	{
		// The thumb is a 16 × 16 atlas cell at (480, 32); the pressed look uses the cell at y 48.
		_sxs = 480;
		_sys = 32;
		if (on_flag == true) {
			_sys = 48;
		}
		g_drawImageFQ_Icon_dl (Fqweb.FQ_Icon2, sx, sy, 16, 16, _sxs, _sys, 16, 16);
	}

	void draw_scrolbar (int sx, int sy, int yl, int pos, bool on_flag = false) {
		// The track is 4 px wide. pos is a pixel offset along it, clamped to 0..yl for drawing
		// only, and the thumb is centred on it by the −6 shift.
		g_drawImageFQ_Icon_dl (Fqweb.FQ_Icon2, sx, sy, 4, yl, 506, 32, 6, 32);

		if (pos < 0) {
			pos = 0;
		}
		if (pos > yl) {
			pos = yl;
		}
		draw_scrolbar_bottan (sx - 6, sy - 6 + pos, on_flag);
	}

	void draw_scrolbar_y (int sx, int sy, int xl, int pos, bool on_flag = false) {
		// Horizontal version of draw_scrolbar, with the pos offset clamped to 0..xl.
		g_drawImageFQ_Icon_dl (Fqweb.FQ_Icon2, sx, sy, xl, 4, 480, 64, 32, 6);
		if (pos < 0) {
			pos = 0;
		}
		if (pos > xl) {
			pos = xl;
		}
		draw_scrolbar_bottan (sx - 6 + pos, sy - 6, on_flag);
	}

	// 部隊メンバーの表示と選択
	int draw_teammember (int flg, int leader_ok, int t_znum, int LRflag) {

		// Draws one team's members and handles clicks. flg 1 returns the clicked soldier, flg 2
		// swaps soldiers between teams, and flg 4 swaps items and draws the team's pack
		// underneath. LRflag 0 puts the panel right of DialogX and uses cursor set 1; a positive
		// value puts it left of DialogX with set 0; a negative value draws one 576 px panel
		// centred on DialogX with stamina and stat columns. Returns the clicked soldier or -1.
		int titlesx				= TM_X_C;
		int titlesx2			= TM_X_NA;
		int titlesx3			= TM_X_CL;
		int titlesx4			= TM_X_LV;
		int titlesx5			= 262;
		int titlesx8			= TM_X_ITM;		// アイテム
		int nnex				= TEAM_SIZE_X;
		int nney				= TEAM_SIZE_Y;
		float nney5				= 32 * f_ysbai;
		int nneht = 32;
		// 兵士交換ライフ表示
		if (LRflag < 0) {
			nnex				= SMEMBER_SIZE_X;
			titlesx8			= 488;
		}
		int hito = 0;
		int cnum = 0;
		int cnumf = 0;
		int i2 = 0;
		// Rows fit the space left under the title bar: n is the height left, ynum2 = (n − 56) / 32
		// capped at 21, and the panel height is 56 + rows × 32. With screen height 640 and a 48 px
		// title, n = 560, there are 15 rows and the panel is 536 high; z = 15 rows are visible and
		// w = 448 px of scroll.
		int lsz = fqmain.DialogX - nnex;
		int ypos = fqmain.TITLE_BAR_YL;
		int n = Fqweb.SCREEN_Y - ypos - 32;
		// With the item pack below, 96 px fewer are left for member rows.
		if (flg == 4) {
				n = Fqweb.SCREEN_Y - ypos - 96 - 32;
		}
		int ynumy = titlesx;		// min
		int ynum2 = (n - ynumy) / nneht;
		if (ynum2 > 21) {
				ynum2 = 21;
		}
		nney = ynumy + ynum2 * nneht;
		float ynum = ynum2 * nneht / nney5;
		if (ynum > 21) {
				ynum = 21;
		}
		int y = (int)nney5;
		int z = (int)ynum;
		int ences = (int)(ynum * nney5);
		int w = (int)(ynum * nney5 - nney5);
		int xlx = nnex - 32;
		// One more than the headcount, which leaves an empty row below the members; in swap mode
		// that row is the drop target for moving a soldier into this team.
		int t_maxnum = fqmain.Get_grbuf(t_znum, team.TM_NINZU) + 1;

		int dtan_bunki = titlesx8 - titlesx;

		int s_sizex = 40;		// クリック判断カーソルサイズ
		int s_sizey = 26;
		int c_chose = 0;
		int i_tlet = -1;

		if (LRflag == 0) {
			lsz = fqmain.DialogX;
			c_chose = 1;
		}
		if (LRflag < 0) {
			lsz = fqmain.DialogX - nnex / 2;
		}

		// アイテムパックの描画  
		if (flg == 4) {
			item_pack (t_znum, c_chose, lsz, ypos + nney, nnex, ITEMPACK_SIZE_Y);
		}

		// The panel for the discharge team gets a caption instead of the leader name and column
		// headers.
		if (t_znum == fqmain.KAIKOBUTAI) {

			_dxs = lsz;
			_dys = ypos;
			_dxl = nnex;
			_dyl = nney;
			_sxs = 0;
			_sys = 0;
			if (Fqweb.TeamBmp != null) {
				g_drawImage (Fqweb.TeamBmp, _dxs, _dys, _dxl, _dyl);
			} else {
				Fqweb.graphicload_TeamBmp ();
			}

			g_setColor(new Color(0.0f, 0.7f, 1.0f));		// 青
			g_setFont(FONTSIZE_LL);
			g_drawString("兵士を退役させる", lsz + 10, ypos + 22);
			g_setFont(FONTSIZE_L);
		} else {

			_dxs = lsz;
			_dys = ypos;
			_dxl = nnex;
			_dyl = nney;
			_sxs = 0;
			_sys = 0;

			if (Fqweb.TeamBmp != null) {
				g_drawImage(Fqweb.TeamBmp, _dxs, _dys, _dxl, _dyl);
			} else {
				Fqweb.graphicload_TeamBmp();
			}

			hito = fqmain.Get_grbuf_mannum(t_znum, 0);		// 隊長
			if (hito >= 0 && hito < fqmain.PHITOMAX) {
			suuji.Name_draw(hito, 1, _dxs + 10, _dys + 7, 8, false, FONTSIZE_LL);
			}

			int hsize = 120;
			// Shows MAX beside the count when the headcount has reached MEMBERMAX, except in the
			// wide layout.
			if (LRflag >= 0 && t_maxnum > fqmain.MEMBERMAX) {
				suuji.paint_suuji (t_maxnum - 1, 5, lsz + hsize, ypos + 5, 1.25f, 0);
				g_setColor (new Color (1f, 0.9f, 0f));
				g_setFont(FONTSIZE_L);
				g_drawString ("MAX", lsz + hsize + 10, ypos + 19);
			} else {
				suuji.paint_suuji (t_maxnum - 1, 4, lsz + hsize, ypos + 5, 1.25f, 0);
			}

			int h2y = 30;
			g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, _dxs + titlesx2 - 6, _dys + h2y, 52, 16, 8, 226, 52, 16);    // パネルタイトル 名前
			g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, _dxs + titlesx3 - 4, _dys + h2y, 48, 16, 100, 226, 48, 16);    // パネルタイトル クラス

			g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, _dxs + titlesx4 - 22, _dys + h2y, 26, 16, 186, 226, 26, 16);    // パネルタイトル Ｌｖ
			if (LRflag < 0) {
				g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, _dxs + titlesx5 - 22, _dys + h2y, 228, 16, 216, 226, 228, 16);    // パネルタイトル ステータス
				status.Draw_TeamMember_CX = fqmain.DialogX;
				status.Draw_TeamMember_X = lsz;
				status.Draw_TeamMember_Y = ypos;
			}
			g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, _dxs + titlesx8, _dys + h2y, 42, 16, 464, 226, 42, 16);    // パネルタイトル アイテム
		}

		ypos += ynumy;
		int lcursor = 0;
		// First member row to show: lrange is the number of rows that do not fit, plus one, scaled
		// by scroll pixels over w. With 20 members, t_maxnum is 21 and lrange is 21 − 15 + 1 = 7;
		// at scroll 224 of 448 the list starts at member 3.
		int lrange = t_maxnum - z + 1;
		if (lrange > 0) {
			lcursor = lrange * corsor [c_chose + 8] / w;
		}

		// マウス判定
		if (fqmain.MouseX > lsz + 8 && fqmain.MouseX < lsz + xlx &&
			fqmain.MouseY > ypos && fqmain.MouseY < ypos + ences) {
			// When the pointer is outside the rows, the hover is cleared to -1 and b_Mouseinflag
			// is reset, so only a key press can select on this frame.
			corsor [c_chose] = (fqmain.MouseY - ypos) / y;
			fqmain.corsor_keypos = c_chose;
			fqmain.b_Mouseinflag = true;
		} else {
			corsor [c_chose] = -1;
			fqmain.b_Mouseinflag = false;
		}


		// The scroll bar appears only when rows overflow. Holding the button in the 24 px strip at
		// the right edge sets the position to the pointer's y measured from 16 px above the list.
		if (t_maxnum > z) {
			bool b = false;
			int xyz = nnex;
			if (LRflag < 0) {
				xyz = nnex - 8;
			}
			int nx = ypos - 16;
			if (fqmain.MouseX > lsz + xyz - 24 && fqmain.MouseX < lsz + xyz &&
				fqmain.MouseY > nx && fqmain.MouseY < ypos + w) {
				b = true;
				if (fqmain.Bottan_L) {
					corsor[c_chose + 8] = fqmain.MouseY - nx;
				}
			}
			draw_scrolbar(lsz + xyz - 16, ypos, w, corsor[c_chose + 8], b);
		} else {
			corsor[c_chose + 8] = 0;
		}

		int ypos3 = z;
		cnumf = 0;
		i2 = 0;
		// All MEMBERMAX slots are scanned. i2 counts valid soldiers and cnumf counts rows drawn,
		// so the first lcursor soldiers are skipped and drawing stops after z rows.
		for (cnum = 0; cnum < fqmain.MEMBERMAX; cnum++) {
			hito = fqmain.Get_grbuf_mannum(t_znum, cnum);
			if (hito >= 0 && hito < fqmain.PHITOMAX) {
				if (i2 >= lcursor && cnumf < ypos3) {
						allmap_chara_draw (hito, lsz, ypos + cnumf * y - 24, true);
						suuji.Name_draw (hito, 0, lsz + titlesx2, ypos + cnumf * y + 5, 8, false, FONTSIZE_L);
					suuji.Class_draw (fqmain.Get_hpara (hito, team.Hp_CHR), 1, lsz + TM_X_CL, ypos + cnumf * y + 5, 8, FONTSIZE_L);
					suuji.paint_suuji (fqmain.Get_hpara (hito, team.Hp_LV), 1, lsz + TM_X_LV, ypos + cnumf * y + 4, 1.25f, 0);
					if (LRflag < 0) {
						int m_item = fqmain.Get_hpara (hito, team.Hp_ITEM);
						// Stamina shown is 100 minus fatigue, floored at 0; fatigue 130 shows 0.
						int genki = 100 - fqmain.Get_hpara (hito, team.Hp_HIROU);
							if (genki < 0) {
								genki = 0;
							}
							suuji.paint_suuji (genki, 3, lsz + 262, ypos + cnumf * y + 4, 1.25f, 0);
						suuji.paint_suuji (fqmain.Get_hpara (hito, team.Hp_LIFE), 0, lsz + 298, ypos + cnumf * y + 4, 1.25f, 0);
						// The stat columns show values with the carried item's effect applied
						// through the team helpers.
						suuji.paint_suuji (team.heal_item (m_item, fqmain.Get_hpara (hito, team.Hp_HEAL), 0), 2, lsz + 332, ypos + cnumf * y + 4, 1.25f, 0);
												suuji.paint_suuji (team.kougekiryoku (m_item, fqmain.Get_hpara (hito, team.Hp_AT), 0, 0), 3, lsz + 368, ypos + cnumf * y + 4, 1.25f, 0);
												suuji.paint_suuji (team.kougekiritu (m_item, fqmain.Get_hpara (hito, team.Hp_AR), 0, 0), 3, lsz + 400, ypos + cnumf * y + 4, 1.25f, 0);
												suuji.paint_suuji (team.bougyoryoku (m_item, fqmain.Get_hpara (hito, team.Hp_DF), 0, 0), 4, lsz + 432, ypos + cnumf * y + 4, 1.25f, 0);
												suuji.paint_suuji (team.bougyoritu (m_item, fqmain.Get_hpara (hito, team.Hp_DR), 0, 0), 4, lsz + 464, ypos + cnumf * y + 4, 1.25f, 0);
						}


					// アイテムの描画
					int t_item = fqmain.Get_hpara (hito, team.Hp_ITEM);
					if (t_item > 0) {

						// The item column draws its mark and value. The digit style follows the
						// use category: 1, 3, 4 and 6 get style 7 (attack), 2 and 5 get style 2
						// (defence), 8 gets style 4, and all others get style 0.
						int iMark1 = status.get_item_mark (t_item, 0);
						if (iMark1 > 0) {
								int iUse = status.get_item_use (t_item);
								status.set_item_mark_color (t_item);
								suuji.mark_draw (iMark1, lsz + titlesx8, ypos + cnumf * y + 4, 1.25f);
								Fqweb.g_setGUIColor (Color.white);

								int suu111 = status.get_item_mark (t_item, 1);
								if (iUse == 1 || iUse == 3 || iUse == 4 || iUse == 6) {
									suuji.paint_suuji_one (suu111, 7, lsz + titlesx8 + 20, ypos + cnumf * y + 4, 1.25f, 0);				// 武器は攻撃力
								} else if (iUse == 2 || iUse == 5) {
									suuji.paint_suuji_one (suu111, 2, lsz + titlesx8 + 20, ypos + cnumf * y + 4, 1.25f, 0);				// 防具は防御力
								} else if (iUse == 8) {
									suuji.paint_suuji_one (suu111, 4, lsz + titlesx8 + 20, ypos + cnumf * y + 4, 1.25f, 0);
								} else {
									suuji.paint_suuji_one (suu111, 0, lsz + titlesx8 + 20, ypos + cnumf * y + 4, 1.25f, 0);
								}


								// コメントの描画をする
								if (fqmain.MouseX > lsz + titlesx8 && fqmain.MouseX < lsz + titlesx8 + s_sizex &&
									fqmain.MouseY > ypos + cnumf * y && fqmain.MouseY < ypos + cnumf * y + s_sizey &&
									fqmain.item_hito < 0 && fqmain.irekae_hito < 0) {
									// The item description appears in the comment box only while
									// nothing is held, so it does not replace the swap hints.
									status.g_CommentStr = status.get_item_comment(t_item);

								}
						}
					}

					// カーソルの描画
					if (flg == 2 && fqmain.irekae_hito == hito) {				// 交換するカーソル
						// Yellow marks the soldier or item slot already held from an earlier
						// click.
						g_setColor (Color.yellow);
						g_drawRect(lsz + titlesx, ypos + cnumf * y, dtan_bunki, s_sizey);
					}
					if (flg == 4 && fqmain.irekae_hito == hito) {				// アイテムカーソル
						g_setColor (Color.yellow);
						g_drawRect(lsz + titlesx8 - 2, ypos + cnumf * y, s_sizex, s_sizey);
					}



					// タッチカーソル範囲
					if (corsor [c_chose] == cnumf && fqmain.corsor_keypos == c_chose) {

						// Hover colours: green when the hovered row is the held soldier, cyan for
						// other rows unless touch input is active (g_isTouchOK).
						if (flg == 2) {	// 交換するカーソル

							if (fqmain.irekae_hito == hito) {
								g_setColor(Color.green);
								g_drawRect(lsz + titlesx, ypos + cnumf * y, dtan_bunki, s_sizey);
							} else if (fqmain.g_isTouchOK == false) {
								g_setColor(new Color(0.4f, 0.9f, 0.9f));
								g_drawRect(lsz + titlesx, ypos + cnumf * y, dtan_bunki, s_sizey);
							}
							if (fqmain.b_Mouseinflag || fqmain.b_KeyPressd) {
								if (fqmain.Bottan_L == true && fqmain.MouseBK == false) {

									// The first click holds a soldier and remembers its team.
									// Clicking the same soldier releases it; clicking another
									// calls member_swap in mode 0 for the pair and then releases
									// the hold.
									i_tlet = hito;
									if (fqmain.irekae_hito < 0) {
										fqmain.irekae_hito = hito;
										fqmain.irekae_hito_team = t_znum;
									} else if (fqmain.irekae_hito >= 0) {
										if (fqmain.irekae_hito == hito) {
											fqmain.irekae_hito = -1;
										} else {
											fqmain.member_swap(fqmain.irekae_hito, fqmain.irekae_hito_team, hito, t_znum, 0);
											fqmain.irekae_hito = -1;
										}
									}
									fqmain.SE_IconON();
									fqmain.MouseBK = true;
								}
							}
						} else if (flg == 1) {

							// In pick mode, any row click returns that soldier through i_tlet.
							g_setColor(Color.white);
							g_drawRect(lsz + titlesx, ypos + cnumf * y, dtan_bunki, s_sizey);

							if (fqmain.b_Mouseinflag || fqmain.b_KeyPressd) {
								if (fqmain.Bottan_L == true && fqmain.MouseBK == false) {
									i_tlet = hito;
									fqmain.SE_IconON();
									fqmain.MouseBK = true;
								}
							}
						} else {

							// In item mode, clicking a soldier while a pack item is held gives the
							// soldier that item. The soldier's old item goes into the held item's
							// pack, but only if that pack still holds the held item (i_p > 0) and
							// has room for the old one (item_psu ≥ 0). Otherwise it is logged and
							// both holds are dropped.
							if (fqmain.irekae_hito == hito) {				// アイテム交換カーソル
								g_setColor(Color.green);
								g_drawRect(lsz + titlesx8 - 2, ypos + cnumf * y, s_sizex, s_sizey);
							} else if (fqmain.g_isTouchOK == false) {
								g_setColor(new Color(0.4f, 0.9f, 0.9f));
								g_drawRect(lsz + titlesx8 - 2, ypos + cnumf * y, s_sizex, s_sizey);
							}
							if (fqmain.b_Mouseinflag || fqmain.b_KeyPressd) {
								if (fqmain.Bottan_L == true && fqmain.MouseBK == false) {

									i_tlet = hito;

									if (fqmain.irekae_hito < 0) {


										// fqmain.item_hito が保持しているアイテムの種類
										if (fqmain.item_hito > 0) {		// アイテムを持っている
											int i_p = fqmain.item_id_suu_check(fqmain.item_hito_team, fqmain.item_hito);					// 持っているアイテムがアイテムパックにあるか
											int item11 = fqmain.Get_hpara(hito, team.Hp_ITEM);		// 兵士の持っているアイテムの番号
											int item_psu = fqmain.item_set_sim(fqmain.item_hito_team, item11);					// アイテムパックにitem11を受け入れる余裕があるか
											if (i_p > 0 && item_psu >= 0) {
												fqmain.item_dec(fqmain.item_hito_team, fqmain.item_hito, 1);
												fqmain.item_set(fqmain.item_hito_team, item11, 1, true);
												fqmain.item_sort(fqmain.item_hito_team);
												fqmain.Set_hpara(hito, team.Hp_ITEM, fqmain.item_hito);					// 兵士は持っているものを下げて受け取った物を受領
											} else {
												Debug.Log("アイテムパックとの品物交換でエラー！！！ item_hito_team:" + fqmain.item_hito_team + ", item_hito:" + fqmain.item_hito + ", item_p:" + i_p + ", item11:" + item11 + ", item_psu:" + item_psu);
											}
											fqmain.irekae_hito = -1;
											fqmain.item_hito = -1;
										} else {		// アイテムを持ってない
											// With nothing held, the soldier becomes the held one.
											fqmain.irekae_hito = hito;
											fqmain.irekae_hito_team = t_znum;
										}
									} else if (fqmain.irekae_hito >= 0) {
										// With a soldier already held, clicking another soldier
										// trades their carried items directly; clicking the same
										// soldier only releases the hold.
										if (fqmain.irekae_hito != hito) {
											int item11 = fqmain.Get_hpara(fqmain.irekae_hito, team.Hp_ITEM);
											int item12 = fqmain.Get_hpara(hito, team.Hp_ITEM);
											fqmain.Set_hpara(hito, team.Hp_ITEM, item11);
											fqmain.Set_hpara(fqmain.irekae_hito, team.Hp_ITEM, item12);
										}
										fqmain.irekae_hito = -1;
										fqmain.item_hito = -1;
									}
									fqmain.SE_IconON();
									fqmain.MouseBK = true;
								}
							}
						}
					}
					cnumf++;
				}
				i2++;
			}
		}
		// Records how many rows were drawn. In swap mode, hovering the row just below the last
		// member and clicking moves the held soldier into this team, by calling member_swap with
		// -1 as the second soldier.
		corsor [c_chose + 6] = cnumf;
		if (cnumf < fqmain.MEMBERMAX && corsor [c_chose] >= cnumf && fqmain.corsor_keypos == c_chose && flg == 2) {
			if (fqmain.g_isTouchOK == false) {
				g_setColor (new Color (0.4f, 0.9f, 0.9f));
				g_drawRect (lsz + titlesx, ypos + cnumf * y, dtan_bunki, s_sizey);
			}
				if (fqmain.Bottan_L == true && fqmain.MouseBK == false) {
					i_tlet = hito;
					if (fqmain.irekae_hito >= 0) {
						fqmain.member_swap (fqmain.irekae_hito, fqmain.irekae_hito_team, -1, t_znum, 0);
						fqmain.irekae_hito = -1;
					}
					fqmain.SE_IconON();
					fqmain.MouseBK = true;
				}
		}

		// Comment box text: the held soldier's item description in item mode, or one of the swap
		// hints in swap mode.
		if (flg == 4 && fqmain.irekae_hito >= 0) {
			int t_item = fqmain.Get_hpara(fqmain.irekae_hito, team.Hp_ITEM);
			if (t_item > 0) {
				status.g_CommentStr = status.get_item_comment(t_item);
			}
		}


		if (flg == 2) {
			if (fqmain.irekae_hito >= 0) {
				status.g_CommentStr = IREKAE_STR[0];
			} else {
				status.g_CommentStr = IREKAE_STR[1];
			}
			
		}
		return i_tlet;
	}

	// 選択した人のステータス表示
	void draw_teammember_one (int flg, int num) {

		// Draws a one-line status strip for soldier num, SMEMBER_SIZE_X wide, at the top of the
		// left panel area. Clicking its header drops the held soldier. Out-of-range numbers draw
		// only the header.
		Fqweb.DrawFQ_Icon_DO ();
		Fqweb.DrawEisuuji_DO ();


		int i = 0;
		g_setColor (Color.white);

		status.Draw_TeamMember_CX = fqmain.DialogX;

		int nnex = TEAM_SIZE_X;
		int lsz = fqmain.DialogX - nnex;
		int ypos = fqmain.TITLE_BAR_YL;
		int s_sizex = 46;			// パネルの高さ
		int h2y = 4;
		int s_sizey = 24;

		g_drawImage_dl(Fqweb.FQ_Title, lsz, ypos, SMEMBER_SIZE_X, s_sizex, 0, 320, 512, s_sizex);
		g_setColor (Color.white);
		g_drawRect (lsz + 1, ypos + 1, SMEMBER_SIZE_X - 2, s_sizex - 2);
		g_setColor (new Color (0.6f, 0.6f, 0.6f));
		g_drawRect (lsz, ypos, SMEMBER_SIZE_X, s_sizex);

		g_drawImageFQ_Icon_dl (Fqweb.FQ_Icon2, lsz, ypos + h2y, 512, 16, 0, 226, 512, 16);    // パネルタイトル

		if (fqmain.MouseX > lsz && fqmain.MouseX < lsz + SMEMBER_SIZE_X &&
			fqmain.MouseY > ypos && fqmain.MouseY < ypos + s_sizex && fqmain.Bottan_L) {
 			fqmain.irekae_hito = -1;
		}
		ypos += s_sizey;

		int titlesx3			= 12;
		int titlesx4			= 100;
		int titlesx5			= 206;
		int titlesx6			= 238;
		int titlesx7			= 274;
		int titlesx8			= 308;
		int titlesx10			= 344;
		int titlesx12			= 376;
		int titlesx13			= 408;
		int titlesx14			= 440;
		int titlesx15			= 464;

		if (num >= 0 && num < fqmain.PHITOMAX) {

			int t_item = fqmain.Get_hpara(num, team.Hp_ITEM);

			suuji.Name_draw (num, 0, lsz + titlesx3, ypos, 8, false, 0);
			suuji.Class_draw (fqmain.Get_hpara (num, team.Hp_CHR), 1, lsz + titlesx4, ypos, 8, 0);
			suuji.paint_suuji (fqmain.Get_hpara (num, team.Hp_LV), 1, lsz + titlesx5, ypos, 1f, 0);
			i = 100 - fqmain.Get_hpara (num, team.Hp_HIROU);
				if (i < 0) {
					i = 0;
				}
				suuji.paint_suuji (i, 3, lsz + titlesx6, ypos, 1f, 0);
			suuji.paint_suuji (fqmain.Get_hpara (num, team.Hp_LIFE), 0, lsz + titlesx7, ypos, 1f, 0);
			suuji.paint_suuji (team.heal_item (t_item, fqmain.Get_hpara (num, team.Hp_HEAL), 0), 2, lsz + titlesx8, ypos, 1f, 0);
			suuji.paint_suuji (team.kougekiryoku (t_item, fqmain.Get_hpara (num, team.Hp_AT), 0, 0), 3, lsz + titlesx10, ypos, 1f, 0);
			suuji.paint_suuji (team.kougekiritu (t_item, fqmain.Get_hpara (num, team.Hp_AR), 0, 0), 3, lsz + titlesx12, ypos, 1f, 0);
			suuji.paint_suuji (team.bougyoryoku (t_item, fqmain.Get_hpara (num, team.Hp_DF), 0, 0), 4, lsz + titlesx13, ypos, 1f, 0);
			suuji.paint_suuji (team.bougyoritu (t_item, fqmain.Get_hpara (num, team.Hp_DR), 0, 0), 4, lsz + titlesx14, ypos, 1f, 0);

			if (t_item > 0) {

				// The item name uses the same category colours as the item pack grid.
				int iUse = status.get_item_use (t_item);
				if (iUse == 1 || iUse == 3 || iUse == 4 || iUse == 6) {
					g_setColor (new Color	(1f, 0.5f, 0.5f));
				} else if (iUse == 2 || iUse == 5) {
					g_setColor (Color.cyan);
				} else if (iUse == 8) {
					g_setColor (Color.green);
				} else {
					g_setColor (Color.white);
				}
				string s4 = status.get_item_name (t_item);
				g_setFont(FONTSIZE_M);
				g_drawString (s4, lsz + titlesx15, ypos + 12);
				g_setColor (Color.white);
				g_setFont (FONTSIZE_L);
			}
		}
	}

	// 全部隊の一覧表示と選択
	int draw_team_inmap (int flg, int mapnum) {
		// Lists teams whose map matches mapnum (every team when mapnum is negative) and handles
		// the click. With flg 2 or 5 the first click sets irekae_team1 and the second sets
		// irekae_team2 and returns it; other flg values set irekae_team1 if it is unset and return
		// the clicked team. Returns -1 when nothing is clicked.
		int i;
		int hito = 0;
		int ninzu = 0;
		int cnumf = 0;
		int i2 = 0;

		int lsz = fqmain.DialogX - 195;
		int ypos = fqmain.TITLE_BAR_YL;
		int ret = -1;
		float nney5 = 32 * f_ysbai;
		int nneht = 32;
		int n = Fqweb.SCREEN_Y - ypos - 32;
		int ynumy = 80;
		// The list has an 80 px header, and the row count is capped at MYTEAMMAX.
		int ynum2 = (n - ynumy) / nneht;
		if (ynum2 > fqmain.MYTEAMMAX) {
			ynum2 = fqmain.MYTEAMMAX;
		}
		int nney = ynumy + ynum2 * nneht;
		float ynum = (ynum2 * nneht) / nney5;
		if (ynum > fqmain.MYTEAMMAX) {
			ynum = fqmain.MYTEAMMAX;
		}

		int y = (int)nney5;
		int z = (int)ynum;
		int ences = (int)(ynum * nney5);
		int w = (int)(ynum * nney5 - nney5);
		int mojixl = 220;
		int mojiht = 26;

		_dxs = lsz;
		_dys = ypos;
		_dxl = STEAM_SIZE_X;
		_dyl = nney;
		_sxs = 0;
		_sys = 0;
		g_drawImage(Fqweb.STteamBmp, _dxs, _dys, _dxl, _dyl);
		select_title(flg, lsz + _dxl / 2, ypos);

		int h2y = 60;
		g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, _dxs + ST_X_NA - 6, _dys + h2y, 52, 16, 8, 226, 52, 16);     // パネルタイトル 名前
		g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, _dxs + ST_X_CL - 4, _dys + h2y, 48, 16, 100, 226, 48, 16);   // パネルタイトル クラス
		g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, _dxs + ST_X_LV - 22, _dys + h2y, 26, 16, 186, 226, 26, 16);  // パネルタイトル Ｌｖ

		ypos += ynumy;

		// 表示対象の部隊数
		int tcount = 1;
		for (i = 0; i < fqmain.MYTEAMMAX; i++) {
			int tmap = fqmain.Get_grbuf(i, team.TM_MAP);
			if (mapnum < 0 || mapnum == tmap) {
				ninzu = fqmain.Get_grbuf(i, team.TM_NINZU);
				if (ninzu > 0) {
					tcount++;
				}
			}
		}

		if (tcount > z) {
			bool bsel = false;
			int nx = ypos - 16;
			if (fqmain.MouseX > lsz + ST_X_SRB - 16 && fqmain.MouseX < lsz + STEAM_SIZE_X &&
				fqmain.MouseY > nx && fqmain.MouseY < ypos + w) {
				bsel = true;
				if (fqmain.Bottan_L) {
					corsor [10] = fqmain.MouseY - nx;
				}
			}
			draw_scrolbar (lsz + ST_X_SRB, ypos, w, corsor [10], bsel);
		} else {
			corsor [10] = 0;
		}

		int lcursor = 0;
		int lrange = tcount - z;
		if (lrange > 0) {
			lcursor = lrange * corsor [10] / w;
		}

		if (fqmain.MouseX > lsz + ST_X_C && fqmain.MouseX < lsz + ST_X_C + mojixl &&
			fqmain.MouseY > ypos && fqmain.MouseY < ypos + ences) {
			i_corsor = (fqmain.MouseY - ypos) / y;
			fqmain.b_Mouseinflag = true;
		} else {
			i_corsor = -1;
			fqmain.b_Mouseinflag = false;
		}

		cnumf = 0;
		i2 = 0;
		int lmax = z;
		for (i = 0; i < fqmain.MYTEAMMAX; i++) {
			int tmap = fqmain.Get_grbuf(i, team.TM_MAP);
			if (mapnum < 0 || mapnum == tmap) {
				ninzu = fqmain.Get_grbuf(i, team.TM_NINZU);
				if (ninzu > 0) {
					hito = fqmain.Get_grbuf_mannum(i, 0);
					if (hito >= 0 && hito < fqmain.PHITOMAX) {
						// Teams filtered out by map or headcount are never counted in i2, so the
						// scroll offset moves only through listed teams.
						if (i2 >= lcursor && cnumf < lmax) {
							allmap_chara_draw (hito, lsz + 8, ypos + cnumf * y - 24, true);
							suuji.paint_suuji (i + 1, 1, lsz + ST_X_NUM, ypos + cnumf * y, 1.5f, 0);
							suuji.Name_draw (hito, 0, lsz + ST_X_NA, ypos + cnumf * y + 2, 8, false, FONTSIZE_LL);
							suuji.Class_draw (fqmain.Get_hpara (hito, team.Hp_CHR), 1, lsz + ST_X_CL, ypos + cnumf * y + 2, 8, FONTSIZE_LL);
							suuji.paint_suuji (fqmain.Get_hpara (hito, team.Hp_LV), 1, lsz + ST_X_LV, ypos + cnumf * y, 1.5f, 0);

							// The headcount switches to digit style 5 once the team reaches
							// MEMBERMAX.
							if (ninzu < fqmain.MEMBERMAX) {
								suuji.paint_suuji (ninzu, 4, lsz + ST_X_KZ, ypos + cnumf * y, 1.5f, 0);
							} else {
								suuji.paint_suuji (ninzu, 5, lsz + ST_X_KZ, ypos + cnumf * y, 1.5f, 0);		// 満員
							}

							if (flg == 2 || flg == 5) {
								if (fqmain.irekae_team1 == i) {
									g_setColor (Color.yellow);
									g_drawRect (lsz + ST_X_C, ypos + cnumf * y, mojixl, mojiht);
								}
							}

							// カーソルチェック
							if (i_corsor == cnumf) {
								if (flg == 2 || flg == 5) {
									g_setColor (new Color (0.4f, 0.9f, 0.9f));
									g_drawRect (lsz + ST_X_C, ypos + cnumf * y, mojixl, mojiht);
									if (fqmain.b_Mouseinflag || fqmain.b_KeyPressd) {
										if (fqmain.Bottan_L == true && fqmain.MouseBK == false) {
											if (fqmain.irekae_team1 < 0) {
												fqmain.irekae_team1 = i;
											} else {
												fqmain.irekae_team2 = i;
												ret = i;
											}
											fqmain.SE_IconON();
											fqmain.MouseBK = true;
										}
									}
								} else {
									g_setColor (Color.white);
									g_drawRect (lsz + ST_X_C, ypos + cnumf * y, mojixl, mojiht);
									if (fqmain.b_Mouseinflag || fqmain.b_KeyPressd) {
										if (fqmain.Bottan_L == true && fqmain.MouseBK == false) {
											if (fqmain.irekae_team1 < 0) {
												fqmain.irekae_team1 = i;
											}
											ret = i;
											fqmain.SE_IconON();
											fqmain.MouseBK = true;
										}
									}
								}
							}
							cnumf++;
						}
						i2++;
					}
				}
			}
		}

		if (cnumf == 0) {
			Debug.LogError ("---draw_team_inmap ynum == 0 ERROR !!!!!!!");
		}

		if (fqmain.GameLevel > 1) {
			if (flg == 2 && cnumf < z) {
				g_setColor (new Color (0f, 0.9f, 1f));
				g_setFont(FONTSIZE_LL);
				g_drawString ("リタイア", lsz + ST_X_C + 4, ypos + cnumf * y + FONTSIZE_MS);
				g_setFont(FONTSIZE_L);
			}

			// In swap mode above GameLevel 1, the row after the last team is labelled リタイア.
			// Clicking it after choosing the first team sets the second team to KAIKOBUTAI, so
			// team_irekae opens the discharge panel.
			if (cnumf < fqmain.MEMBERMAX && i_corsor == cnumf && flg == 2) {
				g_setColor (new Color (0.4f, 0.9f, 0.9f));
				g_drawRect (lsz + ST_X_C, ypos + cnumf * y, mojixl, mojiht);
				if (fqmain.Bottan_L == true && fqmain.MouseBK == false) {
					if (fqmain.irekae_team1 >= 0) {
						fqmain.irekae_team2 = fqmain.KAIKOBUTAI;
						ret = fqmain.KAIKOBUTAI;
					}
					fqmain.SE_IconON();
					fqmain.MouseBK = true;
				}
			}
		}
		
		return ret;			// 選択した部隊番号
	}

	// アイテムパックの描画と操作
	int item_pack (int t_num, int cor, int st_sx2, int st_sy2, int st_xl, int st_yl) {
		// Draws team t_num's pack under a member panel. The grid has st_xl / 96 columns of 3 rows,
		// and slot = column × 3 + row + offset × 3. The count starts at 3 and adds every nonzero
		// slot; a horizontal scroll bar appears once it exceeds the visible cells (9 for a 288 px
		// panel). Clicks hold, swap or move items, as the branches below show.
		int item = 0;
		int i, j;
		int i3 = 0;
		int sizex = st_xl / ITEMPACK_STEP_XL;
		int apptwo = 90;
		int boutan_yl = 18;

		g_setFont(FONTSIZE_MS);

		corsor [cor + 12] = 3;
		for (i = 0; i < status.ITEMMAX; i++) {
			if (fqmain.item_check (t_num, i) > 0) {
				corsor [cor + 12]++;
			}
		}

		g_drawImage_dl(Fqweb.FQ_Title, st_sx2, st_sy2, st_xl, st_yl, 0, 320, 512, st_yl);

		g_setColor (Color.white);
		g_drawRect (st_sx2 + 1, st_sy2 + 1, st_xl - 2, st_yl - 2);
		g_setColor (new Color (0.6f, 0.6f, 0.6f));
		g_drawRect (st_sx2, st_sy2, st_xl, st_yl);

		string daisuu;

		if (corsor [cor + 12] > sizex * 3) {


			// スクロールバー関連
			bool bsel = false;
			int lxl = st_xl - 16;
			int t_sx = st_sx2 + 8;
			int t_sy = st_sy2 + st_yl + 8;
			if (fqmain.MouseX > t_sx && fqmain.MouseX < t_sx + lxl &&
				fqmain.MouseY > st_sy2 + st_yl && fqmain.MouseY < t_sy + 32) {
				bsel = true;
				if (fqmain.Bottan_L) {
					corsor [cor + 14] = fqmain.MouseX - t_sx;
				}
			}
			draw_scrolbar_y (t_sx, t_sy, lxl, corsor [cor + 14], bsel);


			// The column offset comes from the scroll position. With a count of 15, 3 columns, lxl
			// 272 and scroll 136: (15 − 6) × 136 / 272 = 4, and 4 / 3 = 1 column, or 3 slots.
			j = (corsor [cor + 12] - (sizex - 1) * 3) * corsor [cor + 14] / lxl;
			corsor [cor + 4] = j / 3;
		} else {
			corsor [cor + 4] = 0;
		}

		corsor [cor + 2] = -1;
		fqmain.b_Mouseinflag = false;

		// カーソル設定
		for (j = 0; j < sizex; j++) {
			if (fqmain.MouseX > st_sx2 + ITEMPACK_STEP_XL * j && fqmain.MouseX < st_sx2 + ITEMPACK_STEP_XL * (j + 1) &&   // in-x
				fqmain.MouseY > st_sy2 && fqmain.MouseY < st_sy2 + ITEMPACK_SIZE_Y) {   // in-y
				// The hovered cell index counts from the visible window (row + column × 3), the
				// same way i3 counts below, so the two can be compared directly.
				corsor [cor + 2] = (fqmain.MouseY - st_sy2) / (ITEMPACK_STEP_YL) + j * 3;
				fqmain.b_Mouseinflag = true;
			}
		}


		// 表示
		for (j = 0; j < sizex; j++) {
			for (i = 0; i < 3; i++) {
				item = fqmain.item_check(t_num, j * 3 + i + corsor [cor + 4] * 3);

				if (item > 0) {
					int iUse = status.get_item_use(item);

					if (iUse == 1 || iUse == 3 || iUse == 4 || iUse == 6) {
						g_setColor(new Color(1f, 0.5f, 0.5f));
					} else if (iUse == 2 || iUse == 5) {
						g_setColor(Color.cyan);
					} else if (iUse == 8) {
						g_setColor(Color.green);
					} else {
						g_setColor(Color.white);
					}

					string s4 = status.get_item_name(item);
					daisuu = s4;
					// fqmain.item_suu is read right after item_check for this slot and used as the
					// stack size; an "xN" suffix is added when it is above 1.
					if (fqmain.item_suu > 1) {
						daisuu = s4 + "x" + fqmain.item_suu;
					}
					g_drawString(daisuu, st_sx2 + j * ITEMPACK_STEP_XL + 4, st_sy2 + i * ITEMPACK_STEP_YL + 15 + ITEMPACK_MOJI_YOFF);
					g_setColor(Color.white);

					if (fqmain.item_hito == item && fqmain.item_hito_team == t_num) {	// 手持ち
						g_setColor(Color.yellow);
						g_drawRect(st_sx2 + j * ITEMPACK_STEP_XL + 3, st_sy2 + i * ITEMPACK_STEP_YL + 3 + ITEMPACK_MOJI_YOFF, apptwo, boutan_yl);
					}

					if (corsor [cor + 2] == i3) {

							if (fqmain.item_hito == item && fqmain.item_hito_team == t_num) {	// 手持ちカーソル
								g_setColor(Color.green);
								g_drawRect(st_sx2 + j * ITEMPACK_STEP_XL + 3, st_sy2 + i * ITEMPACK_STEP_YL + 3 + ITEMPACK_MOJI_YOFF, apptwo, boutan_yl);
							} else if (fqmain.g_isTouchOK == false) {
								g_setColor(new Color(0.4f, 0.9f, 0.9f));
								g_drawRect(st_sx2 + j * ITEMPACK_STEP_XL + 3, st_sy2 + i * ITEMPACK_STEP_YL + 3 + ITEMPACK_MOJI_YOFF, apptwo, boutan_yl);
							}

							if (fqmain.b_Mouseinflag == true || fqmain.b_KeyPressd == true) {
								if (fqmain.Bottan_L == true && fqmain.MouseBK == false) {


									// With nothing held, a click holds this item, unless a soldier
									// is held: then the soldier's item and this item trade places
									// if the pack has this item and room for the soldier's.
									// Clicking the held item again releases it. Clicking while an
									// item from another pack is held hands it to itempack_tuika or
									// itempack_koukan. Clicking another item in the same pack
									// changes the hold to it.
									if (fqmain.item_hito < 0) {
										if (fqmain.irekae_hito < 0) {
											fqmain.item_hito = item;
											fqmain.item_hito_team = t_num;
											} else {		// 兵士の道具とアイテムを入れ替え
												int i_p = fqmain.item_id_suu_check (t_num, item);						// アイテムパックにあるこのアイテムの数
												int item11 = fqmain.Get_hpara (fqmain.irekae_hito, team.Hp_ITEM);		// 兵士が持っているアイテム
												int item_psu = fqmain.item_set_sim (t_num, item11);						// アイテムパックが兵士のアイテムを受領できるか
												if (i_p > 0 && item_psu >= 0) {
													fqmain.item_dec (t_num, item, 1);
													fqmain.item_set (t_num, item11, 1, true);
													fqmain.item_sort (t_num);
													fqmain.Set_hpara (fqmain.irekae_hito, team.Hp_ITEM, item);			// 兵士はアイテムパックから受け取った物を受領
												} else {
													Debug.LogError("アイテムパックとの品物交換でエラー！！！ t_num:" + t_num + ", num:" + item + ", irekae_hito:" + fqmain.irekae_hito  + ", item_p:" + i_p + ", item11:" + item11 + ", item_psu:" + item_psu);
												}
												fqmain.irekae_hito = -1;
												fqmain.item_hito = -1;
										}
									} else if (fqmain.item_hito == item) {
										fqmain.item_hito = -1;
									} else if (fqmain.item_hito_team != t_num) {
										if (t_num == item) {
											fqmain.itempack_tuika(fqmain.item_hito_team, fqmain.item_hito, t_num);
										} else {
											fqmain.itempack_koukan(fqmain.item_hito_team, fqmain.item_hito, t_num, item);
										}
										fqmain.item_hito_team = -1;
										fqmain.item_hito = -1;
									} else {
										fqmain.item_hito = item;
										fqmain.item_hito_team = t_num;
									}

									fqmain.SE_IconON();
									fqmain.MouseBK = true;
								}
							}
					}
				}
				i3++;
			}
		}
		// Runs after the grid. A click on an occupied cell has already set MouseBK, so this only
		// fires on empty cells: it puts the held soldier's item into the pack when there is room
		// and always drops the hold.
		if (fqmain.item_hito < 0 && fqmain.irekae_hito >= 0 && corsor [cor + 2] >= 0 && fqmain.Bottan_L && fqmain.MouseBK == false) {	// 兵士が持っているアイテムをパックに入れる
			int item11 = fqmain.Get_hpara (fqmain.irekae_hito, team.Hp_ITEM);	// 兵士が持っているアイテム
			if (fqmain.item_set_sim (t_num, item11) >= 0) {
				fqmain.item_set (t_num, item11, 1, true);
				fqmain.item_sort (t_num);
				fqmain.Set_hpara (fqmain.irekae_hito, team.Hp_ITEM, 0);		// 兵士が持っているアイテムを外す
				}
				fqmain.SE_IconON();
				fqmain.irekae_hito = -1;
				fqmain.MouseBK = true;
		}
		// Likewise fires only for empty cells: an item held from another team's pack is added to
		// this pack with itempack_tuika.
		if (fqmain.item_hito_team != t_num && fqmain.item_hito_team >= 0 && fqmain.item_hito >= 0 && fqmain.irekae_hito < 0 && corsor [cor + 2] >= 0 && fqmain.Bottan_L && fqmain.MouseBK == false) {		// 他のパックのアイテムを受け取る
				fqmain.itempack_tuika(fqmain.item_hito_team, fqmain.item_hito, t_num);
				fqmain.SE_IconON();
				fqmain.item_hito_team = -1;
				fqmain.item_hito = -1;
				fqmain.MouseBK = true;
		}
		
		g_setFont(FONTSIZE_L);

		// コメントの描画をする
		if (fqmain.item_hito >= 0) {
			status.g_CommentStr = status.get_item_comment (fqmain.item_hito);
	}

		return -1;
	}



	// Map の中心位置を決める
	public void Hito_screen_set(int map) {
		// Converts the map's grid position to map pixels (× 32) and asks Grand to centre the
		// whole-map view there.
		Get_allmap_xy(map);
		grand.Hito_screen_allmap(allmap_X * 32f, allmap_Y * 32f);
	}


	// 全体図モードの全部隊一覧
	int draw_AllTeam ()
	{
		// Team list on the whole-map view. It sits at x 16 while corsor_keypos is 0 and against
		// the right edge otherwise; clicking the left half of its header toggles this with XOR. It
		// is capped to half the screen height. Clicking a team makes it NowMyTeam and recentres
		// the map on it. Returns that team or -1.
		int titlesx = 6;				// カーソルの始点
		int nnesize_ox = 24;			// 番号
		int nnesize_oy = 32;			// 名
		int color_offsetx6 = 136;		// LV
		int color_offsetx7 = 160;		// 数
		int color_offsetx8 = 172;		// 地名
		int i;
		int hito;
		int ninzu;
		float nney5 = 32 * f_ysbai;
		int nneht2 = 32;
		int kugisu = 0;
		int this_sx = fqmain.DRAW_ALLTEAM_XL;
		int nney;
		int mojisx;
		int mojisy;
		int nankai;
		int nkeisan = 16;
		int kanso = -1;

		if (fqmain.corsor_keypos != 0) {
			nkeisan = fqmain.DRAW_SCR_X - fqmain.DRAW_ALLTEAM_XL - 8;
		}
		int ypos = fqmain.TITLE_BAR_YL;
		int syuyc = Fqweb.SCREEN_Y / 2 - ypos;

		for (i = 0; i < fqmain.MYTEAMMAX; i++) 
		{
			if (fqmain.Get_grbuf(i, team.TM_NINZU) > 0) {
				kugisu++;
			}
		}

		// The frame is at least 5 rows high, but the visible row count is then capped to the real
		// team count. With 3 teams and 300 px available, (300 − 32) / 32 = 8, which is limited to
		// 5, so the frame is 192 px high; the visible rows drop to 3.
		int i3 = kugisu;
		if (i3 < 5) {
			i3 = 5;					// 最低は５を表示
		}

		int hutei = 32;
		int i5 = (syuyc - hutei) / nneht2;
		if (i5 > i3) {
			i5 = i3;
		}
		nney = hutei + i5 * nneht2;
		float yisuu2 = i5 * nneht2 / nney5;
		if (yisuu2 > kugisu) {
			yisuu2 = kugisu;
		}
		int y = (int)nney5;
		int z = (int)yisuu2;
		int ences = (int)(yisuu2 * nney5);
		// Unlike the other lists, the scroll range here subtracts only half a row.
		int w2 = (int)(yisuu2 * nney5 - nney5 / 2);

			int mojwid = 260;
			int mojibk = 26;

			Allmap_SX = nkeisan;
			Allmap_SY = ypos;
			Allmap_XL = this_sx;
			Allmap_YL = nney;

		g_setFont(FONTSIZE_L);
		g_setColor_b(Color.black);
		g_fillRect(nkeisan, ypos, this_sx, nney + 4);
		g_setColor(Color.white);
		g_drawRect(nkeisan + 1, ypos + 1, this_sx - 2, nney - 2 + 4);
		g_setColor(Color.gray);
		g_drawRect(nkeisan, ypos, this_sx, nney + 4);

		g_setColor(Color.black);
		// The header is drawn twice: in black 1 px lower and to the right, then in yellow, which
		// gives it a shadow.
		g_drawString("全部隊　  名　 LV  数", nkeisan + 13, ypos + 23);
		g_setColor(Color.yellow);
		g_drawString("全部隊　  名　 LV  数", nkeisan + 12, ypos + 22);

		if (fqmain.MouseX > nkeisan && fqmain.MouseX < nkeisan + mojwid / 2 &&
			fqmain.MouseY > ypos && fqmain.MouseY < ypos + hutei && 
			fqmain.Bottan_L) {
			fqmain.corsor_keypos ^= 1;
		}

		ypos += hutei;

		if (kugisu > z) {
			bool bsel = false;
			int nx = ypos - 16;
			if (fqmain.MouseX > nkeisan + this_sx - 32 && fqmain.MouseX < nkeisan + this_sx &&
				fqmain.MouseY > nx && fqmain.MouseY < ypos + w2) {
				bsel = true;
				if (fqmain.Bottan_L) {
					corsor [11] = fqmain.MouseY - nx;
				}
			}
			draw_scrolbar(nkeisan + this_sx - 16, ypos, w2, corsor [11], bsel);
		} else {
			corsor [11] = 0;
		}

		int lcursor = 0;
		int lrange = kugisu - z;
		if (lrange > 0) {
			lcursor = lrange * corsor [11] / w2;
		}

		if (fqmain.MouseX > nkeisan + titlesx && fqmain.MouseX < nkeisan + titlesx + mojwid &&
			fqmain.MouseY > ypos && fqmain.MouseY < ypos + ences) {
			i_corsor = (fqmain.MouseY - ypos) / y;
			fqmain.b_Mouseinflag = true;
			status.g_CommentStr = IREKAE_STR [2];
		} else {
			i_corsor = -1;
			fqmain.b_Mouseinflag = false;
		}

		mojisx = 0;
		mojisy = 0;
		int lmax = z;
		for (i = 0; i < fqmain.MYTEAMMAX; i++) {
			ninzu = fqmain.Get_grbuf(i, team.TM_NINZU);
			if (ninzu > 0) {
				if (mojisx >= lcursor && mojisy < lmax) {
					hito = fqmain.Get_grbuf_mannum(i, 0);
					if (hito >= 0 && hito < fqmain.PHITOMAX) {

						suuji.paint_suuji (i + 1, 1, nkeisan + nnesize_ox, ypos + mojisy * y, 1.5f, 0);
						if (i == fqmain.NowMyTeam) {
							// 選択中の部隊は橙色にする
							suuji.Name_draw (hito, 3, nkeisan + nnesize_oy, ypos + mojisy * y + 2, 8, false, FONTSIZE_LL);
					} else {
							suuji.Name_draw (hito, 0, nkeisan + nnesize_oy, ypos + mojisy * y + 2, 8, false, FONTSIZE_LL);
					}
				suuji.paint_suuji (fqmain.Get_hpara (hito, team.Hp_LV), 1, nkeisan + color_offsetx6, ypos + mojisy * y, 1.5f, 0);
						suuji.paint_suuji (ninzu, 4, nkeisan + color_offsetx7, ypos + mojisy * y, 1.5f, 0);
							Color col;
						if (i == fqmain.NowMyTeam) {
							col = new Color(1f, 0.5f, 0f);
							} else {
								col = Color.white;
							}
						nankai = fqmain.Get_grbuf (i, team.TM_MAP);
						// Map numbers at or above MAP_HEYA are translated through the CAMPZA entry
						// at map − 60 + 240 before the name is looked up, the same way
						// Get_allmap_xy does it.
						if (nankai >= fqmain.MAP_HEYA) {
							nankai = datatbl.CAMPZA_GET (nankai - 60 + 240);
						}
						status.draw_mapname_onmap (nankai, nkeisan + color_offsetx8, ypos + mojisy * y + 16, col, 0);

						// カーソルチェック
						if (i_corsor == mojisy) {
							if (fqmain.g_isTouchOK == false) {
								g_setColor(Color.white);
								g_drawRect(nkeisan + titlesx, ypos + mojisy * y, mojwid, mojibk);
							}

							if (fqmain.b_Mouseinflag || fqmain.b_KeyPressd) 
							{
								if (fqmain.Bottan_L == true && fqmain.MouseBK == false) 
								{
									fqmain.NowMyTeam = i;
									kanso = i;
									Hito_screen_set(fqmain.Get_grbuf(fqmain.NowMyTeam, team.TM_MAP));
									fqmain.SE_IconON();
									fqmain.MouseBK = true;
								}
							}
						}


					}
					mojisy++;
				}
				mojisx++;
			}
		}
		
		return kanso;			// 選択した部隊
	}

	int Get_allmap_xy (int mapnum) {
		// Each map has four CAMPZA entries starting at map × 4: the first two are course-view
		// coordinates, and the last two are visual-view coordinates, with x reduced by 20. In
		// course mode map 3 reads entries 12 and 13. The pixel position is X × 32 − 16 − DispMapX.
		// Returns the map number after translation, or -1 above MAP_HEYAMAX.
		int mapaddr = mapnum * 4;
		if (mapnum > fqmain.MAP_HEYAMAX) {
			return -1;
		}

		if (mapnum < fqmain.MAP_HEYA) {
			mapaddr = mapnum * 4;
		} else {
			mapnum = datatbl.CAMPZA_GET (mapnum - 60 + 240);
			mapaddr = mapnum * 4;
		}

		if (fqmain.allmap_dispmode != 0) {
			allmap_X = datatbl.CAMPZA_GET (mapaddr + 2) - 20;
			allmap_Y = datatbl.CAMPZA_GET (mapaddr + 3);
		} else {
			allmap_X = datatbl.CAMPZA_GET (mapaddr);
			allmap_Y = datatbl.CAMPZA_GET (mapaddr + 1);
		}
		allmap_drawX = allmap_X * 32 - 16 - fqmain.DispMapX;
		allmap_drawY = allmap_Y * 32 - 16 - fqmain.DispMapY;
		return mapnum;
	}

	// 移動先の座標
	int Get_allmap_xy2 (int mapnum) {
		// Same lookup as Get_allmap_xy, but it fills the destination fields used for a moving
		// team.
		int mapaddr = mapnum * 4;
		if (mapnum > fqmain.MAP_HEYAMAX) {
			return -1;
		}

		if (mapnum < fqmain.MAP_HEYA) {
			mapaddr = mapnum * 4;
		} else {
			mapnum = datatbl.CAMPZA_GET (mapnum - 60 + 240);
			mapaddr = mapnum * 4;
		}

		if (fqmain.allmap_dispmode != 0) {
			allmap_X2 = datatbl.CAMPZA_GET (mapaddr + 2) - 20;
			allmap_Y2 = datatbl.CAMPZA_GET (mapaddr + 3);
		} else {
			allmap_X2 = datatbl.CAMPZA_GET (mapaddr);
			allmap_Y2 = datatbl.CAMPZA_GET (mapaddr + 1);
		}
		allmap_drawX2 = allmap_X2 * 32 - 16 - fqmain.DispMapX;
		allmap_drawY2 = allmap_Y2 * 32 - 16 - fqmain.DispMapY;
		return mapnum;
	}

	// 全部隊の絵
	void allmap_chara_drawone (int c_num, int map, int flag, int tenmetu, bool hosi)
	{
		// Draws a team leader at the position last computed by Get_allmap_xy, so that call must
		// come first. Each extra team at the same location is shifted 16 px right. The Allchara
		// cell is column (c / 4) × 64 and row (c % 4) × 256 plus a four-frame walk ((Sys_Count1 >>
		// 2) & 3) × 64; for c = 9 that is (128, 256 + frame × 64). When blinking, the sprite is
		// skipped on frames where bit 4 of Sys_Count1 is set. Friends (flag 0) use AllcharaUra.
		int demy = 0;
		int supx = 448;			// 星の位置

		int sx = allmap_drawX + allmapset [map] * 16;
		int sy = allmap_drawY;
		allmapset [map]++;

		c_num = allmap_chara_henkan (c_num);
		if (c_num < 0) {
			return;
		}
		if (tenmetu != 0 && (fqmain.Sys_Count1 & 4) != 0) {
			demy = 2;
		}
		if (demy == 0) {
			int x = c_num / 4 * 64;
			int y = c_num % 4 * 4 * 64 + ((fqmain.Sys_Count1 >> 2) & 3) * 64;
		
		if (flag == 0) {
			g_drawImage_arg (Fqweb.AllcharaUra, sx, sy, sx + 64, sy + 64, x, y, x + 64, y + 64);
		} else {
				g_drawImage_arg (Fqweb.Allchara, sx, sy, sx + 64, sy + 64, x, y, x + 64, y + 64);
			}
		}

		if (flag == 0) {
			// The star cell cycles through four frames: from x 0 for friends and from x 64 for
			// flag 3, with the cell at x 448 for any other flag.
			supx = 0 + 16 * (fqmain.Sys_Count1 & 3);		// FRIEND
		}
		if (flag == 3) {
			supx = 64 + 16 * (fqmain.Sys_Count1 & 3);		// ENEMY
		}

		sx += 8;
		sy += 8;

		if (hosi) // 星を付けるキャラ
		{
			if (flag == 0 || flag == 3) {
				g_drawImage_arg (Fqweb.FQ_Icon2, sx, sy, sx + 16, sy + 16, supx, 128, supx + 16, 144);
			}
		}
	}

	// 移動中の部隊の絵
	void allmap_chara_idoudraw (int c_num, int map1, int map2, float fd, int flag) {
		// Draws the moving team between two map positions. fd 1 is at the start and fd 0 at the
		// destination: from x 100 to 300 at fd 0.25 gives 100 × 0.25 + 300 × 0.75 = 250. It does
		// not use the allmapset stacking offset.
		int supx = 448;			// 星の位置

		Get_allmap_xy (map1);
		Get_allmap_xy2 (map2);

		int sx = (int)(allmap_drawX * fd + allmap_drawX2 * (1 - fd));
		int sy = (int)(allmap_drawY * fd + allmap_drawY2 * (1 - fd));

		c_num = allmap_chara_henkan (c_num);
		if (c_num < 0) {
			return;
		}

		int x = c_num / 4 * 64;
		int y = c_num % 4 * 4 * 64 + ((fqmain.Sys_Count1 >> 2) & 3) * 64;
		if (flag == 0) {
			g_drawImage_arg (Fqweb.AllcharaUra, sx, sy, sx + 64, sy + 64, x, y, x + 64, y + 64);
		} else {
			g_drawImage_arg (Fqweb.Allchara, sx, sy, sx + 64, sy + 64, x, y, x + 64, y + 64);
		}

		if (flag == 0)  {
			supx = 0 + 16 * (fqmain.Sys_Count1 & 3);		// FRIEND
		}
		if (flag == 3)  {
			supx = 64 + 16 * (fqmain.Sys_Count1 & 3);		// ENEMY
		}

		sx += 8;
		sy += 8;

		if (flag == 0 || flag == 3) {
			g_drawImage_arg (Fqweb.FQ_Icon2, sx, sy, sx + 16, sy + 16, supx, 128, supx + 16, 144);
			}
	}

	// 表示キャラクタの変換
	int allmap_chara_henkan(int c_num) {

		// 表示範囲がないキャラの置き変え
		if (c_num == 69) {
			c_num = 23;
		}
		if (c_num == 70) {
			c_num = 24;
		}
		if (c_num == 71) {
			c_num = 25;
		}
		if (c_num == 72) {
			c_num = 28;
		}
		if (c_num == 73) {
			c_num = 32;
		}
		if (c_num == 74) {
			c_num = 33;
		}
		if (c_num >= 79 && c_num < 84) {
			c_num = 34;
		}
		if (c_num == 84) {
			c_num = 51;
		}
		if (c_num == 85) {
			c_num = 20;
		}
		if (c_num == 87) {
			c_num = 20;
		}


		// The ids listed above are drawn with a substitute sprite cell. Any id of 64 or more after
		// that has no cell and returns -1, so callers skip drawing.
		if (c_num >= 64) {
			return -1;
		}
		return c_num;
	}

	// 表示部隊位置 （1つ）
	void allmap_chara_draw (int num, int sx, int sy, bool animef) {
		// Screen-space sprite of one soldier for the list panels, not map space. With animef the
		// walk frame advances; without it the first frame is shown.
		int chr = fqmain.Get_hpara (num, team.Hp_CHR);	// 職業の番号
		chr = allmap_chara_henkan(chr);

		if (chr >= 0) {
			// allcharaの元絵位置
			int sx2 = chr / 4 * 64;
			int sy2 = chr % 4 * 4 * 64;
			// allcharaの元絵位置 アニメは下方向
			if (animef == true) {
				sy2 = chr % 4 * 4 * 64 + ((fqmain.Sys_Count1 >> 2) & 3) * 64;
			}
			g_drawImage_dl(Fqweb.Allchara, sx, sy, 64, 64, sx2, sy2, 64, 64);
		}
	}

	// リーダーの絵を表示する番号を取得
	int Get_leader_chara (int team_in) {
		// Returns the class id of the team's first member, which is used as its sprite, or -1
		// after logging when the soldier or class is invalid.
		int hito = fqmain.Get_grbuf_mannum (team_in, 0);
		if (hito < 0) {
			Debug.LogError ("- Get_leader_chara hito error MYTEAMMAX  team_in=" + team_in + ", hito:" + hito);
			return -1;
		}
		int chr = fqmain.Get_hpara (hito, team.Hp_CHR);
		if (chr < 0) {
			Debug.LogError ("- Get_leader_chara chn error MYTEAMMAX  team_in=" + team_in + ", hito:" + hito + ", chn:" + chr);
			return -1;
		}
		return chr;
	}

	// 全部隊の表示
	public void allmap_chara_draw (int sitei = -1) {
		// Clears the per-location stacking counters, then draws friendly teams and then enemy
		// teams, so enemies sharing a location are placed after friends.
		int i;
		int c_num = 0;
		int map = 0;
		int map2 = 0;

		// キャラ表示座標のクリア
		for (i = 0; i < fqmain.MAP_HEYA; i++) {
			allmapset [i] = 0;
		}

		// 味方の表示
		for (i = 0; i < fqmain.MYTEAMMAX; i++) {
			// With sitei negative, the current team blinks. A team whose location or leader cannot
			// be resolved is logged and its map is reset to 0.
			if (fqmain.Get_grbuf (i, team.TM_NINZU) > 0) {
				map = fqmain.Get_grbuf (i, team.TM_MAP);
				c_num = Get_leader_chara (i);
				map2 = Get_allmap_xy (map);

				// リーダーの絵と場所がわかったら書く
				if (map2 >= 0 && c_num >= 0) {

							if (sitei < 0 && i == fqmain.NowMyTeam)
							{
								allmap_chara_drawone (c_num, map2, 0, 1, true);
							} else {
								allmap_chara_drawone (c_num, map2, 0, 0, true);
							}
					} else {
							Debug.LogError ("- allmap_chara_draw byt1 error MYTEAMMAX  i=" + i + ", c_num=" + c_num + ", map=" + map + ", map2=" + map2);
							// 値をリセットする
							fqmain.Set_grbuf (i, team.TM_MAP, 0);
						}
				}
			}

		// 敵の表示
		for (i = fqmain.MYTEAMMAX; i < fqmain.MYTEAMMAX + fqmain.TKTEAMMAX; i++) {
			// Enemy teams use indices MYTEAMMAX and up. The low two bits of TM_TEKI pick the draw
			// style: 1 is never drawn, and 3 is drawn only while bit 0 of TM_SETFLAG is set. An
			// enemy blinks when its index equals sitei.
			int n = fqmain.Get_grbuf (i, team.TM_NINZU);
			if (n > 0) {
				map = fqmain.Get_grbuf (i, team.TM_MAP);

				int s_teki = fqmain.Get_grbuf (i, team.TM_TEKI) & 3;
				int cjve;
				if (s_teki == 3) {
					cjve = fqmain.Get_grbuf (i, team.TM_SETFLAG) & 1;
				} else {
					cjve = 1;
				}

				if (s_teki != 1 && cjve == 1) {
					c_num = Get_leader_chara (i);
					map2 = Get_allmap_xy (map);

					if (map2 >= 0 && c_num >= 0) {

						if (sitei == i) {
							allmap_chara_drawone (c_num, map2, s_teki, 1, true);
						} else {
							allmap_chara_drawone (c_num, map2, s_teki, 0, true);
					}
					} else {
						Debug.LogError ("- allmap_chara_draw byt1 error TKTEAMMAX > i=" + i + ", c_num=" + c_num + ", map2=" + map2);
					}
				}
			}
		}
	}

	// 部隊移動中の表示
	public void allmap_chara_ido_draw (int teamnum, int frommap, int tomap, float fd) {
		// Same passes as allmap_chara_draw but without star marks and without the moving team;
		// that team is drawn last, interpolated between frommap and tomap.
		int i;
		int c_num;
		int map;
		int n;
		int s_teki;

		// キャラ表示座標のクリア
		for (i = 0; i < fqmain.MAP_HEYA; i++) {
			allmapset [i] = 0;
		}

		// キャラの表示
		for (i = 0; i < fqmain.MYTEAMMAX; i++) {
			if (fqmain.Get_grbuf (i, team.TM_NINZU) > 0) {
				map = fqmain.Get_grbuf (i, team.TM_MAP);
				c_num = Get_leader_chara (i);
				map = Get_allmap_xy (map);
				if (map >= 0 && c_num >= 0 && i != teamnum) {

					allmap_chara_drawone (c_num, map, 0, 0, false);

				}
			}
		}

		for (i = fqmain.MYTEAMMAX; i < fqmain.MYTEAMMAX + fqmain.TKTEAMMAX; i++) {

			n = fqmain.Get_grbuf (i, team.TM_NINZU);
			if (n > 0) {

				map = fqmain.Get_grbuf (i, team.TM_MAP);
				s_teki = fqmain.Get_grbuf (i, team.TM_TEKI) & 3;
				int cjve;
				if (s_teki == 3) {
					cjve = fqmain.Get_grbuf (i, team.TM_SETFLAG) & 1;
				} else {
					cjve = 1;
				}

				if (s_teki != 1 && cjve == 1) {	// 1 は表示しない
					c_num = Get_leader_chara (i);
					map = Get_allmap_xy (map);
				
					if (map >= 0 && c_num >= 0 && i != teamnum) {
						allmap_chara_drawone (c_num, map, s_teki, 0, false);
					}
				}
			}
		}

		// 移動キャラの表示
		n = fqmain.Get_grbuf(teamnum, team.TM_NINZU);
		// A friendly mover always uses flag 0, and an enemy mover uses its TM_TEKI bits.
		if (n > 0) {

			c_num = Get_leader_chara (teamnum);
			s_teki = fqmain.Get_grbuf (teamnum, team.TM_TEKI) & 3;

			if (teamnum < fqmain.MYTEAMMAX) {
				s_teki = 0;
			}
				allmap_chara_idoudraw (c_num, frommap, tomap, fd, s_teki);

			}
	}

	// 全部隊 地名表示
	public void allmap_mapname_draw() {
		// Writes place names for maps 0 to 54, except 48 and 49, 59 px below each location's
		// sprite origin and in screen space. Names are drawn only between the title bar and the
		// bottom bar. The colour follows the display mode.
		if (fqmain.isAllNamedisp == false) {
			return;
		}
		int i;
		float pos_x = 0;
		float pos_y = 0;
		Color col;

		for (i = 0; i < 55; i++) {
			if (Get_allmap_xy(i) >= 0) {
			if (i != 48 && i != 49) {
					pos_x = allmap_drawX;
					pos_y = allmap_drawY + 48 + 11;
					pos_x = pos_x * Fqweb.g_fKakudai + fqmain.Draw_Offset_X + fqmain.GameSX;
					pos_y = pos_y * Fqweb.g_fKakudai + fqmain.Draw_Offset_Y + fqmain.GameSY;

					if (fqmain.allmap_dispmode == 0) {
						col = new Color(0.8f, 0.8f, 0.8f);
					} else {
						col = new Color(0.8f, 0.4f, 0.2f);
					}

					float size11 = 12 * Fqweb.g_fKakudai;
					if (pos_y > fqmain.TITLE_BAR_YL && pos_y < Fqweb.SCREEN_Y - fqmain.SITA_STATE_YL) {
						status.draw_mapname_onmap(i, (int)pos_x, (int)pos_y, col, (int)size11);
				}
			}
		} else {
			Debug.LogError ("- allmap_mapname_draw Get_allmap_xy error  map=" + i);
		}
		}
	}

	// ポイント交換の景品リストを作る
	void make_point ()
	{
		// Builds the exchange list for the current map's tier: a translated map above 20 gives
		// tier 1 and above 40 gives tier 2, so map 25 is tier 1. The two entries named in the
		// comments below are fixed at the front. Table entries 2 to 29 with a positive point cost
		// are appended.
		int i2 = 0;
		int i = fqmain.MapNum;
		if (i >= fqmain.MAP_HEYA) {
			i = datatbl.CAMPZA_GET (i - 60 + 240);
		}
		if (i > 20) {
			i2 = 1;
		}
		if (i > 40) {
			i2 = 2;
		}

		int j;
		for (j = 0; j < 30; j++) {// リセット
			point_koukan_buf [j] = 0;
		}
		j = 0;
		point_koukan_buf [j] = 53;//回復薬を最初に表示
		j++;
		point_koukan_buf [j] = 55;//携帯食を次に表示
		j++;
		int k;
		for (k = 2; k < 30; k++) {
			i = datatbl.Get_point_koukan_item (i2, k);
			if (i > 0) {
				int p = status.get_item_point (i);
				if (p > 0) {
					point_koukan_buf [j] = i;
					int w;
					// Insertion step: the new entry is moved left while it is cheaper than its
					// neighbour. It stops at index 2, so the two fixed entries stay first.
					for(w = j; w > 1; w--) {
					// point の小さい順に並べる
						if (status.get_item_point (point_koukan_buf [w]) < status.get_item_point (point_koukan_buf [w - 1])) {
							i = point_koukan_buf [w];
							point_koukan_buf [w] = point_koukan_buf [w - 1];
							point_koukan_buf [w - 1] = i;
						}
					}
					j++;
				}
			}
		}
	}

	// ポイント交換の景品リストの表示
	int draw_point_item (int t_znum) {

		// Wide scrolling list of the exchange items, using the same row geometry as
		// draw_teammember with a 56 px header. Returns the item id under the pointer while the
		// button is pressed and MouseBK is false, and -1 otherwise. The balance is pushed right by
		// the padding below so it stays right-aligned: 57 PT is shifted 20 px.
		int titlesx = 16;
		int nnex2 = SMEMBER_SIZE_X;
		int nney = SMEMBER_SIZE_Y;
		float nney5 = 32 * f_ysbai;
		int nneht = 32;
		int k2 = 0;
		int cnum;
		int cnumf;
		int i2;

		// ダイアログの座標
		int lsz = fqmain.DialogX - nnex2 / 2;
		int ypos = fqmain.TITLE_BAR_YL;
		int n = Fqweb.SCREEN_Y - ypos - 32;
		int ynumy = 56;		// min
		int ynum2 = (n - ynumy) / nneht;

		if (ynum2 > 21) {
			ynum2 = 21;
		}
		nney = ynumy + ynum2 * nneht;
		float ynum = ynum2 * nneht / nney5;
		if (ynum > 21) {
			ynum = 21;
		}
		int y = (int)nney5;
		int z = (int)ynum;
		int ences = (int)(ynum * nney5);
		int w = (int)(ynum * nney5 - nney5);
		int xlx = nnex2 - 32;

		int pcount = 0;
		for (cnum = 0; cnum < 30; cnum++) 	{
			if (point_koukan_buf[cnum] > 0) {
					pcount++;
			}
		}

		int cur_xl = 460;		// クリック判断カーソルサイズ
		int cur_yl = 30;
		int c_chose = 0;
		int i_tlet = -1;

		// ポイント描画
		if (Fqweb.TeamBmp != null) {
			g_drawImage(Fqweb.TeamBmp, lsz, ypos, nnex2, nney);
		} else {
			Fqweb.graphicload_TeamBmp();
		}

		int hito = fqmain.Get_grbuf_mannum(t_znum, 0);
		if (hito >= 0 && hito < fqmain.PHITOMAX) {
			suuji.Name_draw (hito, 1, lsz + 10, ypos + 7, 8, false, FONTSIZE_LL);
		}
		g_setFont(FONTSIZE_LL);
		int i = fqmain.g_iAdsPoint;
		int k = 0;
		string s4 = i +" PT";
		if (i < 10) {
			k = 30;
		} else if (i < 100) {
			k = 20;
		} else if (i < 1000) {
			k = 10;
		} else {
			k = 0;
		}
		g_setColor(Color.yellow);
		g_drawString (s4, lsz + k + 460, ypos + FONTSIZE_2L);		// ポイント表示
		g_setColor(Color.white);
		g_setFont(FONTSIZE_L);

		int h2y = 30;
		status.Draw_TeamMember_CX = fqmain.DialogX;
		status.Draw_TeamMember_X = lsz;
		status.Draw_TeamMember_Y = ypos;
		g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, lsz + titlesx, ypos + h2y, 42, 16, 464, 226, 42, 16);    // パネルタイトル アイテム

		ypos += ynumy;
		int lcursor = 0;
		int lrange = pcount - z + 1;
		if (lrange > 0) {
			lcursor = lrange * corsor [c_chose + 8] / w;
		}

		// マウス判定
		if (fqmain.MouseX > lsz + 8 && fqmain.MouseX < lsz + xlx &&
			fqmain.MouseY > ypos && fqmain.MouseY < ypos + ences) {
			corsor [c_chose] = (fqmain.MouseY - ypos) / y;
			fqmain.corsor_keypos = c_chose;
			fqmain.b_Mouseinflag = true;
		} else {
			corsor [c_chose] = -1;
			fqmain.b_Mouseinflag = false;
		}

		// スクロールバー
		if (pcount > z) {
			bool b = false;
			int xyz = nnex2 - 8;
			int nx = ypos - 16;
			if (fqmain.MouseX > lsz + xyz - 24 && fqmain.MouseX < lsz + xyz &&
				fqmain.MouseY > nx && fqmain.MouseY < ypos + w) {
				b = true;
				if (fqmain.Bottan_L) {
					corsor [c_chose + 8] = fqmain.MouseY - nx;
				}
			}
			draw_scrolbar (lsz + xyz - 16, ypos, w, corsor [c_chose + 8], b);
		} else {
			corsor [c_chose + 8] = 0;
		}

		cnumf = 0;
		i2 = 0;
		int loff_arr = z;

		// make_point fills the list from the front with no gaps, so the first pcount entries are
		// exactly the items.
		for (cnum = 0; cnum < pcount; cnum++)
		{
			k2 = point_koukan_buf [cnum];
			if (k2 > 0) {
				if (i2 >= lcursor && cnumf < loff_arr) {

					int imark = status.get_item_mark (k2, 0);
					if (imark > 0) {

					int iUse = status.get_item_use (k2);

					status.set_item_mark_color (k2);
						suuji.mark_draw (imark, lsz + titlesx, ypos + cnumf * y, 1.25f);

					Fqweb.g_setGUIColor (Color.white);
						imark = status.get_item_mark (k2, 1);
					if (iUse == 1 || iUse == 3 || iUse == 4 || iUse == 6) {
							suuji.paint_suuji_one (imark, 7, lsz + titlesx + 20, ypos + cnumf * y, 1.25f, 0);				// 武器は攻撃力
					} else if (iUse == 2 || iUse == 5) {
							suuji.paint_suuji_one (imark, 2, lsz + titlesx + 20, ypos + cnumf * y, 1.25f, 0);				// 防具は防御力
					} else if (iUse == 8) {
							suuji.paint_suuji_one (imark, 4, lsz + titlesx + 20, ypos + cnumf * y, 1.25f, 0);
					} else {
							suuji.paint_suuji_one (imark, 0, lsz + titlesx + 20, ypos + cnumf * y, 1.25f, 0);
					}
				}

					// タッチカーソル範囲
					if (fqmain.MouseX > lsz + titlesx && fqmain.MouseX < lsz + titlesx + cur_xl &&
					fqmain.MouseY > ypos + cnumf * y - 4 && fqmain.MouseY < ypos + cnumf * y - 4 + cur_yl) {
					if (fqmain.g_isTouchOK == false) {
					g_setColor(Color.yellow);
							g_drawRect(lsz + titlesx - 2, ypos + cnumf * y - 4, cur_xl, cur_yl);
					}
						if (fqmain.MouseBK == false && fqmain.Bottan_L == true) {
							i_tlet = k2;
						}
					}

				g_setColor(Color.white);
					g_drawString (status.get_item_comment (k2), lsz + titlesx + 50, ypos + cnumf * y + FONTSIZE_M);

					int p = status.get_item_point(k2);
					// i still holds g_iAdsPoint from above, so items that cost more than the
					// balance are priced in red.
					if (p > i) {
						g_setColor(Color.red);		// ポイント不足
					}
					string s2w = p +" PT";
					if (p < 10) {
						k = 24;
					} else if (p < 100) {
						k = 16;
					} else if (p < 1000) {
						k = 8;
					} else {
						k = 0;
					}
					g_drawString (s2w, lsz + titlesx + k + 460, ypos + cnumf * y + FONTSIZE_M);

					cnumf++;
				}
				i2++;
			}
		}
		corsor [c_chose + 6] = cnumf;

		return i_tlet;
	}

	/// <summary>
	/// Fills the 30 purchase slots for the same map tiers as make_point. A negative table id leaves
	/// that slot's earlier contents as they were. A null name clears the slot and sets its cost to
	/// 0.
	/// </summary>
	void make_point_Purchaser ()
	{
		// 場所に合った課金景品リストを呼び出す
		int count = 0;
		int j = fqmain.MapNum;
		if (j >= fqmain.MAP_HEYA) {
			j = datatbl.CAMPZA_GET (j - 60 + 240);
		}
		if (j > 20) {
			count = 1;
		}
		if (j > 40) {
			count = 2;
		}

		for (int i = 0; i < 30; i++) {
			int num = datatbl.Get_point_Purchaser (count, i);
			point_Purchaser_absnum [i] = num;

			if (num >= 0) {
				string str 	= datatbl.Get_Purchaser_str (num);
				string cost = datatbl.Get_Purchaser_cost (num);
				string itemID = datatbl.Get_Purchaser_itemID (num);

				if (str != null)
				{
					point_Purchaser_namebuf [i] = str;
					// int.Parse throws a FormatException if the cost string is not a plain
					// integer.
					point_Purchaser_costbuf [i] = int.Parse(cost);
					point_Purchaser_itemID [i] = itemID;
				}
				else
				{
					point_Purchaser_namebuf [i] = null;
					point_Purchaser_itemID [i] = null;
					point_Purchaser_costbuf [i] = 0;
				}
			}
		}
	}

	// 課金景品リストの表示
	int draw_point_item_Purchaser (int t_znum)
	{
		// Purchase list. It uses the same scrolling layout as draw_point_item, with an 80 px
		// notice area above the rows. Slots with a cost above 0 are counted in pcount. Returns the
		// table id (absnum) under the pointer while the button is pressed, which can be 0, and -1
		// otherwise.
		int titlesx = 16;
		int nnex2 = SMEMBER_SIZE_X;
		int nney = SMEMBER_SIZE_Y;
		float nney5 = 32 * f_ysbai;
		int nneht = 32;
		int cost = 0;
		int cnum;
		int cnumf;
		int i2;

		// ダイアログの座標
		int lsz = fqmain.DialogX - nnex2 / 2;
		int ypos = fqmain.TITLE_BAR_YL;
		int n = Fqweb.SCREEN_Y - ypos - 32;
		int mess_yoff = 80;		// 注意書きの位置
		int mess_x = 40;
		int ynumy = 56 + mess_yoff;		// min
		int ynum2 = (n - ynumy) / nneht;
		if (ynum2 > 21) {
			ynum2 = 21;
		}
		nney = ynumy + ynum2 * nneht;
		float ynum = ynum2 * nneht / nney5;
		if (ynum > 21) {
			ynum = 21;
		}
		int y = (int)nney5;
		int z = (int)ynum;
		int ences = (int)(ynum * nney5);
		int w = (int)(ynum * nney5 - nney5);
		int xlx = nnex2 - 32;

		int pcount = 0;
		for (cnum = 0; cnum < 30; cnum++)
		{
			if (point_Purchaser_costbuf [cnum] > 0)
			{
				pcount++;
			}
		}

		int cur_xl = 488;		// クリック判断カーソルサイズ
		int cur_yl = 30;
		int c_chose = 0;
		int i_tlet = -1;

		// ポイント描画
		if(Fqweb.TeamBmp  != null)
		{
			g_drawImage(Fqweb.TeamBmp, lsz, ypos, nnex2, nney);
		}
		else
		{
			Fqweb.graphicload_TeamBmp();
		}

		int hito = fqmain.Get_grbuf_mannum(t_znum, 0);
		if (hito >= 0 && hito < fqmain.PHITOMAX)
		{
			suuji.Name_draw (hito, 1, lsz + 10, ypos + 7, 8, false, FONTSIZE_LL);
		}

		g_setFont(FONTSIZE_LL);
		int shisuu = fqmain.g_iAdsPoint;
		int sji_kiro = 0;
		string s4 = shisuu + " PT";
		if (shisuu < 10) {
			sji_kiro = 30;
		} else if (shisuu < 100) {
			sji_kiro = 20;
		} else if (shisuu < 1000) {
			sji_kiro = 10;
		} else {
			sji_kiro = 0;
		}
		g_setColor(Color.yellow);
		g_drawString (s4, lsz + sji_kiro + 440, ypos + FONTSIZE_2L);		// ポイント表示
		g_setColor(new Color(1f, 0.5f, 0f, 1f));
		g_setFont(FONTSIZE_L);
		string s_mojisu = "ポイントで交換した剣や防具もゲームクリアのための消耗品扱いです。";
		string s_mojisu2 = "ゲームクリア後アイテムは無くなりますがポイントは引き継がれます。";
		g_drawString (s_mojisu, lsz + mess_x, ypos + mess_yoff);
		g_drawString (s_mojisu2, lsz + mess_x, ypos + mess_yoff + FONTSIZE_2L);
		g_setColor(Color.white);

		status.Draw_TeamMember_CX = fqmain.DialogX;
		status.Draw_TeamMember_X = lsz;
		status.Draw_TeamMember_Y = ypos;

		ypos += ynumy;

		int lcursor = 0;
		int lrange = pcount - z + 1;
		if (lrange > 0) {
			lcursor = lrange * corsor [c_chose + 8] / w;
		}

		// マウス判定
		if (fqmain.MouseX > lsz + 8 && fqmain.MouseX < lsz + xlx &&
			fqmain.MouseY > ypos && fqmain.MouseY < ypos + ences) {
			corsor [c_chose] = (fqmain.MouseY - ypos) / y;
			fqmain.corsor_keypos = c_chose;
			fqmain.b_Mouseinflag = true;
		} else {
			corsor [c_chose] = -1;
			fqmain.b_Mouseinflag = false;
		}

		// スクロールバー
		if (pcount > z) {

			bool b = false;
			int xyz = nnex2 - 8;
			int nx = ypos - 16;
			if (fqmain.MouseX > lsz + xyz - 24 && fqmain.MouseX < lsz + xyz &&
				fqmain.MouseY > nx && fqmain.MouseY < ypos + w) {
				b = true;
				if (fqmain.Bottan_L) {
					corsor [c_chose + 8] = fqmain.MouseY - nx;
				}
			}
			draw_scrolbar (lsz + xyz - 16, ypos, w, corsor [c_chose + 8], b);
		} else {
			corsor [c_chose + 8] = 0;
		}

		cnumf = 0;
		i2 = 0;
		int loff_arr = z;

		for (cnum = 0; cnum < pcount; cnum++)
		{
			cost = point_Purchaser_costbuf [cnum];
			if (cost > 0) {
				if (i2 >= lcursor && cnumf < loff_arr) {

					// タッチカーソル範囲
					if (fqmain.MouseX > lsz + titlesx && fqmain.MouseX < lsz + titlesx + cur_xl &&
						fqmain.MouseY > ypos + cnumf * y - 4 && fqmain.MouseY < ypos + cnumf * y - 4 + cur_yl) {
						if (fqmain.g_isTouchOK == false) {
							g_setColor(Color.yellow);
							g_drawRect(lsz + titlesx - 2 + 20, ypos + cnumf * y - 4, cur_xl, cur_yl);
						}

						if (fqmain.MouseBK == false && fqmain.Bottan_L == true) {
							i_tlet = point_Purchaser_absnum [cnum];
						}
					}

					g_setColor(Color.white);
					g_drawString (point_Purchaser_namebuf [cnum], lsz + titlesx + 30, ypos + cnumf * y + FONTSIZE_M);
					string s__ = point_Purchaser_costbuf [cnum].ToString ();
					// Prices of four or more digits start 8 px further left, so the yen sign stays
					// in line.
					if (point_Purchaser_costbuf [cnum] >= 1000) {
						g_drawString (s__ + "円", lsz + titlesx + 442, ypos + cnumf * y + FONTSIZE_M);
					} else {
						g_drawString (s__ + "円", lsz + titlesx + 450, ypos + cnumf * y + FONTSIZE_M);
					}

					cnumf++;
				}
				i2++;
			}
		}

		corsor [c_chose + 6] = cnumf;

		return i_tlet;
	}

	void data_save ()
	{
		// Maps the save panel rows to states: 0 opens the save confirm (64) and 1 the load confirm
		// (63), but only while UseSave is nonzero. Row 2 opens the restart confirm (66) and row 3
		// goes back. Setting y_corsor to 1 presets the dialog cursor, as point_item's comment
		// says.
		int sel2 = draw_save_panel();
		if (sel2 == 0) {
			// セーブする
			if (fqmain.UseSave != 0) {
				fqmain.camp_state = 64;
				fqmain.i_YN = 0;
				fqmain.b_YN_MODE = true;
				fqmain.y_corsor = 1;
				return;
			} else {
				fqmain.camp_state = 0;
				fqmain.Control_Key = -1;
			}
		}
		if (sel2 == 1) {
			if (fqmain.UseSave != 0) {
				fqmain.camp_state = 63;
				fqmain.i_YN = 0;
				fqmain.b_YN_MODE = true;
				fqmain.y_corsor = 1;
				return;
			} else {
				fqmain.camp_state = 0;
				fqmain.Control_Key = -1;
			}
		}
		if (sel2 == 2) {
			//最初からやり直します。よろしいですか？
							fqmain.camp_state = 66;
				fqmain.i_YN = 0;
				fqmain.b_YN_MODE = true;
				fqmain.y_corsor = 1;
				return;
			}
		if (sel2 == 3) {
							fqmain.camp_state = 0;
				fqmain.Control_Key = -1;
				return;
			}
		if (fqmain.Control_Key == 99) {
			fqmain.camp_state = 0;
			fqmain.Control_Key = -1;
		}


	}
		
		
// 確認ＹＮで使えた方はこちら
	void data_save_main() {
		// g_bDispUnderBar takes the pushed value while savefile2 runs and is set to false
		// afterwards. The warning number reports the result: 43 on success and 42 on failure.
		fqmain.g_bDispUnderBar = fqmain.bDispUnderBar_Push;
		if (Fqweb.savefile2()) {
			fqmain.MT_KeikokuNum = 43;		// 成功したのでそのメッセージを表示できるようにしておく
		} else {
			fqmain.MT_KeikokuNum = 42;
		}
		fqmain.g_bDispUnderBar = false;
		fqmain.MT_KeikokuCont = 16;
		fqmain.MT_KeikokuY = fqmain.DialogY + 128;
	}
	/// <summary>
	/// Turns the under bar on, readjusts the screen, and sets GameStep 90. The load is not done in
	/// this method.
	/// </summary>
	void data_load_main() {
		fqmain.g_bDispUnderBar = true;
		fqmain.change_underbar();
		grand.Screen_Tyousei();
		fqmain.GameStep = 90;
	}

	// 再プレイ
	void data_restert(bool isHonsyou) {
		// Resets GameLevel to 1 and picks GameStep 92 or 91 according to the flag, matching the
		// two restart rows in message_draw.
		fqmain.g_bDispUnderBar = true;
		fqmain.change_underbar();
		grand.Screen_Tyousei();
		fqmain.GameLevel = 1;

		if (isHonsyou == true) {
			fqmain.GameStep = 92;
		} else {
			fqmain.GameStep = 91;
		}
	}

// 再開用の初期パラメータ
void modepara_init() {
    // Clears the scroll offsets and every held soldier, item and team. Hover slots are left alone
    // because each draw recomputes them.
    f_ysbai = 1;
    corsor [4] = 0;
    corsor [5] = 0;
    corsor [8] = 0;
    corsor [9] = 0;
    corsor [10] = 0;
    corsor [11] = 0;
    corsor [14] = 0;
    corsor [15] = 0;
    fqmain.item_hito = -1;
    fqmain.item_hito_team = -1;
    fqmain.irekae_hito = -1;
    fqmain.irekae_hito_team = -1;
    fqmain.irekae_team1 = -1;
    fqmain.irekae_team2 = -1;
}


void point_item (int iMap) {
    // Only item ids above 0 count as a click, and only an affordable item opens the confirm dialog
    // (91).
    int i = draw_point_item (fqmain.NowMyTeam);
    status.itiran_title(4, status.Draw_TeamMember_CX, status.Draw_TeamMember_Y + 8);
    if (i > 0) {
        int p = status.get_item_point(i);
        if (p <= fqmain.g_iAdsPoint) {
            fqmain.SE_IconON();

            fqmain.MT_ItemGetNum = i;
            fqmain.camp_state = 91;		// ポイント交換確認メニュー
            fqmain.Control_Key = -1;
            fqmain.MouseBK = true;
            fqmain.i_YN = 0;
            fqmain.b_YN_MODE = true;
            fqmain.y_corsor = 1;		// YN初期値を「はい」にする

        }
    }

    // キー操作 戻る
    if (fqmain.Control_Key == 99) {
        fqmain.camp_state = 0;
        fqmain.Control_Key = -1;
    }
}

	// 課金対象景品リストのアイテム購入
	void point_item_Purchaser (int iMap) {
			// Uses i >= 0 because a purchase table id can be 0.
			int i = draw_point_item_Purchaser (fqmain.NowMyTeam);
			status.itiran_title (5, status.Draw_TeamMember_CX, status.Draw_TeamMember_Y + 8);
			if (i >= 0) {
					fqmain.SE_IconON();

					fqmain.MT_PurchasNum = i;
					fqmain.camp_state = 92;		// 課金購入確認メニュー
					fqmain.Control_Key = -1;
					fqmain.MouseBK = true;
					fqmain.i_YN = 0;
					fqmain.b_YN_MODE = true;
					fqmain.y_corsor = 1;		// YN初期値を「はい」にする
				Debug.Log("---point_item_Purchaser MT_PurchasNum:" + fqmain.MT_PurchasNum);
			}

			// キー操作 戻る
			if (fqmain.Control_Key == 99) {
					fqmain.MT_PurchasNum = -1;		// 番号をクリア
					fqmain.camp_state = 0;
					fqmain.Control_Key = -1;
			}
	}



	// 全体図の移動
	public void allmap_move ()
	{
		// Scrolls the whole map 2 units per frame in direction 0 (up), 1 (left), 2 (down) or 3
		// (right). The direction comes from the on-screen cross key when isCrossKey is set, and
		// from key presses otherwise.
		int sc_pitch = 2;
		if (fqmain.isCrossKey) {
			if (fqmain.g_iCrossKeyIn == 2) {
				grand.MapScroll (2 , sc_pitch);
			}
			if (fqmain.g_iCrossKeyIn == 0) {
				grand.MapScroll (0 , sc_pitch);
			}
			if (fqmain.g_iCrossKeyIn == 3) {
				grand.MapScroll (3 , sc_pitch);
			}
			if (fqmain.g_iCrossKeyIn == 1) {
				grand.MapScroll (1 , sc_pitch);
			}
		} else {
			if (fqmain.b_KeyPressd && fqmain.Control_Key == 2) {
				// 下
				grand.MapScroll (2 , sc_pitch);
			}
			if (fqmain.b_KeyPressd && fqmain.Control_Key == 0) {
				// 上
				grand.MapScroll (0 , sc_pitch);
			}
			if (fqmain.b_KeyPressd && fqmain.Control_Key == 3) {
				// 右
				grand.MapScroll (3 , sc_pitch);
			}
			if (fqmain.b_KeyPressd && fqmain.Control_Key == 1) {
				// 左
				grand.MapScroll (1 , sc_pitch);
			}
	}
}

	// 全体図モード
	void allmap_mode ()
	{

		// b_Mouseinflag still holds the previous frame's hover from draw_AllTeam, which runs after
		// this check, so keys do not scroll the map while the pointer is over the list. Back moves
		// from 52 to 53, which reloads the current team's map.
		if (fqmain.b_Mouseinflag == false) {		// マウスの操作では画面が動かないようにする
			allmap_move();
		}

		draw_AllTeam ();

		// キー操作 戻る
		if (fqmain.Control_Key == 99) {
			fqmain.camp_state++;
			fqmain.Control_Key = -1;
		}
	}


	// アイテム交換	
	void item_change (int iMap) {
		// Three phases: choose the first team (flg 4), choose the second (flg 5), then item
		// panels. The same team twice gives one wide panel; two teams give two panels plus the
		// held soldier's strip. Back in the last phase returns to 40, which clears the selections.
		if (fqmain.irekae_team1 < 0) {
			//全部隊から部隊を選ぶ
			draw_team_inmap (4, iMap);
			if (fqmain.Control_Key == 99) {
				fqmain.camp_state = 0;
				fqmain.Control_Key = -1;
			}
		} else if (fqmain.irekae_team2 < 0) {
			// 交換相手を選ぶ
			draw_team_inmap (5, iMap);
			if (fqmain.Control_Key == 99) {
				fqmain.camp_state = 0;
				fqmain.Control_Key = -1;
			}

			if (fqmain.irekae_team2 >= 0) {
				f_ysbai = 1;
			}
		} else {
			if (fqmain.irekae_team2 == fqmain.irekae_team1) {
				draw_teammember (4, 1, fqmain.irekae_team1, -1);
				status.itiran_title (0, status.Draw_TeamMember_CX, status.Draw_TeamMember_Y + 8);
				status.setumei_draw (status.Draw_TeamMember_X, status.Draw_TeamMember_Y);
			} else {
				draw_teammember (4, 1, fqmain.irekae_team1, 0);
				draw_teammember (4, 1, fqmain.irekae_team2, 1);
				if (fqmain.irekae_hito >= 0) {
					draw_teammember_one (4, fqmain.irekae_hito);
				}
			}

			if (fqmain.Control_Key == 99) {
				fqmain.camp_state = 40;
				fqmain.Control_Key = -1;
			}
		}
	}

	// 部隊を新たに作る
	void make_new_team (int iMap) {
		// irekae_hito_team holds a team number here. Phase one picks the source team with flg 3,
		// which also sets irekae_team1. Phase two picks the soldier to split off. A team with
		// fewer than 2 members is not split. After any pick the state returns to 30, which
		// re-initialises.
		if (fqmain.irekae_hito_team < 0) {
			fqmain.irekae_hito_team = draw_team_inmap (3, iMap);
		} else {
			int i = draw_teammember (1, 1, fqmain.irekae_team1, -1);
			status.itiran_title (3, status.Draw_TeamMember_CX, status.Draw_TeamMember_Y + 8);
			status.setumei_draw (status.Draw_TeamMember_X, status.Draw_TeamMember_Y);
			if (i >= 0) {
				if (fqmain.Get_grbuf (fqmain.irekae_hito_team, team.TM_NINZU) < 2) {
					fqmain.irekae_hito_team = -1;
				} else if (fqmain.make_newteam (i, fqmain.irekae_hito_team)) {
						fqmain.irekae_hito_team = -1;
					}
					fqmain.camp_state = 30;
			}

			// キー操作 戻る
			if (fqmain.Control_Key == 99) {
				fqmain.camp_state = 30;
				fqmain.Control_Key = -1;
			}
		}

		// キー操作 戻る
		if (fqmain.Control_Key == 99) {
			fqmain.camp_state = 0;
			fqmain.Control_Key = -1;
		}
	}

	// 団員を交換
	void team_irekae (int iMap) {
		// Same phases as item_change, but in swap mode. One team chosen twice shows a wide panel
		// for rearranging; choosing the retire row makes the second team the discharge panel. Back
		// in the last phase returns to 20, which clears the selections.
		if (fqmain.irekae_team1 < 0) {
// --- 部隊の選択
			draw_team_inmap (1, iMap);
			if (fqmain.Control_Key == 99) {
				fqmain.camp_state = 0;
				fqmain.Control_Key = -1;
			}
		} else if (fqmain.irekae_team2 < 0) {
			draw_team_inmap (2, iMap);
			if (fqmain.Control_Key == 99) {
				fqmain.camp_state = 0;
				fqmain.Control_Key = -1;
			}
			if (fqmain.irekae_team2 >= 0) {
				f_ysbai = 1;
			}
		} else {
			if (fqmain.irekae_team2 == fqmain.irekae_team1) {
				draw_teammember (2, 1, fqmain.irekae_team1, -1);
				status.itiran_title (2, status.Draw_TeamMember_CX, status.Draw_TeamMember_Y + 8);
				status.setumei_draw (status.Draw_TeamMember_X, status.Draw_TeamMember_Y);
			} else {
				// 隊の交換
				draw_teammember (2, 1, fqmain.irekae_team1, 0);
				draw_teammember (2, 1, fqmain.irekae_team2, 1);
				if (fqmain.irekae_hito >= 0) {
					draw_teammember_one (4, fqmain.irekae_hito);
				}
			}

			// キー操作 戻る
			if (fqmain.Control_Key == 99) {
				fqmain.camp_state = 20;
				fqmain.Control_Key = -1;
			}
		}
	}

	// 出動部隊選択	
	void team_selectstart (int iMap) {
			
			// Clicking a team makes it NowMyTeam and sets GameStep 75. The under bar takes the
			// pushed value, or is forced on in the tall layout.
			int	i = draw_team_inmap (0, iMap);
			if (i >= 0) {
					// 部隊を選択して戦闘開始に移動する
					fqmain.g_bDispUnderBar = fqmain.bDispUnderBar_Push;
					if (fqmain.isTatenaga) {		// 縦長
						fqmain.g_bDispUnderBar = true;
					}
					fqmain.change_underbar ();
					grand.Screen_Tyousei();
					fqmain.NowMyTeam = i;
					fqmain.GameStep = 75;
			}

			// キー操作 戻る
			if (fqmain.Control_Key == 99) {
					fqmain.camp_state = 0;
					fqmain.Control_Key = -1;
			}
	}

	// キャンプメニュー
	void camp_menu() {

			// Seven 48 px rows on the menu image, each starting 6 px down. Row = (MouseY − (sy +
			// 6)) / 48: a pointer 110 px below the top gives row 2, state 30. The hover band
			// reaches one row past the last, and the result is clamped to 6. The target states are
			// 10 sortie, 20 member swap, 30 new team, 40 items, 50 whole map and 60 save.
			int num = 7;
			int _mx = MENYU_SIZE_X;		//画像サイズに依存
			int yl = 48;
			int y_off = 6;
			int moji_yl = FONTSIZE_M;
			int yl2 = yl * num + y_off;
			int sx = fqmain.DialogX - _mx / 2;
			int sy = fqmain.DialogY - MENYU_SIZE_Y / 2;
			if(sy < fqmain.TITLE_BAR_YL){
					sy = fqmain.TITLE_BAR_YL;
			}

			// 背景の描画
			g_drawImage(Fqweb.Menu, sx, sy, sx + MENYU_SIZE_X, sy + MENYU_SIZE_Y, 0, 0, MENYU_SIZE_X, MENYU_SIZE_Y);

			fqmain.b_Mouseinflag = false;
			if (fqmain.MouseX > sx && fqmain.MouseX < sx + _mx &&
				fqmain.MouseY > sy + y_off  && fqmain.MouseY < sy  + yl2 + yl + y_off) {
					g_corsor = (fqmain.MouseY - (sy + y_off)) / yl;
					fqmain.b_Mouseinflag = true;
			}

			// キー操作
			if (fqmain.b_KeyPressd && fqmain.Control_Key == 2) {
				g_corsor++;
				fqmain.Control_Key = -1;
			}
			if (fqmain.b_KeyPressd && fqmain.Control_Key == 0) {
				g_corsor--;
				fqmain.Control_Key = -1;
			}

			if (g_corsor < 0) {
				g_corsor = 0;
			}
			if (g_corsor > num - 1) {
				g_corsor = num - 1;
			}

			// カーソル位置表示
			if (fqmain.g_isTouchOK == false) {
				g_setColor(Color.white);
				g_drawRect(sx + 8, g_corsor * yl + sy + moji_yl, _mx - 18, 42);
			}

			if (fqmain.b_Mouseinflag || fqmain.b_KeyPressd) {
				if (fqmain.Bottan_L == true && fqmain.MouseBK == false) {
				// Row 6 opens the points menu (90). Rows 0..5 open states 10, 20 … 60.
				if (g_corsor == 6) {
					fqmain.camp_state = 90;
				} else {
						fqmain.camp_state = (g_corsor + 1) * 10;
				}

				fqmain.SE_IconON();

				fqmain.MouseBK = true;
				fqmain.Control_Key = -1;
			}
		}
	}

	//全体図モードの設定
	public void allmapmode_set(int map) {
		// Switches to the whole-map view and centres it on the given map. It does the same setup
		// as states 50 and 51 without waiting for maploaded.
		fqmain.Control_Hito = -1;
		fqmain.isAllMap = true;
		fqmain.SetAllmapPara ();
		grand.Grand_init_base ();
		fqmain.Kakudai_Init ();
		Hito_screen_set (map);
	}

	// 本描画
	void camp_draw ()
	{
		// The hundreds of states are grouped by tens. A state ending in 0 initialises, and the
		// matching state ending in 1 runs the screen; states 20, 30, 40, 95 and 97 also run it on
		// the same frame. Dialog states only draw a border here, because message_draw handles
		// them.
		switch (fqmain.camp_state) {
		case 0:
			// Purchasing is initialised again each time the camp returns to state 0. Then the
			// discharge question (1) opens if KAIKOBUTAI slot 1 is nonzero, and the menu (2)
			// otherwise.
			Puechas.InitializePurchasing();// 再度、接続をチェック

			fqmain.Control_Key = -1;
			if (fqmain.Get_grbuf (fqmain.KAIKOBUTAI, 1) != 0) {
				fqmain.y_corsor = 1;
				fqmain.camp_state = 1;
			} else {
				fqmain.camp_state = 2;
			}
			break;

		case 1:
			break;

		case 2:
			// キャンプメニュー部分
			if (fqmain.CheckTekiTeam ()) {
				// When CheckTekiTeam is true, warning 44 is shown and the sortie choice (10) is
				// forced instead of the menu.
				fqmain.MT_KeikokuCont = 32;
				fqmain.MT_KeikokuNum = 44;
				fqmain.camp_state = 10;
			} else {
				camp_menu();
				status.draw_point_border(true);
			}
			break;

		case 10:
				// State 10 only clears selections; the team list first appears on the next frame.
				modepara_init();
				fqmain.camp_state++;
				break;

		case 11:

				team_selectstart(fqmain.MapNum);
				break;

		case 20:
				modepara_init();
				fqmain.camp_state++;
				team_irekae(fqmain.MapNum);
				break;

		case 21:
				team_irekae(fqmain.MapNum);
				break;

		case 22:
				break;

		case 30:
				modepara_init();
				fqmain.camp_state++;
				make_new_team(fqmain.MapNum);
				break;

		case 31:
				make_new_team(fqmain.MapNum);
				break;

		case 40:
				modepara_init();
				fqmain.camp_state++;
				item_change(fqmain.MapNum);
				break;

		case 41:
				item_change(fqmain.MapNum);
				break;

		case 50:
				// States 50 to 54 run the whole-map view: set flags; wait for maploaded, then init
				// and centre on the current team; interact; reload that team's map; and wait,
				// restore the map sizes from the loaded textures, and return to 0.
				modepara_init();
				fqmain.Control_Hito = -1;
				fqmain.isAllMap = true;
				fqmain.corsor_keypos = 0;
				fqmain.SetAllmapPara ();
				fqmain.camp_state++;
				break;

		case 51:
				if (fqmain.maploaded != 0) {
						grand.Grand_init_base ();
						fqmain.Kakudai_Init ();
						Hito_screen_set (fqmain.Get_grbuf (fqmain.NowMyTeam, team.TM_MAP));
						fqmain.camp_state++;
				} else {
						status.LOADING_Mess (fqmain.effect_count >> 5 & 3);
				}
				break;

		case 52:
				allmap_mode();
				break;

		case 53:
				fqmain.MapNum = fqmain.Get_grbuf (fqmain.NowMyTeam, team.TM_MAP);
				Fqweb.MapDataLoad (true);
				fqmain.camp_state++;
				break;

		case 54:
				if (fqmain.maploaded != 0) {
						fqmain.isAllMap = false;

						fqmain.MapWidth = fqmain.MapLtex.width;
						fqmain.MapHeight = fqmain.MapLtex.height;
						fqmain.MAP_W = fqmain.MapLtex.width;
						fqmain.MAP_H = fqmain.MapLtex.height;
						fqmain.MapWidthUp = fqmain.Maptextex.width;
						fqmain.MapHeightUp = fqmain.Maptextex.height;

						grand.Grand_init ();

						fqmain.Kakudai_Init ();
						team.Get_MapDispAd (fqmain.NowMyTeam);
						fqmain.camp_state = 0;
				} else {
						status.LOADING_Mess (fqmain.effect_count >> 5 & 3);
				}
				break;

		case 60:
				// データ保存ボタン
				s_corsor = 0;
				// s_corsor is reset so the save panel opens on its first row.
				fqmain.camp_state++;
				data_save();
				break;

		case 61:
				data_save();
				break;

		case 62:
				break;

		case 63:
			case 64:
			case 65:
			case 66:
				status.draw_point_border(true);
				break;

			case 70:
				campbook_menu();
				break;

		case 71:
		case 72:
				break;
		case 80:
				c_manual_menu();
				break;
		case 90:
		case 91:
		case 92:
				status.draw_point_border(true);
				break;

			case 93:
				// 課金処理完了したら
				if (fqmain.MT_PurchasNum < 0) {
						// MT_PurchasNum is cleared outside this class once a purchase finishes;
						// the list then reopens without being rebuilt.
						fqmain.camp_state = 98;
				}
				break;

		case 95:

				// The exchange list is rebuilt and the selections cleared each time the exchange
				// screen opens.
				make_point ();
				modepara_init();
				fqmain.camp_state ++;
				point_item (fqmain.MapNum);	// ポイント交換
				break;

			case 96:
				point_item (fqmain.MapNum);
				break;
			case 97:
				fqmain.isPurchasDone = false;		// フラグをリセット
				make_point_Purchaser();
				modepara_init();
				fqmain.camp_state ++;
				point_item_Purchaser (fqmain.MapNum);
				break;
			case 98:
				point_item_Purchaser (fqmain.MapNum);
				// isPurchasDone is set outside this class. When it turns true, the file is saved
				// at once and the save confirm (65) is offered.
				if (fqmain.isPurchasDone) {
						// 課金購入状態を保存
						Fqweb.savefile();
						fqmain.camp_state = 65;		// セーブメニュー
						fqmain.i_YN = 0;
						fqmain.b_YN_MODE = true;
						fqmain.y_corsor = 1;
				}
			break;
		}
	}

		// 説明書表示
		void pait_manual() {

		// Fits the manual image to the screen width. The scale is h = XL / wx, and the source
		// height shown is sh = YL / h. With a 960 × 640 screen, a 48 px title bar and a 480 px
		// wide image, h is 2 and sh is 296, so a 1200 px tall image scrolls up to 904.
		if (Fqweb.ManualBmp == null) {
			return;
		}

		float XL = Fqweb.SCREEN_X;
		float YL = Fqweb.SCREEN_Y - fqmain.TITLE_BAR_YL;
		float wx = Fqweb.ManualBmp.width;
		float wy = Fqweb.ManualBmp.height;
		float h = XL / wx;												// 画面幅と説明書の幅の比
		float sx = 0;
		float sy = fqmain.TITLE_BAR_YL;
		float sh = YL / h;												// 画面に入る説明書の高さ

		// Up and down keys or the cross key scroll 10 source pixels per frame, clamped to 0..wy −
		// sh.
		if (fqmain.Control_Key == 2 || fqmain.g_iCrossKeyIn == 2) {
			fqmain.Manual_Ypos += 10;
			if (fqmain.Manual_Ypos > wy - sh) {
				fqmain.Manual_Ypos = (int) (wy - sh);
			}
		}
		if (fqmain.Control_Key == 0 || fqmain.g_iCrossKeyIn == 0) {
			fqmain.Manual_Ypos -= 10;
			if (fqmain.Manual_Ypos < 0) {
				fqmain.Manual_Ypos = 0;
			}
		}

		float	sx2 = 0;
		float	sy2 = fqmain.Manual_Ypos;
		g_drawImage_dl (Fqweb.ManualBmp, sx, sy, XL, YL, sx2, sy2, wx, sh);
	}
	
	// キャンプ画面
	public void paint() {

			// マニュアル表示 説明書
			if (fqmain.camp_state == 80 && fqmain.MANUAL_NUM > 0 && Fqweb.ManualBmp != null) {
					// While a manual is open and loaded, only the manual and the title bar are
					// drawn; the menus and dialogs are skipped.
					pait_manual();
					title_draw();
					return;
			}


		// The order sets the layering: bars, then the current screen, then dialogs on top.
		// message_draw runs after camp_draw, so a dialog opened this frame is answered from the
		// next.
		title_draw();
		state_draw();
		camp_draw();
		message_draw();

		// コメント欄を描画
		if (status.g_CommentStr != null) {
			// The comment text is cleared after drawing, so each panel has to set it again every
			// frame for it to stay visible.
			status.draw_comment_border();
			status.g_CommentStr = null;
		}

		Fqweb.DrawFQ_Icon_DO ();

		status.pait_cross_key();


		status.debug_mess();
	}

	// メッセージだけ描く
	public void paint_butaimove_mess () {
		// Draws only the dialogs, for use while a team is moving.
		message_draw ();

		status.debug_mess();

	}

///////////////////////////////////////////////////////////////////////////
// 敗戦時のキャラクタ表示
///////////////////////////////////////////////////////////////////////////

	int kekka_chara_henkan (int c_num) {

		// 表示範囲がないキャラの置き変え
		if (c_num == 69) {
			c_num = 23;
		}
		if (c_num == 66) {
			c_num = 24;
		}
		if (c_num == 67) {
			c_num = 25;
		}
		if (c_num == 84) {
			c_num = 26;
		}
		if (c_num == 85) {
			c_num = 27;
		}
		if (c_num == 68) {
			c_num = 28;
		}
		if (c_num == 86) {
			c_num = 59;
		}
		if (c_num == 87) {
			c_num = 20;
		}
		if (c_num == 88) {
			c_num = 60;
		}
		if (c_num == 89) {
			c_num = 62;
		}
		if (c_num == 93) {
			c_num = 0;
		}
		if (c_num == 94) {
			c_num = 53;
		}

			// The defeat roll uses a different set of substitute cells. Ids of 64 or more after
			// the substitutions return -1, and the caller then writes the plain death text.
			if (c_num >= 64) {
					// 表示できない
					return -1;
			}

		return c_num;
	}

	// 1キャラの結果表示
	void paint_kekka_one(int hito_num, int sy, int tooshi) {
		// One row of the defeat roll, with columns at 10, 30 and 50 % of the screen width. Bits in
		// Hp_FLAG select the ending: 128 separated, 64 defeated, 32 captured, 16 retired; an
		// Hp_ITM2 of 1 also counts as separated. Defeated soldiers get a still sprite, and the
		// cell of the killer from Hp_HRC is drawn in the AllcharaEnd atlas as column (p / 8) × 64
		// and row (p & 7) × 64.
		string s;
		int sx = Fqweb.SCREEN_X / 10;
		int sx2 = sx + 64;
		int sx3 = 3 * Fqweb.SCREEN_X / 10;
		int sx4;
		int sx5 = 5 * Fqweb.SCREEN_X / 10;

		bool touka;
		bool neru;
		bool tukamatta;
		bool rtir;

		touka = true;
		neru = false;
		tukamatta = false;
		rtir = false;

		int f72 = fqmain.Get_hpara (hito_num, team.Hp_FLAG);
		int c_num = fqmain.Get_hpara (hito_num, team.Hp_CHR);
		int _levg = fqmain.Get_hpara (hito_num, team.Hp_LV);
		int map01 = fqmain.Get_hpara (hito_num, team.Hp_MAP);
		int map02 = fqmain.Get_hpara (hito_num, team.Hp_MAP);
		int p2 = fqmain.Get_hpara (hito_num, team.Hp_HRC);
		int p3 = fqmain.Get_hpara (hito_num, team.Hp_ITM2);
		if (p3 == 1) {
			neru = true;
		}
		int dusz;
		int dws;

		// In isHonpen mode the kill counts add the W totals to the current ones; otherwise only
		// the current ones are shown.
		if (fqmain.isHonpen ()) {
			dusz = fqmain.Get_hparaW (hito_num, team.Hp_GETTW);
			dws = fqmain.Get_hparaW (hito_num, team.Hp_GETMW);
			dusz += fqmain.Get_hpara (hito_num, team.Hp_GETT);
			dws += fqmain.Get_hpara (hito_num, team.Hp_GETM);
		} else {
			dusz = fqmain.Get_hpara (hito_num, team.Hp_GETT);
			dws = fqmain.Get_hpara (hito_num, team.Hp_GETM);
		}

		if ((f72 & 128) != 0) {
			neru = true;
		}
		if ((f72 & 64) !=  0) {
			touka = false;
		}
		if ((f72 & 32) != 0) {
			tukamatta = true;
		}
		if ((f72 & 16) != 0) {
			rtir = true;
		}


			g_setFont(FONTSIZE_L);
			int chk = allmap_chara_henkan(c_num);
			if (chk >= 0) {
					int sx2p = chk / 4 * 64;
					int sy2p;
					if (touka == false) {
						sy2p = chk % 4 * 4 * 64;
					} else {
						sy2p = chk % 4 * 4 * 64 + ((fqmain.Sys_fpsCount >> 4) & 3) * 64;
					}
					g_drawImage (Fqweb.Allchara, sx, sy, sx2, sy + 64, sx2p, sy2p, sx2p + 64, sy2p + 64);
			}
			
		int hen = 30;
		suuji.Name_draw (hito_num, 0, sx2, sy + hen, 8, false, 0);
		// On narrow screens the class is hidden up to 500 px wide and the level up to 550 px.
		if (Fqweb.SCREEN_X > 500) {
			suuji.Class_draw (c_num, 1, sx3, sy + hen, 8, 0);
		}
		if (Fqweb.SCREEN_X > 550) {
			g_setFont(FONTSIZE_M);
			g_drawString ("LV", sx3 + 80, sy + hen + FONTSIZE_S);
			g_setFont(FONTSIZE_L);
			suuji.paint_suuji (_levg, 1, sx3 + 120, sy + hen, 1f, 0);
		}

		// Map numbers at or above MAP_HEYA are translated first. Anything still out of range gets
		// the unknown-place text.
		if (map02 >= fqmain.MAP_HEYA) {
			map02 = datatbl.CAMPZA_GET (map02 - 60 + 240);
		}
		if (map02 < 0 || map02 >= fqmain.MAP_HEYA) {
			s = "知らない場所";
		} else {
			s = datatbl.MPNAME [map02];
		}

		int mes_y = 40;
		if (touka == true) {
			if (neru == true) {
				s += " にて　はぐれた";
			} else if (tukamatta == true) {
				s += " にて　捕まった";
			} else if (rtir == true) {
				s += " にて　リタイア";
			} else if (fqmain.isTatenaga) {
				// In the tall layout the kill counts are left off. A Hp_MAP of 141 changes the
				// wording of the line.
				if (map01 == 141) {
					s += " で行方不明";
				} else {
					s += " より生還";
				}
			} else if (map01 == 141) {
				s += " で行方不明  倒した敵：" + dusz + "、魔物：" + dws;
			} else {
				s += " より生還  倒した敵：" + dusz + "、魔物：" + dws;
			}
			g_drawString (s, sx5, sy + mes_y);
		} else {

				if (p2 > 0) {
				
				p2 = kekka_chara_henkan (p2);
							if (p2 >= 0) {
							s += " にて";
							g_drawString (s, sx5, sy + mes_y);
							sx4 = sx5 + 172;
							if (Fqweb.AllcharaEnd != null) {
							g_drawImage (Fqweb.AllcharaEnd, sx4, sy, sx4 + 64, sy + 64, p2 / 8 * 64, (p2 & 7) * 64, p2 / 8 * 64 + 64, (p2 & 7) * 64 + 64);

							}
							g_drawString ("に倒される", sx4 + 64, sy + mes_y);
							} else {
							s += " にて　帰らぬ人になる";
							g_drawString (s, sx5, sy + mes_y);
							}
			} else {
				s += " にて　帰らぬ人になる";
				g_drawString (s, sx5, sy + mes_y);
			}
		}
		if (tooshi == 1) {
			g_drawString ("あなたの勇敢なる兵士たち", sx, sy + 96);
		}
		if (tooshi == paint_kekka_total) {
			g_drawString ("ＦｉｒｓｔＱｕｅｅｎⅠ　オルニック戦記", sx, sy - 80);
			g_drawString ("  作・演出・プログラム　山田　太郎", sx, sy - 120);
			g_drawString ("(c) 2016 Example Soft Co.,Ltd.", sx, sy - 160);
		}
	}

	/// <summary>
	/// Runs once until set_butaiman_mark_sinyuuflag is cleared. It marks every member of every
	/// friendly team with Hp_ITM2 = 2 and then counts all soldiers whose Hp_ITM2 has bit 1 or 2
	/// set; that count becomes paint_kekka_total.
	/// </summary>
	void set_butaiman_mark () {

			if (set_butaiman_mark_sinyuuflag == true) {
					return;
			}

			set_butaiman_mark_sinyuuflag = true;

		paint_kekka_yoffset = -64;
		paint_kekka_total = 0;
		paint_kekka_start = 0;

		int i2;
		int i3;
		int i;
		for (i2 = 0; i2 < fqmain.MYTEAMMAX; i2++) {
			i3 = fqmain.Get_grbuf (i2, team.TM_NINZU);
			if (i3 > 0) {
					for (i = 0; i < i3; i++)	{
						int hito = fqmain.Get_grbuf_mannum (i2, i);
						fqmain.Set_hpara (hito, team.Hp_ITM2, 2);
					}
			}
		}

		for (i = 0; i < fqmain.PHITOMAX; i++) {
			int f9 = fqmain.Get_hpara (i, team.Hp_ITM2);
				if ((f9 & 2) != 0 || (f9 & 1) != 0) {
				paint_kekka_total++;
			}
		}
	}

	// 敗戦時の兵士一覧
	public void paint_kekka () {

			// キャラ表示
			if (Fqweb.AllcharaEnd == null) {
					Fqweb.graphicload_AllcharaEnd ();
			}

			// Rows are placed at offset − index × 64, so they start above the screen and move down
			// one pixel per frame. Only rows with a y between −64 and the screen height are drawn.
			set_butaiman_mark ();

		int disp_num = 0;
		for (int i = 0; i < fqmain.PHITOMAX; i++) {
			int f7 = fqmain.Get_hpara (i, team.Hp_ITM2);
			if ((f7 & 2) != 0 || (f7 & 1) != 0) {

				disp_num++;
				int sy = paint_kekka_yoffset - (disp_num - paint_kekka_start) * 64;

				if (sy > -64 && sy < Fqweb.SCREEN_Y) {
					paint_kekka_one(i, sy, disp_num);
				}
			}
		}

		// When the offset passes total × 64 + screen height, the roll restarts from −64 and the
		// skip button stays on from then on. With 3 soldiers on a 640 px screen that takes 896
		// frames.
		if (paint_kekka_yoffset < paint_kekka_total * 64 + Fqweb.SCREEN_Y) {
			paint_kekka_yoffset++;
		} else {
			paint_kekka_yoffset = -64;
			paint_kekka_start = 0;
			disp_return_mark = true;
		}

		if (disp_return_mark) {
			status.draw_skip_bottan();

			int sx = Fqweb.SCREEN_X - fqmain.SKIPBOTTAN_RX;
			int sy = Fqweb.SCREEN_Y - fqmain.SKIPBOTTAN_DY;
			int sxl = sx + 128;
			int syl = sy + 64;

			// A click inside the 128 × 64 skip button sets GameStep 120.
			if (fqmain.MouseX > sx && fqmain.MouseX < sxl &&
				fqmain.MouseY > sy && fqmain.MouseY < syl && (fqmain.Bottan_L == true)) {

						fqmain.GameStep = 120;
						Debug.Log ("ゲーム終了");
			}
		}

		fqmain.Sys_fpsCount++;
	}

	// エンディング
	public void ending_mess_init () {
			// Sets the starting point of the ending text and its font size; the font stays set for
			// the ending_mess calls that follow.
			ending_mess_sx = 100;
			ending_mess_sy = -20;
			g_setFont(FONTSIZE_2L);
	}

	/// <summary>
	/// Each line sits at a fixed distance above sy, so as sy grows the block slides down and lines
	/// with larger offsets come into view later.
	/// </summary>
	void ending_mess_sub (int sx, int sy) {
			g_drawString("ソフィアが最初の女王となる。", sx, sy - 680);
			g_drawString("勝利の日を待たずして病死したペリーズ王にかわり", sx, sy - 560);
			g_drawString("こうしてログリスは一つの国となり、", sx, sy - 500);
			g_drawString("勇者達の姿も見つける事は出来なかった。", sx, sy - 300);
			g_drawString("しかし、瓦礫の下からは妖獣の死骸も", sx, sy - 240);
			g_drawString("水晶宮は勇者達を飲み込み崩れ落ちた。", sx, sy - 60);
			g_drawString("突然の大音響と共に、天井が崩れ出した。", sx, sy);
	}

	// エンディング
	public void ending_mess () {
			// sy grows on even frames only. Starting from −20, it passes 1300 after 1321 steps,
			// about 2642 frames, and then GameStep becomes 105.
			ending_mess_sub(ending_mess_sx, ending_mess_sy) ;
			if ((fqmain.Sys_fpsCount & 1) == 0) {
					ending_mess_sy++;
			}
			if (ending_mess_sy > 1300) {
					fqmain.GameStep = 105;
			}

		fqmain.Sys_fpsCount++;
	}
}
