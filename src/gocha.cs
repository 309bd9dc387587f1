/*
 * Runs one unit on a cell map: initialize sets its stats, footprint, side, ranges and start cell,
 * update_hito advances it by one tick, and paint_hito draws it. The managers (team, grand, ya,
 * charadata, eventdata, status) are static and fetched from components on the MainCamera object,
 * so every unit shares them, and most world queries and effects go through them. Each update_hito
 * first runs the timers for panic, power-up, fire cooldown, healing and fatigue. For a living unit
 * it then either follows an event move, or senses arrows, enemies and dialogue, folds that into
 * the flags engo, kaishin, syasen and nigyouge, and hands the tick to one movement routine. A step
 * picks DIR through set_dir or set_dir_c, spreads the pixel offset over MovWait ticks in dir_move,
 * and commits the cell in move. The tick ends by choosing the frame CPN and screen position, which
 * paint_hito needs, so initialize must run before either.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Positions f_X and f_Y are in map cells of 16 pixels, while the draw_ and drawx fields are
/// pixels. FLG0 to FLG3 are bit sets that update_hito and the movement routines test and change.
/// </summary>
public class Gocha : MonoBehaviour {
	
	/// <summary>
	/// Base value for MovStep, the pixels a step advances per tick; with SIKO_C4 it gives the
	/// default MovWait of 16 / 4 = 4 ticks per cell.
	/// </summary>
	const int HASYAWAITBAI = 4;
	/// <summary>
	/// Distance limit against TEKI_LEN: inside it a CTOK 0xc0 unit gets kaishin, and in
	/// tuiseki_move it may stop or sidestep.
	/// </summary>
	const int K_YUMI_NIGE  = 10;
	/// <summary>
	/// Upper bound of TEKI_LEN for the default automatic shot in update_hito, also passed to
	/// team.onfire_line as its range.
	/// </summary>
	const int K_YUMI_FIRE  = 24;
	/// <summary>
	/// In set_dir, with an enemy nearer than this, the unit no longer passes through its own squad
	/// members.
	/// </summary>
	const int K_MIKATATUUKA= 42;


	/// <summary>
	/// Numerator of MovWait (16 / MovStep) and also a bit mask into SIKO_C that goto_mokuhyou
	/// passes to grand.Nerai_xy.
	/// </summary>
	const int SIKO_C4 = 16;
	/// <summary>
	/// Bit of SIKO_C that chooses whether set_dir sidesteps clockwise (DIR + 1) or
	/// counter-clockwise (DIR - 1).
	/// </summary>
	const int SIKO_C8 = 32;
	/// <summary>
	/// Reload value of SERIF_TIMER after a dialogue line, counting update_hito ticks while the
	/// enemy is out of range.
	/// </summary>
	const int SIKO_C10= 64;

	
	/// <summary>
	/// One set of manager references serves all units; Awake fills any that are still null, and
	/// initialize repeats most of the lookups.
	/// </summary>
	static        FQWEB Fqweb = null;       /// 画像書き込み
	static  TeamManeger team;
	static         Grand grand;
	static   	   YaManeger ya;
	static  	   CharaData charadata;
	static  	   EventData eventdata;
	static        Main   fqmain;            /// スクリプト参照用
	static        Status status;               /// ステータス参照用

	/// <summary>
	/// Sprite cell size in source pixels: 64 by 64, or 112 by 144 when initialize sets C_SIZE to 6.
	/// </summary>
	public int CharaWidth;// サイズ
	public int CharaHeight;// サイズ
	public int Image_Off_Y = 0;// サイズ
	public int Anime_C  = 0;
	/// <summary>
	/// Pixel position relative to the visible map, set at the end of update_hito; drawx_g and
	/// drawy_g below add the g_fKakudai scale and the screen offsets.
	/// </summary>
	public int drawx;// 描画位置
	public int drawy;// 描画位置
	
	public 	int drawx_g;
	public 	int drawy_g;

	/// <summary>
	/// draw_dx and draw_dy are the pixel offset inside a step, mov_x times MovStep times mov_off;
	/// mov_x and mov_y are the unit step of -1, 0 or 1 per axis.
	/// </summary>
	public 	int   draw_dx;
	public 	int   draw_dy;
	public 	int   mov_x;
	public 	int   mov_y;
	public 	int   mov_off;
	/// <summary>
	/// Bit 4 is read after team.map_houkou_atari to learn whether a wall blocks DIR; this file
	/// writes 4 + dir for a wall and 8 + dir for a map edge or floor stop.
	/// </summary>
	public  int   BitMapAtari;
	
	/// <summary>
	/// Cell bounds for f_X and f_Y, from the map origin to its size minus C_SIZE; move clamps to
	/// them and map_next refuses steps beyond them.
	/// </summary>
	public int  x_movmin;
	public int  y_movmin;
	public int  x_movmax;
	public int  y_movmax;

	public int TOOSI_NUM;
	public int HITO_NUM;
	public int TM_NUM;
	public int TM_ZNUM;
	public int TM_POS1;
	public int TM_BOSS;
	public int CharaClass;
	public int FLG0;
	public int FLG1;
	public int FLG2;
	public int FLG3;
	public int CPN;
	public int CHN;
	public int CHN_D;
	public bool CharaLoadCalled;
	public int C_SIZE;
	public int PLM;
	public int KUROKOGE,PANIC_KIND,PANIC_COUNT;
	public int POWUP_KIND,POWUP_SIZE,POWUPDISPC,POWUP_COUNT;
	public int LSHIP,CTOK,MTOK,ATYP,STYP,RTYP,RRAT;
	public int XFOR,YFOR,PAT,PDF,PAR,PDR,PYD,PMD,PYR;
	/// <summary>
	/// map_houkou maps DIR 0 to y - 1, 1 to x - 1, 2 to y + 1 and 3 to x + 1; random_move also uses
	/// DIR 4 for standing still. DIR_H keeps a detour or sidestep direction whose remaining ticks
	/// are counted in CUNT1 and CUNT2.
	/// </summary>
	public int DIR,DIR_H,DIR_NIGE,SPEED,CUNTY,CUNT1,CUNT2,CUNTK;
	
	public int MO_CNT;
	public int AT_CNT;
	public int SIKO_C;
	public int MOVEC;
	public int MOVES;
	/// <summary>
	/// XO and YO hold the position before the last move and XO2, YO2 the one before that. XH, YH is
	/// the rest position, XNE, YNE the chase or flee point, and XMOKU, YMOKU the cell the current
	/// step aims at.
	/// </summary>
	public float f_X;
	public float f_Y;
	public float XO;
	public float YO;
	public float XO2;
	public float YO2;
	public float XH;
	public float YH;
	public float XNE;
	public float YNE;
	public float XMOKU;
	public float YMOKU;
	public int HEAL,HEAL_C;
	public int LIFE,LIFE_TARGET;
	public int MLIF;
	public int MOVE_COUNT;
	public int FATIG,FATC,FATIG_TARGET;
	public int LV,LEVELC,LEVELUPC;
	public int ZOKUJ,ZOKUA;
	public int AITE_A,AITE_D,TEKI_LEN;
	public int T_KAKOMARE,T_KAKOMA;
	public int GET_TEKIHEI;
	public int GET_MONSTER;
	public int SERIFEV,SERIFCOD,S_COUNT,S_CCC;
	public int MOVECOD;
	public int ITEM;
	public int SERIF_TIMER,SERIFEV_PUSH;
	/// <summary>
	/// MovStep is clamped to 1..8 by set_speed, and MovWait = 16 / MovStep is the tick count of one
	/// step.
	/// </summary>
	public int MovStep = 4;
	public int MovWait = 4;
	public int EVENT_PAT,EVENT_DIR;
	public int YAHIT_DIR;
	public int WAKIDASI_C;
	public bool isControl = true;
	
	public byte MapToku;
	public byte MapAtari;
	
	public Texture CharaImage = null;
	public bool CharaImageOk;
	/// <summary>
	/// Counts down from 50 after team.map_damege reports floor damage, and the check is skipped
	/// until it reaches 0.
	/// </summary>
	private int mapdam_passcount;
	
	
	/// <summary>
	/// Row stride of fqmain.mapatrdata in cells, MAP_W / 16; a MAP_W of 640 gives 40, so cell (5,
	/// 3) lies at index 3 * 40 + 5 = 125.
	/// </summary>
	private int MAP_XLM_U;
	private int MAP_YLM_U;
	
	/// <summary>
	/// The last cross-key vector and the steps still left on each axis, so controll_move can turn a
	/// diagonal into alternating axis steps.
	/// </summary>
	private int CrossKey_dxold;
	private int CrossKey_dyold;
	private int CrossKey_dx_c;
	private int CrossKey_dy_c;
	
	/// <summary>
	/// Chase and search ranges, compared with TEKI_LEN; initialize overwrites them from fqmain's
	/// GK_ values.
	/// </summary>
	public int K_OIKAKE_S = 10, K_OIKAKE_L = 20, K_SARTCH = 50;
	
	/// <summary>
	/// Brightness of the power-up tint, moved by 0.02 per paint between f_ColorMimi (0.5) and 1.0,
	/// and b_ColorMove holds which way it moves.
	/// </summary>
	private float     f_ColorMimi = 0.5f;
	private float     f_ColorMove = 0.5f;
	private bool      b_ColorMove = true;


//===============================================
// 初期処理 : 通常(初回１回のみ実行)
//===============================================

		
	private float MAP_W = 10f;
	/// <summary>
	/// Placeholder map size, replaced from fqmain in Start and initialize before MAP_XLM_U is
	/// derived.
	/// </summary>
	private float MAP_H = 10f;
	
	/// <summary>
	/// Pixels per cell on the map axis, used to turn MAP_W and MAP_H into cell counts.
	/// </summary>
	private int DOT_ADR = 16;
	
	static GameObject MainCamera = null;
	/// <summary>
	/// A GameObject.Find call takes place only when no unit has stored MainCamera yet; later
	/// instances reuse the static references.
	/// </summary>
	void  Awake(){
		if( MainCamera == null ) MainCamera = GameObject.Find("MainCamera");
		if( Fqweb   == null )    Fqweb = MainCamera.GetComponent<FQWEB>();
		if( fqmain  == null )    fqmain = MainCamera.GetComponent<Main>();
		if( ya      == null )    ya = MainCamera.GetComponent<YaManeger>();
		if( team    == null )    team = MainCamera.GetComponent<TeamManeger>();
		if( eventdata   == null )    eventdata = MainCamera.GetComponent<EventData>();
		if( charadata   == null )    charadata = MainCamera.GetComponent<CharaData>();
		if( grand   == null )    grand = MainCamera.GetComponent<Grand>();
		if( status   == null )   status = MainCamera.GetComponent<Status>();
		
	}
	/// 初期処理（instantiate時に1回のみ呼び出される）
	void Start()
	{
		// Scales the transform by the shared zoom and fScale on x and y, leaving z at 1.
		transform.localScale = new Vector3(Fqweb.g_fKakudai*fqmain.fScale,
										   Fqweb.g_fKakudai*fqmain.fScale,1.0f);
		
		MAP_W = fqmain.MAP_W;
		MAP_H = fqmain.MAP_H;
		// Integer division truncates, so a width that is not a multiple of 16 drops the partial
		// column.
		MAP_XLM_U = (int)(MAP_W/DOT_ADR);
		MAP_YLM_U = (int)(MAP_H/DOT_ADR);
	}
	
	/// <summary>
	/// Loads CharaImage for units drawn from their own texture, after initialize has left
	/// CharaLoadCalled false. It returns early for RTYP bit 64, a negative CHN, or a second call. A
	/// CHN below 10 gets a leading zero, so 7 becomes "C07.png" and 12 "C12.png". The asset bundle
	/// is tried first; on a miss the same name is fetched from strMyUrl under "/_Chara" by a
	/// coroutine. CharaLoadCalled is set on both paths, so a repeat call only logs an error.
	/// </summary>
	public void CharaLoadone()
	{
		if( (RTYP & 64) != 0 ) return;
		if( CHN < 0 ) return;
		if( CharaLoadCalled ){
			Debug.LogError("---Each CharaLoadone CharaLoadCalled:"+CharaLoadCalled+", CHN:"+CHN);
			return;
		}	
		
		string fname;
		if( CHN < 10 ){
			fname = "C0"+CHN+".png";
			
		}else{
			fname = "C"+CHN+".png";
		}
		
		CharaImage = fqmain.CharaBundleCache.LoadAsset<Texture>(fname);
		if( CharaImage == null ){
			Debug.Log("---Gocha CharaLoadone fname:"+fname+" バンドルに見つからない !!!");
			string path;
			if( CHN < 10) path = fqmain.strMyUrl + "/_Chara/C0"+CHN+".png";
			else                   path = fqmain.strMyUrl + "/_Chara/C"+CHN+".png";
			
			// The image is not ready yet; chrload_fromURL sets CharaImageOk once the download
			// succeeds.
			CharaImageOk = false;
			CharaLoadCalled = true;
			StartCoroutine( chrload_fromURL(path) );
			
		}else{
			
			CharaLoadCalled = true;
			CharaImageOk = true;
			
		}

		
	}
	
	/// <summary>
	/// Coroutine started by CharaLoadone; it yields until the WWW request finishes, then takes the
	/// texture or reports failure through fqmain.iLoad_error.
	/// </summary>
	private IEnumerator chrload_fromURL( string url )
	{
		using WWW www = new WWW(url);
		yield return www;

		// The texture is taken only once the request reports done. Until then CharaImage stays
		// whatever the failed bundle lookup left; a failed download leaves it so, not loaded,
		// and raises error 2, whose retry loads the units again.
		if (www.isDone){
			if( !string.IsNullOrEmpty(www.error) ){
				Debug.LogError("---Gocha chrload_fromURL url:"+url+" DL error !!!");
				fqmain.iLoad_error = 2;
				yield break;
			}
			// The image is usable from here; CharaImage is replaced by the downloaded texture.
			CharaImage = null;
			CharaImageOk = true;
			CharaImage = www.texture; 
		}
	}
	
	
	/// <summary>
	/// Asks Fqweb.char_stock_load for a shared image slot for CHN and copies fqmain.gCHN_D into
	/// CHN_D, the index that paint_chara uses in Fqweb.CharaImage. A result of 0 or more replaces
	/// CHN; the result is returned either way, and RTYP bit 64 returns -1 without a lookup.
	/// </summary>
	public int char_stock()
	{
		if( (RTYP & 64) != 0 ) return -1;
	
		int cl = Fqweb.char_stock_load( CHN );
		CHN_D = fqmain.gCHN_D;
		if( cl >= 0 ){
			CHN = cl;
		}
		return cl;
	}
	
	/// <summary>
	/// Resets every per-unit field so a pooled object can be reused for a new unit; hm_num below
	/// 1000 reads stats from the person record, 1000 and up from the class table by CHN. set_fl
	/// below 0 places the unit at random, either on the whole map (when init_XS or init_YS is
	/// negative) or inside the given rectangle.
	/// </summary>
	public void initialize
	(int  num	     //本人通し番号
	,int  chn		//画像番号
	,int  team_num	//チーム配列番号
	,int  hm_num	//隊員番号
	,int  pos		//陣形上の位置 0:隊長
	,int  boss		//頭領（隊長）の番号
	,int  set_fl	//初期位置 負:ランダム それ以外:位置指定
	,int  init_XS,int init_YS,int init_XE,int init_YE	//マップの左上、右下位置
	,int  zoku		//所属 0:ドラゴン 1:モンスター 2:テキヘイ
	,int  nige_dir
	,int  zt_num	//リーダー番号
	,int  set_dir
	,int  m_flag	//動きのコード
	,int  serif		//台詞番号
	,int  s_code	//台詞のコード
	,int  jyouken   //移動制限条件
	,bool loadfl = false
	){
		
		// Repeats the Awake lookups so that initialize works even when it runs before Awake on
		// this object.
		if( MainCamera == null ) MainCamera = GameObject.Find("MainCamera");
		if( Fqweb   == null )    Fqweb = MainCamera.GetComponent<FQWEB>();
		if( fqmain  == null )    fqmain = MainCamera.GetComponent<Main>();
		if( team    == null )    team = MainCamera.GetComponent<TeamManeger>();
		if( eventdata   == null )    eventdata = MainCamera.GetComponent<EventData>();
		if( charadata   == null )    charadata = MainCamera.GetComponent<CharaData>();
		if( grand   == null )        grand = MainCamera.GetComponent<Grand>();
		
		// 16 / 4 gives MovWait 4 until set_speed recomputes both on the first moving tick.
		MovStep = HASYAWAITBAI;
		MovWait = SIKO_C4 / MovStep;
		
		Image_Off_Y = 0;
		Anime_C  = 0;
		
		BitMapAtari = 0;
		
		FLG0 = 0;
		FLG1 = 0;
		
		// FLG2 bit 128 marks the unit as standing; update_hito advances mov_off only while it is
		// clear. m_flag 1 sets FLG3 0x04 (hold and face EVENT_DIR), and -1 sets FLG3 0x10
		// (random_move).
		FLG2 = 128;
		FLG3 = 0;
		if(m_flag==1)  FLG3 |= 0x04;
		if(m_flag==-1) FLG3 |= 0x10;
		
		// CharaClass keeps the requested class, because char_stock below may replace CHN with a
		// stock slot.
		CharaClass = chn;
		TOOSI_NUM = num;
		HITO_NUM  = hm_num;
		CHN = chn;
		TM_NUM = team_num;
		TM_ZNUM = zt_num;
		TM_POS1 = pos;
		TM_BOSS = boss;
		
		if(TOOSI_NUM == fqmain.Control_Hito) isControl = true;
		else                                 isControl = false;
		
		
		
		// Reads CTOK, MTOK, ATYP, STYP, RTYP and RRAT for the requested CHN; it must come before
		// the RTYP test below and before char_stock can change CHN.
		hito_tokusei();

		CharaLoadCalled = false;

		// Units with RTYP bit 128, or called with loadfl, keep CharaLoadCalled false and need
		// CharaLoadone to load their own CharaImage; the rest use the shared stock images at once.
		if( !loadfl && (RTYP & 128) == 0 ) {
			CharaImageOk = true;
			CharaLoadCalled = true;
			
			char_stock();
		}
		
// --------------まずは 隊長のサイズ

		C_SIZE = 2;
		// C_SIZE is the footprint in cells and selects the frame layout, draw offset and tile
		// redraw; two class values read from charadata switch to the 6-cell form.
		PLM = 32;
		if( charadata.HMBUF_GET( CHN,1 ) == 121 ){
			
			C_SIZE = 6;
			PLM = 112;
			
		}else if( charadata.HMBUF_GET( CHN,1 ) == 102 ){
			
			C_SIZE = 6;
			PLM = 96;
			
		}

		
// --------------向きさっけい
		DIR = set_dir;
		DIR_H = 0;
		DIR_NIGE =nige_dir;
		// DIR_NIGE is the flee direction for nige_move and map_limmit, and for dialogue codes 10
		// to 19 the event flag to reserve; a nonzero jyouken replaces nige_dir.
		if( jyouken != 0 ) DIR_NIGE = jyouken;
		
		
// --------------初期位置さっけい

		if( set_fl < 0 ){

			if(init_XS < 0 || init_YS < 0){

				FLG3 |= 0x10;
				// The range shrinks by C_SIZE so the whole footprint stays on the map.
				f_X = fqmain.MAP_XS + (float)fqmain.random(fqmain.MAP_XLM - C_SIZE );
				f_Y = fqmain.MAP_YS + (float)fqmain.random(fqmain.MAP_YLM - C_SIZE );
				
				// Units without CTOK bit 16 retry until grand.map_hani_atari reports the footprint
				// free, so this loop runs until a free spot is drawn.
				if( (CTOK & 16) == 0){
					while( grand.map_hani_atari(f_X,f_Y+1, C_SIZE,C_SIZE-1) ){
						f_X = fqmain.MAP_XS + (float)fqmain.random(fqmain.MAP_XLM - C_SIZE );
						f_Y = fqmain.MAP_YS + (float)fqmain.random(fqmain.MAP_YLM - C_SIZE );
					}
				}

			}else{
				
				// Random placement also turns on random_move through FLG3 0x10.
				FLG3 |= 0x10;
				f_X = init_XS + (float)fqmain.random((init_XE - init_XS) );
				f_Y = init_YS + (float)fqmain.random((init_YE - init_YS) );
				
				if( (CTOK & 16) == 0){
					while( grand.map_hani_atari(f_X,f_Y+1, C_SIZE,C_SIZE-1) ){
						
						f_X = init_XS + (float)fqmain.random((init_XE - init_XS) );
						f_Y = init_YS + (float)fqmain.random((init_YE - init_YS) );
					}
				}
				
				
			}

		}else{
			
			f_X = init_XS;
			f_Y = init_YS;
			
		}

		// The start cell becomes the rest position XH, YH, which the resting heal in update_hito
		// compares with.
		XH = f_X;
		YH = f_Y;
		
		
		CPN = 0;
		XFOR = 0;
		YFOR = 0;
		if( hm_num < 1000 ){

			// Person units take each stat from fqmain.Get_hpara by HITO_NUM and the team's field
			// index.
			PAT = fqmain.Get_hpara(HITO_NUM,team.Hp_AT);
			PDF = fqmain.Get_hpara(HITO_NUM,team.Hp_DF);
			PAR = fqmain.Get_hpara(HITO_NUM,team.Hp_AR);
			PDR = fqmain.Get_hpara(HITO_NUM,team.Hp_DR);
			PYD = fqmain.Get_hpara(HITO_NUM,team.Hp_YD);
			PMD = fqmain.Get_hpara(HITO_NUM,team.Hp_MD);
			PYR = fqmain.Get_hpara(HITO_NUM,team.Hp_HGUR);
			
			HEAL = fqmain.Get_hpara(HITO_NUM,team.Hp_HEAL);
			HEAL_C = 0;
			
			// LIFE and FATIG are stored in units of LIFEBAI and HIROUBAI, the same steps the heal
			// and recovery code adds or removes.
			LIFE = fqmain.Get_hpara(HITO_NUM,team.Hp_LIFE) * team.LIFEBAI;
			FATIG = fqmain.Get_hpara(HITO_NUM,team.Hp_HIROU) * team.HIROUBAI;
			FATC = 0;
			FATIG_TARGET = 0;
			
			LSHIP = fqmain.Get_hpara(HITO_NUM,team.Hp_MOLA);

			SPEED = fqmain.Get_hpara(HITO_NUM,team.Hp_SPED);
			// A SPEED of 0 or 255 becomes 256, which set_speed turns into the base MovStep: 4 *
			// 256 / 256 = 4.
			if(SPEED == 0 || SPEED == 255) SPEED = 256;

			ITEM = fqmain.Get_hpara(HITO_NUM,team.Hp_ITEM);

			LV = fqmain.Get_hpara(HITO_NUM,team.Hp_LV);
			LEVELC = fqmain.Get_hpara(HITO_NUM,team.Hp_LVC);

		}else{
			
			// Class units read stats from the class table by CHN and start without fatigue, item
			// or level count.
			PAT = charadata.HITO_PARA_GET(CHN,team.Hp_AT);
			PDF = charadata.HITO_PARA_GET(CHN,team.Hp_DF);
			PAR = charadata.HITO_PARA_GET(CHN,team.Hp_AR);
			PDR = charadata.HITO_PARA_GET(CHN,team.Hp_DR);
			PYD = charadata.HITO_PARA_GET(CHN,team.Hp_YD);
			PMD = charadata.HITO_PARA_GET(CHN,team.Hp_MD);
			PYR = charadata.HITO_PARA_GET(CHN,team.Hp_HGUR);
			
			HEAL = charadata.HITO_PARA_GET(CHN,team.Hp_HEAL);
			HEAL_C = 0;
			
			LIFE = charadata.HITO_PARA_GET(CHN,team.Hp_LIFE) * team.LIFEBAI;
			FATIG = 0;
			FATC = 0;
			FATIG_TARGET = 0;
			
			LSHIP = charadata.HITO_PARA_GET(CHN,team.Hp_MOLA);
			SPEED =  charadata.HITO_PARA_GET(CHN,team.Hp_SPED);
			if(SPEED == 0) SPEED = 256;
			ITEM = 0;

			LV = charadata.HITO_PARA_GET(CHN,team.Hp_LV);
			LEVELC = 0;

		}

		// MLIF is the maximum life that all the later ratios use, such as MLIF / 4.
		MLIF = LIFE;
		
		MOVE_COUNT = 0;
		LEVELUPC   = 0;
		
		LIFE_TARGET = 0;
		
		// Class units (1000 and up) have no person record to count kills in.
		if( hm_num >= 1000 ){ GET_TEKIHEI = 0; GET_MONSTER = 0; }else
		if(fqmain.isHonpen()){
			GET_TEKIHEI   = fqmain.Get_hparaW(HITO_NUM,team.Hp_GETTW);
			GET_MONSTER   = fqmain.Get_hparaW(HITO_NUM,team.Hp_GETMW);
		}else{
			GET_TEKIHEI   = fqmain.Get_hpara(HITO_NUM,team.Hp_GETT);
			GET_MONSTER   = fqmain.Get_hpara(HITO_NUM,team.Hp_GETM);
		}
		
		CUNTY = 0;
		CUNT1 = 0;
		CUNT2 = 0;
		CUNTK = 0;
		MO_CNT = 0;
		AT_CNT = 0;
		// The random start lets units created together differ in the SIKO_C bits that choose turn
		// direction in set_dir, goto_dir_t, sekkin_nige_move and tuiseki_move.
		SIKO_C = fqmain.random(0x200);
		MOVEC = 0;
		MOVES = 0;


		XO = f_X;
		YO = f_Y;
		
		XO2 = f_X;
		YO2 = f_Y;
		
		XNE = f_X;
		YNE = f_Y;
		
		XMOKU = f_X;
		YMOKU = f_Y;

		
		CharaWidth = 64;
		CharaHeight = 64;
		// Six-cell units get the 112 by 144 sprite, 30 times life for CHN_DRAGON and 20 times for
		// others, and +10 attack above GameLevel 2 or +5 at GameLevel 2.
		if( C_SIZE == 6 ){
			
			CharaWidth = 112;
			CharaHeight = 144;
			
			if( CHN == team.CHN_DRAGON ){
				LIFE *= 30;
			}else{
				LIFE *= 20;
			}
			MLIF = LIFE;
			
			if( fqmain.GameLevel > 2 ){
				PAT += 10;
			}else if( fqmain.GameLevel > 1 ){
				PAT += 5;
			}
			
		}
		
// 所属ビット分解

		ZOKUJ = 0;
		// ZOKUJ is the unit's own side value and ZOKUA the side it attacks: zoku 0 gives 0/7, 1
		// gives 7/0, 2 gives 2/7, and TM_ZNUM -2 gives 8/7. Panic kinds 3 to 5 swap the two, and
		// update_hito swaps them back when the panic ends.
		ZOKUA = 7;
			
		if( zoku == 2 ){ ZOKUJ = 2; ZOKUA = 7;}
		if( zoku == 1 ){ ZOKUJ = 7; ZOKUA = 0;}
		
		if(TM_ZNUM == -2){ //護衛ユニット
			ZOKUJ = 8; ZOKUA = 7; 
		}
		
		
		
		
		// Ranges come from fqmain so all units share them unless halved below.
		K_OIKAKE_S = fqmain.GK_OIKAKE_S;
		K_OIKAKE_L = fqmain.GK_OIKAKE_L;
		K_SARTCH   = fqmain.GK_SARTCH;
		
		
		//      ドラゴン仲間モンスターだったら
	    if( zoku == 1 && TM_ZNUM == -1 && (STYP & 0x08) != 0 ){
			// Integer halving, so 50 becomes 25 and 21 becomes 10.
			K_OIKAKE_S /= 2;
			K_OIKAKE_L /= 2;
			K_SARTCH /= 2;
		}
		
		AITE_A = -1;
		AITE_D = -1;
		TEKI_LEN = -1;
		T_KAKOMARE = 0;
		T_KAKOMA = 0;
		EVENT_DIR = 0;
		
		SERIFEV = serif;
		SERIFCOD = s_code;
		
		S_COUNT = 0;
		S_CCC  = 0;
		SERIF_TIMER = 0;
		SERIFEV_PUSH = 0;
		
		MOVECOD = m_flag;
			
		// With MAP_XS 0, MAP_XLM 40 and C_SIZE 2 the unit may stand on x 0 to 38.
		x_movmin = fqmain.MAP_XS;
		y_movmin = fqmain.MAP_YS;
		x_movmax = fqmain.MAP_XS + fqmain.MAP_XLM - C_SIZE;
		y_movmax = fqmain.MAP_YS + fqmain.MAP_YLM - C_SIZE ;
		
		MovStep = HASYAWAITBAI;
		MovWait = SIKO_C4 / MovStep;
		
		drawx = 0;
		drawy = 0;
		drawx_g = 0;
		drawy_g = 0;
		draw_dx = 0;
		draw_dy = 0;
		mov_off = 0;
		Anime_C  = 0;
		mov_x = 0;
		mov_y = 0;
		Image_Off_Y = 0;
		
		MAP_W = fqmain.MAP_W;
		MAP_H = fqmain.MAP_H;
		// Pooled units cross maps: the attribute row stride follows the map they are placed on.
		MAP_XLM_U = (int)(MAP_W/DOT_ADR);
		MAP_YLM_U = (int)(MAP_H/DOT_ADR);

		WAKIDASI_C = 0;
		
		// FLG2 bit 16 hides an unaffiliated side-7 unit with RTYP bit 32 (is_CharaPut skips it)
		// until engo first turns true in update_hito.
		if( TM_ZNUM < 0 && ZOKUJ == 7 && (RTYP & 32) != 0 ) FLG2 |= 16;
		
		// FLG2 0x4000 makes paint_chara draw the sprite at half alpha.
		if( ITEM == team.ITEM_KAKUREMINO ) FLG2 |= 0x4000;
		
		
		if(SPEED == 255){
			
			// Logs only for the 255 speed value, which the class-table branch leaves in place.
			Debug.Log("Gocha HITO_NUM:"+HITO_NUM+", SPEED:"+SPEED
					  +", ZOKUJ:"+ZOKUJ+", CHN:"+CHN);
			
		}
		
	}
	
	/// <summary>
	/// Copies six class fields for CHN from charadata rows 2 to 7, then sets CTOK 0x1000 for a
	/// fixed list of classes and 0x2000, 0x4000 or 0x8000 for three of them. Calling it again after
	/// CHN changes replaces the copied fields and adds the bits again.
	/// </summary>
	public void hito_tokusei()
	{
		CTOK = charadata.HMBUF_GET( CHN,2 );
		MTOK = charadata.HMBUF_GET( CHN,3 );
		
		ATYP = charadata.HMBUF_GET( CHN,4 );
		STYP = charadata.HMBUF_GET( CHN,5 );
		RTYP = charadata.HMBUF_GET( CHN,6 );
		RRAT = charadata.HMBUF_GET( CHN,7 );
		
		if( CHN == team.CHN_MAGICCHAN || CHN == team.CHN_MAGIC_BAT ||
		    CHN == team.CHN_KEMONOTUKAI || CHN == team.CHN_BARD ||
		      (CHN >= team.CHN_INU_GURUMI && CHN <= team.CHN_GOJI_GURUMI) ){
			
			CTOK |= 0x1000;
			if( CHN == team.CHN_KEMONOTUKAI ) CTOK |= 0x2000;
			if( CHN == team.CHN_BARD ) CTOK |= 0x4000;
			if( CHN >= team.CHN_INU_GURUMI && CHN <= team.CHN_GOJI_GURUMI ) CTOK |= 0x8000;
		}
		
		
	}
	
//===============================================
// 各キャラの処理。
//===============================================

	public void update_hito()
	{
		// Any missing shared manager stops the tick with an error log; otherwise the tick runs in
		// the order of its sections, and later sections read the flags set by earlier ones.
		if( Fqweb == null || fqmain == null || team == null || eventdata == null || charadata == null || grand == null ){
			Debug.LogError("---update_hito Fqweb:"+Fqweb+", fqmain:"+fqmain
						   +", team:"+team+", eventdata:"+eventdata
						   +", charadata:"+charadata+", grand:"+grand);
			return;
		}
		
		bool i = false;
		int  j;
		int  p;
		
		bool kaishin = false;
		bool engo = false;
		bool syasen =false;
		bool nigyouge = false;
		
		int t_myteam = 0;
		// t_myteam is passed to team.onfire_line so the line-of-fire check knows whether this unit
		// is on the controlled team.
		if(TM_NUM == fqmain.Control_Team) t_myteam = 1;
		
		FLG1 &= ~0x800;//付け足し文画像うちけし
	
		if( TM_NUM < 0 ) Debug.LogError("update_hito TOOSI_NUM:"+ TOOSI_NUM +", TM_NUM:"+TM_NUM);

		// 仮置きマップ特殊床データ
		int ataemap_length = fqmain.mapatrdata.Length;
		// Index of the unit's cell in mapatrdata; e.g. f_X 5.5 and f_Y 3 with stride 40 give
		// (int)(120 + 5.5) = 125. Only the low two bits are kept, and value 2 sets FLG3 0x100
		// unless CTOK bit 16 is set.
		int ataemap_item = (int)(f_Y*MAP_XLM_U + f_X);
		int ataemap_value = 0;
		if(ataemap_length > ataemap_item) ataemap_value = fqmain.mapatrdata[(int)(f_Y*MAP_XLM_U + f_X)];
		ataemap_value &= 3;
		if((CTOK & 16) == 0 && ataemap_value == 2){
			FLG3 |= 0x100;
		}else {
			FLG3 &= ~0x100;
		}
		
		FLG3 &= ~0x200;
		
// マップダメージ処理
		
		if( mapdam_passcount > 0 ) mapdam_passcount--;//マップ床ダメージ画像表示
		else                   if( team.map_damege( TOOSI_NUM ) ) mapdam_passcount = 50;
		
// きょうふ　パニックの処理
		
		if (PANIC_COUNT > 0) {
			// When the count runs out, kinds 3 to 5 swap ZOKUJ and ZOKUA back and clear FLG2
			// 0x10000, and the kind resets to 0.
			PANIC_COUNT--;
			if (PANIC_COUNT <= 0) {
				if (PANIC_KIND >= 3 && PANIC_KIND <= 5) {
					int dleg = ZOKUJ;
					ZOKUJ = ZOKUA;
					ZOKUA = dleg;
					FLG2 &= ~0x10000; //レーダー表示残り
				}
				PANIC_KIND = 0;
			}
			// Kind 2 turns the unit one quarter on each tick where Sys_Count2 bit 2 is clear, and
			// with MTOK bit 8 and no hit state it takes 10 damage and one fatigue per tick.
			if (PANIC_KIND == 2) {
				if ((fqmain.Sys_Count2 & 2) == 0) {
					DIR++;	DIR &= 3;
				}
				if ((FLG0 & fqmain.YARARE_CHECK) == 0 && (MTOK & 8) != 0) {
					team.givedam(-1, TOOSI_NUM, 10, true);
					if (FATIG < team.HirouMax)FATIG++;
					if (LIFE <= 0)team.dead(TOOSI_NUM, -1);
				}
			}

			if(PANIC_KIND == 1 && POWUP_KIND != 2
				&& (FLG0 & fqmain.YARARE_CHECK) == 0 && (CTOK & 16) == 0 && (MTOK & 8) == 0 ){
				// Kind 1 deals 5 damage at three fixed points of the countdown, each able to kill
				// through team.dead.
				if ( PANIC_COUNT == 150 || PANIC_COUNT == 100 || PANIC_COUNT == 50 ){
					team.givedam(-1, TOOSI_NUM, 5, true);
					if (FATIG < team.HirouMax)FATIG++;
					if (LIFE <= 0)team.dead(TOOSI_NUM, -1);
				}
			}

		}
			
// パワーアップの処理
		
		if (POWUP_COUNT > 0) {
			POWUP_COUNT--;
			// When the power-up ends, kind 1 kills the unit; any other kind just resets to 0.
			if (POWUP_COUNT <= 0) {
				if (POWUP_KIND == 1) {
					LIFE = 0;
					team.dead(TOOSI_NUM, -1);
				} else {
					POWUP_KIND = 0;
				}
			}
		}
				
// 傷つくと色光線画像を表示する
		if ((FLG0 & 15) == 0 && MLIF / 8 > LIFE)FLG1 |= 0x1000;
		else                                    FLG1 &= ~0x1000;
		
// 色が光ったりする画像処理
		
		if(hassya_chk_use() < 0){
			if(TOOSI_NUM == fqmain.Control_Hito){ fqmain.b_FireKeyEnable = false; }
		}else{
			if( hassya_chk_item() >= 0 ) CTOK |= 0x100;
			if(TOOSI_NUM == fqmain.Control_Hito){ fqmain.b_FireKeyEnable = true; }
		}
		
		// CTOK 0x400 (usable item) and 0x800 (attack item) are recomputed each tick, and the item
		// key is enabled if either is set.
		CTOK &= ~0xc00;
		
		if( chk_use_item() >= 0 ) CTOK |= 0x400;
		if( chk_kougeki_item_sp() >= 0 ) CTOK |= 0x800;
		
		if(TOOSI_NUM == fqmain.Control_Hito){
			if( (CTOK & 0xc00) != 0 ){ fqmain.b_ItemKeyEnable = true;
			}else{ fqmain.b_ItemKeyEnable = false; }
		}
		
		
// 無敵時間
		
		if (CUNTY != 0) {
			// CUNTY is the fire cooldown set by hassya and its helpers; while nonzero no new shot
			// is started.
			CUNTY--;
		}
		
// 動きを止める処理。

		if((FLG3 & 0x200) == 0){ //台詞キャピー止める
			
// 判断停止。
				
			if( (FLG1 & 128) == 0 ){ //情報受け取って無い
				// The low two bits of RRAT set FLG1 256 below 1/4, 1/2 or 3/4 of maximum life, and
				// RRAT / 4 & 3 clears it above 1/2, above 3/4, at full life, or at once for 0.
				// With RRAT 6 and LIFE 40 of 100 the flag is set (50 > 40) and stays, since 50 <
				// 40 is false.
				switch(RRAT & 3){ // この隊員情緒不安定
					case 1:if(MLIF / 4  > LIFE){ FLG1 |= 256; } break;
					case 2:if(MLIF / 2  > LIFE){ FLG1 |= 256; } break;
					case 3:if(MLIF * 3 / 4  > LIFE){ FLG1 |= 256; } break;
				}
				switch(RRAT / 4 & 3){ // この隊員情緒不安定解除パワー
					case 0:FLG1 &= ~256; break;
					case 1:if(MLIF / 2  < LIFE){ FLG1 &= ~256; } break;
					case 2:if(MLIF * 3 / 4  < LIFE){ FLG1 &= ~256; } break;
					case 3:if(MLIF == LIFE){ FLG1 &= ~256; } break;
				}
			}
			
			// While FLG1 256 is set the unit tends to flee (kaishin, nigyouge) and drinks a
			// healing item right away.
			if( (FLG1 & 256) != 0 ){ kaishin = true; nigyouge = true;
				if( ITEM == team.ITEM_YAKUSOU || ITEM == team.ITEM_KIZUGUSURI ){
					life_kaifuku();
					ITEM = 0;
				}
			}
			
			// Under a quarter of life a healing item is drunk, a blessing item is fired as
			// category 20, and CHN_BOWFIGHTER calls ya.CamerotYuugekitai.
			if( MLIF / 4  > LIFE ){
				
				if( ITEM == team.ITEM_YAKUSOU || ITEM == team.ITEM_KIZUGUSURI ){
					life_kaifuku();
					ITEM = 0;
				}else if( ITEM == team.ITEM_SYUKUFUKUNOAME || ITEM == team.ITEM_KAMINOMEGUMI ){
					hassya_item_use( 20 ,f_X,f_Y,1);
					ITEM = 0;
				}
				
				if( CHN == team.CHN_BOWFIGHTER ){
					ya.CamerotYuugekitai( TOOSI_NUM );
				}
				
			}

			FLG1 &= ~8; //隊長またかいふくしない
			
			// heal_temp is the heal rate from team.heal, used by the resting heal below.
			int  heal_temp = team.heal( TOOSI_NUM );
			// A life target adds LIFEBAI per tick until maximum life or until the counter runs
			// out; a target of 60 means at most 60 steps.
			if( LIFE_TARGET != 0){
				if( LIFE < MLIF ){
					LIFE += team.LIFEBAI;
					if( LIFE > MLIF ) LIFE = MLIF;
					LIFE_TARGET--;
				}else{
					LIFE_TARGET = 0;
				}
			}
			
			// A fatigue target removes HIROUBAI per tick until fatigue is 0 or the counter runs
			// out.
			if( FATIG_TARGET != 0){
				if( FATIG != 0 ){
					FATIG -= team.HIROUBAI;
					if(FATIG < 0) FATIG = 0;
					FATIG_TARGET--;
				}else{
					FATIG_TARGET = 0;
				}
			}
			
			if(fqmain.MapNum == 59 || C_SIZE >= 6){
				FATIG = 0;
			}
			
// 停止中の回復
			
			if( f_X == XH && f_Y == YH
			   && (FLG1 & 4) == 0 ){
					   
				if( (FLG2 & 128) != 0 || (FLG3 & 4) != 0){
						   
					if( (FLG3 & 8) == 0){
						if(LIFE > 0 && LIFE < MLIF){
							if( (FLG1 & 256) != 0) FLG1 |= 8;
							HEAL_C += heal_temp / 4;
							if( HEAL_C >= 64 ){
								HEAL_C -= 64;
								LIFE += team.LIFEBAI;
								if( LIFE > MLIF ) LIFE = MLIF;
							}
						}else if( FATIG > 0 ){
							if( ITEM == team.ITEM_EXCALVER ){
								FATIG = 0;
							}else if( CHN == team.CHN_JANE ||
									 team.Hito_CHN( TM_BOSS ) == team.CHN_JANE ){
								if((FLG1 & 4) == 0){
									FATC += heal_temp / 4;
									if(FATC >= 256){
										FATC -= 256;
										FATIG--;
									}
								}
							}
						}
					}
				}
			}
		
		}
		
// 急な傷などの処理
		
		
		FLG1 &= ~1;//最後に傷ついた飴色やめ
		
		// FLG1 bit 1 shows the flee state chosen earlier in this tick; it is cleared just above so
		// it lasts one tick.
		if( kaishin ) FLG1 |= 1;
		
		if( LEVELUPC != 0 ) {
			LEVELUPC -= 2;
			if( LEVELUPC < 0 ) LEVELUPC = 0;
		}
		
		// POWUPDISPC cycles 24 down to 0 for a positive power-up and 0 up to 24 for a negative
		// one.
		if( POWUP_KIND > 1 ){
			if( POWUP_SIZE > 0 ){
				POWUPDISPC--;
				if( POWUPDISPC < 0 ) POWUPDISPC = 24;
			}else if( POWUP_SIZE < 0 ){
				POWUPDISPC++;
				if( POWUPDISPC > 24 ) POWUPDISPC = 0;
			}
		}
		
				
// カウンター処理

		bool  kazuf = false;
	
		// kazuf is true only on the first call after Sys_Count2 changes, so the counters below
		// advance at that rate however often update_hito runs.
		if( CUNTK != fqmain.Sys_Count2 ){
			kazuf = true;
			CUNTK = fqmain.Sys_Count2;
		}
		
		if(kazuf){
		
			// FLG0 bit 1 is the dying state: MO_CNT counts the death motion down, then FLG0 8 is
			// set (with bit 1 this hides the unit in is_CharaPut), the item goes back through
			// item_kaisyuu and a member of the controlled team posts its defeat message.
			if( (FLG0 & 1) != 0 ){
				if( MO_CNT != 0 ) MO_CNT--;
				else{
					FLG0 |= 8;
					if( ITEM > 0 && fqmain.item_kaisyuu( ITEM ) ){
						ITEM = 0;
					}
					
					//倒しメッセージを表示する
					if( fqmain.Control_Team == TM_NUM && TM_ZNUM >= 0 && HITO_NUM >= 0 ){
						fqmain.MT_MessageCont = 3;
						fqmain.MT_MessageNum = 10000 + TOOSI_NUM;
						fqmain.MT_Message_X = -1;
						fqmain.MT_Message_Y = -1;
						fqmain.MT_DispMen_Num = TOOSI_NUM;
						fqmain.MT_DispMen_WorkNum = HITO_NUM;
						fqmain.MT_DispMen_LevelNum = LV;
						fqmain.MT_DispMen_CHNNum = CHN;

						fqmain.MouseMemCatch = -1;
					}
				}
			}

			// The attack pose lasts four counts: AT_CNT 8 falls by 2 to 0, and calc_cpn reads (8 -
			// AT_CNT) / 2 for the frame.
			if( AT_CNT != 0 ) {
				AT_CNT -= 2;
				if( AT_CNT < 0 ) AT_CNT = 0;
			}
			
			// FLG0 bits 2 and 4 form a countdown to dying: 6, 4, 2, 0 and then bit 1 is set.
			if( (FLG0 & 6) != 0 ){
				FLG0-=2;
				if( (FLG0 & 6) == 0 ) FLG0 |= 1;
			}
			
			// While any YARARE_CHECK bit is set, the field counts down in steps of 16.
			if( ( FLG0 & fqmain.YARARE_CHECK ) != 0 ) FLG0 -= 16;
			
			// SIKO_C gains one every 32 counts, so its turn-choice bits change over time.
			if((CUNTK & 0x1f) == 0 ) SIKO_C++;
			
			// A standing unit moves its rest position along with it.
			if((FLG2 & 128) != 0){ XH = f_X; YH = f_Y; }
		
		}

		
// テキヘイ隊員緊張モード強制
		
		if( (FLG0 & 0x07) != 0 ){ team.TEKI[ TM_NUM ] |= 0x08; }
		
		


//  自分を見つける..自分以外を見つける処理..主に、イベント処理用
		
		if( LIFE > 0 ){
      		// Event mode: a pending MOVE_COUNT walks the event path, FLG2 0x400 makes a one-time
      		// turn to EVENT_DIR and then holds via FLG3 0x04, and FLG3 0x04 alone keeps facing
      		// EVENT_DIR.
      		if( (FLG2 & 0x600) != 0 || MOVE_COUNT != 0 ){
  			
      			if( MOVE_COUNT != 0 ){
					
      				set_speed();
      				if( event_move() ) i = true;
					
      			}else if( (FLG2 & 0x400) != 0 ){
					
      				stop_dir( EVENT_DIR & 0x3 );
      				FLG2 &= ~0x400;
      				FLG3 |= 0x04;
					
      			}else if( (FLG3  & 0x04) != 0 ){
					
      				stop_dir( EVENT_DIR & 0x03 );
					
      			}

      		}else{
  				
      			if( (FLG2 & 0x100) != 0 ) DIR = EVENT_DIR & 0x3;
  				
      			// TEKI_LEN is -1 until a search below finds a target, and most later tests treat
      			// negative as nobody in range.
      			TEKI_LEN = -1;
				
      			FLG3 &= ~1;//隊員重なり　忘れる
  			
  				
  				// p is the unit this one overlaps, or negative; it is reused by team.knock in the
  				// movement section.
  				p = team.hito_kasanari_check( TOOSI_NUM,f_X,f_Y,C_SIZE,1 );
  				if( p >= 0 ){ FLG3 |= 1; }
				
      			ya_hit_check();//矢の当たり判定チェック
		
  				
      			if( (FLG0 & 15) == 0 ){
      				team.teki_hit_check( TOOSI_NUM );
					
      				// An overlapped unit that is not player-controlled turns away through
      				// team.hito_nukaiai_dir; escorts (ZOKUJ 8) pick a random direction.
      				if( TOOSI_NUM != fqmain.Control_Hito && (FLG3 & 1) != 0 && p >= 0 ){
      					if( ZOKUJ != 8 ){
							
      						DIR = team.hito_nukaiai_dir( TOOSI_NUM , p );
							
      					}else{
      						DIR = fqmain.random(4);
      					}
      				}
      			}
  			
  	// 味方のエンゴ
  			
      			if(team.mikata_engo( TOOSI_NUM ,f_X,f_Y, K_SARTCH , 0,2) >= 0){ FLG1 |= 2048; engo = true;}
  			
  	// キャピー目線
				if( (STYP & 64) != 0 || (LSHIP & 15) >= fqmain.MAXMORAL ){
      				// j is the last argument of team.teki_search: 1 for STYP bit 64 or a morale at
      				// fqmain.MAXMORAL, 20 for CTOK 0xc0 units, and 4 otherwise.
      				j = 1;
  				}else if( (CTOK & 192) != 0 ){
      				j = 20;
  				}else
      				j=4;
  				
      			if( TEKI_LEN < 0 ){	
				
      				// STYP 0x100 searches the whole map (range 9999) and turns engo on only after
      				// SERIF_TIMER has run down.
      				if( (STYP & 0x0100) != 0 ){ //  「きになるまなざし」　特技
	
      					if( team.teki_search(TOOSI_NUM,f_X,f_Y,9999 , 0 , j) >= 0 ){
  				    		if( SERIF_TIMER > 0 ){ SERIF_TIMER--; }else{ engo = true; }
  				  		}

      				}else{
      					
	      				// The return value is not used: the code reads TEKI_LEN afterwards,
	      				// relying on teki_search to fill this unit's fields.
	      				team.teki_search(TOOSI_NUM,f_X,f_Y,K_SARTCH , 0 , j);
  	    				if( TEKI_LEN >= 0 && CHN == team.CHN_KANGOSI ){ engo = true; }
      				}
				
      				// A squad's first follower on the player's side with nobody in view, with
      				// dialogue pending and a living boss, targets its boss so it walks over to talk.
      				if( TEKI_LEN < 0 && TM_NUM != fqmain.Control_Team
                  		&&  ZOKUJ == team.Hito_ZOKUJ(fqmain.Control_Hito) &&
                  	   	TM_POS1 == 1 && SERIFEV != 0 && team.sonzai_chk(TM_BOSS) ){
  					
						// The distance to the boss becomes the target length passed to
						// team.hito_nerai_set.
						int temp_ = (int)fqmain.kyori(f_X,f_Y,team.hito_[TM_BOSS].f_X,team.hito_[TM_BOSS].f_Y);
  						team.hito_nerai_set( TOOSI_NUM,TM_BOSS,temp_ );
  					}
				
				}


      			// A CTOK 0xc0 unit closer than 10 cells to a target on its own side turns on
      			// kaishin.
      			if( (CTOK & 192) != 0 && TEKI_LEN >= 0 && TEKI_LEN < K_YUMI_NIGE 
				   && ZOKUJ == team.Hito_ZOKUA(AITE_A) ){ kaishin = true; } //バリアー増幅
				
      			if( TEKI_LEN > 0 ){
  			    	// A target whose ZOKUA differs from this unit's ZOKUJ takes the dialogue
  			    	// branch; the else branch treats the target as an enemy.
  			    	if(ZOKUJ != team.Hito_ZOKUA(AITE_A)){
  				    
      					// When SERIF_TIMER runs out, the last shown line comes back from
      					// SERIFEV_PUSH so it can be spoken again.
      					if( SERIF_TIMER != 0 && SERIFEV_PUSH != 0 ){
  				    	  	SERIF_TIMER--;
  				    	  	if( SERIF_TIMER == 0 ){ SERIFEV = SERIFEV_PUSH; }
  						}
  				    
  				    
  				    	int sefef_hanni = 3; // 話しかける範囲
  				    	// The talk range is 3 cells, or 7 when SERIFCOD is positive.
  				    	if( SERIFCOD > 0 ) sefef_hanni = 7;
  					    
  				  		// A line starts only when FLG0 128 is set, auto mode is off, and the
  				  		// player-controlled unit is the target inside the talk range.
  				  		if((FLG0& 128) != 0 && 
  							fqmain.b_AutoMode == false &&
  							TEKI_LEN >= 0 && TEKI_LEN < sefef_hanni &&
  							  AITE_A == fqmain.Control_Hito ){
  						
  		    				// A line is shown only between steps and when no other message is on
  		    				// screen; MT_MessageCont 3 claims the message slot.
  		    				if( SERIFEV != 0 && mov_off == 0 &&
  				    	 		fqmain.MT_MessageCont == 0 ){
  				    		
  				    			fqmain.MT_MessageCont = 3;
  				    			fqmain.SefiruEvent();
					
  								int serif_chg = fqmain.SefiruChange( SERIFCOD , SERIFEV );
  								if( serif_chg >= 0 ) SERIFEV = serif_chg;
  				    			
  								fqmain.UseFQ1Serif_T = true;
  				    			// A code of 100 or more reads from fqmain.FQ1Serif and drops
  				    			// SERIFCOD to 1, so MT_MessageEvent gets 1 and later lines use
  				    			// FQ1Serif_T.
  				    			if( SERIFCOD >= 100 ){
  				    				fqmain.MT_MessageNum = eventdata.SerifNum( fqmain.FQ1Serif, SERIFEV );
  				    				fqmain.UseFQ1Serif_T = false;
  				    				SERIFCOD = 1;
  				    			}else{
  				    			    fqmain.MT_MessageNum = eventdata.SerifNum( fqmain.FQ1Serif_T, SERIFEV );
  				    			}
								fqmain.MT_MessageEvent = SERIFCOD;
  				    
  				    			fqmain.MT_Message_X = drawx_g + fqmain.SERIFDISPOFFX;
  				    			fqmain.MT_Message_Y = drawy_g + fqmain.SERIFDISPOFFY;
  				    
  				    			// SERIFEV is cleared so the line does not repeat next tick;
  				    			// SERIFEV_PUSH keeps it for the timer reload.
  				    			SERIFEV_PUSH = SERIFEV;
  				    			SERIFEV = 0;
  				    
  				    			// Codes 10 to 19 reserve DIR_NIGE as an event flag when it lies
  				    			// between EFLAGSTART and EFLAGMAX; other codes stop the unit
  				    			// facing the player and set the timer.
  				    			if( SERIFCOD >= 10 && SERIFCOD < 20 ){
  				    				if( DIR_NIGE >= fqmain.EFLAGSTART && DIR_NIGE <= fqmain.EFLAGMAX ){
										fqmain.eventflagsetyoyaku = DIR_NIGE;
  				    				}
  				    			}else{
  				    				SERIF_TIMER = SIKO_C10;
  				    				stop_move(team.Control_Hito_muku( TOOSI_NUM ));
  				    				CUNT1 = 0;
  				    				i = true;
  				    			}

  							}
  						
  							// Staying in range keeps resetting the timer, so a line repeats only
  							// after the player has been out of range for 64 ticks.
  							if( SERIF_TIMER != 0 ) SERIF_TIMER = SIKO_C10;
  						}
  					
  					}else{ // 敵
  				    
  				    	// Enemy branch: TEKI bit 0x08 on sight, 0x10 inside K_OIKAKE_L and 0x20
  				    	// inside K_OIKAKE_S.
  				    	team.TEKI[ TM_NUM ] |= 0x08;//緊張モード
  				    
  						if( TEKI_LEN >= 0 && TEKI_LEN < K_OIKAKE_L ) 
							team.TEKI[ TM_NUM ] |= 0x10;

						if( TEKI_LEN >= 0 && TEKI_LEN < K_OIKAKE_S ){ 
							team.TEKI[ TM_NUM ] |= 0x20;
							// 小さい範囲にはいったら
							
  							if( fqmain.b_AutoMode == false &&
  							    (FLG0 & 128) != 0 && SERIFEV != 0 &&
  				    		 		fqmain.MT_MessageCont == 0 ){
  				    		
  								// Same table choice as the dialogue branch; MT_KaijyoCont and
  								// MT_KaijyoTeam below also mark this team for 30 counts.
  								if( SERIFCOD >= 100 ){
  				    				fqmain.MT_MessageNum = eventdata.SerifNum( fqmain.FQ1Serif, SERIFEV );
  				    				fqmain.UseFQ1Serif_T = false;
  				    				SERIFCOD = 1;
  				    			}else{
  				    			    fqmain.MT_MessageNum = eventdata.SerifNum( fqmain.FQ1Serif_T, SERIFEV );
  				    				fqmain.UseFQ1Serif_T = true;
  				    			}
  				    			
  				    			fqmain.MT_MessageCont = 3;
  				    			fqmain.MT_Message_X = drawx_g + fqmain.SERIFDISPOFFX;
  				    			fqmain.MT_Message_Y = drawy_g + fqmain.SERIFDISPOFFY;
  				    			SERIFEV = 0;
								
  				    			fqmain.MT_KaijyoCont = 30;
  				    			fqmain.MT_KaijyoTeam = TM_NUM;
  							}
							
  							// Inside the short range, FLG1 64 or STYP bit 1 switches to support.
  							if( (FLG1 & 64) != 0 || (STYP & 1) != 0 ){
								engo = true;
							}
						}
  				    
  						// STYP bit 2 joins support within search range when the team has TEKI bits
  						// 0xc0 or this unit is its own boss.
  						if( (STYP & 2) != 0 
  						   && TEKI_LEN < K_SARTCH ){
  		    				if( (team.TEKI[ TM_NUM ] & 0xc0) != 0 || TM_BOSS == TOOSI_NUM ){
  								engo = true;
  				    		}
  						}
  						
  						// STYP 0x80 re-measures to AITE_D, and support is on only if AITE_D is
  						// still within search range.
  						if( TEKI_LEN >= 0 && (STYP & 0x80) != 0 && AITE_D >= 0 ){
  							TEKI_LEN = team.hito_search_num( TOOSI_NUM,AITE_D,K_SARTCH );
  							if( TEKI_LEN >= 0 ){
  								engo = true;
  							}	
  						}

						if( (STYP & 32) != 0 && 
  						team.teki_search_op1(TOOSI_NUM,f_X,f_Y,K_SARTCH,0,99) >= 0 ){
  							engo = true;
  						}
						
  						// Fleeing (nigyouge) cancels support for this enemy pass.
  						if( nigyouge ) engo = false;
				
  						// STYP bit 64 stops a unit when weak: under 1/4 life if it is
  						// player-controlled, and under 1/8 life in any case.
  						if( (STYP & 64) != 0 ){
  							if( LIFE < MLIF / 4 && TOOSI_NUM == fqmain.Control_Hito ){
  								stop_move( DIR );
  								i = true;
  							}else 
  							if( LIFE < MLIF / 8 ){
  								stop_move( DIR );
  								i = true;
  							}
  						}
  					
  					}
  				}
				
				
  				// From here the flags are overridden in order, and a later rule wins over an
  				// earlier one. No target clears all four, and a target beyond K_SARTCH clears
  				// kaishin and syasen.
  				if( TEKI_LEN < 0 ){
  					engo = false;
  					kaishin = false;
  					syasen = false;
  					nigyouge = false;
  					
  				}else if( TEKI_LEN >= K_SARTCH ){
  					kaishin = false;
  					syasen =false;
  				}
				
 				if( (FLG1 & 128 ) != 0 ){ //無条件にえんご
					engo = true;
 					kaishin = false;
 					syasen =false;
					nigyouge = false;
				}
				
				// RRAT low bits 0 cancel fleeing, even when FLG1 256 was set earlier.
				if( (RRAT & 3) == 0 ){ //人格矯正
 					kaishin = false;
 					nigyouge = false;
 				}
				
 				if( (FLG1 & 0x800 ) != 0 ){ //味方増幅してるから
					engo = true;
 					kaishin = false;
 					syasen =false;
					nigyouge = false;
				}
				
 				// FLG1 0x10000 keeps support only while the team has TEKI bits 0xc0, and that
 				// state also clears the bit.
 				if( (FLG1 & 0x10000 ) != 0 ){ //味方増幅人に対してはつよくえんご
 					if( (team.TEKI[ TM_NUM ] & 0xc0) != 0 ){
 						FLG1 &= ~0x10000;
 					}else{
 						engo = false;
 						kaishin = false;
 						syasen =false;
						nigyouge = false;
 					}
				}
 				
 				if(TM_NUM == fqmain.Control_Team){ //自分の隊の隊長
  			    	// For the controlled team, command 1 is the only one that keeps engo, command
  			    	// 3 clears kaishin, and command 2 or fqmain.b_Escape sets syasen.
  			    	if( fqmain.CommandCode[fqmain.Control_Team] != 1 ) engo = false; //通常
					if( fqmain.CommandCode[fqmain.Control_Team] == 3 ) kaishin = false; //水入らず
					if( fqmain.CommandCode[fqmain.Control_Team] == 2 ||
						fqmain.b_Escape) syasen = true; //退却
					
				}
				
				// FLG1 bits 2 or 16 on a person unit (HITO_NUM below PHITOMAX) also set syasen.
				if( (FLG1 & 18)!=0 && HITO_NUM >= 0 && HITO_NUM < fqmain.PHITOMAX ){
					syasen = true;
				}
				
				if((FLG2 & 32)!=0) syasen=false;
				
// ************　逃げ処理
				
				if( syasen || (FLG3 & 4)!=0 || (FLG2 & 32)!= 0 || 
				    (FLG3 & 0x7000) != 0 ){
  					
  		    		engo = false;
					kaishin = false;
					
					// 台詞キャピー隊員強制撤退時
					if( (FLG3 & 0x1000) != 0 ){ team.TEKI[ TM_NUM ] |= 0xc0; }
					
  				}
				
		

// *********　味方に近づく (自分命のとき,混乱しているとき)

				if( (MTOK & 256) != 0 ) {
					// MTOK 256 forces support; CHN 61 also clears the flee flags, other classes
					// clear only syasen.
					if( CHN == 61 ){
						engo = true;
  						kaishin = false; syasen = false; nigyouge = false;
					}else{
						engo = true;
						syasen = false;
					}
				}
				
				// The first support clears the hide flag FLG2 16; with RTYP bit 32, WAKIDASI_C
				// 0x3f then blocks support for 63 ticks while calc_cpn plays its frames.
				if( engo && (FLG2 & 16) != 0 ){
					FLG2 &= ~16;
					if( (RTYP & 32) != 0 ){
						WAKIDASI_C = 0x3f;
					}
				}
				
				
				if( WAKIDASI_C > 0 ) engo = false;
				
				// A unit marked standing but still mid-step (FLG3 8) loses the standing flag so
				// the step can finish.
				if( (FLG2 & 128) != 0 && (FLG3 & 8) != 0 ){ FLG2 &= ~0x80; }

 
 // *********　ムリヤリ停止
 
  				if( KUROKOGE > 0 ){
  					// While KUROKOGE is positive the unit is frozen and, above 64,
  					// team.random_mawari_check runs; at 0 it jumps to -128 and then climbs back to
  					// 0, one per tick.
  					if( KUROKOGE > 64 ) team.random_mawari_check( TOOSI_NUM );
  					i = true;
  					KUROKOGE--;
  					if( KUROKOGE == 0 ) KUROKOGE = -128;
  				}else if( KUROKOGE < 0 ){
  					KUROKOGE++;
  				}

 
 
// **** コントロール処理

				if( !fqmain.b_EventData &&
				    (!fqmain.b_AutoMove || fqmain.b_KeyPressd || fqmain.DragFlag) &&
				    TOOSI_NUM == fqmain.Control_Hito ){
  					set_speed();

  					// An overlapped escort is knocked away through team.knock.
  					if( (FLG3 & 1) != 0 && team.Hito_ZOKUJ(p) == 8 ){ // 護衛のアガリ
  						team.knock(TOOSI_NUM,p,0,-1);
  						i = true;
  					}
						
  					i = controll_move();
						
				}else{
					
  					set_speed();

  					// AI units that overlap someone are pushed by team.knock, and a successful
  					// push ends the move for this tick.
  					if( (FLG3 & 1) != 0 && (FLG3 & 4) == 0 ){
  						if( team.knock(TOOSI_NUM,p,0,-1) ){ i = true; if(ZOKUJ == 8) CUNT1 = 0; }
  					}
					
  					// While hit, the unit does not act, but FLG2 0x1000 makes it step away from
  					// the shooter unless FLG3 0x7000 bits are set.
  					if( (FLG0 & fqmain.YARARE_CHECK) != 0 ){//斬られたら
  						if( (FLG2 & 0x1000) != 0 && (FLG3 & 0x7000) == 0 ) nige_from_shooter();
  						i = true;
  					}
					
					if( CHN == team.CHN_KANGOSI &&
  					    (FLG1 & 4 ) != 0 ){ i = true; }
				
// **** キャピーの普通の移動処理.....ドット単位か、ドット移動中か
			
  					if( ZOKUJ != 8 ){
  				
  						// Automatic fire is for units outside the controlled team, or in it under
  						// command 1, when they are not moving, fleeing, hidden or busy and their
  						// team has TEKI bits 0xc0.
  						if(TM_NUM != fqmain.Control_Team || fqmain.CommandCode[fqmain.Control_Team]==1){
  						
  						
  							if( !syasen && !i && mov_off == 0
							   && hassya_chk_auto() >= 0 
							   && (team.TEKI[ TM_NUM ] & 0xc0) != 0 
							   && (FLG3 & 8) == 0 && (FLG2 & 16) == 0 ){
											 
  								if( CHN == team.CHN_DRAGON || CHN == team.CHN_OOTAKO ){
								
  									// CHN_DRAGON and CHN_OOTAKO fire from under 14 cells;
  									// CHN_QUEEN summons from under 16 when ya.QueenMagic_syoukan
  									// allows it.
  									if( TEKI_LEN < 14 ){
  										FLG2 |= 128;
  										XMOKU = f_X;
  										YMOKU = f_Y;
  										hassya(1);
  										i = true;
  									}
  								}else if( CHN == team.CHN_QUEEN ){
                     				if( TEKI_LEN < 16 && ya.QueenMagic_syoukan(TOOSI_NUM) ){
                     					Debug.Log("キャサリン  召喚実行  TOOSI_NUM:"+TOOSI_NUM
                     							+", TEKI_LEN:"+TEKI_LEN);
                         				FLG2 |= 128;
                  						i = true;
                 					}
  								}else if( TEKI_LEN > 2 && TEKI_LEN < K_YUMI_FIRE ){
		
  									// Other units fire between 3 and 23 cells when
  									// team.onfire_line finds a clear line, and they turn to the
  									// direction it returns.
  									j = team.onfire_line( TOOSI_NUM,f_X,f_Y,K_YUMI_FIRE,t_myteam );

 									if( j >= 0 ){
										FLG2 |= 128;
										XMOKU = f_X;
										YMOKU = f_Y;
										DIR = j;
  										hassya(1);
  										i = true;
  									}
  								}
  					
  							}
  					
  						}
					}
				
					
					
					// Six-cell units and FLG3 0x4000 end the move here, so they never reach the
					// walking routines.
					if( C_SIZE > 4 || (FLG3 & 0x4000) != 0 ){
						i = true;
						syasen = false;
						nigyouge = false;
						engo = false;
					}
				
	  				if( !i && syasen ){
						if(nige_move()) i = true;
	  					// A flee blocked by an edge or floor (BitMapAtari bit 8) with FLG1 bits 2
	  					// or 16 marks the unit with FLG0 8.
	  					if( (BitMapAtari & 8) != 0 && (FLG1 & 18)!=0 ){//石壁にぶつかったら判定用
		  					FLG0 |= 8;
							Debug.Log("--- Dassytu!! team:" + TM_NUM + "member:" + HITO_NUM);
	  					}
					}
					
  					if( !i ){
  			    		if( kaishin || nigyouge ){
  						
  							// Unaffiliated monsters with RTYP bit 16 flee off screen; others hide
  							// nearby.
  							if( (RTYP & 16) != 0 && TM_ZNUM == -1 ){
  								if( gamengai_nige() ) i = true;
  							}else if( sekkin_nige_move() ) i = true; //近くに逃げる
  						}
  					}

  					// Support chases through tuiseki_move; under TEKI bits 0xc0 it passes -1
  					// instead of the team direction.
  					if( !nigyouge && !i && engo ){//味方の隊
  					
  						int dd = team.MOVE_DIR[ TM_NUM ];
					
  				    	if( (team.TEKI[ TM_NUM ] & 0xc0) != 0 ){ //超緊張モード
  				    		if( tuiseki_move( -1 ) ) i = true;
  				    	}else{
  				    		if( tuiseki_move( dd ) ) i = true;
  				    	}
  					}
					
  					// The fallback routines, first match wins: hidden or WAKIDASI_C units hold,
  					// FLG3 0x10 wanders, an unaffiliated side-7 unit with no formation offset
  					// stands still, then an event path, then the formation.
  					if( !nigyouge && !i && (FLG3 & 4) == 0 && (FLG2 & 32) == 0 ){// 特殊処理
					
  						if( (FLG2 & 16) != 0 || WAKIDASI_C > 0 ){
  							i = true;
  						}else if( (FLG3 & 0x10) != 0 ){ //random_move
  							if(random_move()) i = true;
  						}else if( TM_ZNUM < 0 && ZOKUJ == 7 && XFOR == 0 && YFOR == 0 ){
  							stop_dir( DIR );
  							i = true;
  						}else if( MOVE_COUNT != 0 ){
  							if( event_move() ) i = true;
  						}else if( form_move() ) i = true;//  陣形移動
  					}
					
  					// A step still in progress is finished here if no routine moved the unit.
  					if( !i && (FLG3 & 8) != 0 ) {dir_move(); i = true; }
					
				}
				
// *******　隊長の自動陣形移動関係処理
			
				if( TM_NUM == fqmain.Control_Team && TM_POS1 == 0) {
					// The controlled team's leader feeds its position to team.form_tuibi_in for
					// its followers.
					team.form_tuibi_in(f_X,f_Y);
				}
			
// 歩数計算
			
				if(	XO != f_X && XO2 != XO && XO2 == f_X || YO != f_Y && YO2 != YO && YO2 == f_Y ){ //2歩以上移動したら
					SIKO_C++;
					MOVES++;
				}
				
// *******　進行方法の切り替え
			
				if( !i && TM_NUM != fqmain.Control_Team ) dir_check();
			
			}
		}

// ***　戦いの姿勢とか

		if( engo ){
			FLG1 |= 512; //えんごピクチャー
		}else{
			FLG1 &= ~512;
		}		
		

//=========================
// コマを選ぶ
//=========================
		if( C_SIZE > 4 ){
			// Six-cell units use the 3-row sheet layout of calc_dekacpn; others the 5-column
			// layout of calc_cpn.
			calc_dekacpn();
		}else{
			calc_cpn();
		}
		
		if( (FLG2 & 128) == 0 ){ //動いてる
			// mov_off runs 0 to MovWait - 1 while moving, and dir_move commits the cell when it
			// wraps to 0.
			mov_off++;
			if( mov_off >= MovWait ){ mov_off = 0; }

		}
		// Cell times 16 plus the step offset, minus the map scroll, minus a centring offset for
		// the footprint: 24 for size 1, 8 for size 3, none for size 4, 16 otherwise, and 16 and 24
		// more upward for size 6. For size 2 at f_X 10 with draw_dx 4 and DispMapX 100: 160 + 4 -
		// 100 - 16 = 48.
		switch(C_SIZE){
			case 1: drawx = (int)(f_X*16) + draw_dx - fqmain.DispMapX - 24;
					drawy = (int)(f_Y*16) + draw_dy - fqmain.DispMapY - 24;
					break;
			default:
				drawx = (int)(f_X*16) + draw_dx - fqmain.DispMapX - 16;
				drawy = (int)(f_Y*16) + draw_dy - fqmain.DispMapY - 16;
				break;
			case 3:
				drawx = (int)(f_X*16) + draw_dx - fqmain.DispMapX - 8;
				drawy = (int)(f_Y*16) + draw_dy - fqmain.DispMapY - 8;
				break;
			case 4:
				drawx = (int)(f_X*16) + draw_dx - fqmain.DispMapX;
				drawy = (int)(f_Y*16) + draw_dy - fqmain.DispMapY;
				break;
			case 6:
				drawx = (int)(f_X*16) + draw_dx - fqmain.DispMapX - 16;
				drawy = ((int)(f_Y*16) + draw_dy - fqmain.DispMapY) - 16 
					- 24;
				break;


		}

		
// 画面に映ってるかどうか
		drawx_g = (int)(drawx * Fqweb.g_fKakudai) + fqmain.Draw_Offset_X + fqmain.GameSX;
		drawy_g = (int)(drawy * Fqweb.g_fKakudai) + fqmain.Draw_Offset_Y + fqmain.GameSY;
		
 		
// スクロールの処理
		int t_screen_hito = fqmain.Control_Hito;
		// The camera follows Screen_Hito when it is 0 or more, and otherwise the controlled unit.
		if( fqmain.Screen_Hito < 0 ) t_screen_hito = fqmain.Control_Hito;
		else               t_screen_hito = fqmain.Screen_Hito;
		
		if( t_screen_hito >= 0 && TOOSI_NUM == t_screen_hito){
  			fqmain.DistanceX = 0;
  			fqmain.DistanceY = 0;
  			
  			fqmain.Control_Hito_GX = drawx_g;
  			fqmain.Control_Hito_GY = drawy_g;


			// With scroll lock, DistanceX and DistanceY become -1 or +1 when the unit leaves a box
			// of CHEIS_SXL, CHEIS_SYL around the screen centre.
			if( fqmain.b_ScrollLock ){
  				fqmain.CHEIS_SX = Fqweb.SCREEN_X / 2;
  				fqmain.CHEIS_SY = fqmain.DRAW_SCR_Y /2 - fqmain.CASIMOTOHOSEI;
				
  				if( (int)(drawx*Fqweb.g_fKakudai) > fqmain.CHEIS_SX + fqmain.CHEIS_SXL ) fqmain.DistanceX = -1;
  				if( (int)(drawx*Fqweb.g_fKakudai) < fqmain.CHEIS_SX - fqmain.CHEIS_SXL ) fqmain.DistanceX = +1;
  				if( (int)(drawy*Fqweb.g_fKakudai) > fqmain.CHEIS_SY + fqmain.CHEIS_SYL ) fqmain.DistanceY = -1;
  				if( (int)(drawy*Fqweb.g_fKakudai) < fqmain.CHEIS_SY - fqmain.CHEIS_SYL ) fqmain.DistanceY = +1;
  				
  			}else if( (FLG0 & 128) == 0 ){
				
 				// Without FLG0 128, grand.Hito_screen_d scrolls the map to this unit's pixel
 				// position.
 				grand.Hito_screen_d(f_X*16,f_Y*16,0);
  				
  			}else{
				
				if(fqmain.g_bUseMoveCenter){
					// With g_bUseMoveCenter the vertical centre moves one step in the direction of
					// the current vertical motion.
					if(draw_dy < 0) fqmain.CHEIS_SY = fqmain.DRAW_SCR_Y/2 - fqmain.g_MapScrlYoff
						+fqmain.g_MapScrlStep;
					if(draw_dy > 0) fqmain.CHEIS_SY = fqmain.DRAW_SCR_Y/2 - fqmain.g_MapScrlYoff
						-fqmain.g_MapScrlStep;
				}else{
		  			fqmain.CHEIS_SX = Fqweb.SCREEN_X / 2;
	  				fqmain.CHEIS_SY = fqmain.DRAW_SCR_Y /2 - fqmain.CASIMOTOHOSEI;
				}

  				if( fqmain.b_ScrollTyousei ){
  				  if( (int)(drawx*Fqweb.g_fKakudai) > fqmain.CHEIS_SX + fqmain.CHEIS_SXL ) fqmain.DistanceX = -1;
					if( (int)(drawx*Fqweb.g_fKakudai) < fqmain.CHEIS_SX - fqmain.CHEIS_SXL ) fqmain.DistanceX = +1;
  					if( (int)(drawy*Fqweb.g_fKakudai) > fqmain.CHEIS_SY + fqmain.CHEIS_SYL ) fqmain.DistanceY = -1;
  					if( (int)(drawy*Fqweb.g_fKakudai) < fqmain.CHEIS_SY - fqmain.CHEIS_SYL ) fqmain.DistanceY = +1;
				}
				
  			}
  		}
		
		// The controlled leader facing out at the top row (DIR 0) or the bottom row (DIR 2) with
		// input pressed calls map_limmit for that edge; -10 and -12 only carry DIR 0 and 2
		// through.
		if( fqmain.MouseBK == false && TOOSI_NUM == fqmain.Control_Hito && TM_POS1 == 0 &&
		    ( ((int)f_Y == fqmain.MAP_YS && DIR == 0) ||
				  ((int)f_Y == fqmain.MAP_YE - C_SIZE && DIR == 2) ) ){
			
  			if( fqmain.b_KeyPressd || fqmain.Bottan_L ){
				
  				int ChgDir = DIR;
  				if( ChgDir == 0 ) ChgDir = -10;
  				if( ChgDir == 2 ) ChgDir = -12;
				
  				if( ChgDir == -10 ) map_limmit(0);
  				if( ChgDir == -12 ) map_limmit(2);
  			}
  			
		}
		
	}//*** 各人物処理終わり
	
	
// === 私のスピードを変更する。
	private void set_speed() {
		
		// MovStep is 4 * SPEED / 256, so SPEED 128 gives 2 and 512 gives 8; kakudanf (FLG1 0x200
		// with ATYP 32 or FLG1 0x100 with ATYP 16) raises it to at least 4, plus one with ATYP 8.
		// Unaffiliated units without those FLG1 bits are slowed by RTYP bit 4 to 2 and bit 8 to 1.
		// A negative team.map_speed caps at 2 and a positive one lifts to 4, and escorts get 1 (2
		// for CHN_OTOKONOKO, 4 with FLG2 0x200). After clamping to 1..8, MovWait = 16 / MovStep,
		// e.g. 2 gives 8 ticks per cell.
		MovStep = HASYAWAITBAI;
		bool kakudanf = false;
		if( (FLG1 & 0x200) != 0 && (ATYP & 32) != 0 ) kakudanf = true;
		if( (FLG1 & 0x100) != 0 && (ATYP & 16) != 0 ) kakudanf = true;
		
		int d = SPEED;
		if( d != 0 && !kakudanf && TM_ZNUM >= 0 ){
			
			MovStep = HASYAWAITBAI * SPEED /256;
			
		}else{
			
			MovStep = HASYAWAITBAI * SPEED /256;
			
		}
		
		if( kakudanf ){
			if( MovStep < HASYAWAITBAI ) MovStep = HASYAWAITBAI;
			if( (ATYP & 8) != 0 ) MovStep++;
		}
		
		if( (FLG1 & 0x300) == 0 && !kakudanf && TM_ZNUM == -1 ){
			if( (RTYP & 0x4) != 0 ) MovStep = 2;
			if( (RTYP & 0x8) != 0 ) MovStep = 1;
		}
		
		
		if( team.map_speed( TOOSI_NUM ) < 0 && MovStep > 2 ) MovStep = 2;
		if( team.map_speed( TOOSI_NUM ) > 0 && MovStep < HASYAWAITBAI ) MovStep = HASYAWAITBAI;
		
		if( ZOKUJ == 8 ){
			MovStep = 1;
			if( CHN == team.CHN_OTOKONOKO ) MovStep = 2;
			if( (FLG2 & 0x200) != 0 ) MovStep = HASYAWAITBAI;
		}
		
		if( MovStep < 1 ) MovStep = 1;
		if( MovStep > 8 ) MovStep = 8;

		MovWait = SIKO_C4 / MovStep;
		
	}
	
	
// === 体力回復
	public bool hirou_kaifuku()
	{
		// Starts fatigue recovery only when there is fatigue: a bubble S_CCC from 150 up shows for
		// MOVECOD 60 paints through FLG3 0xc00, and FATIG_TARGET sets how many recovery ticks
		// update_hito runs, 500 with ITEM_HIROUKAIFUKUZAI and 350 otherwise.
		if(FATIG > 0)
		{
			S_CCC = 150 + fqmain.random(5);
			FLG3 |= 0xc00;
			MOVECOD = 60;
			
			if(ITEM == team.ITEM_HIROUKAIFUKUZAI) FATIG_TARGET = 500;
			else                                  FATIG_TARGET = 350;

			return true;
		}
		return false;
	}
	
	public bool life_kaifuku()
	{
		// Same as hirou_kaifuku for life: bubble from 155 up, and LIFE_TARGET of 100 with
		// ITEM_KIZUGUSURI or 60 otherwise; full life returns false and changes nothing.
		if(LIFE < MLIF)
		{
			S_CCC = 155 + fqmain.random(5);
			FLG3 |= 0xc00;
			MOVECOD = 60;
			
			if(ITEM == team.ITEM_KIZUGUSURI) LIFE_TARGET = 100;
			else                             LIFE_TARGET = 60;

			return true;
		}
		return false;
	}
	
	
	public bool use_item_etc()
	{
		// Fires an attack item of use 4 or 6 from this unit's cell; false if there is none or the
		// shot fails.
		int i = chk_kougeki_item_sp();
		if( i >= 0 ){
			if( hassya_item_use( i,f_X,f_Y,0 ) ){
				return true;
		}	}
		return false;
	}
	
	/// <summary>
	/// Item use 2 or 5 is returned as 102 or 105 so callers can tell it from an attack-item
	/// category; otherwise the attack category or -1.
	/// </summary>
	public int chk_use_item_all()
	{
		int z = chk_use_item();
		if( z > 0 ) return ( z + 100 );
		z = chk_kougeki_item_sp();
		return z;
	}
	
	private int chk_use_item_auto()
	{
		// Returns 2 only for an item whose use value is 2, else -1.
		int z = status.get_item_use( ITEM );
		if( z == 2 ) return z;
		return -1;
	}
	
	private int chk_use_item()
	{
		int z = status.get_item_use( ITEM );
		if( z == 2 || z == 5) return z;
		return -1;
	}
	
	/// <summary>
	/// Returns 1 when the item took effect (and is removed when it is consumed) and -1 otherwise,
	/// setting a warning: 39 when there is nothing to heal, 37 for an item that cannot be used.
	/// </summary>
	public int useitem()
	{
		//回復アイテム
		if( ITEM == team.ITEM_KEITAISYOKU || ITEM == team.ITEM_HIROUKAIFUKUZAI ){
			if( hirou_kaifuku() ){
				ITEM = 0;
				return 1;
			}else{
				fqmain.MT_KeikokuNum = 39;
				fqmain.MT_KeikokuCont = 16;
				fqmain.MT_KeikokuY = fqmain.TITLE_BAR_YL + 32;
				return -1;
			}
		}else if( ITEM == team.ITEM_YAKUSOU || ITEM == team.ITEM_KIZUGUSURI ){
			if( life_kaifuku() ){
				ITEM = 0;
				return 1;
			}else{
				fqmain.MT_KeikokuNum = 39;
				fqmain.MT_KeikokuCont = 16;
				fqmain.MT_KeikokuY = fqmain.TITLE_BAR_YL + 32;
				return -1;
			}
		//補助魔法系
		}else if(    ITEM == team.ITEM_HIKARINOISI || ITEM == team.ITEM_SYUKUFUKUNOAME
				  || ITEM == team.ITEM_IYASINOAME  || ITEM == team.ITEM_KAMINOMEGUMI ){
			
			// Support items are used only when their category is 20, which hassya_item_use also
			// exempts from the fatigue cap.
			int hanten = status.get_item_category( ITEM );
			if( hanten != 20 ){
				fqmain.MT_KeikokuNum = 37;
				fqmain.MT_KeikokuCont = 16;
				fqmain.MT_KeikokuY = fqmain.TITLE_BAR_YL + 32;
				return -1;
			}
			
			if( hassya_item_use( hanten,f_X,f_Y,0 ) ){
				if( status.get_item_use_lost( ITEM ) != 0 ) ITEM = 0;
				return 1;
			}
			
		}else if( use_item_etc() ){
			if( status.get_item_use_lost( ITEM ) != 0 ) ITEM = 0;
			return 1;
		}
		
		// A warning set earlier in the call, such as the fatigue warning 14, is kept rather than
		// replaced by 37.
		if( fqmain.MT_KeikokuNum <= 0 ){
			fqmain.MT_KeikokuNum = 37;
		}
		fqmain.MT_KeikokuCont = 16;
		fqmain.MT_KeikokuY = fqmain.TITLE_BAR_YL + 32;
		return -1;
	}
	
	/// <summary>
	/// Category of an attack item, for use values 4 and 6 only.
	/// </summary>
	private int chk_kougeki_item_sp() 
	{
		int z = status.get_item_category( ITEM );
		int y = status.get_item_use( ITEM );
		if( y == 4 || y == 6 ) return z;
		return -1;
	}
	
	private int hassya_chk_item() 
	{
		int z = status.get_item_category( ITEM );
		int y = status.get_item_use( ITEM );
		if( y == 1 ) return z;
		return -1;
	}
	
	/// <summary>
	/// Category of an item with use 1 or 3; without one, CTOK 0x40 gives 1 and CTOK 0x80 gives 3,
	/// the defaults that hassya then fires.
	/// </summary>
	public int hassya_chk_use() 
	{
		int z = status.get_item_category( ITEM );
		int y = status.get_item_use( ITEM );
		if( y == 1 || y== 3 ) return z;
		
		if( (CTOK & 0x40) != 0 )
			return 1;
		if( (CTOK & 0x80) != 0 )
			return 3;
		
		return -1;
	}
	
	/// <summary>
	/// Like hassya_chk_use but for automatic fire: panic kinds 1 and 2 cannot shoot, the two large
	/// classes have fixed categories 21 and 23, and use 3 items are not fired.
	/// </summary>
	private int hassya_chk_auto() 
	{
		if(PANIC_KIND == 1 || PANIC_KIND == 2){//おびえ　パニックの場合射撃できない
			return -1;
		}

		if( CHN == team.CHN_DRAGON ) return 21;
		if( CHN == team.CHN_OOTAKO ) return 23;
		
		int z = status.get_item_category( ITEM );
		int y = status.get_item_use( ITEM );
		if( y == 1 ){
			return z;
		}
		if( (CTOK & 0x40) != 0 )
			return 1;
		if( (CTOK & 0x80) != 0 )
			return 3;
		
		return -1;
	}
	
	/// <summary>
	/// autof 0 is a manual shot: the magic classes cast through hassya_magic and return its
	/// cooldown, and others fire their item or default weapon. GOJI_GURUMI turns category 3 into
	/// 17. A failed item shot falls back to CTOK 0x40 (cooldown 10 with ITEM_KYUUKYOKUARROW, else
	/// 20) or CTOK 0x80 (cooldown 30, attack plus the item's MAT). The result is CUNTY, so it is
	/// also nonzero during a running cooldown, which callers read as having acted.
	/// </summary>
	public int hassya(int autof) 
	{
		int h = -1;
		bool ii = false;

		if( autof == 0 ){

			if( CHN == team.CHN_MAGICCHAN  || CHN == team.CHN_MAGIC_BAT ||
				CHN == team.CHN_KEMONOTUKAI || CHN == team.CHN_BARD ){
				FLG1 |= 4;
				if( CUNTY == 0 ){
					if( hassya_magic( f_X,f_Y ) ) return CUNTY;
				}

			}else{
				h = hassya_chk_use();
			}
			
		}else{
			
			h = hassya_chk_auto();
		}


		if( CHN == team.CHN_GOJI_GURUMI && h == 3 ) h = 17; // 五寸釘
		
		if( h < 0 ) return 0;
		FLG1 |= 4;//弾き出しひょうじしない
  					
		if( CUNTY == 0 ){
			ii = hassya_item_use( h,f_X,f_Y,autof );
			
			if( !ii && CUNTY == 0 ){
				if( (CTOK & 0x40) != 0 ){//弓
					ya.Ya_Init( 1,TOOSI_NUM,AITE_A,f_X,f_Y,DIR & 3,ZOKUJ,PAT,ITEM,FLG0,false);
					if( ITEM == team.ITEM_KYUUKYOKUARROW ){
						CUNTY = 10;
					}else{
						CUNTY = 20;
					}
				}else if( (CTOK & 0x80) != 0 ){
					int pasara = PAT + status.get_item_MAT( ITEM );
					ya.Ya_Init( 3,TOOSI_NUM,AITE_A,f_X,f_Y,DIR & 3,ZOKUJ,pasara,ITEM,FLG0,false);
					CUNTY = 30;
				}
  					
					
			}
  					
			// A new cooldown starts the 8-count attack pose.
			if( CUNTY != 0 && AT_CNT == 0 ) AT_CNT = 8;
		}
  					
		DIR &= 0x3;
  				
		return CUNTY;
  				
	}

	/// <summary>
	/// The spell comes from status.MagicHenkanM of the selected magic number; a negative type casts
	/// nothing. Every type except 18 is refused at maximum fatigue. The table gives each type its
	/// cooldown and fatigue cost, e.g. type 4 is 80 ticks and +3, and fatigue is capped at
	/// HirouMax.
	/// </summary>
	private bool hassya_magic( float x, float y ) 
	{
		
		int megami = 0;
		int mt = 0; // 魔法種別
		bool ret;
		mt = status.MagicHenkanM( fqmain.i_MagicNum );
		
		if( mt < 0 ) return false;

		if( mt != 18 ){
			if( FATIG >= team.HirouMax ){
				fqmain.MT_KeikokuCont = 8;
				fqmain.MT_KeikokuNum = 14;
				return false;
			}
		}
		
		int j=0;
		if( mt == 14 ) j = 62;
		
		ret = ya.Ya_Init( mt,TOOSI_NUM,-1,x,y,DIR & 3,ZOKUJ,PAT,j,FLG0,false);

		switch(mt){
			case 0:   CUNTY = 120; megami = 5; break;
			case 3: case 17:   CUNTY = 120; megami = 2; break;
			case 4:   CUNTY = 80; megami = 3; break;
			case 6:   CUNTY = 240;  megami = 3; break;
			case 7:   CUNTY = 200;  megami = CUNTY;  break;
			case 8:   CUNTY = 80;  megami = 3; break;
			case 9:   CUNTY = 160; megami = 5;   break;
			case 10:  CUNTY = 200; megami = 50;  break;
			case 11:  CUNTY = 120; megami = 100;  break;
			case 13:  CUNTY = 120; megami = 100;  break;
			case 14: case 15: case 16:  megami = 60; CUNTY = 240;  break;
			case 18:  CUNTY = 200;  megami = 0;   break;
			case 19:  CUNTY = 200;  megami = 100;  break;
			case 21: CUNTY = 120;  megami = 0;   break;
			case 22: CUNTY = 120;  megami = 50;  break;
			case 23: CUNTY =  40;  megami = 10;  break;
		}
		
		if( FATIG+megami < team.HirouMax ){ FATIG += megami; }
		else{ FATIG = team.HirouMax ; }

		return ret;
		
	}
	
	/// <summary>
	/// For a manual shot (autf 0) any category but 20 is refused at maximum fatigue; automatic
	/// shots aim at AITE_A, manual ones pass -1. Only a successful team shot sets a cooldown and
	/// fatigue from the table, e.g. category 1 is 80 ticks (40 with ITEM_KYUUKYOKUARROW) and +1.
	/// Categories missing from the table, such as 20, keep CUNTY and add no fatigue.
	/// </summary>
	private bool hassya_item_use(int nani, float x,float y, int autf) 
	{
		if( autf == 0){//自分
			if( nani != 20 ){
				if( FATIG >= team.HirouMax ){
					fqmain.MT_KeikokuCont = 8;
					fqmain.MT_KeikokuNum = 14;
					return false;
				}
			}
		}
				
		int i=0;
		
		bool ret;
		if( autf == 0 ){//自分
			ret = ya.Ya_Init( nani,TOOSI_NUM,-1,x,y,DIR & 3,ZOKUJ,PAT,ITEM,FLG0,true);
		}else{//味方
			ret = ya.Ya_Init( nani,TOOSI_NUM,AITE_A,x,y,DIR & 3,ZOKUJ,PAT,ITEM,FLG0,true);
		}
		
		if( !ret ){
			return ret;
		}
		
		switch(nani){
			case 0:  CUNTY = 120; i = 5;   break;
			case 1: if(ITEM == team.ITEM_KYUUKYOKUARROW){
						CUNTY = 40;
					}else{
						CUNTY = 80;
					}
			 i = 1;   break;
			case 2:  CUNTY =  80; i = 3;  break;
			case 3: case 17:  CUNTY = 120;  i = 2; break;
			case 4:  CUNTY = 80; i = 3;    break;
			case 5:  CUNTY = 80; i = 4;    break;
			case 6:  CUNTY = 240; i = 3;    break;
			case 7:  CUNTY = 200;  i = CUNTY;  break;
			case 8:  CUNTY = 80;  i = 3;    break;
			case 9:  CUNTY = 160;  i = 5;    break;
			case 10: CUNTY = 200;  i = 50;  break;
			case 11: CUNTY = 120;  i = 50;   break;
			case 12: CUNTY = 200;  i = 100;  break;
			case 13: CUNTY = 120;  i = 50;   break;
			case 14: case 15: case 16:   CUNTY = 240;  i = 20;  break;
			case 19:  CUNTY = 200;  i = 100;  break;
			case 21: CUNTY = 120;  i = 0;   break;
			case 22: CUNTY = 120;  i = 50; break;
			case 23: CUNTY =  40;  i = 10; break;
		}

		if( FATIG+i < team.HirouMax ){ FATIG += i; }
		else{ FATIG = team.HirouMax ; }

		return ret;
	}
	
	
	private bool ya_hit_check() 
	{

		// Units that are hit, dying or have FLG2 32 take no arrow damage this tick.
		if( ( FLG0 & ( fqmain.YARARE_CHECK + 7 ) ) != 0 ) return false;
		if((FLG2 & 32) != 0) return false;
		
		FLG2 &= ~0x1000;
		
		int i = (int)f_X;
		int j = (int)f_Y;
		// ya.Ya_damege returns the damage and fills AITE_A with the shooter and YAHIT_DIR with the
		// hit direction.
		int p = ya.Ya_damege( i,j,C_SIZE,ZOKUJ,PYD,PMD,PYR,ITEM,CHN,FATIG,
							  CTOK,DIR,TOOSI_NUM,ref AITE_A,ref YAHIT_DIR );
		if(p != 0 ){
			
			// FLG2 0x1000 records the hit for nige_from_shooter; power-up kind 2 ignores the
			// damage but still reports the hit.
			FLG2 |= 0x1000;
			if( POWUP_KIND == 2 ){ return true; }
			
			team.givedam(AITE_A,TOOSI_NUM,p,true);
			if(LIFE <= 0){
				team.dead(TOOSI_NUM,AITE_A);
				// A kill by a shooter with CTOK 0xc0 bits gives it level progress: 10 at GameLevel
				// 1 or below, else 5.
				if( team.sonzai_chk(AITE_A) 
				    && (team.hito_[AITE_A].CTOK  & 192) != 0) {//通常の敵だったら
						if( fqmain.GameLevel <= 1 ){
							team.levelup( AITE_A, 0, 10 );
						}else{
							team.levelup( AITE_A, 0, 5 );
						}
				}
			}

			return true;
		}else{
			
			return false;
		}
	}
	
// === 方向転換

	private bool map_houkou_atari(int dir, float mx, float my)
	{
		// The float overload truncates the position to its cell before asking
		// team.map_houkou_atari.
		return team.map_houkou_atari( dir, (int)mx ,(int)my ,TOOSI_NUM );
	}
	
	private bool map_houkou_atari(int dir, int mx, int my)
	{
		return  team.map_houkou_atari( dir, mx ,my ,TOOSI_NUM );
	}

	private void map_houkou(int dir) 
	{
		// Turns DIR into the one-cell step vector; any value outside 0..3 leaves both at 0.
		mov_x = mov_y = 0;
		switch(dir){
			case 0: mov_y = -1; break;
			case 1: mov_x = -1; break;
			case 2: mov_y =  1; break;
			case 3: mov_x =  1; break;
		}
	}
	
	private bool map_next(int dir) 
	{
		// XMOKU and YMOKU become the next cell in dir, or stay on the current cell with false when
		// that would leave the movement bounds.
		XMOKU = f_X;
		YMOKU = f_Y;
		
		switch(dir){
			case 0: if(f_Y > y_movmin) YMOKU = f_Y - 1; else return false; break;
			case 1: if(f_X > x_movmin) XMOKU = f_X - 1; else return false; break;
			case 2: if(f_Y < y_movmax) YMOKU = f_Y + 1; else return false; break;
			case 3: if(f_X < x_movmax) XMOKU = f_X + 1; else return false; break;
		}
		return true;
	}
	
	/// <summary>
	/// Stops in direction d: clears the step offsets, aims at the current cell, sets FLG2 128 and
	/// bumps SIKO_C.
	/// </summary>
	private void stop_dir(int d) 
	{
		draw_dx = 0; draw_dy = 0;
		mov_x = mov_y = 0;
		XMOKU = f_X; YMOKU = f_Y;
		FLG2 |= 128;
		DIR = d;
		SIKO_C++;
	}
	
// === 移動処理関係

	// 移動方向チェック
	private void dir_check() 
	{
		// team.Control_Hito_muku supplies a facing; a negative result keeps DIR.
		int i = team.Control_Hito_muku( TOOSI_NUM );
		if( i >= 0 ) DIR = i;
	}
	
	/// <summary>
	/// Returns 0 when the step in ddd can start, -3 when a person blocks both ddd and the sidestep,
	/// -1 for a wall, and -2 at the map edge; a ddd outside 0..3 returns 0 without changes. A
	/// blocker that is itself sidestepping (CUNT2 above 0, FLG1 bit 4 clear) makes this unit wait.
	/// Otherwise it turns one quarter, by the SIKO_C8 bit, keeps the original in DIR_H and sets
	/// CUNT2 for the sidestep ticks that tuiseki_move walks.
	/// </summary>
	private int set_dir(int ddd) 
	{
		if( ddd < 0 || ddd > 3 ) return 0;
		
		FLG2 &= ~0x80;
		
		int nakama_tooru = 1;
		int olddir = DIR;
		DIR = ddd;
		// Escorts, and units near an enemy, do not pass through their own squad members.
		if( ZOKUJ == 8 || (TEKI_LEN >= 0 && TEKI_LEN < K_MIKATATUUKA )){
			nakama_tooru = 0;
		}

		int i = team.hito_check_dir( TOOSI_NUM,f_X,f_Y,DIR,nakama_tooru );

		if( i >= 0 ){
			if( (team.Hito_FLG1( i ) & 4) == 0 && team.Hito_CUNT2(i) > 0 ){
				stop_dir( olddir );
				return -3; // 振り向いていない
			}
			if( CUNT2 == 0 )DIR_H = DIR;
			if((SIKO_C & SIKO_C8) != 0) DIR++;
			else                     DIR--;
			
			DIR &= 3;
			
			if( team.hito_check_dir( TOOSI_NUM,f_X,f_Y,DIR,nakama_tooru ) >= 0 ){
				stop_dir( olddir );
				return -3; // 振り向いていない
			}
			CUNT2 = fqmain.random(2)+1;
		}

		// Checked after the person test so a sidestep is also tested against walls.
		map_houkou_atari( DIR,f_X,f_Y );
	
		if( (BitMapAtari & 4) != 0 ){
			CUNT2 = 0;
			stop_dir( olddir );
			return -1; // 移動できなかった
		}
		
		if( !map_next( DIR ) ){
			CUNT2 = 0;
			FLG2 |= 128;
			BitMapAtari = 8 + (DIR & 3);
			return -2; // 移動できなかった
		}
		
		return 0;
	}
	
	/////////  コントローで、斜め方向に行くための関数　止まるなしで
	private int set_dir_c(int in_dir)
	{
		FLG2 &= ~0x80;
		
		DIR = in_dir;

		if( !map_next( DIR ) ){
			FLG2 |= 128;
			BitMapAtari = 8 + (DIR & 3); //マップチップでだめ

			return -1; // 移動できなかった
		}

		if( team.hito_check_dir_c( TOOSI_NUM,f_X,f_Y,DIR,1 ) >= 0 ){
			stop_dir(DIR);
			return -1;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Pushes the position history (XO2 from XO, XO from the current cell), adds the step, clamps
	/// to the bounds and drops a detour (CUNT1) on clamping. The walk frame advances only when the
	/// whole cell changed or DIR is 4.
	/// </summary>
	public void move( float move_x, float move_y)
	{
		XO2 = XO;
		YO2 = YO;
		
		XO = f_X; YO = f_Y;
		f_X += move_x;
		if(f_X < x_movmin){ f_X = x_movmin; CUNT1 = 0;}
		if(f_X > x_movmax){ f_X = x_movmax; CUNT1 = 0;}
		f_Y += move_y;	
		if(f_Y < y_movmin){ f_Y = y_movmin; CUNT1 = 0;}
		if(f_Y > y_movmax){ f_Y = y_movmax; CUNT1 = 0;}
		
		XMOKU = f_X;
		YMOKU = f_Y;
		
		MOVEC++;
		draw_dx = draw_dy = 0;
		mov_x = mov_y = 0;
		
		if( DIR == 4 || (int)XO != (int)f_X || (int)YO != (int)f_Y ) {
			Anime_C++; Anime_C &= 0x3;
		}

	}
	
	/// <summary>
	/// Undoes the last move by restoring XO, YO and shifting XO2, YO2 into them.
	/// </summary>
	public void move_reset() //つたってたら元にもどす
	{
		f_X = XO;	f_Y = YO;
		XO = XO2;	YO = YO2;
		CUNT1 = 0;
		XMOKU = f_X;
		YMOKU = f_Y;
		
		MOVEC++;
		draw_dx = draw_dy = 0;
		mov_x = mov_y = 0;
	}
	
	
	// 移動できるときの移動処理
	private void dir_move() 
	{
		// Advances one step by a pixel offset of mov * MovStep * mov_off, e.g. MovStep 4 at
		// mov_off 3 is 12 pixels; at mov_off 0 the cell is committed through move. FLG3 8 marks a
		// step in progress. The wall check runs when mov_off is 0 or above 10, and otherwise the
		// vector comes from map_houkou.
		if( DIR < 0 || DIR > 3 ) return;//危険防止

		if( mov_off > 10 || mov_off == 0 ){ map_houkou_atari( DIR,f_X,f_Y ); }
		else{ map_houkou(DIR); }
		
		draw_dx = mov_x * MovStep * mov_off;
		draw_dy = mov_y * MovStep * mov_off;

		if( mov_off == 0 ) {	
			FLG3 &= ~8;
			move(mov_x,mov_y);
		}else{ 
			FLG3 |= 8;
		}

	}
	
// === 移動処理


	// === 移動関係処理
	private bool goto_dir_t(int d) //通常歩行
	{
		// The SIKO_C 0x20 bit chooses the mode passed to grand.Tutai_idosub; a -1 result records a
		// floor or edge block for direction d.
		int i = 1;
		if( d >= 0 && d < 4){
			
			if( (SIKO_C & 0x20) != 0 ){ i = 0; 
			}else{ i = 1; }
			
			int c = grand.Tutai_idosub(d,f_X,f_Y,i,CTOK,C_SIZE);
			if( c >= 0 && c < 4 ){
				if( set_dir( c ) == 0 ){
					return true;
				}}
				
			if(c == -1){ BitMapAtari = 8 + ( d  & 3 ); }
			
		}
		return false;
	}
	
	private bool goto_dir(int d) //通常歩行
	{
		if( d >= 0 && d < 4){
			
			// grand.go_keisan may return a turned direction; -1 or -2 record a wall (4 + d) and
			// -10 or less a floor block (8 + d).
			int c = grand.go_keisan( d,f_X,f_Y,CTOK,C_SIZE );
			if( c >= 0 && c < 4 ){
				if( set_dir( c ) == 0 ){
					return true;
				}}
			
			if( c == -2 || c == -1 ){ BitMapAtari = 4 + ( d & 3 ); }
			if( c <= -10 ){ BitMapAtari = 8 + ( d & 3 ); } //マップ床によるもの
													
		}
		return false;
	}
	
	//目に見えないものとの当たり判定を持って移動（戦いのときと、水入らずのとき）
	private int goto_mokuhyou(float mx,float my, int yumi)// yumi プレイヤーの方向への矢か?
	{
		int i, j;
		// Returns -1 and resets the step counters when the goal lies within one cell on both axes,
		// since the cast truncates toward zero (0.7 and -0.9 both give 0). An active detour walks
		// DIR_H for CUNT1 ticks. Otherwise grand.Nerai_xy picks the direction, and a wall starts a
		// detour of fqmain.Kabe_len + C_SIZE ticks, e.g. 3 + 2 = 5; a negative Kabe_len skips it.
		float x = mx - f_X;
		float y = my - f_Y;
		if( (int)x == 0 && (int)y == 0 ){ CUNT1 = 0; MOVEC = 0; MOVES= 0; return -1; } // フリーズ対策
		
		if( CUNT1 > 0 ){
			j = grand.go_keisan( DIR_H,f_X,f_Y,CTOK,C_SIZE );
			if( j >= 0 && j < 4) set_dir(j);
			CUNT1--;
			return j;
		}
		
		i = grand.Nerai_xy(f_X,f_Y, mx,my, SIKO_C & SIKO_C4);
		if( i >= 0 && i < 4 ){
			map_houkou_atari( i,f_X,f_Y );
			
			if( (BitMapAtari & 4) != 0 ){
				
				DIR_H = i;
				j = grand.go_keisan( DIR_H,f_X,f_Y,CTOK,C_SIZE );
				if( j >= 0 && j < 4){
					if( fqmain.Kabe_len < 0 ) return i;
					CUNT1 = fqmain.Kabe_len + C_SIZE;
					if( set_dir(j) == 0 ) return j;
				}
				
			}else if( set_dir(i) == 0 ) return i;
		}
		return i;
	}
	
	/// <summary>
	/// Mirror of goto_mokuhyou that moves away from the point using grand.Nige, with the same
	/// detour rule.
	/// </summary>
	private void goto_mokuhyou_hanten(float mx,float my) //戦いどきの逃げ
	{
		int j;
		if( CUNT1 > 0 ){
			j = grand.go_keisan( DIR_H,f_X,f_Y,CTOK,C_SIZE );
			if( j >= 0 && j < 4) set_dir(j);
			CUNT1--;
			return;
		}

		int t = grand.Nige(f_X,f_Y, mx,my, 1);
		if( t >= 0 && t < 4 ){
			map_houkou_atari( t,f_X,f_Y );
			
			if( (BitMapAtari & 4) != 0 ){
				
				DIR_H = t;
				j = grand.go_keisan( DIR_H,f_X,f_Y,CTOK,C_SIZE );
				if( j >= 0 && j < 4){
					if( fqmain.Kabe_len < 0 ) return;
					CUNT1 = fqmain.Kabe_len + C_SIZE;
					set_dir(j);
				}
				
			}else set_dir(t);
		}
	}
	
// === マップの大きさに応じて止める・・
	private void map_limmit(int dir)
	{
		// Only the leader reacts: stepping off toward DIR_NIGE passes 0 to team.MyTeam_MapOut,
		// facing its opposite ((DIR_NIGE + 2) & 3, e.g. 0 gives 2) passes 1, and any other case
		// passes 0.
		if( (CTOK & 16) != 0 ) return;
		
		if( TM_POS1 == 0 ){
			if( dir == DIR_NIGE ){
				team.MyTeam_MapOut( 0,dir );
			}else if( DIR == ((DIR_NIGE+2) & 3) ){
				team.MyTeam_MapOut( 1,dir );
			}else{
				team.MyTeam_MapOut( 0,dir );
			}
		}
	}
	
	private int GetAbsInt(int x)
	{
		return x < 0 ? -x : x;
	}
	
	// === 自分がコントロールしているとき
	private bool controll_move() 
	{
		
		bool  i = false;
		
		// A step in progress always finishes before new input is read.
		if( mov_off != 0 ) {
			dir_move();
			return true;
		}
		
		if( (FLG3 & 8) != 0 ) { dir_move(); i = true; }	//モード7のために1コマ目の画像を表示させる

		FLG2 |= 128;//				止まったとき
		// On a portrait screen the item key opens the item menu when no cooldown runs and the game
		// is not paused.
		if( fqmain.b_ItemKeyOn && fqmain.isTatenaga
						       && CUNTY == 0 && fqmain.i_Pouse == fqmain.Pouse_off ){
			
			fqmain.i_Pouse = fqmain.Pouse_ITEMYN;
			fqmain.b_ItemKeyOn = false;
			
			return true;
		}
		
		if( fqmain.b_FireKeyOn && hassya( 0 ) != 0){ return true; }

		if( fqmain.MouseBK == false &&  (fqmain.b_KeyPressd || fqmain.isCrossKey || fqmain.isKoteiKey ) ){
			
  			//キーボードを一つ押しているときのこと
  			int ChgDir = fqmain.Control_Key;
			
			if( fqmain.isCrossKey || fqmain.isKoteiKey ){ //十字キー
				
				// A cross-key vector is walked one axis step at a time: on a change the counters
				// reload, and when both reach 0 they reload from the last vector. For (2, 1) the
				// order is x (dy is 1), then y (dx is now 1), then x, giving right, down, right,
				// and repeating. When both counters are beyond 1 none of the branches applies, and
				// g_iCrossKeyIn is used as it is.
				ChgDir = fqmain.g_iCrossKeyIn;
				
				if( CrossKey_dxold != fqmain.giCrossKey_dx || CrossKey_dyold != fqmain.giCrossKey_dy ){
					CrossKey_dx_c = CrossKey_dxold = fqmain.giCrossKey_dx;
					CrossKey_dy_c = CrossKey_dyold = fqmain.giCrossKey_dy;
				}
				if( CrossKey_dx_c == 0 && CrossKey_dy_c == 0 ){
					CrossKey_dx_c = CrossKey_dxold;
					CrossKey_dy_c = CrossKey_dyold;
				}
				
				if( CrossKey_dx_c != 0 || CrossKey_dy_c != 0 ){
					
					if( CrossKey_dx_c == 0 ){
						if( CrossKey_dy_c > 0 ){
							CrossKey_dy_c--; ChgDir = 2;
						}else if( CrossKey_dy_c < 0 ){
							CrossKey_dy_c++; ChgDir = 0;
						}
					}else if( CrossKey_dy_c == 0 ){
						if( CrossKey_dx_c > 0 ){
							CrossKey_dx_c--; ChgDir = 3;
						}else if( CrossKey_dx_c < 0 ){
							CrossKey_dx_c++; ChgDir = 1;
						}
						
					}else if( (CrossKey_dx_c == 1 || CrossKey_dx_c == -1) ){
						
						if( CrossKey_dy_c > 0 ){
							CrossKey_dy_c--; ChgDir = 2;
						}else if( CrossKey_dy_c < 0 ){
							CrossKey_dy_c++; ChgDir = 0;
						}
						
					}else if( (CrossKey_dy_c == 1 || CrossKey_dy_c == -1) ){
						
						if( CrossKey_dx_c > 0 ){
							CrossKey_dx_c--; ChgDir = 3;
						}else if( CrossKey_dx_c < 0 ){
							CrossKey_dx_c++; ChgDir = 1;
						}
					}
				}
				
				
			}
			
  			if( ChgDir >= 0 && ChgDir < 4){
  				
  				// grand.go_keisan may bend the direction around an obstacle; with no way the unit
  				// just turns to face the input.
  				int dd = grand.go_keisan( ChgDir,f_X,f_Y,CTOK,C_SIZE );

  				if( dd >= 0 && dd < 4 ){
  					set_dir_c(dd);
  				}else{
  					stop_dir(ChgDir);
  				}
  			}else if( ChgDir == 5 ){
				
				if( hassya( 0 ) != 0){ return true; }
				
				if( fqmain.b_USE_CROSKEY_ITEM &&
    				chk_use_item_all() >= 0 &&
				    fqmain.i_Pouse == fqmain.Pouse_off ){
					
					fqmain.i_Pouse = fqmain.Pouse_ITEMYN;
					fqmain.MouseBK = true;
				}
			}
		}else if( fqmain.MouseBK == false
				 && fqmain.DragFlag
				 && fqmain.b_UseMapDirect
				 && fqmain.isCrossKey == false ){

				
			// Map dragging steers toward the mouse cell through grand.Nerai and grand.go_keisan.
			int mmdir = grand.Nerai( f_X,f_Y,
				fqmain.Map_Mouse_X, fqmain.Map_Mouse_Y, 0 );
			
			
  			if( mmdir >= 0 && mmdir < 4){
				
  				int mmdx = grand.go_keisan( mmdir,f_X,f_Y,CTOK,C_SIZE );
				
  				if( mmdx >= 0 && mmdx < 4 ){
					
  					set_dir_c(mmdx);
  				}else{
  					stop_dir(mmdir);
  				}
			}
		}
		
		return i;
	}
	
	
// ==== 移動かのうかどうかさっき
	private bool godir_check_atari(int flg)
	{
		// True when a wall or another unit blocks the current DIR; flg is passed on to
		// team.hito_check_dir.
		map_houkou_atari( DIR , f_X,f_Y );
		if( (BitMapAtari & 4) != 0 ) return true;
		if( team.hito_check_dir( TOOSI_NUM,f_X,f_Y,DIR,flg ) >= 0) return true;
		return false;
	}


// === 逃げる
	private bool nige_move() 
	{
		// A DIR_NIGE outside 0..3 has no fixed exit, so fleeing falls back to sekkin_nige_move.
		if( DIR_NIGE >= 4 || DIR_NIGE < 0 ){
			if( sekkin_nige_move() ) return true;
			return false;
		}
		
		if( mov_off != 0 ) {
			dir_move();
			return true;
		}
		
		if( (FLG3 & 8) != 0 ) { dir_move();}	//なんだか知らないけどいる
		
		// TEKI_LEN is pinned to K_OIKAKE_L while fleeing this tick.
		TEKI_LEN = K_OIKAKE_L;
		
		FLG2 |= 128;
		// Heads toward DIR_NIGE first; an enemy in contact or a floor or edge stop halts the unit.
		if( goto_dir(DIR_NIGE) ) return true;
		
		if( team.teki_check( TOOSI_NUM ) >= 0 ) { stop_dir(DIR); return true; }
		
		if( (BitMapAtari & 8) != 0 ) { stop_dir(DIR); return true; }
		
		// Otherwise the unit wanders: CUNT1 steps in DIR, then a new random direction with a new
		// count starting at 3 more than random(3).
		if( CUNT1 > 0 ){
			goto_dir(DIR);
			CUNT1--;
		}else{
			DIR = fqmain.random(4);
			CUNT1 = fqmain.random(3) + 3;
			stop_dir(DIR);
		}
		return true;
	}

	// === 画面外に飛んでいく
	private bool gamengai_nige() 
	{
		
		// Only while FLG0 128 is set; otherwise it falls back to sekkin_nige_move.
		bool  ret = false;
		int temp_len = TEKI_LEN;
		
		if( mov_off != 0 ) {
			dir_move();
			return true;
		}
		
		if( (FLG0 & 128) != 0 ){ //画面にも入っているとき１回だけ
			
			if( (FLG3 & 8) != 0 ) { dir_move(); ret=true; }	//なんだか知らないけどいる
			FLG2 |= 128;
			
			if( team.teki_check( TOOSI_NUM ) >= 0 ) { stop_dir(DIR); return true; }
			
			if(!ret){
				// An AITE_D below the unit sends it toward row Map_SY - 2 and one above toward
				// Map_SY + 25, and it stops if an enemy near the cell 2 rows ahead is no farther
				// away than before.
				float y = team.Hito_fY( AITE_D ) - f_Y;
				
				if( y > 0 ){
					goto_mokuhyou( f_X,fqmain.Map_SY - 2,0 );
					if( team.teki_search_ja(TOOSI_NUM,f_X,f_Y-2,12,0,99) 
					   >= 0 && temp_len >= TEKI_LEN ) stop_dir(DIR);
				}else{
					goto_mokuhyou( f_X,fqmain.Map_SY + 25,0 );
					if( team.teki_search_ja(TOOSI_NUM,f_X,f_Y+2,12,0,99)
					   >= 0 && temp_len >= TEKI_LEN ) stop_dir(DIR);
				}
				ret = true;
			}

		}else{
			return sekkin_nige_move();
		}
		
		return ret;
	}
	
	// === 近くに逃げる
	private bool sekkin_nige_move() 
	{
		
		bool  ret = false;
		int temp_len = TEKI_LEN;
		int ddir = DIR;
		
		if( mov_off != 0 ) {
			dir_move();
			return true;
		}
		
		if( (FLG3 & 8) != 0 ) { dir_move(); ret=true; }	//なんだか知らないけどいる
		FLG2 |= 128;
		
		if( team.teki_check( TOOSI_NUM ) >= 0 ) { stop_dir(DIR); return true; }
		
			// On the XNE, YNE cell the unit stops. With an enemy under 10 cells it moves away from
			// that point and, if the next cell is no safer, sidesteps one time in 8 and otherwise
			// stops. Beyond 10 cells nothing is done this tick.
			int x = (int)(XNE - f_X);
			int y = (int)(YNE - f_Y);
			if( x == 0 && y == 0 ){
				stop_dir( ddir );
				ret = true;
			}else if( TEKI_LEN < 10 ){
				goto_mokuhyou_hanten( XNE,YNE );
				
				if( team.teki_search_ja(TOOSI_NUM,XMOKU,YMOKU,12,0,99)
				   >= 0 && temp_len >= TEKI_LEN ){
					   
					if( fqmain.random(8) == 0){
						if( (SIKO_C & 0x20) != 0) ddir++;
						else                      ddir--;
						ddir &= 3;
						if( !goto_dir( ddir ) ){
							stop_dir( ddir );
						}
					}else{
						stop_dir(ddir);
					}
				}

				ret = true;

			}
		
		return ret;
	}
	
	
	// === 撃たれた方向から逃げる
	private bool nige_from_shooter() 
	{
		bool  ret = false;
		
		// A YAHIT_DIR above 3 has no direction to flee from.
		if( YAHIT_DIR > 3 ) return ret;
		
		if( mov_off != 0 ) {
			dir_move();
			return true;
		}
		if( (FLG3 & 8) != 0 ) { dir_move(); ret=true;}	//なんだか知らないけどいる
		FLG2 |= 128;
		
		if( team.teki_check( TOOSI_NUM ) >= 0 ) { stop_dir(DIR); return true; }
		
		if( CUNT1 > 0 ){
			goto_dir(DIR);
			CUNT1--;
			
			// Clearing FLG2 0x1000 after the last step stops update_hito from calling this again.
			if( CUNT1 == 0){
				FLG2 &= ~0x1000;
			}
			
		}else{
			// An odd offset keeps the new direction at a right angle to the hit; if random(2)
			// yields 0 or 1, YAHIT_DIR 0 gives 1 or 3.
			DIR = YAHIT_DIR + fqmain.random(2)*2 + 1; DIR &= 3;
			CUNT1 = fqmain.random(3) + 3;
			goto_dir(DIR);
		}
		
		ret = true;
		
		return ret;
	}
	
	
	// === 追跡移動
	private bool tuiseki_move(int move_dir) 
	{
		bool  ret = false;
		int ddir = DIR;
		
		if( mov_off != 0 ) {
			dir_move();
			return true;
		}
		
		if( (FLG3 & 8) != 0 ) { dir_move(); ret=true; }	//なんだか知らないけどいる
		FLG2 |= 128;
		
		if( team.teki_check( TOOSI_NUM ) >= 0 ) { FLG3 &= ~8; stop_dir(DIR); return true; }
		
		// A sidestep set by set_dir is walked first, along DIR_H, for CUNT2 ticks.
		if( CUNT2 != 0 ){
			CUNT2--;
			goto_dir_t( DIR_H );
			ret = true;
			return ret;
		}
		
		// CTOK 0xc0 units close on XNE, YNE, then with an enemy near the next cell inside 10 cells
		// stop three times in four and otherwise sidestep.
		if( (CTOK & 0xc0) != 0  ){ //護衛モード
			
			goto_mokuhyou( XNE,YNE,1 );

			if( team.teki_search(TOOSI_NUM,XMOKU,YMOKU,12,0,99) >= 0
			   && TEKI_LEN < K_YUMI_NIGE ){
				if(fqmain.random(4) != 0 ){
					stop_dir( ddir );
				}else{
					if( (SIKO_C & 0x20) != 0) ddir++;
					else                      ddir--;
					ddir &= 3;
					if( !goto_dir(ddir) ){
						stop_dir(ddir);
					}
				}
			}

		}else if( move_dir >= 0 ){ //敵
			// Both remaining branches walk to XNE, YNE; they differ only in the last argument of
			// goto_mokuhyou.
			goto_mokuhyou( XNE,YNE,1 );
			
		}else{ //味方
			goto_mokuhyou( XNE,YNE,0 );
		}
		
		ret = true;
		return ret;
	}
	
	// === 陣形追跡移動
	private bool form_move() 
	{
		
		// The leader (TM_POS1 0) only finishes a step, since followers take their target from it.
		if( TM_POS1 == 0 ){
			if( mov_off != 0 ) {
				dir_move();
				return true;
			}
			if( (FLG3 & 8) != 0 ) { dir_move(); FLG2 |= 128; return true; }
			return false;
		}

		// Teams beyond MYTEAMMAX with a zero formation offset stay put.
		if( TM_ZNUM > fqmain.MYTEAMMAX){
			if( XFOR == 0 && YFOR == 0 ){
				return true;
			}
		}
	
		bool  ret = false;
		int i;
		
		if( mov_off != 0 ) {
			dir_move();
			ret = true;
		}else{
			if( (FLG3 & 8) != 0 ) { dir_move(); ret=true; }	//なんだか知らないけどいる
			FLG2 |= 128;
			
			if( team.teki_check( TOOSI_NUM ) >= 0 ) { stop_dir(DIR); return true; }
			
			float x = team.Hito_XMOKU( TM_BOSS );
			float y = team.Hito_YMOKU( TM_BOSS );
			
			// The goal is the boss's next cell plus the offset XFOR, YFOR, adjusted by
			// grand.kaihi_hosei. For the controlled team with a formation value above 20 it comes
			// from team.Formation_abs_ at TM_POS1 * 6 and TM_POS1 * 6 + 1, e.g. entries 12 and 13
			// for position 2.
			int ggr = fqmain.Get_grbuf(TM_ZNUM, team.TM_FORM);
			if(TM_NUM == fqmain.Control_Team && ggr > 20 ){ //自分の軍隊
  					grand.kaihi_hosei(f_X,f_Y,team.Formation_abs_(TM_POS1*6),
  						team.Formation_abs_(TM_POS1*6+1) ,CTOK,C_SIZE);
			}else{
  				grand.kaihi_hosei(f_X,f_Y,(int)(x+XFOR),(int)(y+YFOR),CTOK,C_SIZE);
			}
			
			i = goto_mokuhyou(grand.moku_X,grand.moku_Y,0);
			
			// Arrived, with formation below 20 and no enemy within K_OIKAKE_L + 5: face the boss's
			// direction.
			if( i == -1 && ggr < 20 ){
				if( TEKI_LEN < 0 || TEKI_LEN > K_OIKAKE_L + 5 ) {
					stop_dir( team.Hito_DIR( TM_BOSS ) );
					return true;
				}
			}
		}
		return ret;
	}
	
	
	/// <summary>
	/// Finishes any step, then stops facing d when it is 0..3; returns true in every case, so
	/// callers count the tick as used.
	/// </summary>
	private bool stop_move(int d) 
	{
		
		if( mov_off != 0 ){
			dir_move();
		}else{
			if( (FLG3 & 8) != 0 ) { dir_move(); }
			FLG2 |= 128;
			if(d >= 0 && d < 4){
				stop_dir( d );
			}
		}
		return true;
	}
	
	
	// === 適当うろうろ移動
	private bool random_move() 
	{
		
		// DIR 4 is standing still: the wait counts down, and at 0 a new DIR is drawn from 0..4.
		if( DIR == 4 && CUNT1 > 0 ){
			CUNT1--;
			
			if( CUNT1 == 0 ){
				DIR = fqmain.random(5);
				if( DIR == 4 ){
					// A pause is (random(4) + 1) * 8 ticks here but only * 2 in the branch below;
					// a walk is (random(5) + 3) * MovStep ticks, e.g. 12 with MovStep 4 and a draw
					// of 0.
					CUNT1 = (fqmain.random(4)+1)*8;
				}else{
					CUNT1 = (fqmain.random(5)+3)* MovStep;
					if( set_dir(DIR) < 0 ) CUNT1 = 0;
				}
				
			}
			return true;
		}
		
		bool  ret = false;
		
		if( mov_off != 0 ){
			dir_move();
			ret = true;
		}else{
			if( (FLG3 & 8) != 0 ) { dir_move(); ret = true; }
			FLG2 |= 128;
			
			if( team.teki_check( TOOSI_NUM ) >= 0 ) { stop_dir(DIR); return true; }
			
			if( CUNT1 == 0 ){
				DIR = fqmain.random(5);
				if( DIR == 4 ){
					CUNT1 = (fqmain.random(4)+1)*2;
				}else{
					CUNT1 = (fqmain.random(5)+3)* MovStep;
					// A direction set_dir rejects ends the walk with CUNT1 0, so the next tick
					// draws again.
					if( set_dir(DIR) < 0 ){
						CUNT1 = 0;
					}else{
						ret = true;
					}
				}
			}else{
				CUNT1--;
				if( set_dir(DIR) < 0 ){
					CUNT1= 0;
				}else{
					ret = true;
				}
			}
		}
		return ret;
		
	}
	// === 指定方向決められた数だけ進む
	private bool event_move() 
	{
		bool  ret = false;
		
		// MOVE_COUNT is the number of cells left on the event path and drops by one each time a
		// step completes.
		if( MOVE_COUNT == 0 ) return ret;
		
		if( mov_off != 0 ){ 
			dir_move();
			ret = true;                        
		}else{
			if( (FLG3 & 8) != 0 ) { dir_move(); ret = true;
				if( MOVE_COUNT != 0 ) MOVE_COUNT--;
			}
			FLG2 |= 128;
			if( MOVE_COUNT != 0 ) {
				goto_dir( EVENT_DIR & 3 );
				ret = true;
			}
		}
		return ret;
	}
	
	
	// === 大キャラのコマ計算
	private void calc_dekacpn() 
	{
		
		// Six-cell frames: 0 to 3 walk on Sys_Count1, 4 and 5 attack, 6 and 7 victory or hit, and
		// death runs 6, 7, 8 as MO_CNT falls. Later tests override earlier ones. paint_dekachara
		// reads frame CPN as column CPN / 3 and row CPN % 3, so 7 is column 2, row 1.
		int bf = 0;
		if( AT_CNT != 0){
			bf = fqmain.Sys_Count2 & 1;
			CPN = 4 + bf;
		}else{
			CPN = fqmain.Sys_Count1 & 3;
		}
		
		if( ( FLG1 & 8 ) != 0 ){//勝利後
			bf = fqmain.Sys_Count1 & 1;
			CPN = 6 + bf;
		}

		if( ( FLG0 & fqmain.YARARE_CHECK ) != 0 ){
			if( ( FLG0 & 32 ) != 0 ) bf = 1;
			else                          bf = 0; 
			CPN = 6 + bf;
		}

		if( (FLG0 & 1) != 0 ){ //死んだとき
			CPN = 8;
			if( MO_CNT > fqmain.DEAD_MOTION/4 ) CPN = 8;
			if( MO_CNT > fqmain.DEAD_MOTION/2 ) CPN = 7;
			if( MO_CNT > 3*fqmain.DEAD_MOTION/4 ) CPN = 6;
		}
		
	}
	
	// === キャラのコマ
	private void  calc_cpn() 
	{
		// Frames sit in a 5-column sheet, CPN = column + 5 * row. Columns follow the facing (DIR 2
		// to 0, 0 to 1, 1 to 2, 3 to 3) and the row is the animation step, so DIR 3 on step 2 is
		// 13 and +20 while attacking. Column 4 holds the special poses, and each block below
		// overrides the ones before it.
		int bf = 0;
		int setdir = DIR;
		// FLG2 0x100 takes the facing from bits 2 and 3 of EVENT_DIR.
		if( (FLG2 & 0x100 ) != 0 ) setdir = (EVENT_DIR >> 2) & 3;
		
		// Attacking steps through the rows with AT_CNT; units forced to animate (DIR 4, CTOK bit
		// 1, or the clicked controlled unit) use Sys_Count1, and others use their walk counter
		// Anime_C.
		if( ( FLG1 & 4 ) != 0 ){
			if( AT_CNT != 0 ) bf = ( 8 - AT_CNT ) / 2 & 3;
			else              bf = ( fqmain.Sys_Count2 ) & 3;
			
		}else if(setdir == 4 || ( CTOK & 1) != 0
		   || (TOOSI_NUM == fqmain.Control_Hito && TOOSI_NUM == fqmain.Click_Hito) ){
			bf = ( fqmain.Sys_Count1 ) & 3;
		}else{
			bf = Anime_C & 0x3;
		}
		
		switch(setdir){
		  case 0: CPN = 1 + bf*5; break;
		  case 1: CPN = 2 + bf*5; break;
		  case 2: CPN = 0 + bf*5; break;
		  case 3: CPN = 3 + bf*5; break;
		  case 4: switch(bf){
		  		case 0: CPN = 1; break;
		  		case 1: CPN = 2; break;
		  		case 2: CPN = 0; break;
		  		case 3: CPN = 3; break;}
		  		break;
		  default: CPN = 0; break;
		}
		if( AT_CNT != 0 ) CPN += 20;
		
		if( ( FLG1 & 8 ) != 0 ){//勝利後
			bf = fqmain.Sys_Count1 & 1;
			CPN = 4 + bf*5;
			if( (RTYP & 32) != 0 ) CPN = 24 + bf*5;
		}

		// While hit, FLG0 bit 32 picks the row, and CTOK bits 4 and 2 choose column 4 or row 14
		// and up by facing.
		if( ( FLG0 & fqmain.YARARE_CHECK ) != 0 ){
			if( ( FLG0 & 32 ) != 0 ) bf = 1;
			else                          bf = 0;
			if( (CTOK & 4) != 0 ){
				if( ( DIR & 1) != 0 ) CPN = 4 + bf*5;
				else                  CPN = 14 + bf*5;
			}else if( (CTOK & 2) != 0 ){
				CPN = 4 + bf*5;
			}else{
				CPN = 14 + bf*5;
			}
			
		}
		
		if(PANIC_KIND == 1){
			if( (fqmain.Sys_Count2 & 2) == 0 ) bf = 1;
			else                    bf = 0;
			if( (CTOK & 4) != 0 ){
				if( ( DIR & 1) != 0 ) CPN = 4 + bf*5;
				else                  CPN = 14 + bf*5;
			}else if( (CTOK & 2) != 0 ){
				CPN = 4 + bf*5;
			}else{
				CPN = 14 + bf*5;
			}
		}
		// The death pose rises through four rows as MO_CNT falls; with DEAD_MOTION 40 and MO_CNT
		// 25 the step is 1, giving 29, or 9 for power-up kind 1.
		if( (FLG0 & 1) != 0 ){ //死んだとき
			bf = 3;
			if( MO_CNT > fqmain.DEAD_MOTION/4 ) bf = 2;
			if( MO_CNT > fqmain.DEAD_MOTION/2 ) bf = 1;
			if( MO_CNT > 3*fqmain.DEAD_MOTION/4 ) bf = 0;
			if( POWUP_KIND == 1 ) CPN = 4 + bf*5;
			else                  CPN = 24 + bf*5;
		}
		

		
// 間抜けキャピー移動時の所属表示
		
		if( WAKIDASI_C > 0 ){
			WAKIDASI_C--;
			// The reveal animation counts WAKIDASI_C down from 63, with rows from its bits 4 and 5
			// (63 gives row 3).
			bf = (WAKIDASI_C >> 4) & 3;
			CPN = 4 + bf*5;
		}
		
// スクリプトの書き換えモーション
		
		if( ( FLG2 & 0x800 ) != 0 ) CPN = EVENT_PAT;
		

		// FLG2 0x8000 forces the row parity to follow Sys_Count1, e.g. CPN 13 (column 3, row 2)
		// becomes 18 on odd counts.
		if( (FLG2 & 0x8000 ) != 0 ){
			
			int tmpcpn1 = CPN % 5;
			int tmpcpn2 = CPN / 5;
			
			if( (fqmain.Sys_Count1 & 1) != 0 ){
				tmpcpn2 = tmpcpn2 | 1 ;
			}else{
				tmpcpn2 = tmpcpn2 & ~1;
			}
			
			CPN = tmpcpn1 + tmpcpn2*5;
		}
		
		
	}
	

	
// === paint

	private void g_drawImage_xlyl(	Texture tex,
						float dxs	,float dys,
						float dxl	,float dyl,
						float sxs	,float sys,
						float sxl	,float syl)
	{
		
			// Only the destination is scaled and offset; the source rectangle reaches
			// Fqweb.DrawTextureWithTexCoords_ in texture pixels.
			dxs = ( dxs * Fqweb.g_fKakudai + fqmain.Draw_Offset_X + fqmain.GameSX ) * fqmain.fScale;
			dys = ( dys * Fqweb.g_fKakudai + fqmain.Draw_Offset_Y + fqmain.GameSY ) * fqmain.fScale;
			dxl = dxl * Fqweb.g_fKakudai * fqmain.fScale;
			dyl = dyl * Fqweb.g_fKakudai * fqmain.fScale;
			
			Fqweb.DrawTextureWithTexCoords_(	new Rect(dxs,dys,dxl,dyl),
									new Rect(sxs,sys,sxl,syl),tex );
		
	}

	
	private void paint_dekachara() //大キャラ
	{

		if( C_SIZE != 6 ) return;

		// Column CPN / 3 and row CPN % 3, so frames run down a column of 3 before moving right.
		int j = CPN / 3 * CharaWidth;
		int k = CPN % 3 * CharaHeight; 
		
		int dy = drawy - fqmain.jisin_Y;

		if( CharaImage != null ){

			g_drawImage_xlyl( CharaImage, drawx, dy, CharaWidth, CharaHeight,
										j, k, CharaWidth, CharaHeight );	
		}
	}
	
	private void paint_chara() //大キャラ以外
	{
		
		int i, j, k;

		j = CPN % 5 * CharaWidth;
		k = CPN / 5 * CharaHeight; 
		
		// The jisin_Y shift is applied to the draw row.
		int dy = drawy - fqmain.jisin_Y;
		
		//みるく超人光線表示
		
  		if( KUROKOGE > 0 ){
			
  			// While frozen, an overlay from MagicBmp replaces the sprite, alternating two frames
  			// on Sys_Count2, with a different pair once KUROKOGE is 64 or less.
  			i = ( fqmain.Sys_Count2 >> 2 ) & 7;
			
			int szx = 80;
			int szyoff = 352; //16*22
			int szxl = 64;
			int szyl = 64;
			
			if( KUROKOGE > 64 ){
				szx = 80 + (i&1)*64;
			}else{
				szx = 208 + (i&1)*64;
			}
  			g_drawImage_xlyl( Fqweb.MagicBmp, drawx, dy, szxl, szyl,
							szx, szyoff, szxl, szyl );
							
  		}else{
			
  			if( POWUP_COUNT > 0 && POWUP_KIND > 1 ){
				
				// The power-up tint pulses once per paint call: red tint for a positive POWUP_SIZE
				// and blue for a negative one, and the tint brightness swings between 0.5 and 1.0.
				if( b_ColorMove ){
					if( f_ColorMove < 1.0f ){
						f_ColorMove += 0.02f;
					}else{
						f_ColorMove = 1.0f;
						b_ColorMove = false;
					}
				}else{
					if( f_ColorMove > f_ColorMimi ){
						f_ColorMove -= 0.02f;
					}else{
						f_ColorMove = f_ColorMimi;
						b_ColorMove = true;
					}
				}
				
				float r,g,b;
				if( POWUP_SIZE > 0 ){
					r = 1f; g = f_ColorMove; b = f_ColorMove;
				}else if( POWUP_SIZE < 0 ){
					r = f_ColorMove; g = f_ColorMove; b = 1f;
				}else{
					r = 1f; g = 1f; b = 1f;
				}
				Fqweb.g_setGUIColor( new Color(r,g,b) );
				
			}else if(PANIC_COUNT > 0 ){
				if(PANIC_KIND == 3){ 
					Fqweb.g_setGUIColor(new Color(1f,0.7f,0.7f)); //赤パニック
				}
				if(PANIC_KIND == 4){ 
					Fqweb.g_setGUIColor(new Color(0.7f,0.7f,1f)); //青パニック
				}
				if(PANIC_KIND == 5){ 
					Fqweb.g_setGUIColor(new Color(0.7f,1f,0.7f)); //緑パニック
				}
				
			}else if(FATIG_TARGET > 0){
				Fqweb.g_setGUIColor(new Color(1f,1f,0.6f));
			}else if(LIFE_TARGET > 0){
				Fqweb.g_setGUIColor(new Color(0.6f,1f,1f));
			}else if( (FLG2 & 0x4000) != 0 ){
				Fqweb.g_setGUIColor(new Color(1f,1f,1f,0.5f));
			}
			
  			// Units with RTYP bit 64 draw no sprite; RTYP bit 128 uses the unit's own CharaImage,
  			// and others use the shared image at CHN_D.
  			if( (RTYP & 64) == 0 ){
				if((RTYP & 128) != 0){
					if( CharaImage != null ){
						g_drawImage_xlyl( CharaImage, drawx, dy, CharaWidth, CharaHeight,
										j, k, CharaWidth, CharaHeight );	
					}
				}else{
					g_drawImage_xlyl( Fqweb.CharaImage[CHN_D], drawx, dy, CharaWidth, CharaHeight,
									j, k, CharaWidth, CharaHeight );	
				}
			}

			// The GUI colour goes back to white so the overlays and later units are not tinted.
			Fqweb.g_setGUIColor(new Color(1f,1f,1f,1f));
			
			if( PANIC_KIND > 1){
				
				int ssx,ssy;int szx = 48; int szy = 48;
				// Panic overlays use 48-pixel frames from MagicBmp; a step above 4 moves to the
				// second row, so step 6 draws column 1 of that row. Kind 2 layers two frames at
				// different rates, and kinds 3 to 5 pick even or odd columns.
				if( PANIC_KIND == 2 ){
					i = (fqmain.Sys_Count2 >> 2) & 7;
					ssy = 16;
					if( i > 4 ){ ssy += 48; i -= 5; }
					ssx = i * 2 * szx;
					
					g_drawImage_xlyl( Fqweb.MagicBmp, drawx+8, dy+8, szx,szy,
							ssx, ssy ,szx , szy  );
					
					i = fqmain.Sys_Count2 & 7;
					ssy = 16;
					if( i > 4 ){ ssy += 48; i -= 5; }
					ssx = i * 2 * szx + szx;
					
					g_drawImage_xlyl( Fqweb.MagicBmp, drawx+8, dy+8, szx,szy,
							ssx, ssy ,szx , szy  );
					
				}else{
					i = (fqmain.Sys_Count2 >> 2) & 7;
					ssy = 16;
					if( i > 4 ){ ssy += 48; i -= 5; }
					if( PANIC_KIND == 3 ) ssx = i * 2 * szx;
					else                  ssx = i * 2 * szx + szx;
					
					g_drawImage_xlyl( Fqweb.MagicBmp, drawx+8, dy+8, szx,szy,
									ssx, ssy ,szx , szy  );
				}

			}
			
  		}
		
// 吹き出し表示
		if( (FLG3 & 0xc00) != 0 && MOVECOD != 0){
			MOVECOD--;
			team.mess_fukidasi_set(S_CCC,drawx,drawy,ZOKUJ);
			if( MOVECOD == 0 ) { FLG3 &= ~0xc00; S_CCC = 0; }
		}

	}
	
	
	private bool is_CharaPut()
	{
		// A unit is drawn only in GameMode 3, when not hidden, not finished dying and with FLG0
		// 128 set; the controlled unit also blinks during the Pouse_CCHANGE pause.
		if( (RTYP & 64) != 0 ) return false;
		
  		if( (FLG2 & 32) != 0 ) return false;
		
  		if( (FLG2 & 16) != 0 && (RTYP & 32) != 0 ) return false;
		
		if( fqmain.GameMode != 3 ) return false;
		
  		if( (FLG0 & 1) != 0 && (FLG0 & 8) != 0 ) return false;
  		
  		if( TOOSI_NUM == fqmain.Control_Hito && fqmain.i_Pouse == fqmain.Pouse_CCHANGE){
  			if( fqmain.Sys_SikouWait < 0.03f ){
  				// The blink period follows Sys_SikouWait: under 0.03 it uses Paint_count bit 0x10,
  				// otherwise bit 0x08.
  				if( (fqmain.Paint_count & 0x10) == 0 ) return false;
  			}else{
  				if( (fqmain.Paint_count & 0x08) == 0 ) return false;
  			}
  		}

  		if( (FLG0 & 128) == 0 ) return false;
		
		return true;
	}
	
	public void paint_hito() 
	{
		
		// Draws the sprite, then redraws the map tiles that overlap its footprint from
		// fqmain.Maptextex at reduced alpha, so walls in front of the unit cover it.
		if( Fqweb == null ) return;
		if( fqmain == null ) return;
		
		int  j,k;
		int  j2;
		byte s1,s2;
		byte d2 = 0;
		
		byte j1;
		byte ss1,ss2,ss3,ss4,ss5,ss6;

		int  px1 = 0;
		int  py1 = 0;
		
		int  dry = drawy - fqmain.jisin_Y;
		
		int   dx1,dy1;
		int   dx3,dy3;
		int   pat_y, pat_xl, pat_yL;
		
		// Image_Off_Y is recomputed on every call, before the visibility check.
		Image_Off_Y = CharaWidth * CPN; // drawPoint重くなるの 対策

		if( is_CharaPut() == false ) return;

// *** キャラクターをとりあえず書く
		if( C_SIZE > 4 ){
			
			paint_dekachara();
			return;
		}
			
		paint_chara();
			
// *** マップの背景を書く

		int maxm = fqmain.mapatrdata.Length;
		
		// The overlay stops when the unit's cell index passes the end of mapatrdata or no tile
		// texture exists.
		int drawmem = (int)(f_Y*MAP_XLM_U + f_X);
		if( maxm < drawmem ) return;
		
		if( fqmain.Maptextex == null ){
			return;
		}

		// Maps 4, 7 and 32 use alpha 0.7 on cells with FLG3 0x100; everywhere the overlay is at
		// 0.5 unless the unit holds (FLG3 4) on a side other than 0.
		if( fqmain.MapNum == 4 || fqmain.MapNum == 7 || fqmain.MapNum == 32 ){
			if( (FLG3 & 256) != 0 ) {
				Fqweb.g_setGUIColor( new Color(1f,1f,1f,0.7f) ); // 透明を3割にする。
			}else if( (FLG3 & 4) == 0 || ZOKUJ == 0 ){
				Fqweb.g_setGUIColor( new Color(1f,1f,1f,0.5f) ); // 透明を5割にする。
			}
		}else if( (FLG3 & 4) == 0 || ZOKUJ == 0 ){
			Fqweb.g_setGUIColor( new Color(1f,1f,1f,0.5f) ); // 透明を5割にする。
		}

		// CTOK bit 16 units skip the tile overlay.
		if( (CTOK & 16) == 0 ){

  		// Each case reads the low two bits of mapatrdata for the cells under the sprite, ORs in
  		// the neighbour in the direction of the current step because the sprite straddles two
  		// cells, and redraws the matching tile area from the map texture at the same screen place.
  		switch(C_SIZE){
			case 1: // ------- 1マス ------
			
				j2 = (int)f_Y;

				j = (int)f_X;

				if( j >= x_movmin && j <= x_movmax && j2 >= y_movmin && j2 <= y_movmax ){
  					// A nonzero value redraws the 16 by 16 tile, or only its lower 8 rows for
  					// value 2.
  					s1 = fqmain.mapatrdata[j2*MAP_XLM_U + j]; s1 &= 3;

					if( mov_x < 0 && j - 1 >= x_movmin ){
  						d2 = fqmain.mapatrdata[j2*MAP_XLM_U + j - 1]; d2 &= 3;
					
  						s1 |= d2;
					}else if( mov_x > 0 && j + 1 < x_movmax ){
  						d2 = fqmain.mapatrdata[j2*MAP_XLM_U + j + 1]; d2 &= 3;
					
  						s1 |= d2;
					}
				
					if( mov_y < 0 && j2 - 1 >= y_movmin ){
  						s2 = fqmain.mapatrdata[(j2 - 1)*MAP_XLM_U + j]; s2 &= 3;
  						s1 |= s2;
					}else if( mov_y > 0 && j2 + 1 < y_movmax ){
  						s2 = fqmain.mapatrdata[(j2 + 1)*MAP_XLM_U + j]; s2 &= 3;
  						s1 |= s2;
					}

					if( s1 != 0){

						dx1 = fqmain.DispMapX + drawx + 24;
						dy1 = fqmain.DispMapY + drawy + 24;
				
						dx3 = drawx + px1 + 24;
						dy3 = dry + py1 + 24;
				
						if( s1 == 2 ){ // kabeyoko
							g_drawImage_xlyl( fqmain.Maptextex, dx3,dy3+8 , 16,8, dx1,dy1+ 8, 16, 8 );
						}else{
							g_drawImage_xlyl( fqmain.Maptextex, dx3,dy3 , 16,16 ,dx1,dy1 ,16, 16);
						}
					}
				}
				
				break;
			
			default://2マス
				
				j2 = (int)f_Y;
				
				// Two 32-pixel columns: the top half is redrawn for value 3 or when both rows read
				// 1, and the bottom half for any nonzero value, its lower 24 rows only for value
				// 2.
				for( k = 0;k<2;k++){
					if( k == 0 )
							j = (int)f_X;
					else    j = (int)f_X + 1;
				
  					s1 = fqmain.mapatrdata[j2*MAP_XLM_U + j]; s1 &= 3;
  					s2 = fqmain.mapatrdata[(j2 + 1)*MAP_XLM_U + j]; s2 &= 3;
				
					if( mov_x < 0 && j - 1 >= x_movmin && j2 + 1 < y_movmax ){
  						d2 = fqmain.mapatrdata[j2*MAP_XLM_U + j - 1]; d2 &= 3;
  						j1 = fqmain.mapatrdata[(j2 + 1)*MAP_XLM_U + j - 1]; j1 &= 3;
					
  						s1 |= d2;
  						s2 |= j1;
					}else if( mov_x > 0 && j + 1 < x_movmax && j2 + 1 < y_movmax){
  						d2 = fqmain.mapatrdata[j2*MAP_XLM_U + j + 1]; d2 &= 3;
  						j1 = fqmain.mapatrdata[(j2 + 1)*MAP_XLM_U + j + 1]; j1 &= 3;
					
  						s1 |= d2;
  						s2 |= j1;
					}
				
					if( mov_y < 0 && j2 - 1 >= y_movmin ){
  						ss1 = fqmain.mapatrdata[(j2 - 1)*MAP_XLM_U + j]; ss1 &= 3;
  						s1 |= ss1;
					}else if( mov_y > 0 && j2 + 2 < y_movmax ){
  						d2 = fqmain.mapatrdata[(j2 + 2)*MAP_XLM_U + j]; d2 &= 3;
  						s2 |= d2;
					}

					if( s1 != 0 || s2 != 0 ){
  					
						dx1 = fqmain.DispMapX + drawx + k*32;
						dy1 = fqmain.DispMapY + drawy;
				
						dx3 = drawx + px1 + k*32;
						dy3 = dry + py1;
					
						pat_xl = 32;
						pat_yL = 32;
  						if( s1 == 1 ){
  							if( s2 == 1 ){ // KABE
  								g_drawImage_xlyl( fqmain.Maptextex, dx3, dy3, pat_xl,pat_yL,
												  dx1, dy1, pat_xl,pat_yL );
							}
						}else if( s1 == 3 ){ // 城内　床
  								g_drawImage_xlyl( fqmain.Maptextex, dx3, dy3, pat_xl,pat_yL,
												  dx1, dy1, pat_xl,pat_yL );
  						}
					}
  					
					if( s2 != 0 ){
						dx1 = fqmain.DispMapX + drawx + k*32;
						dy1 = fqmain.DispMapY + drawy + 32;
				
						dx3 = drawx + px1 + k*32;
						dy3 = dry + py1 + 32;
					
						pat_y = 16;
						pat_xl = 32;
						pat_yL = 32;
  						if( s2 == 2 ){ // KABEYOKO
  							if( pat_yL - 8 > 0 )
  								g_drawImage_xlyl( fqmain.Maptextex, dx3, dy3+pat_y/2, pat_xl,pat_yL - 8,
												  dx1, dy1+pat_y/2 , pat_xl,pat_yL-8);
  						}else{
  							if(pat_yL > 0)
  								g_drawImage_xlyl( fqmain.Maptextex, dx3, dy3, pat_xl,pat_yL,
												  dx1, dy1, pat_xl,pat_yL );
  						}
					}
				
				} //kさんかい

				break;

			case 3://3マス

				j2 = (int)f_Y;
				
				// Three 16-pixel columns over three rows, with the top redrawn for value 3 and the
				// lower rows by the same wall and floor rules.
				for( k = 0;k<3;k++){
					
					j = (int)f_X + k;
					
					if( j >= x_movmin && j <= x_movmax && j2 >= y_movmin && j2 < y_movmax){
						
  						s1 = fqmain.mapatrdata[j2*MAP_XLM_U + j]; s1 &= 3;
  						s2 = fqmain.mapatrdata[(j2 + 1)*MAP_XLM_U + j]; s2 &= 3;
  					
  						ss1 = fqmain.mapatrdata[(j2 + 2)*MAP_XLM_U + j]; ss1 &= 3;
					
						if( mov_x < 0 && j - 1 >= x_movmin ){
  							d2  = fqmain.mapatrdata[j2*MAP_XLM_U + j - 1]; d2 &= 3;
  							j1  = fqmain.mapatrdata[(j2 + 1)*MAP_XLM_U + j - 1]; j1 &= 3;
  							ss3 = fqmain.mapatrdata[(j2 + 2)*MAP_XLM_U + j - 1]; ss3 &= 3;
						
  							s1 |= d2;
  							s2 |= j1;
  							ss1 |= ss3;
						}
						if( mov_x > 0 && j + 1 < x_movmax ){
  							d2 = fqmain.mapatrdata[j2*MAP_XLM_U + j + 1]; d2 &= 3;
  							j1 = fqmain.mapatrdata[(j2 + 1)*MAP_XLM_U + j + 1]; j1 &= 3;
  							ss3 = fqmain.mapatrdata[(j2 + 2)*MAP_XLM_U + j + 1]; ss3 &= 3;
						
  							s1 |= d2;
  							s2 |= j1;
  							ss1 |= ss3;
						}
					
						if( mov_y < 0 && j2 - 1 >= y_movmin){
  							ss2 = fqmain.mapatrdata[(j2 - 1)*MAP_XLM_U + j]; ss2 &= 3;
  							s1 |= ss2;
						}else if( mov_y > 0 && j2 + 2 < y_movmax ){
  							ss2 = fqmain.mapatrdata[(j2 + 3)*MAP_XLM_U + j]; ss2 &= 3;
  							ss1 |= ss2;
						}

						if( s1 == 3 || s2 == 3 ){
					
							dx1 = fqmain.DispMapX + drawx + k*16 + 8;
							dy1 = fqmain.DispMapY + drawy + 8;
					
							dx3 = drawx + px1 + k*16 + 8;
							dy3 = dry + py1 + 8;
					
							g_drawImage_xlyl( fqmain.Maptextex, dx3,dy3, 16,16,dx1, dy1, 16,16 );
						}
						if( s2 != 0 || ss1 != 0 ){
						
							dx1 = fqmain.DispMapX + drawx + k*16 + 8;
							dy1 = fqmain.DispMapY + drawy + 24;
					
							dx3 = drawx + k*16 + 8;
							dy3 = fqmain.GameSY + dry + 24;
					
  							if( s2 == 1 ){
  								if( ss1 == 1 ){ // 城内　壁
  									g_drawImage_xlyl( fqmain.Maptextex, dx3,dy3, 16,16,dx1, dy1, 16,16 );
								}
							}else if( s2 == 3 ){ // 床
  								g_drawImage_xlyl( fqmain.Maptextex, dx3,dy3, 16,16,dx1, dy1, 16,16 );
  							}
						}

						if( ss1 != 0 ){
							dx1 = fqmain.DispMapX + drawx + k*16 + 8;
							dy1 = fqmain.DispMapY + drawy + 40;
					
							dx3 = drawx + px1 + k*16 + 8;
							dy3 = dry + py1 + 40;
					
  							if( ss1 == 2 ){
  									g_drawImage_xlyl( fqmain.Maptextex, dx3,dy3+8, 16,8, dx1, dy1+8, 16,8 );
  							}else{
  									g_drawImage_xlyl( fqmain.Maptextex, dx3,dy3, 16,16,dx1, dy1, 16,16 );
  							}
						}
					}
				}
				
				break;
			
			case 4://4マス
				
				j2 = (int)f_Y;
				
				// Four 16-pixel columns over four rows, drawn like the three-cell case with one
				// more row.
				for( k = 0;k<4;k++){

					j = (int)f_X + k;
					
					if( j >= x_movmin && j <= x_movmax && j2 >= y_movmin && j2 < y_movmax){
						
  						s1 = fqmain.mapatrdata[j2*MAP_XLM_U + j]; s1 &= 3;
  						s2 = fqmain.mapatrdata[(j2 + 1)*MAP_XLM_U + j]; s2 &= 3;
  					
  						ss1 = fqmain.mapatrdata[(j2 + 2)*MAP_XLM_U + j]; ss1 &= 3;
  						ss2 = fqmain.mapatrdata[(j2 + 3)*MAP_XLM_U + j]; ss2 &= 3;
					
						if( mov_x < 0 && j - 1 >= x_movmin ){
  							d2   = fqmain.mapatrdata[j2*MAP_XLM_U + j - 1]; d2 &= 3;
  							j1   = fqmain.mapatrdata[(j2 + 1)*MAP_XLM_U + j - 1]; j1 &= 3;
  							ss3  = fqmain.mapatrdata[(j2 + 2)*MAP_XLM_U + j - 1]; ss3 &= 3;
  							ss4  = fqmain.mapatrdata[(j2 + 3)*MAP_XLM_U + j - 1]; ss4 &= 3;
						
  							s1 |= d2;
  							s2 |= j1;
  							ss1|= ss3;
  							ss2|= ss4;
						}else if( mov_x > 0 && j + 1 < x_movmax ){
  							d2 = fqmain.mapatrdata[j2*MAP_XLM_U + j + 1]; d2 &= 3;
  							j1 = fqmain.mapatrdata[(j2 + 1)*MAP_XLM_U + j + 1]; j1 &= 3;
  							ss3 = fqmain.mapatrdata[(j2 + 2)*MAP_XLM_U + j + 1]; ss3 &= 3;
  							ss4 = fqmain.mapatrdata[(j2 + 3)*MAP_XLM_U + j + 1]; ss4 &= 3;
						
  							s1 |= d2;
  							s2 |= j1;
  							ss1 |= ss3;
  							ss2 |= ss4;
						}
					
						if( mov_y < 0 && j2 - 1 >= y_movmin ){
  							ss5 = fqmain.mapatrdata[(j2 - 1)*MAP_XLM_U + j]; ss5 &= 3;
  							s1 |= ss5;
						}
						else if( mov_y > 0 && j2 + 2 < y_movmax){
  							ss6 = fqmain.mapatrdata[(j2 + 4)*MAP_XLM_U + j]; ss6 &= 3;
  							ss2 |= ss6;
						}
					
						if( s1 == 3 || s2 == 3 ){
					
							dx1 = fqmain.DispMapX + drawx + k*16;
							dy1 = fqmain.DispMapY + drawy;
					
							dx3 = drawx + px1 + k*16;
							dy3 = dry + py1;
					
							g_drawImage_xlyl( fqmain.Maptextex, dx3,dy3, 16,32, dx1, dy1, 16,32 );
						}
						if( ss1 != 0 || ss2 != 0 ){
						
							dx1 = fqmain.DispMapX + drawx + k*16;
							dy1 = fqmain.DispMapY + drawy + 32;
					
							dx3 = drawx + k*16;
							dy3 = fqmain.GameSY + dry + 32;

  							if( ss1 == 1 ){
  								if( ss2 == 1 ){ // 城内　壁
  									g_drawImage_xlyl( fqmain.Maptextex, dx3,dy3, 16,16,dx1, dy1, 16,16 );
								}
							}else if( ss1 == 3 ){ // 床
  								g_drawImage_xlyl( fqmain.Maptextex, dx3,dy3, 16,16,dx1, dy1, 16,16 );
  							}
						}

						if( ss2 != 0 ){
							dx1 = fqmain.DispMapX + drawx + k*16;
							dy1 = fqmain.DispMapY + drawy + 48;
					
							dx3 = drawx + px1 + k*16;
							dy3 = dry + py1 + 48;
					
  							if( ss2 == 2 ){
  							    g_drawImage_xlyl( fqmain.Maptextex, dx3,dy3+8, 16, 8,dx1, dy1+8, 16, 8 );
  							}else{
  							    g_drawImage_xlyl( fqmain.Maptextex, dx3,dy3, 16, 16,dx1, dy1, 16, 16 );
  							}
						}
					}
				}
				
				break;
  		}
		}
		
		// The colour is reset to opaque white so the next drawing starts untinted.
		Fqweb.g_setGUIColor( new Color(1f,1f,1f,1f) );
		
	}
}
