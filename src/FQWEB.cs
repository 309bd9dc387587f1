/*
 * Runs the game's per-frame loop and the services it needs: FixedUpdate advances fqmain's logic,
 * while OnGUI paints the screen for the current fqmain.GameStep and then flushes the batched GL
 * draws. Almost all game state lives in the Main component and its siblings on the MainCamera
 * object, reached through static references set in Awake, so Awake must run before any other
 * method. Start calls init_main, which loads textures and the data buffers before it reads the
 * save, because decoding works inside those buffers. Drawing uses base-screen coordinates scaled
 * by fqmain.fScale; boxes, icons and digit glyphs can be queued during a repaint and drawn as GL
 * quad batches, while other images go straight through GUI. The remaining methods load maps,
 * characters, manuals and music from asset bundles or Resources, encode and decode the save buffer
 * in PlayerPrefs with a checksum, and draw fades and the ending meteor sequence.
 */
using UnityEngine;
using System.Collections;

public class FQWEB : MonoBehaviour
{

  /// <summary>
  /// Capacity of the queued box batch; DrawBoxGL drops any box beyond 180 until DrawBoxGL_DO or the
  /// next repaint resets DrawGL_count.
  /// </summary>
  const int DrawGL_MAX = 180;
  public int DrawGL_count;

  /// <summary>
  /// Capacity of the queued icon batch.
  /// </summary>
  const int DrawIcon_MAX = 100;
  /// <summary>
  /// Number of queued icons; reset at the start of each repaint and by DrawFQ_Icon_DO after it has
  /// drawn them.
  /// </summary>
  public int DrawIcon_count;
  /// <summary>
  /// Capacity of the digit-glyph queue filled by DrawTextureEisuuji_Set; further calls in the same
  /// repaint are ignored.
  /// </summary>
  const int DrawSuuji_MAX = 500;
  public int DrawSuuji_count;

  /// <summary>
  /// Character number that char_stock_load refuses to place in the character table, returning -1
  /// just as it does for an already stocked one.
  /// </summary>
  public int _FQ1_KINSI_CHR = 95;

  /// <summary>
  /// Component references found on the MainCamera object in Awake; because they are static, every
  /// instance of this class shares them.
  /// </summary>
  static GameObject MainCamera;
  static Main fqmain;
  static Grand grand;
  static Status status;
  static DataTable datatb;
  static Camp camp;
  static TeamManeger team;
  static YaManeger ya;

  // ===================
  // public
	public Texture HyousiBmp;
	public Texture FQ_Title;
	public Texture SkipText;

	public Texture FQ_Icon2;
	public Texture EiSuuji;
  public Texture Cross_b;
  public Texture Cross_r;
  public Texture MemberSel;
  public Texture MiniSt;
  public Texture EndBmp;
  public Texture Menu;
  public Texture STteamBmp;
  public Texture TeamBmp;
  public Texture SaveLoadBmp;
  public Texture YNpanelBmp;
  public Texture GameLevelBmp;
  public Texture RetryBmp;
  public Texture PointBmp;

  public Texture Allchara;
  public Texture AllcharaUra;
  public Texture AllcharaEnd;

  /// <summary>
  /// Textures for the character table slots: slot i of fqmain.CIL_Table gets its image loaded into
  /// CharaImage[i] by CharaLoadone or by the URL download coroutine.
  /// </summary>
  public Texture[] CharaImage = new Texture[64];
  public Texture EffectBmp;
  public Texture WhiteBordBmp;
  public Texture MagicBmp;
  public Texture ManualBmp;

  public Sprite MapspriteAL;
  public Texture ALLMAPAL;

  public AudioSource BgmSound;
  public AudioSource EffectSound;
  /// <summary>
  /// Music state: 1 after BgmSetPlay recorded a track while volume was zero, 2 once a track is
  /// playing; BgmLoad only skips a restart when it is 2.
  /// </summary>
  public int SoundState = 0;
  /// <summary>
  /// Clips SE01 to SE13 loaded in Awake, each stored at its number minus one.
  /// </summary>
  public AudioClip[] EffectClip = new AudioClip[13];

  /// <summary>
  /// Fixed steps left before SET_SE6 or SET_SE9 may play again; FixedUpdate decrements them once
  /// per step after the game has started.
  /// </summary>
  private int EQSE6_skipcount = 0;
  private int EQSE9_skipcount = 0;

  /// <summary>
  /// Frames the map stays blacked out while the view centers on the controlled character in
  /// GameStep 30; step 20 sets it to 10 and step 25 to 0.
  /// </summary>
  private int Idoling = 0;
  /// <summary>
  /// Set when GameStep 30 finishes; from then on Draw_PreMap blacks out instead of showing the
  /// cover image.
  /// </summary>
  private bool MapDispStart = false;

  public float g_fKakudai = 1.0f;
  public float g_fKakudai_old = 1.0f;

  public int SCREEN_MOTO_X = 640;
  public int SCREEN_MOTO_Y = 480;

  public int SCREEN_MOTO_X_OLD = -1;
  public int SCREEN_MOTO_Y_OLD = -1;

  public float f_SCREEN_MOTO_X = 640;
  public float f_SCREEN_MOTO_Y = 480;

  public float f_SCREEN_MAX_X = 1024;

  public float f_SCREEN_TATE_X = 640;
  public float f_SCREEN_YOKO_X = 800;
  public float f_SCREEN_MAX_Y = 800;
  public float f_SCREEN_MINI_Y = 480;

  public int SCREEN_X = 640;
  public int SCREEN_Y = 480;

  public float f_SCREEN_X = 640.0f;
  public float f_SCREEN_Y = 480.0f;

  public int BgmNum = -1;

  public bool b_DrawTestAtr = false;

  public int ErrorCode = 0;
  public int DrawTestAtrState = 2;

	/// <summary>
	/// Timing of paint_main measured with realtimeSinceStartup; the sum over 100 repaints is
	/// averaged into GA_deltaTime_avr.
	/// </summary>
	private float GA_deltaTime;
	private float GA_deltaTime_sam = 0;
  public float GA_deltaTime_avr;
	private float GA_nowTime;
	private float GA_oldTime;
  private int GA_Time_count = 0;

  /// <summary>
  /// The allmap_dispmode whose map sprite is loaded; -1 means none yet, so the first
  /// Allmap_graphicload always loads.
  /// </summary>
  public int ALLMAPSW = -1;
  /// <summary>
  /// Connection error image, loaded lazily the first time OnGUI sees load error 1.
  /// </summary>
  private Texture SaverERBmp = null;

  public Material baseMaterial;

	/// <summary>
	/// Queue for DrawBoxGL_DO: parallel arrays of colour and rectangle, valid from 0 to
	/// DrawGL_count - 1.
	/// </summary>
	private Color[] colbuf = new Color[DrawGL_MAX];
	private Rect[] rectbuf = new Rect[DrawGL_MAX];
 
  public Material FQ_IconMaterial;

	/// <summary>
	/// Icon queue entries: tint colour, UV source rectangle and screen destination rectangle,
	/// filled by DrawTextureFQ_Icon_Set.
	/// </summary>
	private Color[] icon_colbuf = new Color[DrawIcon_MAX];
	private Rect[] icon_srectbuf = new Rect[DrawIcon_MAX];
	private Rect[] icon_drectbuf = new Rect[DrawIcon_MAX];

  public Material EiSuujiMaterial;

	/// <summary>
	/// Digit-glyph queue entries in the same layout as the icon queue, filled by
	/// DrawTextureEisuuji_Set.
	/// </summary>
	private Color[] suuji_colbuf = new Color[DrawSuuji_MAX];
	private Rect[] suuji_srectbuf = new Rect[DrawSuuji_MAX];
	private Rect[] suuji_drectbuf = new Rect[DrawSuuji_MAX];

  public Texture2D lineTex;

  public int DrawTexture_count;

  /// <summary>
  /// Falling meteor slots for the ending: screen position, frames left (0 means the slot is free),
  /// sprite row 0 to 2 and scale.
  /// </summary>
  private int[] meteo_x = new int[20];
  private int[] meteo_y = new int[20];
  private int[] meteo_c = new int[20];
  private int[] meteo_type = new int[20];
  private float[] meteo_size = new float[20];

  /// <summary>
  /// Sprite row for each of the ten circles drawn by Draw_Umaru_one.
  /// </summary>
  private int[] umaru_type = new int[] { 0, 1, 2, 0, 1, 2, 0, 1, 2, 0 };
  /// <summary>
  /// Four values per circle for ten circles; Draw_Umaru_one reads x as a fraction of SCREEN_X, y as
  /// a fraction of the height above the bottom status bar, and size as a fraction of SCREEN_X.
  /// </summary>
  private float[] umaru_xy = new float[]
{
  -0.1f, 0.75f, 0.2f, 0.2f, 0.8f, 0.7f,
  0.3f,  0.3f,  0.2f, 0.65f, 0.3f, 0.3f,
  0.5f,  0.5f,  0.4f, 0.4f,  -0.1f, 0.4f,
  0.4f,  0.4f,  0.6f, 0.3f,  0.5f,  0.5f,
  0.3f,  0.5f,  0.5f, 0.5f,  0.2f,  0.2f,
  0.5f,  0.5f,  0.4f, 0.1f,  0.6f,  0.6f,
  -0.3f,  0.1f,  0.7f, 0.7f
};
  /// <summary>
  /// Frames of Draw_Meteo so far; circles begin once it passes 100.
  /// </summary>
  public int meteo_step = 0;

  /// <summary>
  /// Number of circles shown; after the first 100 frames it grows by one every 11 frames, and above
  /// 10 paint_main moves GameStep 101 to 102.
  /// </summary>
  public int umaru_step = 0;
  private int umaru_step_wc = 0;

  /// <summary>
  /// Finds the sibling components on the object named MainCamera and creates two audio sources, one
  /// looping for music and one for one-shot effects. Clip names are zero-padded to two digits: i =
  /// 6 loads Audio/SE/SE06 into EffectClip[5], i = 12 loads Audio/SE/SE12 into EffectClip[11].
  /// </summary>
  void Awake()
  {
    MainCamera = GameObject.Find("MainCamera");
    fqmain = MainCamera.GetComponent<Main>();
    datatb = MainCamera.GetComponent<DataTable>();
    grand = MainCamera.GetComponent<Grand>();
    team = MainCamera.GetComponent<TeamManeger>();
    status = MainCamera.GetComponent<Status>();
    camp = MainCamera.GetComponent<Camp>();
    ya = MainCamera.GetComponent<YaManeger>();

    BgmSound = gameObject.AddComponent<AudioSource>();
    BgmSound.loop = true;

    EffectSound = gameObject.AddComponent<AudioSource>();
    string clip_name;
    for (int i=1;i<= 13; i++)
    {
      if (i < 10)
      {
        clip_name = "Audio/SE/SE0" + i;
      }
      else
      {
        clip_name = "Audio/SE/SE" + i;
      }
      EffectClip[i - 1] = Resources.Load(clip_name) as AudioClip;
    }

    Debug.Log("- FQWEB construct done! -");

  }

	// Use this for initialization
	void Start () {

		// Start runs after every Awake, so the static component references are already set when
		// init_main uses them.
		init_main();

    Debug.Log("- FQWEB Start! -");
	}

	/// <summary>
	/// Advances game logic at the fixed timestep: counts down the sound-effect lockouts, handles
	/// load errors on a touch or left press, then runs one step of fqmain.FQ_Main. Nothing runs
	/// until Game_Start_OK is true.
	/// </summary>
	void FixedUpdate () {

    if (fqmain.Game_Start_OK() == false)
    {
      return;  // Game not start
    }

    if (EQSE6_skipcount > 0)
    {
      EQSE6_skipcount--;
    }
    if (EQSE9_skipcount > 0)
    {
      EQSE9_skipcount--;
    }

    // Error 1 is fatal: the next touch or left press quits the application, and FQ_Main still
    // keeps running until then.
    if (fqmain.iLoad_error == 1)
    {
      // セーブ処理のデータ取得エラー
      if ( (fqmain.g_TouchCount > 0) || (fqmain.Bottan_L))
      {
        Debug.LogError("--- ロードエラーのため強制終了発生 !!!!!!!!!!! ");
        Application.Quit();
      }
    }

    // Error 2 is recoverable: a touch clears it and sets GameStep 90, which paint_main renders as
    // the cover image.
    if (fqmain.iLoad_error == 2)
    {
      // マップ取得エラー
      if ((fqmain.g_TouchCount > 0) || (fqmain.Bottan_L))
      {
        fqmain.iLoad_error = 0;
        fqmain.GameStep = 90;
      }
    }

    fqmain.FQ_Main();
  }

  /// <summary>
  /// Called for every GUI event; actual drawing is limited to Repaint events.
  /// </summary>
  void OnGUI()
  {

    if (fqmain.Game_Start_OK() == false)
    {
      // Before the game starts only the 640x480 cover image is drawn, stretched to SCREEN_X by
      // SCREEN_Y and scaled by fqmain.fScale.
      if (Event.current.type.Equals(EventType.Repaint) && (HyousiBmp != null))
      {
        g_drawImage(HyousiBmp, 0, 0, SCREEN_X, SCREEN_Y, 0, 0, 640, 480);
      }
      return;  // Game not start
    }

    if (fqmain.iLoad_error > 0)
    {
      if (fqmain.iLoad_error == 1)
      {
        // The first pass only loads the image, so it appears from a later call on; either way the
        // method returns and nothing else is painted while error 1 stands.
        if (SaverERBmp == null)
        {
          SaverERBmp = Resources.Load("Sprites/_UI/setuzoku") as Texture;
        }
        else
        {
          if (Event.current.type.Equals(EventType.Repaint))
          {
            // A 256x256 image centered on the base screen: with SCREEN_X 640 and SCREEN_Y 480 it
            // spans 192,112 to 448,368 before scaling.
            g_drawImage(SaverERBmp, (SCREEN_X / 2) - 128, (SCREEN_Y / 2) - 128, (SCREEN_X / 2) + 128, (SCREEN_Y / 2) + 128, 0, 0, 256, 256);
          }
        }

        return;
      }

      // Any other error value shows a warning whose text depends on whether touch input is
      // available, and painting then continues underneath it.
      if (fqmain.g_isTouchOK)
      {
        status.message_keikoku("サーバー接続が切れました！", "画面をタップするとリトライします。");
      }
      else
      {
        status.message_keikoku("通信回線が切れました！", "一旦終了させて、接続をご確認下さい。");
      }

    }

    // Screen_ParaSet and InputCheck_main run on every GUI event that gets this far, not only on
    // repaints.
    fqmain.Screen_ParaSet(false);
    fqmain.InputCheck_main();

    if (Event.current.type.Equals(EventType.Repaint))
    {
      // All draw counters are reset here, so anything queued during Layout or other events is
      // discarded; queue only from code reached through paint_main.
      DrawTexture_count = 0;
      DrawGL_count = 0;
      DrawIcon_count = 0;
      DrawSuuji_count = 0;

      GA_oldTime = Time.realtimeSinceStartup;
      paint_main();
      GA_nowTime = Time.realtimeSinceStartup;
      GA_deltaTime = GA_nowTime - GA_oldTime;
      GA_deltaTime_sam += GA_deltaTime;
      GA_Time_count++;
      // Example: if 100 repaints spend 0.25 s in paint_main in total, GA_deltaTime_avr becomes
      // 0.0025 and the sum starts again from zero.
      if (GA_Time_count >= 100)
      {
        GA_deltaTime_avr = GA_deltaTime_sam / 100.0f;
        GA_Time_count = 0;
        GA_deltaTime_sam = 0;
      }
      // Icons and digit glyphs are flushed last, after all of paint_main's immediate draws, so
      // they appear on top of them.
      DrawFQ_Icon_DO();
      DrawEisuuji_DO();
    }
  }

  /// <summary>
  /// Queues a filled rectangle in GUI pixels for DrawBoxGL_DO and silently drops it once 180 are
  /// queued. Alpha is cut to 70 percent here, so a colour with alpha 1 is drawn at 0.7.
  /// </summary>
  public void DrawBoxGL(Rect rect, Color color)
  {
    if (DrawGL_count >= DrawGL_MAX)
    {
      return;
    }
    color.a = color.a * 0.7f;
    colbuf[DrawGL_count] = color;
    rectbuf[DrawGL_count] = rect;
    DrawGL_count++;
  }


  /// <summary>
  /// Draws every queued box in one GL quad batch with baseMaterial and then empties the queue;
  /// without a material the queue is left as it is.
  /// </summary>
  public void DrawBoxGL_DO()
  {

    if (baseMaterial == null)
    {
      Debug.LogError("Please Assign a material on the inspector");
      return;
    }
    baseMaterial.SetPass(0);

    GL.PushMatrix();
    GL.LoadOrtho(); // これを呼ぶと、以降、スクリーン座標は (0,0)-(1,1) になる

    GL.Begin(GL.QUADS);
    Color color;
    Rect rect;
    for (int i=0;i< DrawGL_count;i++)
    {
      color = colbuf[i];
      rect = rectbuf[i];
      GL.Color(color);
      // GUI rectangles have a top-left origin with y pointing down, while LoadOrtho uses a
      // bottom-left origin over 0..1, so x and y are divided by the screen size and y is flipped.
      // Example on 640x480: rect 64,48,128,96 gives x from 0.1 to 0.3 and y from 0.9 down to 0.7.
      float x0 = (rect.x) / Screen.width;
      float y0 = (rect.y) / Screen.height;
      float x1 = (rect.x + rect.width) / Screen.width;
      float y1 = (rect.y + rect.height) / Screen.height;
      y1 = 1.0f - y1;
      y0 = 1.0f - y0;
      // Vertices run bottom-left, top-left, top-right, bottom-right.
      GL.Vertex3(x0, y1, 0);
      GL.Vertex3(x0, y0, 0);
      GL.Vertex3(x1, y0, 0);
      GL.Vertex3(x1, y1, 0);
    }

    GL.End();
    GL.PopMatrix();
    DrawGL_count = 0;
  }

  /// <summary>
  /// Draws one box immediately in its own GL batch instead of queuing it, with the same 70 percent
  /// alpha and y flip as the queued version.
  /// </summary>
  public void DrawBoxGL_one(Rect rect, Color color)
  {

    if (baseMaterial == null)
    {
      Debug.LogError("Please Assign a material on the inspector");
      return;
    }
    color.a = color.a * 0.7f;
    
    baseMaterial.SetPass(0);

    GL.PushMatrix();
    GL.LoadOrtho(); // これを呼ぶと、以降、スクリーン座標は (0,0)-(1,1) になる

    GL.Begin(GL.QUADS);
    GL.Color(color);


    float x0 = (rect.x) / Screen.width;
    float y0 = (rect.y) / Screen.height;
    float x1 = (rect.x + rect.width) / Screen.width;
    float y1 = (rect.y + rect.height) / Screen.height;
    y1 = 1.0f - y1;
    y0 = 1.0f - y0;
    GL.Vertex3(x0, y1, 0);
    GL.Vertex3(x0, y0, 0);
    GL.Vertex3(x1, y0, 0);
    GL.Vertex3(x1, y1, 0);
    GL.End();
    GL.PopMatrix();
  }

  /// <summary>
  /// Queues a region of FQ_Icon2 for DrawFQ_Icon_DO, tinted by the current GUI.color. sourceRect is
  /// given in texture pixels from the top-left and is converted to UV space with a bottom-left
  /// origin. Example with a 256x256 texture: 32,64,32,32 becomes x 0.125, y 1 - 96/256 = 0.625,
  /// width and height 0.125. Calls beyond 100 queued icons, or while FQ_Icon2 is null, are ignored.
  /// </summary>
  public void DrawTextureFQ_Icon_Set(Rect destRect, Rect sourceRect)
  {
    if (DrawIcon_count >= DrawIcon_MAX)
    {
      return;
    }
    if (FQ_Icon2 == null)
    {
      return;
    }
    int width = FQ_Icon2.width;
    int height = FQ_Icon2.height;
    sourceRect.x = ((float)sourceRect.x / width);
    sourceRect.y = 1.0f - ((float)(sourceRect.y + sourceRect.height) / height);
    sourceRect.width = ((float)sourceRect.width / width);
    sourceRect.height = ((float)sourceRect.height / height);

    icon_srectbuf[DrawIcon_count] = sourceRect;
    icon_drectbuf[DrawIcon_count] = destRect;
    icon_colbuf[DrawIcon_count] = GUI.color;
    DrawIcon_count++;

  }

  /// <summary>
  /// Draws all queued icons with FQ_IconMaterial in one batch; each vertex takes the UV corner on
  /// the same side, so the bottom-left vertex samples sourceRect.x, sourceRect.y. The queue is
  /// emptied only after a successful draw, and OnGUI resets it on the next repaint in any case.
  /// </summary>
  public void DrawFQ_Icon_DO()
  {

    if (FQ_Icon2 == null)
    {
      Debug.LogError("DrawFQ_Icon_DO FQ_Icon2 is NULL !!!");
      return;
    }
    if (FQ_IconMaterial == null)
    {
      Debug.LogError("Please Assign a FQ_IconMaterial on the inspector");
      return;
    }
    FQ_IconMaterial.SetPass(0);

    GL.PushMatrix();
    GL.LoadOrtho(); // これを呼ぶと、以降、スクリーン座標は (0,0)-(1,1) になる

    GL.Begin(GL.QUADS);
    Color color;
    Rect destrect,sourceRect;
    float x0, y0, x1, y1;
    for (int i = 0; i < DrawIcon_count; i++)
    {
      color = icon_colbuf[i];
      sourceRect = icon_srectbuf[i];
      destrect = icon_drectbuf[i];
      GL.Color(color);
      
      x0 = (destrect.x) / Screen.width;
      y0 = (destrect.y) / Screen.height;
      x1 = (destrect.x + destrect.width) / Screen.width;
      y1 = (destrect.y + destrect.height) / Screen.height;
      y1 = 1.0f - y1;
      y0 = 1.0f - y0;
      GL.TexCoord(new Vector3(sourceRect.x, sourceRect.y, 0));
      GL.Vertex3(x0, y1, 0);
      GL.TexCoord(new Vector3(sourceRect.x, sourceRect.y + sourceRect.height, 0));
      GL.Vertex3(x0, y0, 0);
      GL.TexCoord(new Vector3(sourceRect.x + sourceRect.width, sourceRect.y + sourceRect.height, 0));
      GL.Vertex3(x1, y0, 0);
      GL.TexCoord(new Vector3(sourceRect.x + sourceRect.width, sourceRect.y, 0));
      GL.Vertex3(x1, y1, 0);
    }

    GL.End();
    GL.PopMatrix();
    DrawIcon_count = 0;

  }

  /// <summary>
  /// Immediate version of the icon draw: it converts sourceRect from pixels to UV itself and tints
  /// with GUI.contentColor rather than the GUI.color that the queue records.
  /// </summary>
  public void DrawFQ_Icon_one(Rect destRect, Rect sourceRect)
  {
    if (FQ_Icon2 == null)
    {
      Debug.LogError("DrawFQ_Icon_one FQ_Icon2 is NULL !!!");
      return;
    }
    if (FQ_IconMaterial == null)
    {
      Debug.LogError("Please Assign a FQ_IconMaterial on the inspector");
      return;
    }
    FQ_IconMaterial.SetPass(0);

    int width = FQ_Icon2.width;
    int height = FQ_Icon2.height;
    sourceRect.x = ((float)sourceRect.x / width);
    sourceRect.y = 1.0f - ((float)(sourceRect.y + sourceRect.height) / height);
    sourceRect.width = ((float)sourceRect.width / width);
    sourceRect.height = ((float)sourceRect.height / height);

    GL.PushMatrix();
    GL.LoadOrtho(); // これを呼ぶと、以降、スクリーン座標は (0,0)-(1,1) になる

    GL.Begin(GL.QUADS);
    GL.Color(GUI.contentColor);

    float x0 = (destRect.x) / Screen.width;
    float y0 = (destRect.y) / Screen.height;
    float x1 = (destRect.x + destRect.width) / Screen.width;
    float y1 = (destRect.y + destRect.height) / Screen.height;
    y1 = 1.0f - y1;
    y0 = 1.0f - y0;
    GL.TexCoord(new Vector3(sourceRect.x, sourceRect.y, 0));
    GL.Vertex3(x0, y1, 0);
    GL.TexCoord(new Vector3(sourceRect.x, sourceRect.y + sourceRect.height, 0));
    GL.Vertex3(x0, y0, 0);
    GL.TexCoord(new Vector3(sourceRect.x + sourceRect.width, sourceRect.y + sourceRect.height, 0));
    GL.Vertex3(x1, y0, 0);
    GL.TexCoord(new Vector3(sourceRect.x + sourceRect.width, sourceRect.y, 0));
    GL.Vertex3(x1, y1, 0);
    
    GL.End();
    GL.PopMatrix();
  }

  /// <summary>
  /// Same queuing as DrawTextureFQ_Icon_Set but for the EiSuuji glyph sheet, with up to 500 entries
  /// per repaint.
  /// </summary>
  public void DrawTextureEisuuji_Set(Rect destRect, Rect sourceRect)
  {
    if (DrawSuuji_count >= DrawSuuji_MAX)
    {
      return;
    }
    if (EiSuuji == null)
    {
      return;
    }
    int width = EiSuuji.width;
    int height = EiSuuji.height;
    sourceRect.x = ((float)sourceRect.x / width);
    sourceRect.y = 1.0f - ((float)(sourceRect.y + sourceRect.height) / height);
    sourceRect.width = ((float)sourceRect.width / width);
    sourceRect.height = ((float)sourceRect.height / height);

    suuji_srectbuf[DrawSuuji_count] = sourceRect;
    suuji_drectbuf[DrawSuuji_count] = destRect;
    suuji_colbuf[DrawSuuji_count] = GUI.color;
    DrawSuuji_count++;

  }

  /// <summary>
  /// Flushes the glyph queue with EiSuujiMaterial; when EiSuuji is not loaded it returns silently
  /// and the entries are dropped by the next repaint's reset.
  /// </summary>
  public void DrawEisuuji_DO()
  {

    if (EiSuuji == null)
    {
      return;
    }
    if (EiSuujiMaterial == null)
    {
      Debug.LogError("Please Assign a EiSuujiMaterial on the inspector");
      return;
    }
    EiSuujiMaterial.SetPass(0);

    GL.PushMatrix();
    GL.LoadOrtho(); // これを呼ぶと、以降、スクリーン座標は (0,0)-(1,1) になる

    GL.Begin(GL.QUADS);
    Color color;
    Rect destrect, sourceRect;
    float x0, y0, x1, y1;
    for (int i = 0; i < DrawSuuji_count; i++)
    {
      color = suuji_colbuf[i];
      sourceRect = suuji_srectbuf[i];
      destrect = suuji_drectbuf[i];
      GL.Color(color);

      x0 = (destrect.x) / Screen.width;
      y0 = (destrect.y) / Screen.height;
      x1 = (destrect.x + destrect.width) / Screen.width;
      y1 = (destrect.y + destrect.height) / Screen.height;
      y1 = 1.0f - y1;
      y0 = 1.0f - y0;
      GL.TexCoord(new Vector3(sourceRect.x, sourceRect.y, 0));
      GL.Vertex3(x0, y1, 0);
      GL.TexCoord(new Vector3(sourceRect.x, sourceRect.y + sourceRect.height, 0));
      GL.Vertex3(x0, y0, 0);
      GL.TexCoord(new Vector3(sourceRect.x + sourceRect.width, sourceRect.y + sourceRect.height, 0));
      GL.Vertex3(x1, y0, 0);
      GL.TexCoord(new Vector3(sourceRect.x + sourceRect.width, sourceRect.y, 0));
      GL.Vertex3(x1, y1, 0);
    }

    GL.End();
    GL.PopMatrix();
    DrawSuuji_count = 0;

  }

  /// <summary>
  /// Unlike the icon version, sourceRect goes to GL.TexCoord unchanged, so callers must pass it
  /// already in 0..1 UV coordinates with a bottom-left origin.
  /// </summary>
  public void DrawEisuuji_one(Rect destRect, Rect sourceRect)
  {
    if (EiSuujiMaterial == null)
    {
      Debug.LogError("Please Assign a EiSuujiMaterial on the inspector");
      return;
    }
    EiSuujiMaterial.SetPass(0);

    GL.PushMatrix();
    GL.LoadOrtho(); // これを呼ぶと、以降、スクリーン座標は (0,0)-(1,1) になる

    GL.Begin(GL.QUADS);
    GL.Color(GUI.contentColor);

    float x0 = (destRect.x) / Screen.width;
    float y0 = (destRect.y) / Screen.height;
    float x1 = (destRect.x + destRect.width) / Screen.width;
    float y1 = (destRect.y + destRect.height) / Screen.height;
    y1 = 1.0f - y1;
    y0 = 1.0f - y0;
    GL.TexCoord(new Vector3(sourceRect.x, sourceRect.y, 0));
    GL.Vertex3(x0, y1, 0);
    GL.TexCoord(new Vector3(sourceRect.x, sourceRect.y + sourceRect.height, 0));
    GL.Vertex3(x0, y0, 0);
    GL.TexCoord(new Vector3(sourceRect.x + sourceRect.width, sourceRect.y + sourceRect.height, 0));
    GL.Vertex3(x1, y0, 0);
    GL.TexCoord(new Vector3(sourceRect.x + sourceRect.width, sourceRect.y, 0));
    GL.Vertex3(x1, y1, 0);

    GL.End();
    GL.PopMatrix();
  }

  /// <summary>
  /// Outline in the current GUI.contentColor.
  /// </summary>
  public void DrawRect(Rect rect)
  {
    DrawRect(rect, GUI.contentColor);
  }

  /// <summary>
  /// Outlines rect with four 2-pixel strips. The bottom and right strips start one pixel inside the
  /// far edge, so they reach one pixel past it: rect 10,10,100,50 gets a bottom strip over y 59 to
  /// 61. Each strip goes through DrawBoxGL_one, so the alpha is cut to 70 percent.
  /// </summary>
  public void DrawRect(Rect rect, Color color)
  {
    DrawBoxGL_one(new Rect(rect.x, rect.y, rect.width, 2), color);
    DrawBoxGL_one(new Rect(rect.x, rect.y + rect.height - 1, rect.width, 2), color);
    DrawBoxGL_one(new Rect(rect.x, rect.y, 2, rect.height), color);
    DrawBoxGL_one(new Rect(rect.x + rect.width - 1, rect.y, 2, rect.height), color);
  }

  /// <summary>
  /// Draws a pixel-space region of tex with GUI.DrawTextureWithTexCoords after converting it to UV
  /// space as the queued draws do; a null texture is skipped and not counted in DrawTexture_count.
  /// </summary>
  public void DrawTextureWithTexCoords_(Rect destRect, Rect sourceRect, Texture tex)
  {
    if (tex == null)
    {
      return;
    }

    int width = tex.width;
    int height = tex.height;
    sourceRect.x = ((float)sourceRect.x / width);
    sourceRect.y = 1.0f - ((float)(sourceRect.y + sourceRect.height) / height);
    sourceRect.width = ((float)sourceRect.width / width);
    sourceRect.height = ((float)sourceRect.height / height);
    GUI.DrawTextureWithTexCoords(destRect, tex, sourceRect);
    DrawTexture_count++;
  }

  /// <summary>
  /// The three setters choose which GUI colour later draws read: background for g_fillRect, content
  /// for outlines and the immediate single draws, and GUI.color for queued draws, fades and images.
  /// </summary>
  public void g_setColor_b(Color col)
  {
    GUI.backgroundColor = col;
  }

  public void g_setColor(Color col)
  {
    GUI.contentColor = col;
  }

  public void g_setGUIColor(Color col)
  {
    GUI.color = col;
  }

  /// <summary>
  /// Takes base-screen coordinates, scales them by fqmain.fScale with truncation to int, and
  /// outlines the result.
  /// </summary>
  public void g_drawRect(int sx, int sy, int xl, int yl)
  {
    sx = (int)(sx * fqmain.fScale);
    sy = (int)(sy * fqmain.fScale);
    xl = (int)(xl * fqmain.fScale);
    yl = (int)(yl * fqmain.fScale);

    Rect rect = new Rect(sx, sy, xl, yl);
    DrawRect(rect);
  }

  /// <summary>
  /// Fills with GUI.backgroundColor; alpha is cut here and again inside DrawBoxGL_one, so a
  /// background alpha of 1 ends at 0.49.
  /// </summary>
  public void g_fillRect(int sx, int sy, int xl, int yl)
  {
    sx = (int)(sx * fqmain.fScale);
    sy = (int)(sy * fqmain.fScale);
    xl = (int)(xl * fqmain.fScale);
    yl = (int)(yl * fqmain.fScale);

    Color col = GUI.backgroundColor;
    col.a = col.a * 0.7f;
    DrawBoxGL_one(new Rect(sx, sy, xl, yl), col);
  }

  public void g_drawLabel(string str, Rect rect , GUIStyle font_style)
  {
    GUI.Label(rect, str ,font_style);
  }

  /// <summary>
  /// Loads from the first key pair, ParaLoad2 from the second. Both pass isStart true, so a missing
  /// or corrupt save falls back to ParaReLoad and the call still returns true.
  /// </summary>
  public bool ParaLoad()
  {
    return (ParaLoad_sub("Fq1data", "Fq2data", true));
  }
  public bool ParaLoad2()
  {
    return (ParaLoad_sub("Fq1s_data", "Fq2s_data", true));
  }
  /// <summary>
  /// Rebuilds fqmain.grbufdata from two PlayerPrefs strings by reversing savefile_sub's steps in
  /// the opposite order: unpack each pair of characters into one byte, undo the chained XOR,
  /// subtract grbufdata_ran1, then check the 16-bit sum. Both strings must be exactly
  /// grbufdata.Length characters long, and the buffers filled by Game_graphicload must already
  /// exist.
  /// </summary>
  public bool ParaLoad_sub(string Fq1data_name , string Fq2data_name , bool isStart)
  {
    fqmain.randloaded = 1;
    bool bfirst = false;
    int length = fqmain.grbufdata.Length;
    int i;

    if (PlayerPrefs.HasKey(Fq1data_name) && PlayerPrefs.HasKey(Fq2data_name))
    {
      string s1 = "test1";
      s1 = PlayerPrefs.GetString(Fq1data_name, s1);
      string s2 = "test2";
      s2 = PlayerPrefs.GetString(Fq2data_name, s2);
      // A length mismatch skips decoding entirely and is then handled like a missing save.
      if ((s1.Length == length) && (s2.Length == length))
      {
        fqmain.grbufdata_1 = System.Text.Encoding.ASCII.GetBytes(s1);
        fqmain.grbufdata_2 = System.Text.Encoding.ASCII.GetBytes(s2);
        for (i = 0; i < length; ++i)
        {
          // savefile_sub sets the low bit of every character it writes, so a zero byte means the
          // string did not come from it; this is only logged.
          if (fqmain.grbufdata_1[i] == 0)
          {
            Debug.LogError("*ParaLoad Fq1sdata grbufdata_1 == 0 i = " + i);
          }
          if (fqmain.grbufdata_2[i] == 0)
          {
            Debug.LogError("*ParaLoad Fq1sdata grbufdata_2 == 0 i = " + i);
          }
          // Unpacking: bits 1 to 6 of the first character become bits 0 to 5, and bits 1 and 2 of
          // the second become bits 6 and 7. Example: characters 0x0B and 0x07 give (0x0B >> 1) &
          // 0x3F = 0x05, then 0x40 and 0x80 are added, giving 0xC5. A second character with bit 3
          // set yields 255 directly.
          if ((fqmain.grbufdata_2[i] & 0x08) != 0)
          {
            fqmain.grbufdata_ango1[i] = 255;
            Debug.Log("*ParaLoad fqmain.grbufdata[i] == 0xff,  i = " + i);
          }
          else
          {
            fqmain.grbufdata_ango1[i] = (byte)((fqmain.grbufdata_1[i] >> 1) & 0x3f);
            if ((fqmain.grbufdata_2[i] & 0x02) != 0)
            {
              fqmain.grbufdata_ango1[i] = (byte)(fqmain.grbufdata_ango1[i] | 0x40);
            }
            if ((fqmain.grbufdata_2[i] & 0x04) != 0)
            {
              fqmain.grbufdata_ango1[i] = (byte)(fqmain.grbufdata_ango1[i] | 0x80);
            }
          }

        }
        // Undoes the chained XOR: byte 1 is XORed with stored byte 0 plus 0x34, and each later
        // byte with the stored byte before it, which recovers the values savefile_sub had before
        // chaining.
        byte ps = (byte)(fqmain.grbufdata_ango1[0] + 0x34);

        fqmain.grbufdata_ango2[0] = fqmain.grbufdata_ango1[0];
        fqmain.grbufdata_ango2[1] = fqmain.grbufdata_ango1[1];

        for (i = 1; i < length; ++i)
        {
          ps = (byte)(fqmain.grbufdata_ango1[i] ^ ps);
          fqmain.grbufdata_ango2[i] = ps;
          ps = fqmain.grbufdata_ango1[i];
        }

        // Bytes 0 and 1 hold the checksum and were never offset; from byte 2 on, the matching
        // grbufdata_ran1 byte is subtracted, wrapping modulo 256.
        fqmain.grbufdata[0] = fqmain.grbufdata_ango2[0];
        fqmain.grbufdata[1] = fqmain.grbufdata_ango2[1];
        for (i = 2; i < length; ++i)
        {
          fqmain.grbufdata[i] = (byte)(fqmain.grbufdata_ango2[i] - fqmain.grbufdata_ran1[i]);
        }
        // The sum of bytes 2 onward must match byte 0 as its low 8 bits and byte 1 as the next 8.
        // Example: a sum of 300 (0x12C) needs byte 0 = 0x2C and byte 1 = 0x01.
        int sam = 0;
        for (i = 2; i < length; ++i)
        {
          sam = sam + fqmain.grbufdata[i];
        }
        if (fqmain.grbufdata[0] == (byte)(sam & 0xff) && fqmain.grbufdata[1] == (byte)((sam >> 8) & 0xff))
        {
          Debug.Log("*ParaLoad ParaLoad_sub セーブデータ存在！:" + Fq1data_name + ", :" + Fq2data_name);

          // Only a passing checksum copies the buffer into the working data and marks the save as
          // loaded.
          fqmain.Setgrbufdata2work();
          bfirst = true;
          fqmain.grbufdataloaded = 1;

          fqmain.savedataloaded = true;
        }
        else
        {
          Debug.LogError("ParaLoad_sub Check Sam Error !!! grbufdata[0]:" + fqmain.grbufdata[0] + ", (sam & 255):" + (byte)(sam & 0xff) + ", grbufdata[1]:" + fqmain.grbufdata[1] + ", ((sam >> 8):" + (byte)((sam >> 8) & 0xff));
        }
      }
    }

    // With isStart false a failure just returns false, and grbufdata keeps whatever the decoding
    // steps above wrote into it.
    if (!bfirst)
    {
      if (isStart)
      {
        ParaReLoad();
        return true;
      }
      else
      {
        Debug.Log("*NO ParaLoad  LOAD FAIL!!! ");
        return false;
      }
    }
    return true;
  }

  /// <summary>
  /// Starts a fresh game from the bundled Fq1dataCL16 data: sets the main character and level cap
  /// 30, folds g_iKoukanPoint into g_iAdsPoint, writes the result to the first key pair, then runs
  /// Game_Analaze(0) and the opening setup. If the asset is missing, the previous grbufdata is kept
  /// but every other step still runs.
  /// </summary>
  public void ParaReLoad()
  {
    TextAsset textasset = Resources.Load("binary/Fq1dataCL16", typeof(TextAsset)) as TextAsset;
    if (textasset == null)
    {
      Debug.LogError("*ParaReLoad Fq1dataCL16 NO DATA FILE == null error!!! ");
    }
    else
    {
      fqmain.grbufdata = textasset.bytes;
    }

    fqmain.SHUJINKOU = team.HM_CONSTANTIN;
    team.LevelMax = 30;

    fqmain.g_iAdsPoint = fqmain.g_iAdsPoint + fqmain.g_iKoukanPoint;
    fqmain.g_iKoukanPoint = 0;

    savefile();

    fqmain.randloaded = 1;

    fqmain.Game_Analaze(0);
    fqmain.ParaLoad_opening();
    fqmain.grbufdataloaded = 1;
  }

  /// <summary>
  /// Same reset for the second scenario: Fq1dataCL26, a different main character, level cap 50 and
  /// Game_Analaze(1), without the opening setup.
  /// </summary>
  public void ParaReLoad_Honpen()
  {
    TextAsset textasset = Resources.Load("binary/Fq1dataCL26", typeof(TextAsset)) as TextAsset;
    if (textasset == null)
    {
      Debug.LogError("*ParaReLoad Fq1dataCL26 NO DATA FILE == null error!!! ");
    }
    else
    {
      fqmain.grbufdata = textasset.bytes;
    }
    fqmain.SHUJINKOU = team.HM_RITCHIMOND;
    team.LevelMax = 50;

    fqmain.g_iAdsPoint = fqmain.g_iAdsPoint + fqmain.g_iKoukanPoint;
    fqmain.g_iKoukanPoint = 0;

    savefile();


    fqmain.randloaded = 1;

    fqmain.Game_Analaze(1);
    fqmain.grbufdataloaded = 1;
  }

  /// <summary>
  /// savefile writes the first key pair, which ParaLoad reads; savefile2 writes the second pair,
  /// which ParaLoad2 reads.
  /// </summary>
  public bool savefile()
  {
    return savefile_sub("Fq1data", "Fq2data");
  }
  public bool savefile2()
  {
    return savefile_sub("Fq1s_data", "Fq2s_data");
  }
  /// <summary>
  /// Encodes fqmain.grbufdata into two strings of 7-bit characters, stores them in PlayerPrefs and
  /// reads them back to confirm. It does nothing and returns false when UseSave is 0. savedatasaved
  /// is set before any work, so it stays true even if the write fails.
  /// </summary>
  public bool savefile_sub(string Fq1data_name, string Fq2data_name)
  {
    if (fqmain.UseSave == 0)
    {
      // セーブは更新不要
      return false;
    }
    fqmain.savedatasaved = true;
    fqmain.Setwork2grbufdata();
    string savedata_str_1;
    string savedata_str_2;
    int length = fqmain.grbufdata.Length;
    int i;
    int sam = 0;

    // Bytes 0 and 1 are overwritten with the low 16 bits of the sum of all later bytes, low byte
    // first; any higher bits of the sum are dropped.
    for (i = 2; i < length; i++)
    {
      sam = sam + fqmain.grbufdata[i];
    }
    fqmain.grbufdata[0] = (byte)(sam & 0xff);
    fqmain.grbufdata[1] = (byte)((sam >> 8) & 0xff);

    fqmain.grbufdata_ango1[0] = fqmain.grbufdata[0];
    fqmain.grbufdata_ango1[1] = fqmain.grbufdata[1];
    // Each byte from index 2 is shifted by the matching grbufdata_ran1 byte, wrapping modulo 256;
    // grbufdata_ran1 must be at least as long as grbufdata.
    for (i = 2; i < length; i++)
    {
      fqmain.grbufdata_ango1[i] = (byte)(fqmain.grbufdata[i] + fqmain.grbufdata_ran1[i]);
    }
    // Chained XOR: each byte from index 1 is XORed with the previous output, starting from byte 0
    // plus 0x34, so changing one byte alters every later output byte.
    byte ps = (byte)(fqmain.grbufdata_ango1[0] + 0x34);

    fqmain.grbufdata_ango2[0] = fqmain.grbufdata_ango1[0];
    for (i = 1; i < length; i++)
    {
      ps = (byte)(fqmain.grbufdata_ango1[i] ^ ps);
      fqmain.grbufdata_ango2[i] = ps;
    }
    for (i = 0; i < length; i++)
    {
      // Each byte is split across two characters kept between 0x01 and 0x7F, so the ASCII encoding
      // maps them one to one. Example: 0xC5 gives ((0xC5 << 1) + 1) & 0x7F = 0x0B and 0x01 | 0x02
      // | 0x04 = 0x07, which ParaLoad_sub turns back into 0xC5.
      if (fqmain.grbufdata_ango2[i] == 0xff)
      {
        fqmain.grbufdata_1[i] = 0x7f;
        fqmain.grbufdata_2[i] = 0x07;
      }
      else
      {
        byte rz = (byte)(fqmain.grbufdata_ango2[i] << 1);
        fqmain.grbufdata_1[i] = (byte)(rz + 1);
        fqmain.grbufdata_1[i] = (byte)((fqmain.grbufdata_1[i]) & 0x7f);

        fqmain.grbufdata_2[i] = 0x01;
        if ((fqmain.grbufdata_ango2[i] & 0x40) != 0)
        {
          fqmain.grbufdata_2[i] = (byte)(fqmain.grbufdata_2[i] | 0x02);
        }
        if ((fqmain.grbufdata_ango2[i] & 0x80) != 0)
        {
          fqmain.grbufdata_2[i] = (byte)(fqmain.grbufdata_2[i] | 0x04);
        }

      }
    }

    savedata_str_1 = System.Text.Encoding.ASCII.GetString(fqmain.grbufdata_1);
    savedata_str_2 = System.Text.Encoding.ASCII.GetString(fqmain.grbufdata_2);
    // ASCII turns each byte into one character, so this guard fails only if the lengths differ; in
    // that case nothing is written.
    if ((savedata_str_1.Length != length) || (savedata_str_2.Length != length))
    {
      Debug.LogError("*** savedata_str_1,2 ERROR !!!!! :" + Fq1data_name +
        ", savedata_str_1.Length = " + savedata_str_1.Length +
        ", savedata_str_2.Length = " + savedata_str_2.Length);
      return false;
    }
    PlayerPrefs.SetString(Fq1data_name, savedata_str_1);
    PlayerPrefs.SetString(Fq2data_name, savedata_str_2);
    PlayerPrefs.Save();

    // チェック
    string s1 = "test1";
    // The read-back check passes only if both keys exist and both strings still convert to the
    // full buffer length.
    s1 = PlayerPrefs.GetString(Fq1data_name, s1);
    byte[] bs1 = System.Text.Encoding.ASCII.GetBytes(s1);
    string s2 = "test2";
    s2 = PlayerPrefs.GetString(Fq2data_name, s2);
    byte[] bs2 = System.Text.Encoding.ASCII.GetBytes(s2);

    if (PlayerPrefs.HasKey(Fq1data_name) && PlayerPrefs.HasKey(Fq2data_name) && (bs1.Length == length) && (bs2.Length == length))
    {
      Debug.Log("*savefile PlayerPrefs.HasKey  :" + Fq1data_name + ", :" + Fq2data_name + ", ---SAVE DATA--- SAVE OK！");
      return true;
    }
    else
    {
      Debug.LogError("*savefile PlayerPrefs.HasKey  :" + Fq1data_name + ", :" + Fq2data_name + ", ---SAVE DATA--- セーブ失敗！！！");
      return false;
    }
  }

  /// <summary>
  /// Bundle loads return quietly when the bundle is not cached yet, keeping the previous texture;
  /// the Resources loads below set their field to null when the asset is absent.
  /// </summary>
  public void graphicload_EffectBmp()
  {
    if ( fqmain.EffectBundleCache == null) return;
    string fname = "EFFECT1.gif";
    EffectBmp = fqmain.EffectBundleCache.LoadAsset<Texture>(fname);
  }

  public void graphicload_AllcharaEnd()
  {
    if (fqmain.CharaBundleCache == null) return;
    string fname = "AllcharaEnd.png";
    AllcharaEnd = fqmain.CharaBundleCache.LoadAsset<Texture>(fname);
  }

  public void graphicload_GameLevelBmp()
  {
    string str = "Sprites/_UI/gamelevel";
    GameLevelBmp = Resources.Load(str) as Texture;
  }

  public void graphicload_PointBmp()
  {
    string str = "Sprites/_UI/ad_point";
    PointBmp = Resources.Load(str) as Texture;
  }

  public void graphicload_RetryBmp()
  {
    string str = "Sprites/_UI/yarinaosi";
    RetryBmp = Resources.Load(str) as Texture;
  }

  public void graphicload_SaveLoadBmp()
  {
    string str = "Sprites/_UI/save_load";
    SaveLoadBmp = Resources.Load(str) as Texture;
  }

  public void graphicload_MemberSel()
  {
    string str = "Sprites/_UI/smember2";
    MemberSel = Resources.Load(str) as Texture;
  }

  public void graphicload_TeamBmp()
  {
    string str = "Sprites/_UI/team";
    TeamBmp = Resources.Load(str) as Texture;
  }


  /// <summary>
  /// Loads the fixed UI textures and the data buffers that ParaLoad_sub and savefile_sub work in.
  /// grbufdata, grbufdata_1 and grbufdata_2 all come from Fq1dataCL16, and grbufdata_ran1 and both
  /// grbufdata_ango buffers from Fq1sabd, each from its own load, so the buffers in each group
  /// start at the same length. Only the first load of each group is checked for null.
  /// </summary>
  void Game_graphicload()
  {
    string str = "Sprites/_UI/suuji_moji";
    EiSuuji = Resources.Load(str) as Texture;

    str = "Sprites/_UI/cross_b";
    Cross_b = Resources.Load(str) as Texture;

    str = "Sprites/_UI/cross_r";
    Cross_r = Resources.Load(str) as Texture;

    str = "Sprites/_UI/FQ_icon2";
    FQ_Icon2 = Resources.Load(str) as Texture;

    // タイトル
    str = "Sprites/_UI/FQtitel";
    FQ_Title = Resources.Load(str) as Texture;

    str = "Sprites/_UI/FQ_hyousi";
    HyousiBmp = Resources.Load(str) as Texture;

    str = "Sprites/_UI/Skip";
    SkipText = Resources.Load(str) as Texture;

    str = "Sprites/_UI/smember2";
    MemberSel = Resources.Load(str) as Texture;

    str = "Sprites/_UI/team";
    TeamBmp = Resources.Load(str) as Texture;

    str = "Sprites/_UI/steam";
    STteamBmp = Resources.Load(str) as Texture;

    str = "Sprites/_UI/menu";
    Menu = Resources.Load(str) as Texture;

    str = "Sprites/_UI/mini_st";
    MiniSt = Resources.Load(str) as Texture;

    str = "Sprites/_UI/YN_panel";
    YNpanelBmp = Resources.Load(str) as Texture;

    TextAsset textasset = Resources.Load("binary/Fq1dataCL16", typeof(TextAsset)) as TextAsset;
    TextAsset textasset1 = Resources.Load("binary/Fq1dataCL16", typeof(TextAsset)) as TextAsset;
    TextAsset textasset2 = Resources.Load("binary/Fq1dataCL16", typeof(TextAsset)) as TextAsset;
    if (textasset == null)
    {
      Debug.LogError("*Fq1dataCL16 NO DATA FILE == null error!!! ");
    }
    else
    {
      fqmain.grbufdata = textasset.bytes;
      fqmain.grbufdata_1 = textasset1.bytes;
      fqmain.grbufdata_2 = textasset2.bytes;
    }

    TextAsset textassetran = Resources.Load("binary/Fq1sabd", typeof(TextAsset)) as TextAsset;
    TextAsset textassetran1 = Resources.Load("binary/Fq1sabd", typeof(TextAsset)) as TextAsset;
    TextAsset textassetran2 = Resources.Load("binary/Fq1sabd", typeof(TextAsset)) as TextAsset;
    if (textassetran == null)
    {
      Debug.LogError("*Fq1sabd NO DATA FILE  Fq1sabd == null error!!! ");
    }
    else
    {
      fqmain.grbufdata_ran1 = textassetran.bytes;
      fqmain.grbufdata_ango1 = textassetran1.bytes;
      fqmain.grbufdata_ango2 = textassetran2.bytes;
      Debug.Log("*Fq1sabd LOAD INIT DATA , grbufdata_ran1.Length= " + fqmain.grbufdata_ran1.Length);
    }
    

  }

  /// <summary>
  /// Loads the whole-map sprite for the current allmap_dispmode from the map bundle: mode 1 uses
  /// map202.png and any other mode map203.png. It returns early when that mode is already loaded.
  /// </summary>
  public void Allmap_graphicload()
  {
    if (fqmain.MapBundleCache == null)
    {
      Debug.LogError("Allmap_graphicload  MapBundleCache == null error!!! ");
      return;
    }
    // すでにマップバンクから読み込んでいたら復帰
    if (ALLMAPSW == fqmain.allmap_dispmode)
    {
      return;
    }
    // The mode is recorded before loading, so a failed load is not retried until the mode changes.
    ALLMAPSW = fqmain.allmap_dispmode;

    string Mapfilename;
    if (ALLMAPSW == 1)
    {
      Mapfilename = "map202.png";
    }
    else
    {
      Mapfilename = "map203.png";
    }

    MapspriteAL = fqmain.MapBundleCache.LoadAsset<Sprite>(Mapfilename);
    ALLMAPAL = MapspriteAL.texture;
    // Frees the previous map texture once nothing refers to it.
    Resources.UnloadUnusedAssets();
    if (ALLMAPAL == null)
    {
      Debug.LogError(Mapfilename + " MapLtex null error!!! ");
    }
  }

  /// <summary>
  /// Flag 0 picks endgrph; any other value picks endgrph2.
  /// </summary>
  public void End_graphicload(int flag)
  {
    string str;
    if (flag == 0)
    {
      str = "Sprites/_UI/endgrph";
    }
    else
    {
      str = "Sprites/_UI/endgrph2";
    }
    EndBmp = Resources.Load(str) as Texture;

  }

  /// <summary>
  /// Loads manual page num from the manual bundle, treating anything outside 1..15 as 1 (0 and 16
  /// both give manual_1). The previous page is released through fqmain before the new one is
  /// fetched, and the scroll position is reset; with no bundle cached nothing changes.
  /// </summary>
  public void LoadManual(int num)
  {
    if (num < 1 || num > 15)
    {
      num = 1;
    }

    string fname = "manual_" + num;
    
    if (fqmain.ManualeBundleCache == null)
    {
      return;
    }

    if (ManualBmp != null)
    {
      fqmain.ManualBundleRelease();
    }
    ManualBmp = fqmain.GetManualFromAssetBundle(fname);

    fqmain.Manual_Ypos = 0;
  }

  /// <summary>
  /// Startup sequence called from Start. Game_graphicload must come first because ParaLoad decodes
  /// into the buffers it creates; the character table is cleared to -1 and ParaInit runs before the
  /// save is loaded, and GameInitStep 1 is set last.
  /// </summary>
  public void init_main()
  {
    Game_graphicload();
    fqmain.CIL_SUU = 0;
    for (int i = 0; i < fqmain.OBJMAX; i++)
    {
      fqmain.CIL_Table[i] = -1;
    }

    fqmain.ParaInit();

    ParaLoad();
    fqmain.DispMapX = 0;
    fqmain.DispMapY = 0;
    fqmain.CheckTekiTeam();

    fqmain.GameInitStep = 1;
  }

  /// <summary>
  /// Chooses which map to load for fqmain.MapNum and loads it unless it is already the loaded one.
  /// The substitute table holds pairs of map number and replacement, at most 128 pairs, ending at a
  /// map entry of -1, and the first match wins. The switch then overrides that result for certain
  /// maps when items or event flags are present.
  /// </summary>
  public void MapDataLoad(bool bMapOutInit)
  {
    int i;

    System.GC.Collect();

    fqmain.i_EventAnime = -1;

    // Without a table or item match, the map itself is loaded.
    fqmain.LDMapNum = fqmain.MapNum;

    for (i = 0; i < 128; ++i)
    {

      if (fqmain.MapNum == datatb.DAIYOUMAPTAB_GET(i * 2))
      {
        fqmain.LDMapNum = datatb.DAIYOUMAPTAB_GET(i * 2 + 1);
        break;
      }

      if (datatb.DAIYOUMAPTAB_GET(i * 2) == -1)
      {
        break;
      }
    }

    // Example: for MapNum 51, map 201 is used only when items 1814 and 1925 are both held;
    // otherwise the table result stays.
    switch(fqmain.MapNum)
    {
      case 4:
        {
          // マイワールマスター
          if (fqmain.ItemBuffa_Check(1810))
          {
            fqmain.LDMapNum = 153;
          }
          break;
        }
      case 33:
        {
          // 光の宝玉
          if (fqmain.ItemBuffa_Check(1811))
          {
            fqmain.LDMapNum = 170;
          }
          break;
        }
      case 46:
        {
          // 闇の宝玉
          if (fqmain.ItemBuffa_Check(1812))
          {
            fqmain.LDMapNum = 171;
          }
          break;
        }
      case 50:
        {
          // ドラゴンゴールド
          if (fqmain.ItemBuffa_Check(1813))
          {
            fqmain.LDMapNum = 200;
          }
          break;
        }
      case 51:
        {
          // 天空鎧
          if (fqmain.ItemBuffa_Check(1814) && fqmain.ItemBuffa_Check(1925))
          {
            fqmain.LDMapNum = 201;
          }
          break;
        }
      case 152:
        {
          // ラスボス回復場所
          if (fqmain.b_AutoMode && fqmain.b_OpenEvent)
          {
            fqmain.LDMapNum = 154; // 脱出の螺旋
          }
          break;
        }
    }
    // LoadNumであっても、既にそのマップを読み込んでいたら再度読み込む必要はない
    if (fqmain.LDMapNumPush == fqmain.LDMapNum)
    {
      // Resolving to the same map again only refreshes its parameters; the warp table, map-exit
      // flags and effect settings below are left as they were.
      fqmain.SetMapPara();
      return;
    }
    fqmain.LDMapNumPush = fqmain.LDMapNum;

    fqmain.SetMap(fqmain.LDMapNum);

    // When requested, all 160 warp entries are cleared and the two map-exit flags are recomputed
    // from team.NextMap_check.
    if (bMapOutInit)
    {
      for (i = 0; i < 160; ++i)
      {
        fqmain.MAP_WARP[i] = -1;
      }
      fqmain.MapOutCheck[0] = 0;
      if (team.NextMap_check(0) == true)
      {
        fqmain.MapOutCheck[0] = 1;
      }
      fqmain.MapOutCheck[1] = 0;
      if (team.NextMap_check(1) == true)
      {
        fqmain.MapOutCheck[1] = 1;
      }
    }

    // Every real map load drops the effect texture reference; gi_Effect becomes nonzero only
    // during the opening event, 1 on map 152 and 2 on map 47.
    fqmain.gi_Effect = 0;
    if (EffectBmp != null)
    {
      EffectBmp = null;
    }
    if (fqmain.b_OpenEvent)
    {
      // オープニングか
      if (fqmain.MapNum == 152)
      {
        // ラスボス
        fqmain.gi_Effect = 1;
      }
      if (fqmain.MapNum == 47)
      {
        // ドラゴンゴールド
        fqmain.gi_Effect = 2;
      }
    }
  }

  /// <summary>
  /// Derives the visible tile range from the loaded map's pixel size in 16-pixel tiles: a 640 by
  /// 480 map gives MAP_XLM 40 and MAP_YLM 30, with the range starting at 0,0. Drawing offsets, map
  /// flags and zoom are then reset.
  /// </summary>
  public void MapDataLoadDone()
  {

    fqmain.MAP_XS = 0;
    fqmain.MAP_YS = 0;

    fqmain.MAP_XLM = fqmain.MapWidth / 16;
    fqmain.MAP_YLM = fqmain.MapHeight / 16;
    fqmain.MAP_XE = fqmain.MAP_XS + fqmain.MAP_XLM;
    fqmain.MAP_YE = fqmain.MAP_YS + fqmain.MAP_YLM;

    fqmain.MAP_XLM_U = fqmain.MapWidth / 16;
    fqmain.MAP_YLM_U = fqmain.MapHeight / 16;

    fqmain.Set_Draw_Offset();
    fqmain.Map_HanyouFlag_cls();

    fqmain.Kakudai_Init();
  }

  /// <summary>
  /// b_CanCall is true only when isHonpen is true and status.engun_iru_mawari returns true; in
  /// every other case it is cleared.
  /// </summary>
  public void engun_iru_mawari_()
  {
    fqmain.b_CanCall = false;
    if (fqmain.isHonpen() == false) return;

    if (status.engun_iru_mawari())
    {
      fqmain.b_CanCall = true;
    }
    
  }


  // Bgm_VolSet>
  public void Bgm_VolSet(int vol)
  {
    // Clamps the volume into 0..10 (-3 becomes 0, 12 becomes 10) and stores it; a nonzero volume
    // restarts music through BgmLoad without the same-track check, and zero stops it.
    if (vol < 0)
    {
      vol = 0;
    }
    if (vol > 10)
    {
      vol = 10;
    }
    fqmain.SoundVol = vol;

    if (fqmain.SoundVol != 0)
    {
      BgmLoad(false);
    }
    else
    {
      BgmSound.Stop();
    }
  }


  /// <summary>
  /// Picks the track for the current map and starts it through BgmSetPlay. The opening event forces
  /// track 10, and track numbers above 15 are ignored. With jyouken true the call does nothing if
  /// that track is already playing.
  /// </summary>
  public void BgmLoad(bool jyouken)
  {
    int bgm_n;
    bgm_n = datatb.BGMDAT_GET(fqmain.MapNum);
    if(fqmain.b_OpenEvent)
    {
      // オープニング仕様
      bgm_n = 10;
    }
    // On map 60 the table track is restored when the chosen track is 10 and both items are held;
    // in every other case, if track 10 is already current the call returns and keeps it playing.
    if(fqmain.MapNum == 60)
    {
      // ティリーの町
      if ((bgm_n == 10) && fqmain.ItemBuffa_Check(1930) && fqmain.ItemBuffa_Check(1931))
      {
        // ティリーと魔法少女マドカの本
        bgm_n = datatb.BGMDAT_GET(fqmain.MapNum);
      }
      else
      {
        if( BgmNum == 10)
        {
          return;
        }
      }
    }

    if (bgm_n > 15)
    {
      return;
    }
    if ((jyouken == true) && (bgm_n == BgmNum) && (SoundState == 2))
    {
      return;
    }
    BgmSetPlay(bgm_n);
  }

  /// <summary>
  /// Records the track and stops the current music first. At volume 0 only SoundState 1 is set, so
  /// a later Bgm_VolSet can start it. Names are zero-padded: track 7 gives bgm07.mp3 and track 12
  /// gives bgm12.mp3. If the music bundle is not cached the music stays stopped and SoundState
  /// keeps its old value.
  /// </summary>
  public void BgmSetPlay(int newBgmNum)
  {
    BgmNum = newBgmNum;
    BgmSound.Stop();
    if (fqmain.SoundVol == 0)
    {
      SoundState = 1; // bgm_load_ok
      return;
    } else {
      string Filename;
      if (BgmNum< 10)
      {
        Filename = "bgm0" + BgmNum + ".mp3";
      } else {
        Filename = "bgm" + BgmNum + ".mp3";
      }
      if (fqmain.BGMBundleCache == null)
      {
        return;
      }
      BgmSound.clip = Resources.Load(Filename) as AudioClip;
      BgmSound.clip = fqmain.BGMBundleCache.LoadAsset<AudioClip>(Filename);
      BgmSound.Play();
      SoundState = 2; // bgm_load_ok
    }
  }

  // <<===< SE >===<< 
  public void SET_SE6()
  {
    // Plays EffectClip[6] once, unless the volume is 0 or the lockout counter is still running.
    if (fqmain.SoundVol == 0)
    {
      return;
    }
    if (EQSE6_skipcount != 0)
    {
      return;
    }
    EffectSound.PlayOneShot(EffectClip[6]);
    // Blocks SE6 for 100 fixed steps, so repeated calls do not stack the sound.
    EQSE6_skipcount = 100;
  }
  /// <summary>
  /// Same as SET_SE6 for EffectClip[9], with a lockout of 10 fixed steps.
  /// </summary>
  public void SET_SE9()
  {
    if (fqmain.SoundVol == 0)
    {
      return;
    }
    if (EQSE9_skipcount != 0)
    {
      return;
    }
    EffectSound.PlayOneShot(EffectClip[9]); // 回復音
    EQSE9_skipcount = 10;
  }

  // ==================
  public void CharaLoad()
  {
    // After asking team to load its characters, starts loading every table slot whose flag is 0.
    // Slot flags used in this class: 0 requested, 1 downloading from a URL, 2 loaded.
    team.load_all_chara();
    if (fqmain.CIL_SUU == 0)
    {
      return;
    }
    int c_num;

    for (int i = 0; i < fqmain.CIL_SUU; i++)
    {
      c_num = fqmain.CIL_Table[i];
      if (c_num >= 0 && fqmain.CIL_Table_Flag[i] == 0)
      {
        CharaLoadone(c_num, i);
      }
    }
  }

  /// <summary>
  /// Loads character c_num into slot i, trying the character bundle first. Names are zero-padded: 5
  /// gives C05.png and 42 gives C42.png. If the bundle lacks the file, the same name is fetched
  /// under strMyUrl/_Chara and the slot stays marked as downloading until the coroutine finishes.
  /// CharaBundleCache must be set before calling.
  /// </summary>
  public void CharaLoadone(int c_num, int i)
  {
    string Filename;
    if (c_num < 10)
    {
      Filename = "C0" + c_num + ".png";
    }
    else
    {
      Filename = "C" + c_num + ".png";
    }

    CharaImage[i] = fqmain.CharaBundleCache.LoadAsset<Texture>(Filename);
    if (CharaImage[i] == null)
    {
      // パックしていない
      Debug.Log("---CharaLoadone fname:" + Filename + ", i:" + i + " バンドルに見つかりません !!!");
      if (c_num < 10)
      {
        Filename = fqmain.strMyUrl + "/_Chara/C0" + c_num + ".png";
      }
      else
      {
        Filename = fqmain.strMyUrl + "/_Chara/C" + c_num + ".png";
      }
      fqmain.CIL_Table_Flag[i] = 1;
      StartCoroutine(chrload_fromURL(Filename, i));
    }
    else
    {
      fqmain.CIL_Table_Flag[i] = 2;
    }
  }

  /// <summary>
  /// Downloads a texture for slot i; on success it replaces CharaImage[i] and marks the slot
  /// loaded.
  /// </summary>
  private IEnumerator chrload_fromURL(string url, int i)
  {
    using WWW www = new WWW(url);
    yield return www;
    if (www.isDone)
    {
      if (string.IsNullOrEmpty(www.error) == false)
      {
        Debug.LogError("---chrload_fromURL url:" + url + ", i:" + i + " DL error !!!");
        // A failed download raises error 2, which FixedUpdate turns into a return to the cover
        // step on touch; the slot goes back to requested, so the next CharaLoad fetches it again.
        fqmain.iLoad_error = 2;
        fqmain.CIL_Table_Flag[i] = 0;
        yield break;
      }
      CharaImage[i] = null;
      CharaImage[i] = www.texture;
      fqmain.CIL_Table_Flag[i] = 2;
    }
  }

  /// <summary>
  /// Returns -1 while team's characters are still loading or any slot is downloading, else 0. Slots
  /// still at flag 0 do not count as pending, so CharaLoad must already have run.
  /// </summary>
  public int CharaLoad_check()
  {
    if (team.check_load_all_chara() == false)
    {
      return -1;
    }

    if (fqmain.CIL_SUU == 0)
    {
      return 0;
    }

    int c_num;

    for (int i = 0; i < fqmain.CIL_SUU; i++)
    {
      c_num = fqmain.CIL_Table[i];
      if (c_num >= 0 && fqmain.CIL_Table_Flag[i] == 1)
      {
        return -1;
      }

    }
    return 0;
  }

  /// <summary>
  /// Returns the first slot index holding character CHN, or -1 when CHN is not in the table.
  /// </summary>
  public int char_stock_chk(int CHN)
  {
    if (fqmain.CIL_SUU != 0)
    {
      for (int i = 0; i < fqmain.CIL_SUU; i++)
      {
        if (CHN == fqmain.CIL_Table[i])
        {
          return i;
        }
      }
    }
    return -1;
  }

  /// <summary>
  /// Reserves a table slot for CHN, records it in fqmain.gCHN_D and marks it in use. Returns -1
  /// when nothing needs loading (the refused character or one already stocked), otherwise CHN so
  /// the caller knows a load is due. Slots are tried in this order: a cleared slot (-1), a new slot
  /// while CIL_SUU is below OBJMAX, then a slot whose use mark is negative.
  /// </summary>
  public int char_stock_load(int CHN)
  {
    if (CHN == _FQ1_KINSI_CHR)
    {
      return -1;
    }
    int i;

    if (fqmain.CIL_SUU != 0)
    {
      for (i = 0; i < fqmain.CIL_SUU; i++)
      {
        if (CHN == fqmain.CIL_Table[i])
        {
          fqmain.gCHN_D = i;
          fqmain.CIL_Table_use[i] = 1;
          return -1;
        }
      }
    }
    for (i = 0; i < fqmain.CIL_SUU; i++)
    {
      if (fqmain.CIL_Table[i] == -1)
      {
        fqmain.gCHN_D = i;
        fqmain.CIL_Table[i] = CHN;
        fqmain.CIL_Table_Flag[i] = 0;
        fqmain.CIL_Table_use[i] = 1;
        return CHN;
      }
    }

    if (fqmain.CIL_SUU < fqmain.OBJMAX)
    {
      fqmain.gCHN_D = fqmain.CIL_SUU;
      fqmain.CIL_Table[fqmain.CIL_SUU] = CHN;
      fqmain.CIL_Table_Flag[fqmain.CIL_SUU] = 0;
      fqmain.CIL_Table_use[fqmain.CIL_SUU] = 1;
      fqmain.CIL_SUU++;
      return CHN;
    }

    // イラストの置き換え
    // 使用してないキャラ情報を置き換え
    for (i = 0; i < fqmain.CIL_SUU; i++)
    {
      if (fqmain.CIL_Table_use[i] < 0)
      {
        fqmain.gCHN_D = i;
        fqmain.CIL_Table[i] = CHN;
        fqmain.CIL_Table_Flag[i] = 0;
        fqmain.CIL_Table_use[i] = 1;
        return CHN;
      }
    }

    // When every slot is taken and in use, only an error is logged; the table and gCHN_D are
    // unchanged, yet CHN is still returned.
    Debug.LogError("---Char_stocke Load!!! CHN:" + CHN + ", CHN_D:" + fqmain.gCHN_D);

    return CHN;
  }
  
  /// <summary>
  /// Drawn while GameStep is below 20. During a whole-map move the transition is drawn while the
  /// average of the four load progress values lies strictly between 0 and 1: values 0.5, 0.5, 1 and
  /// 0 average 0.5, and the move is drawn at 1 - 0.5. Otherwise the screen is black once map
  /// display has started, or shows the cover image before that.
  /// </summary>
  void Draw_PreMap()
  {
    if (fqmain.isAllMapSenyou)
    {
      fqmain.MapTotalProg = (fqmain.MapProg + fqmain.MapUpProg + fqmain.MapOptProg + fqmain.MapDatProg)/4.0f;
      if (fqmain.MapTotalProg < 1.0f && fqmain.MapTotalProg > 0.0f)
      {
        grand.paint_allmapgrand();
        camp.allmap_mapname_draw();
        camp.allmap_chara_ido_draw(fqmain.AllMapIdoTeam, fqmain.AllMapOldDispNum, fqmain.AllMapDispNum, 1.0f - fqmain.MapTotalProg);
        camp.title_draw_back();
        camp.state_draw();
        camp.paint_butaimove_mess();
        fqmain.Paint_count++;
      }
      else
      {
        BlackOut();
      }
    } else if (MapDispStart == true)
    {
      BlackOut();
    } else if (HyousiBmp != null)
    {
      g_drawImage(HyousiBmp, 0, 0, SCREEN_X, SCREEN_Y, 0, 0, 640, 480);
    }
  }

  /// <summary>
  /// Paints one frame for fqmain.GameStep and advances a few display-driven steps: 20 and 25 wait
  /// for loads and then go to 30, 30 counts down Idoling and then goes to 40, 101 moves to 102, and
  /// 104 to 105. effect_count advances once per repaint and drives the shake and the loading
  /// animation.
  /// </summary>
  void paint_main()
  {
    fqmain.effect_count++;
    // Screen shake: jisin_DY shrinks as jisin_Count falls past a half, a quarter, an eighth and a
    // sixteenth of jisin_CountLimmit. Example with limit 64 and DYMAX 8: counts of 33 and up give
    // 8, 17 to 32 give 4, 9 to 16 give 2, and lower counts give 1. jisin_Y masks an even number
    // that changes every 4 frames, so with DY 8 it alternates between 0 and 8 every 16 frames, and
    // with DY 1 it is always 0.
    if (fqmain.jisin_Count != 0)
    {
      fqmain.jisin_Count--;
      if (fqmain.jisin_Count != 0)
      {
        if (fqmain.jisin_Count > (fqmain.jisin_CountLimmit >> 1))
        {
          fqmain.jisin_DY = fqmain.jisin_DYMAX;
        }
        else if (fqmain.jisin_Count > (fqmain.jisin_CountLimmit >> 2))
        {
          fqmain.jisin_DY = fqmain.jisin_DYMAX >> 1;
        }
        else if (fqmain.jisin_Count > (fqmain.jisin_CountLimmit >> 3))
        {
          fqmain.jisin_DY = fqmain.jisin_DYMAX >> 2;
        }
        else if (fqmain.jisin_Count > (fqmain.jisin_CountLimmit >> 4))
        {
          fqmain.jisin_DY = fqmain.jisin_DYMAX >> 3;
        }
        else
        {
          fqmain.jisin_DY = 1;
        }
        fqmain.jisin_Y = (((fqmain.effect_count >> 2) * 2) & fqmain.jisin_DY);
      }
      else
      {
        fqmain.jisin_Y = 0;
      }
    }
    if (fqmain.GameStep < 20)
    {
      Draw_PreMap();
      // The loading message index cycles through 0 to 3, changing every 32 repaints.
      status.LOADING_Mess((fqmain.effect_count >> 5) & 3);

      return;
    }
    switch (fqmain.GameStep)
    {
      case 20:
        {
          if ((CharaLoad_check()) != 0)
          {
            BlackOut();
          }
          else if ((fqmain.mapatrdataloaded != 0) && (fqmain.maploaded != 0) && (fqmain.mapuploaded != 0) && (fqmain.mapoptloaded != 0))
          {
            // Outside the opening, arriving by a map move triggers an autosave, unless a save was
            // just loaded, which only clears that flag, or a save has already been made.
            if ((!(fqmain.b_OpenEvent)) && (fqmain.n_MapIdouCount > 0))
            {
              if (fqmain.savedataloaded)
              {
                fqmain.savedataloaded = false;

              }
              else
              {
                if (fqmain.savedatasaved == false)
                {
                  savefile();
                }
              }


            }

            // Ten frames of centering before the map is shown; step 25 uses none.
            Idoling = 10;
            status.Set_FormIcon();

            fqmain.GameStep = 30;

          }
          else
          {
            BlackOut();
          }
          break;
        }

      case 25:
        {
          if ((CharaLoad_check()) != 0)
          {
            BlackOut();
          }
          else
          {
            Idoling = 0;
            status.Set_FormIcon();

            fqmain.GameStep = 30;

            BlackOut();
          }
          break;
        }
      case 30:
        {
          fqmain.isKoteiKey = false;
          fqmain.isCrossKey = false;
          fqmain.g_iCrossKeyIn = -1;
          fqmain.giCrossKey_dx = 0;
          fqmain.giCrossKey_dy = 0;
          fqmain.GameMode = 3;
          // During those frames the view is recentred on the controlled character every frame,
          // converting its tile position to pixels by multiplying by 16.
          if (((Idoling > 0)) && (fqmain.Control_Hito >= 0))
          {
            float cx = team.hito_[fqmain.Control_Hito].f_X;
            float cy = team.hito_[fqmain.Control_Hito].f_Y;
            grand.Hito_screen_d(cx * 16.0f, cy * 16.0f, 0);
          }

          if (Idoling > 0)
          {
            Idoling--;
          }
          else
          {
            MapDispStart = true;

            fqmain.GameStep = 40;

          }
          BlackOut();
          break;
        }
      case 40:
        {
          fqmain.GameMode = 3;
          // In step 40 the whole-map pause replaces the normal map, characters, projectiles and
          // fades.
          if (fqmain.i_Pouse == fqmain.Pouse_ALLMAP)
          {
            camp.allmap_move();
            grand.paint_allmapgrand();
            camp.allmap_mapname_draw();
            camp.allmap_chara_draw(-1);
            status.paint();
          }
          else
          {
            grand.paint_grand();
            team.paint_team();
            ya.paint_tama();
            status.paint_m();
            MapChang_Fade();
            MagicEffect_Fade();
            status.paint();
            Opening_Fade();
          }
          fqmain.Paint_count += 1;
          break;
        }
      case 50:
        {
          fqmain.GameMode = 5;
          grand.paint_grand();
          if (fqmain.isAllMap == true)
          {
            camp.allmap_mapname_draw();
            camp.allmap_chara_draw(-1);
          }
          camp.paint();
          fqmain.Paint_count += 1;
          break;
        }
      case 70:
      case 60:
        {
          BlackOut();

          break;
        }
      case 71:
        {
          if (fqmain.isAllMapSenyou)
          {
            grand.paint_allmapgrand();
            camp.allmap_mapname_draw();
            camp.allmap_chara_ido_draw(fqmain.AllMapIdoTeam, fqmain.AllMapOldDispNum, fqmain.AllMapDispNum, fqmain.f_ZentaizuMove);

            camp.title_draw_back();
            camp.state_draw();
            camp.paint_butaimove_mess();
            fqmain.Paint_count += 1;
          }
          else
          {
            BlackOut();
          }
          break;
        }
      case 72:
        {
          BlackOut();

          break;
        }
      case 73:
        {
          grand.paint_allmapgrand();
          camp.allmap_mapname_draw();
          camp.allmap_chara_draw(-1);
          camp.title_draw_back();
          status.semekomi_select();
          fqmain.Paint_count += 1;
          break;
        }

      case 75:
      case 76:
      case 77:
      case 78:
        {
          BlackOut();
          break;
        }
      case 80:
      case 81:
      case 82:
        {
          grand.paint_grand();
          team.paint_team();
          ya.paint_tama();
          status.paint_m();
          status.paint();
          if (fqmain.GameStep == 81) camp.paint_butaimove_mess();
          fqmain.Paint_count += 1;
          break;
        }
      case 90:
      case 91:
      case 92:
        {
          if (HyousiBmp != null)
          {
            g_drawImage(HyousiBmp, 0, 0, SCREEN_X, SCREEN_Y, 0, 0, 640, 480);
          }
          break;
        }

      case 101:
      case 102:
      case 103:

        {
          grand.paint_grand();
          team.paint_team();
          ya.paint_tama();
          status.paint_m();
          MapChang_Fade();
          MagicEffect_Fade();

          Draw_Meteo();

          // Step 101 switches to 102 once Draw_Meteo has added more than 10 circles.
          if ((fqmain.GameStep == 101) && (umaru_step > 10))
          {
            fqmain.GameStep = 102; // 画面全体
          }
          status.paint();
          Opening_Fade();
          fqmain.Paint_count++;
          // SET_SE6 is requested every 32 painted frames, whenever the low five bits of
          // Paint_count are 1; its own lockout may still suppress it.
          if ((fqmain.Paint_count & 31) == 1)
          {
            SET_SE6(); // KO
          }

          break;
        }
      case 104:

        {
          // Plays the ending movie, then sets the next step to 105.
          Handheld.PlayFullScreenMovie("Fq1End.mp4", Color.black,
          FullScreenMovieControlMode.Hidden);
          fqmain.GameStep = 105;

          break;

        }
      case 105:
        {
          camp.ending_mess();
          break;
        }
      case 110:
        {
          camp.paint_kekka();
          fqmain.Paint_count += 1;
          break;
        }

    }
  }

  /// <summary>
  /// Draws a texture region given by corners: destination start and end in base-screen coordinates
  /// scaled by fqmain.fScale, source start and end in texture pixels. Example with fScale 2:
  /// destination 0,0 to 640,480 becomes a 1280 by 960 rectangle.
  /// </summary>
  void g_drawImage(Texture tex, float dxs, float dys, float dxe, float dye, float sxs, float sys, float sxe, float sye)
  {
    dxs = dxs * fqmain.fScale;
    dys = dys * fqmain.fScale;
    dxe = dxe * fqmain.fScale;
    dye = dye * fqmain.fScale;

    DrawTextureWithTexCoords_(new Rect(dxs, dys, dxe- dxs, dye - dys), new Rect(sxs, sys, sxe - sxs, sye - sys), tex);
  }

  /// <summary>
  /// White fade for map changes. In GameInitStep 6 it passes -Event_Fadeout_count, so the overlay's
  /// alpha rises as the count falls and stays at 254/256 once the count holds at 1; in step 7 the
  /// positive fade-in count falls to 0, where Fade_OutIn draws nothing.
  /// </summary>
  void MapChang_Fade()
  {
    int col = 0x00FFFFFF;
    if (fqmain.GameInitStep == 6)
    {
      Fade_OutIn(-fqmain.Event_Fadeout_count, col);
      fqmain.Event_Fadeout_count--;
      if (fqmain.Event_Fadeout_count < 1)
      {
        fqmain.Event_Fadeout_count = 1;
      }
    }
    if (fqmain.GameInitStep == 7)
    {
      Fade_OutIn(fqmain.Event_Fadein_count, col);
      fqmain.Event_Fadein_count--;
      if (fqmain.Event_Fadein_count < 0)
      {
        fqmain.Event_Fadein_count = 0;
      }
    }
  }

  /// <summary>
  /// Runs the effect fade-out first and the fade-in only once the fade-out count has reached 0,
  /// stepping each by its own decrement in Effect_Fade_color.
  /// </summary>
  void MagicEffect_Fade()
  {
    if (fqmain.Effect_Fadeout_count > 0)
    {
      Fade_OutIn(-fqmain.Effect_Fadeout_count, fqmain.Effect_Fade_color);
      fqmain.Effect_Fadeout_count = fqmain.Effect_Fadeout_count - fqmain.Effect_Fadeout_count_dec;
      if (fqmain.Effect_Fadeout_count < 1)
      {
        fqmain.Effect_Fadeout_count = 0;
      }
    }
    else
    if (fqmain.Effect_Fadein_count > 0)
    {
      Fade_OutIn(fqmain.Effect_Fadein_count, fqmain.Effect_Fade_color);
      fqmain.Effect_Fadein_count = fqmain.Effect_Fadein_count - fqmain.Effect_Fadein_count_dec;
      if (fqmain.Effect_Fadein_count < 0)
      {
        fqmain.Effect_Fadein_count = 0;
      }
    }
  }

  /// <summary>
  /// Black fade for the opening; the fade-out count bottoms out at 1, keeping the screen nearly
  /// black, and while it stays at 1 the fade-in branch is not reached.
  /// </summary>
  void Opening_Fade()
  {
    if (fqmain.Open_Fadeout_count > 0)
    {
      Fade_OutIn(-fqmain.Open_Fadeout_count, 0);
      fqmain.Open_Fadeout_count -= fqmain.Fade_count_dec;
      if (fqmain.Open_Fadeout_count < 1)
      {
        fqmain.Open_Fadeout_count = 1;
      }
    }
    else
    if (fqmain.Open_Fadein_count > 0)
    {
      Fade_OutIn(fqmain.Open_Fadein_count, 0);
      fqmain.Open_Fadein_count -= fqmain.Fade_count_dec;
      if (fqmain.Open_Fadein_count < 0)
      {
        fqmain.Open_Fadein_count = 0;
      }
    }
  }

  /// <summary>
  /// Covers the screen with WhiteBordBmp tinted by col, given as 0xRRGGBB with each channel divided
  /// by 256. A positive i_alpha is used directly and a negative one as 255 + i_alpha, after
  /// clamping to ±255 and dividing by 256: 200 gives 0.78, -200 gives 55/256, about 0.21. Zero only
  /// resets GUI.color to white.
  /// </summary>
  void Fade_OutIn(int i_alpha, int col)
  {
    float fr = ((col >> 16 & 0xff) / (float)256);
    float fg = ((col >> 8 & 0xff) / (float)256);
    float fb = ((col >> 0 & 0xff) / (float)256);
    if (i_alpha == 0)
    {
      g_setGUIColor(Color.white);
      return;
    }
    if (i_alpha > 255)
    {
      i_alpha = 255;
    }
    if (i_alpha < 0 - 255)
    {
      i_alpha = 0 - 255;
    }
    float lp;
    if (i_alpha < 0)
    {
      lp = (((255 + i_alpha) & 0xff) / (float)256);
    }
    else
    {
      lp = ((i_alpha & 0xff) / (float)256);
    }
    g_setGUIColor(new Color(fr, fg, fb, lp));
    g_drawImage(WhiteBordBmp, 0, 0, SCREEN_X, SCREEN_Y, 0, 0, 256, 256);

    g_setGUIColor(Color.white);


  }

  /// <summary>
  /// Covers the base screen with WhiteBordBmp tinted black, then restores the white tint.
  /// </summary>
  void BlackOut()
  {
    g_setGUIColor(Color.black);
    g_drawImage(WhiteBordBmp, 0, 0, SCREEN_X, SCREEN_Y, 0, 0, 256, 256);
    g_setGUIColor(Color.white);
  }


  /// <summary>
  /// Like g_drawImage, but takes a start and a length for both rectangles; only the destination is
  /// scaled.
  /// </summary>
  void g_drawImage_dl(Texture tex, float dxs, float dys, float dxl, float dyl, float sxs, float sys, float sxl, float syl)
  {
    dxs = dxs * fqmain.fScale;
    dys = dys * fqmain.fScale;
    dxl = dxl * fqmain.fScale;
    dyl = dyl * fqmain.fScale;

    DrawTextureWithTexCoords_(new Rect(dxs, dys, dxl, dyl), new Rect(sxs, sys, sxl, syl), tex);
  }

  /// <summary>
  /// Draws meteor num at its current position and then advances it. Each frame it falls 5 + (200 -
  /// frames left) / 2 pixels with integer division, so the first step is 5 and a meteor with 100
  /// frames left moves 55. It is freed when wholly left of the screen or below the bottom status
  /// bar, and skipped but kept while off the right edge or above the title bar.
  /// </summary>
  void Draw_Meteo_one(int num)
  {
    if (meteo_c[num] <= 0)
    {
      return;
    }
    int type = meteo_type[num];
    if (type < 0 || type > 2)
    {
      return;
    }

    float x0 = meteo_x[num];
    float y0 = meteo_y[num];

    float dxl;
    float dyl;
    float sx0;
    float sy0;
    float sxl;
    float syl;

    float scale = meteo_size[num];

    dxl = 32 * scale;
    dyl = 32 * scale;
    // Source cell at x 576 in MagicBmp, one 32-pixel row per type starting at y 112, drawn scaled
    // by meteo_size.
    sx0 = 32 * 6 * 3;
    sy0 = 112 + (type * 32);
    sxl = 32;
    syl = 32;

    meteo_c[num]--;
    meteo_y[num] = meteo_y[num] + 5 + ((200 - meteo_c[num]) / 2);

    if ( (x0 + dxl) < 0)
    {
      meteo_c[num] = 0;
      return;
    }
    if ( x0 > SCREEN_X)
    {
      return;
    }
    if ( (y0 + dyl) < fqmain.TITLE_BAR_YL )
    {
      return;
    }
    if ( y0 > (SCREEN_Y - fqmain.SITA_STATE_YL) )
    {
      meteo_c[num] = 0; // 消去
      return;
    }
    g_drawImage_dl(MagicBmp, x0, y0, dxl, dyl, sx0, sy0, sxl, syl);
  }

  /// <summary>
  /// Restarts meteor num with 200 frames, a type from fqmain.random(3) and a size of 2.0 plus a
  /// tenth of fqmain.random(20); x is 50 plus fqmain.random(SCREEN_X), and y is minus a tenth of a
  /// random value.
  /// </summary>
  void Meteo_int_one(int num)
  {
    if (((num) < 0) || (num >= meteo_c.Length)) return;

    meteo_x[num] = 50 + fqmain.random(SCREEN_X); // X座標
    meteo_y[num] = -fqmain.random(SCREEN_Y - fqmain.SITA_STATE_YL) / 10; // Y座標
    meteo_c[num] = 200; // 表示カウンタ
    meteo_type[num] = fqmain.random(3); // タイプ
    meteo_size[num] = 2.0f + fqmain.random(20) / 10.0f; // サイズ
  }

  /// <summary>
  /// While fewer than 9 circles are shown, all meteors are drawn and at most one free slot is
  /// restarted per frame. After 100 frames a circle is added every 11 frames, and all shown circles
  /// are darkened by (10 - umaru_step) / 10: at step 3 three circles are drawn at 0.7 brightness.
  /// </summary>
  void Draw_Meteo()
  {
    int i;

    if (umaru_step < 9)
    {
      for (i = 0; i < 20; i++)
      {
        Draw_Meteo_one(i);
      }

      for (i = 0; i < 20; i++)
      {
        if (meteo_c[i] == 0)
        {
          Meteo_int_one(i);
          break;
        }
      }
    }

    meteo_step++;
    if (meteo_step > 100)
    {
      umaru_step_wc++;
      if (umaru_step_wc > 10)
      {
        umaru_step_wc = 0;
        umaru_step++;
      }
      float fc = ((10 - umaru_step) / 10.0f);
      g_setGUIColor(new Color(fc, fc, fc, 1.0f));
      for (i = 0; i < umaru_step; i++)
      {
        Draw_Umaru_one(i);
      }
      g_setGUIColor(Color.white);
    }
  }

  /// <summary>
  /// Draws circle num as a square from MagicBmp, sized by its table fraction of SCREEN_X and
  /// multiplied by SCREEN_Y / SCREEN_X when isTatenaga is set. Example: with SCREEN_X 640, circle 0
  /// is 128 pixels wide at x -64. Indices above 9 are ignored, so at most ten circles appear.
  /// </summary>
  void Draw_Umaru_one(int num)
  {
    if ( num > 9)
    {
      return;
    }

    float x0 = umaru_xy[num * 4 + 0] * SCREEN_X;
    float y0 = umaru_xy[num * 4 + 1] * (SCREEN_Y - fqmain.SITA_STATE_YL);

    float dxl;
    float dyl;
    float sx0;
    float sy0;
    float sxl;
    float syl;

    dxl = umaru_xy[num * 4 + 2] * SCREEN_X;
    if (fqmain.isTatenaga)
    {
      dxl = dxl * SCREEN_Y / SCREEN_X;
    }
    dyl = dxl;

    sx0 = 32 * 6 * 3;

    int type = umaru_type[num];

    sy0 = 112 + (type * 32);

    sxl = 32;
    syl = 32;

    g_drawImage_dl(MagicBmp, x0, y0, dxl, dyl, sx0, sy0, sxl, syl);
  }

}
