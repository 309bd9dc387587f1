using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One projectile or spell effect. Tama_Init sets it up by kind (CHN). update_tamaone then moves it
/// and picks its frame each tick, paint_tamaone draws it, and damege tests it against one target.
/// FC is the remaining life: when it reaches 0 the effect is cleared.
/// </summary>
public class Tama : MonoBehaviour
{

    static GameObject MainCamera = null;

    void Awake()
    {
        // Lookups are cached in statics and shared by all instances; each runs only while the
        // cache is null.
        if (MainCamera == null) MainCamera = GameObject.Find("MainCamera");
        if (Fqweb == null) Fqweb = MainCamera.GetComponent<FQWEB>();
        if (fqmain == null) fqmain = MainCamera.GetComponent<Main>();
        if (team == null) team = MainCamera.GetComponent<TeamManeger>();
    }

    public void update_tamaone()
    {

        ya_move();
        // f_N must advance before calc_gxgy and after ya_move; kind 21 reads it as the spiral
        // parameter on the next move.
        f_N += 0.5f;
        calc_gxgy();

        // FC also counts the life down, so the effect ends either when ya_move, calc_gxgy or
        // damege zero it, or when the count runs out. If Tama_Init was given fc 0, the effect is
        // cleared on its first update.
        if (FC > 0) FC--;
        // An effect zeroed during this update is cleared in the same tick, so it is never drawn
        // again.
        if (FC == 0) fqmain.TamaCls(TOOSHINUM);

    }

    private void g_drawImage_xlyl( Texture tex, float dxs, float dys, float dxl, float dyl, float sxs, float sys, float sxl, float syl )
    {


        // Converts map-pixel coordinates to screen coordinates: zoom first, then the game offsets,
        // then the global scale. Size is only zoomed and scaled, not offset.
        dxs = (dxs * Fqweb.g_fKakudai + fqmain.Draw_Offset_X + fqmain.GameSX) * fqmain.fScale;
        dys = (dys * Fqweb.g_fKakudai + fqmain.Draw_Offset_Y + fqmain.GameSY) * fqmain.fScale;

        dxl = dxl * Fqweb.g_fKakudai * fqmain.fScale;
        dyl = dyl * Fqweb.g_fKakudai * fqmain.fScale;

        Fqweb.DrawTextureWithTexCoords_( new Rect( dxs, dys, dxl, dyl ), new Rect( sxs, sys, sxl, syl ), tex );

        return;
    }

    private const int ThunderWorkSuuMax = 40;
    private static FQWEB Fqweb;
    private static Main fqmain;
    private static TeamManeger team;

    private byte[,] ThunderWork = new byte[ThunderWorkSuuMax, 3];
    private int ThunderWorkSuu = 0;

    public int TOOSHINUM;
    public int Kind = 1;

    public int FC;
    public int FL;
    public int CPN;
    public int CHN;

    public int DIR = 1;
    public int drawx;
    public int drawy;
    public int drawz;

    public float f_X;
    public float f_Y;
    public float f_SX;
    public float f_SY;

    public float f_MX;
    public float f_MY;
    public float f_MZ;
    public float XNE;
    public float YNE;
    public float ZNE;
    public float GX;
    public float GY;
    public float XL;
    public float YL;

    public float Speed = 1.0f;
    public float f_N;//角度（になるやも）
    public int ZOKUJ;
    public int TPOW;//たま威力
    public int TOKU;
    public int HITO;
    public int AITE;
    public int ITEM;

    public void Tama_Init(int num, int fc, int chn, int hito, int aite, float x, float y, int dir, int pow, int zokuj, int item)
    {

        // This repeats the lookups from Awake so that Init works even if it runs before Awake.
        if (MainCamera == null) MainCamera = GameObject.Find("MainCamera");
        if (Fqweb == null) Fqweb = MainCamera.GetComponent<FQWEB>();
        if (fqmain == null) fqmain = MainCamera.GetComponent<Main>();
        if (team == null) team = MainCamera.GetComponent<TeamManeger>();

        TOOSHINUM = num;
        FC = fc;
        FL = 0;
        CPN = 0;
        CHN = chn;
        f_SX = f_X = x;
        f_SY = f_Y = y;
        XNE = 0;
        YNE = 0;
        ZNE = 0;
        DIR = dir;
        ZOKUJ = zokuj;			/* ともなかまフラグ */
        TPOW = pow;
        HITO = hito;
        AITE = aite;
        ITEM = item;
        Speed = 0.0f;
        f_N = 0.0f;

        switch (CHN)
        {
            case 0://ボルト
                GX = 0; GY = 0; XL = 16; YL = 16;
                Thunder_Init( hito, aite );
                break;

            case 1://火球
                // The fireball frame is picked once from its direction and is not animated later.
                switch ( DIR & 3 )
                {
                    case 0: GX = 512; GY = 0; break;
                    case 1: GX = 528; GY = 0; break;
                    case 2: GX = 544; GY = 0; break;
                    case 3: GX = 560; GY = 0; break;
                }
                XL = 16; YL = 16;
                Speed = 1.0f;
                break;

            case 2://メテオ
                XL = 48; YL = 48;
                // For kinds 2, 5 and 7, DIR holds the last seen Sys_Count2 instead of a direction;
                // calc_gxgy compares against it to step the animation.
                DIR = fqmain.Sys_Count2;
                Speed = 0.00f;
                break;

            case 3://アサシンダガー
            case 23:
                XL = 32; YL = 32;
                Speed = 0.5f;
                break;

            case 4://小型ミサイル
                XL = 32; YL = 32;
                Speed = 0.8f;
                break;

            case 5://範囲攻撃
                XL = 48; YL = 48;
                DIR = fqmain.Sys_Count2;
                break;

            case 6://霧
                XL = 48; YL = 48;
                // The fog frame is driven by Sys_Count2 in calc_gxgy, so this random DIR does not
                // affect drawing.
                DIR = fqmain.random(8);
                break;

            case 7://核魔法
                XL = 80; YL = 96;
                DIR = fqmain.Sys_Count2;
                break;

            case 17://流れ弾
                XL = 32; YL = 32;
                Speed = 0.5f;
                break;

            case 21://ランダムアタック
                XL = 32; YL = 32;
                Speed = 1.0f;
                break;
        }

        // Sets the first frame so the effect can be drawn before its first update.
        calc_gxgy();//グラフィック生成


    }

    private void Thunder_Init(int hito, int aite)
    {

        int NowDir = -1;
        int NextDir;

        int Start_X = 0;
        int Start_Y = 0;
        int Goal_X = 0;
        int Goal_Y = 0;

        int data = 0;

        ThunderWorkSuu = 0;
        for (int i = 0; i < ThunderWorkSuuMax; i++)
        {
            ThunderWork[i, 0] = 0;
            ThunderWork[i, 1] = 0;
            ThunderWork[i, 2] = 0;
        }

        Start_X = (int)team.Hito_f_X(hito);
        Start_Y = (int)team.Hito_f_Y(hito);
        // A position of (0,0) is taken to mean the character is dead, and no bolt is built. The
        // same applies to the target below.
        if (((Start_X == 0) && (Start_Y == 0))) return;//死んでた時

        Goal_X = (int)team.Hito_f_X(aite);
        Goal_Y = (int)team.Hito_f_Y(aite);
        if (((Goal_X == 0) && (Goal_Y == 0))) return;//死んでた時

        // The first call only seeds NowDir, so the first segment's frame is picked as if the bolt
        // continued in that direction. The loop then draws a fresh random direction from the same
        // start.
        NowDir = Thunder_one(Start_X, Start_Y, Goal_X, Goal_Y);
        if (NowDir < 0 || NowDir > 3)
        {
            Debug.Log("------Thunder_Init  近すぎて失敗！ Start NowDir ERROR!!! ---- NowDir:" + NowDir);
            return;
        }

        // Each entry stores a tile X, a tile Y and a frame index into row 0 of MagicBmp. The frame
        // depends on the turn: straight runs use random frames 0-5 going up, 6-11 going down,
        // 12-17 going left and 18-23 going right; turns use 24-31. Coordinates are stored as
        // bytes.
        while ((ThunderWorkSuu <= (ThunderWorkSuuMax - 1)))
        {
            if (Start_X == Goal_X && Start_Y == Goal_Y) break;

            NextDir = Thunder_one(Start_X, Start_Y, Goal_X, Goal_Y);
            if (NextDir < 0 || NextDir > 3)
            {
                ThunderWorkSuu = 0;
                Debug.LogError("------Thunder_Init  NowDir ERROR!!! ---- NextDir:" + NextDir);
                break;
            }

            ThunderWork[ThunderWorkSuu, 0] = (byte)Start_X;
            ThunderWork[ThunderWorkSuu, 1] = (byte)Start_Y;
            switch (NextDir)
            {
                case 0:
                    Start_Y -= 1;
                    if (NowDir == 0)
                    {
                        data = fqmain.random(6);
                    }
                    else if (NowDir == 1)
                    {
                        data = 28;
                    }
                    else if (NowDir == 3)
                    {
                        data = 30;
                    }
                    else
                    {
                        Debug.LogError("------Thunder_Init  NextDir ERROR!!! case 0 --- NowDir:" + NowDir + ", NextDir:" + NextDir);
                        data = 0;
                    }
                    break;
                case 1:
                    Start_X -= 1;
                    if (NowDir == 1)
                    {
                        data = (12 + fqmain.random(6));
                    }
                    else if (NowDir == 0)
                    {
                        data = 24;
                    }
                    else if (NowDir == 2)
                    {
                        data = 26;
                    }
                    else
                    {
                        Debug.LogError("------Thunder_Init  NextDir ERROR!!! case 1 --- NowDir:" + NowDir + ", NextDir:" + NextDir);
                        data = 12;
                    }
                    break;
                case 2:
                    Start_Y += 1;
                    if (NowDir == 2)
                    {
                        data = (6 + fqmain.random(6));
                    }
                    else if (NowDir == 1)
                    {
                        data = 29;
                    }
                    else if (NowDir == 3)
                    {
                        data = 31;
                    }
                    else
                    {
                        Debug.LogError("------Thunder_Init  NextDir ERROR!!! case 2 --- NowDir:" + NowDir + ", NextDir:" + NextDir);
                        data = 6;
                    }
                    break;
                case 3:
                    Start_X += 1;
                    if (NowDir == 3)
                    {
                        data = (18 + fqmain.random(6));
                    }
                    else if (NowDir == 0)
                    {
                        data = 25;
                    }
                    else if (NowDir == 2)
                    {
                        data = 27;
                    }
                    else
                    {
                        Debug.LogError("------Thunder_Init  NextDir ERROR!!! case 3 --- NowDir:" + NowDir + ", NextDir:" + NextDir);
                        data = 18;
                    }
                    break;
            }
            ThunderWork[ThunderWorkSuu, 2] = (byte)data;
            NowDir = NextDir;
            ThunderWorkSuu += 1;
        }


        // A path that filled (nearly) all 40 entries is dropped entirely: nothing is drawn, there
        // is no scorch and no sound.
        if (ThunderWorkSuu >= (ThunderWorkSuuMax - 1))
        {

            ThunderWorkSuu = 0;

        }
        else
        {
            // The target is only scorched, and the sound only played, when a full bolt path was
            // built. The early returns above skip both.
            team.hito_[aite].KUROKOGE = 128;//くろこげ

            if (fqmain.SoundVol > 0) Fqweb.EffectSound.PlayOneShot(Fqweb.EffectClip[7]);
        }

    }

    /// <summary>
    /// Returns the next one-tile step from start toward goal: 0 is up (Y-1), 1 is left, 2 is
    /// down (Y+1), 3 is right (X+1). It returns 4 when start equals goal. When both axes differ it
    /// picks one of them at random, which gives the bolt its zigzag.
    /// </summary>
    private int Thunder_one(int Start_X, int Start_Y, int Goal_X, int Goal_Y)
    {

        int ans = -1;

        int difvox = Start_X - Goal_X;
        int difvoy = Start_Y - Goal_Y;


        if (difvox == 0 && difvoy == 0) return 4;


        if (difvox == 0)
        {
            if (difvoy > 0)
            {
                ans = 0;
            }
            else
            {
                ans = 2;
            }
        }
        if (difvoy == 0)
        {
            if (difvox > 0)
            {
                ans = 1;
            }
            else
            {
                ans = 3;
            }
        }

        if (ans < 0)
        {
            if (difvox > 0)
            {
                if (fqmain.random(2) == 1)
                {
                    if (difvoy > 0)
                    {
                        ans = 0;
                    }
                    else
                    {
                        ans = 2;
                    }
                }
                else
                {
                    ans = 1;
                }
            }
            else
            {
                if (fqmain.random(2) == 1)
                {
                    if (difvoy > 0)
                    {
                        ans = 0;
                    }
                    else
                    {
                        ans = 2;
                    }
                }
                else
                {
                    ans = 3;
                }
            }
        }

        // This block is never reached with ans still negative, because the block above sets it
        // whenever both differences are non-zero.
        if (ans < 0)
        {
            if (difvoy > 0)
            {
                if (fqmain.random(2) == 1)
                {
                    if (difvox > 0)
                    {
                        ans = 1;
                    }
                    else
                    {
                        ans = 3;
                    }
                }
                else
                {
                    ans = 0;
                }
            }
            else
            {
                if (fqmain.random(2) == 1)
                {
                    if (difvox > 0)
                    {
                        ans = 1;
                    }
                    else
                    {
                        ans = 3;
                    }
                }
                else
                {
                    ans = 2;
                }
            }
        }

        return ans;
    }

    public void ya_move()
    {
        int atr;

        if (Fqweb == null) return;
        if (fqmain == null) return;

        switch (CHN)
        {
            case 0:
                break;

            case 1:
                // mapatrdata holds signed bytes. Adding 256 restores the raw value before the
                // mask: a stored -80 becomes 176, and (176 >> 4) & 7 gives attribute 3. Without
                // that step, negative values would give the wrong bits after the shift.
                atr = fqmain.mapatrdata[(int)(f_Y * fqmain.MAP_XLM + f_X)];
                // Only bits 4 to 6 of the tile attribute decide passage; the low four bits are
                // ignored here.
                if (atr < 0) atr += 256;
                atr = (atr >> 4) & 7;
                if (ITEM == 7) atr = 0;//魔法の絨毯所持時はなにも影響しない
                switch (atr)
                {
                    case 0://全方向に動く

                        break;

                    case 1://東西のみ通行可
                        if ((DIR & 3) == 0) FC = 0;
                        break;

                    case 2://南北のみ通行可
                        if ((DIR & 3) == 1) FC = 0;
                        break;

                    case 3://東のみ通行可
                        if ((DIR & 3) == 2) FC = 0;
                        break;

                    case 4://西のみ通行可
                        if ((DIR & 3) == 3) FC = 0;
                        break;

                    case 5://高確率で通行不可
                        // Passes only when random(30) returns 6 or more, so about 1 in 5 fireballs
                        // stop on this tile if random(n) returns 0 to n-1. The case below stops
                        // about 1 in 15.
                        if (fqmain.random(30) < 6) FC = 0;
                        break;

                    case 6://きわめて高確率で通行不可
                        if (fqmain.random(30) < 2) FC = 0;
                        break;

                    case 7://全方向だめ
                        FC = 0;
                        break;
                }
                // The stop check comes before the move, so a blocked fireball never enters the
                // next tile.
                if (FC == 0) break;
                switch (DIR & 3)
                {
                    case 0:
                        f_Y -= Speed;
                        if (ITEM == 14) hosei_xy();
                        break;
                    case 1:
                        f_X -= Speed;
                        if (ITEM == 14) hosei_xy();
                        break;
                    case 2:
                        f_Y += Speed;
                        if (ITEM == 14) hosei_xy();
                        break;
                    case 3:
                        f_X += Speed;
                        if (ITEM == 14) hosei_xy();
                        break;
                }
                break;

            case 2:
                break;

            case 3:
            case 23:
                switch (DIR & 7)
                {
                    case 0:
                        f_Y -= Speed;
                        break;
                    case 1:
                        f_X -= Speed;
                        break;
                    case 2:
                        f_Y += Speed;
                        break;
                    case 3:
                        f_X += Speed;
                        break;
                    case 4:
                        // 0.7 is close to 1/√2, so a diagonal step covers about the same distance
                        // as a straight one.
                        f_X -= 0.7f * Speed; f_Y -= 0.7f * Speed;
                        break;
                    case 5:
                        f_X -= 0.7f * Speed; f_Y += 0.7f * Speed;
                        break;
                    case 6:
                        f_X += 0.7f * Speed; f_Y += 0.7f * Speed;
                        break;
                    case 7:
                        f_X += 0.7f * Speed; f_Y -= 0.7f * Speed;
                        break;
                }
                break;

            case 4:
                switch (DIR & 7)
                {
                    case 0:
                        f_Y -= Speed;
                        break;
                    case 1:
                        f_X -= Speed;
                        break;
                    case 2:
                        f_Y += Speed;
                        break;
                    case 3:
                        f_X += Speed;
                        break;
                    case 4:
                        f_X -= 0.7f * Speed; f_Y -= 0.7f * Speed;
                        break;
                    case 5:
                        f_X -= 0.7f * Speed; f_Y += 0.7f * Speed;
                        break;
                    case 6:
                        f_X += 0.7f * Speed; f_Y += 0.7f * Speed;
                        break;
                    case 7:
                        f_X += 0.7f * Speed; f_Y -= 0.7f * Speed;
                        break;
                }
                break;

            case 5:
                break;

            case 6:
                break;

            case 7:
                break;

            case 17:
                switch (DIR & 3)
                {
                    case 0:
                        f_Y -= Speed;
                        hosei_xy();
                        break;
                    case 1:
                        f_X -= Speed;
                        hosei_xy();
                        break;
                    case 2:
                        f_Y += Speed;
                        hosei_xy();
                        break;
                    case 3:
                        f_X += Speed;
                        hosei_xy();
                        break;

                }
                break;


            case 21:
                switch (DIR & 7)
                {
                    case 0:
                        sinkai_xy(f_N, 1.0f, 0.00f);
                        break;
                    case 1:
                        sinkai_xy(f_N, 1.0f, 0.50f);
                        break;
                    case 2:
                        sinkai_xy(f_N, 1.0f, 1.00f);
                        break;
                    case 3:
                        sinkai_xy(f_N, 1.0f, 1.50f);
                        break;
                    case 4:
                        sinkai_xy(f_N, 1.0f, 0.25f);
                        break;
                    case 5:
                        sinkai_xy(f_N, 1.0f, 0.75f);
                        break;
                    case 6:
                        sinkai_xy(f_N, 1.0f, 1.25f);
                        break;
                    case 7:
                        sinkai_xy(f_N, 1.0f, 1.75f);
                        break;
                }
                break;
        }

        // Leaving the map bounds ends every kind. The upper bounds are exclusive.
        if (f_X < fqmain.MAP_XS || f_Y < fqmain.MAP_YS || f_X >= fqmain.MAP_XE || f_Y >= fqmain.MAP_YE)
        {
            FC = 0;
        }



        return;
    }

    void hosei_xy()
    {

        // A negative AITE means there is no target, so no steering happens.
        if (AITE < 0) return;

        // Targets with C_SIZE above 5 are not tracked.
        if (team.hito_[AITE].C_SIZE > 5) return;

        // Steering works on the axis across the direction of travel: up and down adjust X, left
        // and right adjust Y. Each call moves at most one tile toward the target. There is a
        // one-tile dead band when the target is just ahead of f_X or f_Y.
        switch (DIR & 3)
        {
            case 0:
                if (team.hito_[AITE].f_X > f_X + 1.0f)
                {
                    f_X += 1.0f;
                }
                else if (team.hito_[AITE].f_X < f_X)
                {
                    f_X -= 1.0f;
                }
                else
                {
                    break;
                }
                break;

            case 1:
                if (team.hito_[AITE].f_Y > f_Y + 1.0f)
                {
                    f_Y += 1.0f;
                }
                else if (team.hito_[AITE].f_Y < f_Y)
                {
                    f_Y -= 1.0f;
                }
                else
                {
                    break;
                }
                break;

            case 2:
                if (team.hito_[AITE].f_X > f_X + 1.0f)
                {
                    f_X += 1.0f;
                }
                else if (team.hito_[AITE].f_X < f_X)
                {
                    f_X -= 1.0f;
                }
                else
                {
                    break;
                }
                break;

            case 3:
                if (team.hito_[AITE].f_Y > f_Y + 1.0f)
                {
                    f_Y += 1.0f;
                }
                else if (team.hito_[AITE].f_Y < f_Y)
                {
                    f_Y -= 1.0f;
                }
                else
                {
                    break;
                }
                break;
        }


        return;
    }

    void sinkai_xy(float ft, float fa, float st)
    {

        // st is a multiple of pi, so the values 0 to 1.75 used in ya_move give eight start angles
        // a quarter of pi apart. For example, st 0.5 gives about 1.571 rad.
        float rad = st * 3.1415f;
        // This is the involute of a circle, x = cos t + t sin t and y = sin t - t cos t, offset by
        // a start angle. The path spirals outward from the launch point (f_SX, f_SY) as f_N grows
        // by 0.5 each tick. Position is recomputed from the start point, not added step by step,
        // so Speed scales the whole spiral.
        float jyg1 = fa * (Mathf.Cos(ft + rad) + ft * Mathf.Sin(ft + rad));
        float jyg2 = fa * (Mathf.Sin(ft + rad) - ft * Mathf.Cos(ft + rad));
        f_X = f_SX + jyg1 * Speed;
        f_Y = f_SY + jyg2 * Speed;
    }

    void calc_gxgy()
    {
        int a;

        switch (CHN) {
            case 0://ボルト
                break;

            case 1://火閃

                break;

            case 2://メテオ
                GX = 288;
                GY = 64;
                // DIR is reused here as the last seen Sys_Count2. The frame advances once per
                // counter change and stops at CPN 5, then stays on the last frame until FC ends.
                // Kind 5 does the same up to CPN 9.
                if (DIR != fqmain.Sys_Count2){
                    DIR = fqmain.Sys_Count2;
                    if (FC != 0 && CPN < 5) CPN++;
                }
                GX += (CPN * XL);
                break;

            case 3://アサシンダガー
            case 23:
                a = fqmain.Sys_Count2 & 3;
                switch (DIR & 7)
                {
                    case 0:
                        GX = 0;
                        GY = 192;
                        break;
                    case 1:
                        GX = 128;
                        GY = 192;
                        break;
                    case 2:
                        GX = 256;
                        GY = 192;
                        break;
                    case 3:
                        GX = 384;
                        GY = 192;
                        break;
                    case 4:
                        GX = 0;
                        GY = 224;
                        break;
                    case 5:
                        GX = 128;
                        GY = 224;
                        break;
                    case 6:
                        GX = 256;
                        GY = 224;
                        break;
                    case 7:
                        GX = 384;
                        GY = 224;
                        break;
                }
                GX += a * XL;
                break;

            case 4://小型ミサイル
                a = fqmain.Sys_Count2 & 7;
                GX = a * XL;
                GY = 160;
                break;

            case 5://範囲
                GY = 112;
                if (DIR != fqmain.Sys_Count2)
                {
                    DIR = fqmain.Sys_Count2;
                    if (FC != 0 && CPN < 9) CPN++;
                }
                GX = CPN * XL;
                break;

            case 6://霧
                // Selects eight steps of a slow cycle that changes every 4 counts. Steps 5-7 wrap
                // onto the second row as 0-2. For example, a = 6 gives GY 16+48 = 64 and GX 1*2*48
                // = 96. Frames are spaced two widths apart.
                a = (fqmain.Sys_Count2 >> 2) & 7;
                GY = 16;
                if (a > 4)
                {
                    GY += YL;
                    a -= 5;
                }
                GX = a * 2 * XL;
                break;

            case 7://核
                GX = CPN * XL;
                GY = 256;
                // Frames 8 and 9 both draw the first cell of the next row.
                if (CPN >= 8)
                {
                    GX = 0;
                    GY += YL;
                }

                // The blast damage is dealt once, at frame 7. Zeroing TPOW prevents a repeat on
                // later ticks of the same frame.
                if (CPN == 7 && TPOW > 0)
                {
                    team.nova_damege(f_X, f_Y);
                    TPOW = 0;
                }

                if (DIR != fqmain.Sys_Count2)
                {
                    DIR = fqmain.Sys_Count2;
                    // The nuke advances only on even counter values, so it plays at half the rate
                    // of the other animations. After frame 9 it ends the effect and plays its
                    // closing sound.
                    if ((DIR & 1) == 0 && FC != 0)
                    {
                        if (CPN < 9)
                        {
                            CPN++;
                        }
                        else
                        {
                            FC = 0;
                            Fqweb.SET_SE6();
                        }
                    }
                }
                break;

            case 17://流れ弾
                a = fqmain.Sys_Count2 & 3;
                switch (DIR & 3)
                {
                    case 0:
                        GX = 80;
                        GY = 416;
                        break;
                    case 1:
                        GX = 208;
                        GY = 416;
                        break;
                    case 2:
                        GX = 336;
                        GY = 416;
                        break;
                    case 3:
                        GX = 464;
                        GY = 416;
                        break;
                }
                GX += a * XL;
                break;

            case 21://ランダム
                a = fqmain.Sys_Count2 & 1;
                GX = 256;
                GY = 160;
                if (a != 0) GX += XL;
                break;
        }


        return;
    }

    public int damege(int tx, int ty, int size, int zoku, int PYD, int PMD, int PYR, int FATIG)
    {

        int dmg;


        if (Fqweb == null) return 0;
        if (fqmain == null) return 0;


        // Same low bit in zoku and ZOKUJ means the same side, so no damage. Kind 7 skips this
        // test, but it returns 0 below anyway; its damage goes through nova_damege.
        if (CHN != 7 && ((zoku & 1) == (ZOKUJ & 1))) return 0;

        // Fatigue scales every defence stat down linearly. With HirouMax 100 and FATIG 25, PYD 40
        // becomes 30. At FATIG equal to HirouMax, all of them drop to 0. Integer division
        // truncates.
        PYD = (PYD * (team.HirouMax - FATIG)) / team.HirouMax;
        PMD = (PMD * (team.HirouMax - FATIG)) / team.HirouMax;
        PYR = (PYR * (team.HirouMax - FATIG)) / team.HirouMax;

        // One roll per call. The hit is evaded when the roll is under the scaled PYR, so PYR works
        // as a percentage.
        int rnd = fqmain.random(100);

        switch (CHN)
        {

            case 0://雷光
                return 0;

            case 1://火閃
                if (fqmain.Headon_m(f_X, f_Y, tx, ty, 1.0f, size, size))
                {
                    if (rnd < PYR) return 0;
                    // Zeroing FC removes the fireball after this hit, so it cannot hit twice.
                    // Kinds 4 and 21 keep FC and can hit again on later ticks.
                    FC = 0;//発射コンテキスト除去
                    // Only the fireball subtracts PYD; the other kinds subtract PMD.
                    dmg = TPOW - PYD;
                    dmg *= team.MDAMBAI;
                    // A hit always does at least 1 damage for these kinds. Meteor and area attacks
                    // instead floor at 0.
                    if (dmg <= 0) { dmg = 1; }
                    return dmg;
                }
                return 0;

            case 2://メテオ
                if (fqmain.Headon_m(f_X, f_Y, tx, ty, 2.0f, size, size))
                {
                    dmg = TPOW - PMD;
                    dmg *= team.MDAMBAI;
                    if (dmg <= 0) { dmg = 0; }
                    return dmg;
                }
                return 0;

            case 3://アサシンダガー
            case 23:
                if (fqmain.Headon_m(f_X, f_Y, tx, ty, 2.0f, size, size))
                {
                    if (rnd < PYR) return 0;
                    // A follow-up shot is only sent when the dagger still had life left. Kind 17
                    // always sends one.
                    if (FC > 1)
                    {
                        fqmain.Ya_SetOne_send(CHN, HITO, f_X, f_Y, ZOKUJ);
                    }
                    FC = 0;//発射コンテキスト除去
                    dmg = TPOW - PMD;
                    dmg *= team.MDAMBAI;
                    if (dmg <= 0) { dmg = 1; }
                    return dmg;
                }
                return 0;

            case 4://小型ミサイル
                if (fqmain.Headon_m(f_X, f_Y, tx, ty, 2.0f, size, size))
                {
                    if (rnd < PYR) return 0;
                    dmg = TPOW - PMD;
                    dmg *= team.MDAMBAI;
                    if (dmg <= 0) { dmg = 1; }
                    return dmg;
                }
                return 0;

            case 5://範囲
                if (fqmain.Hani_chk(f_X, f_Y, tx, ty, 5.0f))
                {
                    dmg = TPOW - PMD;
                    dmg *= team.MDAMBAI;
                    if (dmg <= 0) { dmg = 0; }
                    return dmg;
                }
                return 0;

            case 6://霧
                return 0;

            case 7://核
                return 0;

            case 17://流れ弾
                if (fqmain.Headon_m(f_X, f_Y, tx, ty, 2.0f, size, size))
                {
                    if (rnd < PYR) return 0;
                    fqmain.Ya_SetOne_send(CHN, HITO, f_X, f_Y, ZOKUJ);
                    FC = 0;//発射コンテキスト除去
                    dmg = TPOW - PMD;
                    dmg *= team.MDAMBAI;
                    if (dmg <= 0) { dmg = 1; }
                    return dmg;
                }
                return 0;

            case 21://ランダムアタック
                if (fqmain.Headon_m(f_X, f_Y, tx, ty, 2, size, size))
                {
                    if (rnd < PYR) return 0;
                    dmg = TPOW - PMD;
                    dmg *= team.MDAMBAI;
                    if (dmg <= 0) { dmg = 1; }
                    return dmg;
                }
                return 0;

        }

        return 0;
    }





    public void paint_tamaone()
    {

        float x, y, x1, y1;

        if (Fqweb == null) return;
        if (fqmain == null) return;


        // Positions are in tiles, and 16 pixels per tile turns them into map pixels relative to
        // the scrolled view.
        x = f_X * 16 - fqmain.DispMapX;
        y = f_Y * 16 - fqmain.DispMapY;

        // These 48-pixel sprites are shifted 8 pixels up and left.
        if (CHN == 2 || CHN == 5 || CHN == 6)
        {
            x -= 8;
            y -= 8;
        }
        if (CHN == 7)
        {
            // The nuke sprite grows by half its size per frame: CPN 4 draws at 3x, which is 240 by
            // 288. The offsets keep it anchored around the impact tile as it grows.
            float size = CPN * 0.5f + 1;
            x -= 40 * size - 16;
            y -= 54 * size + 16;
            x1 = XL * size;
            y1 = YL * size;
            FL |= 128;
            g_drawImage_xlyl( Fqweb.MagicBmp, x, y, x1, y1, GX, GY, XL, YL );
            // The flash starts once, at frame 6, and only if no fade is already running. 16777215
            // is 0xFFFFFF, which is white.
            if (CPN == 6 && fqmain.Effect_Fadein_count == 0)
            {
                //画面フェードアウト開始
                fqmain.Effect_Fadein_count = 255;
                fqmain.Effect_Fadeout_count = 255;
                fqmain.Effect_Fadein_count_dec = 32;
                fqmain.Effect_Fadeout_count_dec = 8;
                fqmain.Effect_Fade_color = 16777215;
            }
            // The shake starts at frame 8 only if no shake is running, so it is not restarted on
            // repeated draws of that frame.
            if (CPN == 8 && fqmain.jisin_Count == 0)//画面ふるえ開始
            {
                fqmain.jisin_DYMAX = 7;
                fqmain.jisin_CountLimmit = 95;
                fqmain.jisin_Count = fqmain.jisin_CountLimmit;
            }

        }
        else if (CHN == 0)
        {
            // An empty path, from a dead caster or target, a failed path or an overlong path,
            // draws nothing.
            if (ThunderWorkSuu < 1) return;
            FL |= 128;
            for (int i = 0; i < ThunderWorkSuu; i++)
            {
                GX = ThunderWork[i, 2] * 16;
                GY = 0;
                x = ThunderWork[i, 0] * 16 - fqmain.DispMapX;
                y = ThunderWork[i, 1] * 16 - fqmain.DispMapY;
                g_drawImage_xlyl( Fqweb.MagicBmp, x, y, XL, YL, GX, GY, XL, YL );
            }
        }
        else
        {
            FL |= 128;
            g_drawImage_xlyl( Fqweb.MagicBmp, x, y, XL, YL, GX, GY, XL, YL );
        }

    }


}
