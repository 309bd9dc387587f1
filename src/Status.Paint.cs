/*
 * Draws the status overlay for each frame through the shared fqmain and Fqweb state. paint chooses
 * the layers from the pause state and draws them back to front: the tiled effect, icons, the title
 * and status bars, messages, menus, borders, the end image, and last the cross-key highlight and
 * the debug text. pait_effect and pait_manual also change state while they draw: the f_rx/f_ry
 * offsets, fqmain.alpha_count and fqmain.Manual_Ypos. Paint_count goes up once per full paint and
 * drives the skip-button pulse.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Status : MonoBehaviour {

    private void pait_cross_key_red(float CKeyPosX, float CKeyPosY) {
        // Scale of the pad relative to source coordinates that run 0..128. The branches compare
        // against distinct values, so at most one segment is drawn, and any other value draws
        // nothing. With a ratio of 2, the up segment covers x+96..x+160 and y..y+96 on screen,
        // taken from source 48..80, 0..48.
        float i_exp = (this.croskey_size/128);

        //上
        if (fqmain.g_iCrossKeyIn == 0) {
            float x1 = CKeyPosX + (48*i_exp);
            float y1 = CKeyPosY;
            float x2 = x1 + (32*i_exp);
            float y2 = y1 + (48*i_exp);

            float srcX1 = 48;
            float srcY1 = 0;
            float srcX2 = 80;
            float srcY2 = 48;

            g_drawImage(Fqweb.Cross_r, x1, y1,  x2, y2 ,  srcX1, srcY1, srcX2, srcY2);
        }

        //左
        if (fqmain.g_iCrossKeyIn == 1) {
            float x1 = CKeyPosX;
            float y1 = CKeyPosY + (46*i_exp);
            float x2 = x1 + (48*i_exp);
            float y2 = y1 + (34*i_exp);

            float srcX1 = 0;
            float srcY1 = 46;
            float srcX2 = 48;
            float srcY2 = 80;

            g_drawImage(Fqweb.Cross_r, x1, y1,  x2, y2 ,  srcX1, srcY1, srcX2, srcY2);
        }

        //下
        if (fqmain.g_iCrossKeyIn == 2) {
            float x1 = CKeyPosX + (48*i_exp);
            float y1 = CKeyPosY + (80*i_exp);
            float x2 = x1 + (32*i_exp);
            float y2 = y1 + (47*i_exp);

            float srcX1 = 48;
            float srcY1 = 80;
            float srcX2 = 80;
            float srcY2 = 127;

            g_drawImage(Fqweb.Cross_r, x1, y1,  x2, y2 ,  srcX1, srcY1, srcX2, srcY2);
        }

        //右
        if (fqmain.g_iCrossKeyIn == 3) {
            float x1 = CKeyPosX + (80*i_exp);
            float y1 = CKeyPosY + (46*i_exp);
            float x2 = x1 + (48*i_exp);
            float y2 = y1 + (34*i_exp);

            float srcX1 = 80;
            float srcY1 = 46;
            float srcX2 = 128;
            float srcY2 = 80;

            g_drawImage(Fqweb.Cross_r, x1, y1,  x2, y2 ,  srcX1, srcY1, srcX2, srcY2);
        }
    }

    public void paint_m() {
        // GameStep values 101 through 109 draw no map marks.
        if ((fqmain.GameStep > 100) && (fqmain.GameStep < 110)) { return; }
        map_item_draw();
        mark_hosi_draw();
        mapatr_draw();
    }

    private void pait_effect() {
        if (Fqweb.EffectBmp == null) { Fqweb.graphicload_EffectBmp(); }
        float count = fqmain.effect_count;
        float out2 = Mathf.Sin(0.017453292f * count / 128);
        float alpha = out2 + 1;
        // Sine in [-1,1] gives fAlpha in [0.5,1], so the clamps below only guard that range.
        float fAlpha = alpha / 4 + 0.5f;

        if (fAlpha > 1) { fAlpha = 1.0f; }
        if (fAlpha < 0) { fAlpha = 0.0f; }

        float Whole_Alpha = 0.8f;
        float R = 0.2f, G = 0.2f, B = 0.6f;
        if (fqmain.MapNum == 47) {
            R = 0.9f; G = 0.2f; B = 0.1f;
        } else if (fqmain.MapNum == 49) {
            // alpha_count steps one unit toward ±1 per call and then holds there. For example 100
            // gives alpha 0, fading in toward 0.99, while -100 gives 1.0, fading out toward 0.01.
            // A value of 0 keeps 0.8.
            if (fqmain.alpha_count > 0) {
                Whole_Alpha = 1.0f - fqmain.alpha_count / 100.0f;
                if (fqmain.alpha_count > 1) { fqmain.alpha_count--; }
            } else if (fqmain.alpha_count < 0) {
                Whole_Alpha = -(float)fqmain.alpha_count/100.0f;
                if (fqmain.alpha_count < -1) { fqmain.alpha_count++; }
            }
            R = 0.8f; G = 0.8f; B = 0.8f;
        }

        float rad_ratex = fAlpha;
        float rad_ratey = -fAlpha;
        if (fqmain.gi_Effect == 2) {
            rad_ratex = (fAlpha - 0.5f)/4;
            rad_ratey = fAlpha;
        } else if (fqmain.gi_Effect == 3) {
            rad_ratex = 1.0f;
            rad_ratey = 1.0f;
        }

        // The offsets wrap into [0,1) with a single add or subtract, which holds only while the
        // change per call stays below 1.
        f_rx += 0.02f * fqmain.gf_WindVx * rad_ratex;
        f_ry += 0.02f * fqmain.gf_WindVy * rad_ratey;
        if (f_rx >= 1) { f_rx--;}
        if (f_rx < 0)  { f_rx++;}
        if (f_ry >= 1) { f_ry--;}
        if (f_ry < 0)  { f_ry++;}

        float x = Fqweb.f_SCREEN_X;
        float y = Fqweb.f_SCREEN_Y;

        Fqweb.g_setGUIColor(new Color(R, G, B, Whole_Alpha));
        // rxb lies in (-x,0], so the four tiles spanning two screens in each direction always
        // cover the visible area whatever the scroll offset.
        float rxb = -x*f_rx;
        float ryb = -y*f_ry;
        float rxe = rxb+x;
        float rye = ryb+y;
        if (Fqweb.EffectBmp != null) {
            g_drawImage(Fqweb.EffectBmp, rxb, ryb, rxe, rye, 0, 0, 256, 256);
            g_drawImage(Fqweb.EffectBmp, rxe, ryb, rxe+x, rye, 0, 0, 256, 256);
            g_drawImage(Fqweb.EffectBmp, rxb, rye, rxe, rye+y, 0, 0, 256, 256);
            g_drawImage(Fqweb.EffectBmp, rxe, rye, rxe+x, rye+y, 0, 0, 256, 256);
        }
        // Resets the tint so later drawing isn't coloured or faded.
        Fqweb.g_setGUIColor(new Color(1f, 1f, 1f, 1f));
    }

    public void draw_skip_bottan() {
        // Paint_count & 511 cycles 0..511. The distance from YNPANEL_SIZE_Y, clamped to ±255,
        // becomes alpha |d|/256. A distance of 128 gives 0.5, and anything under about 77 sits at
        // the 0.3 floor.
        int dum_count = (fqmain.Paint_count & 511) - YNPANEL_SIZE_Y;
        if (dum_count > 255)  { dum_count = 255; }
        if (dum_count < -255) { dum_count = -255; }
        float fAlpha = (dum_count < 0) ? (float) (-dum_count&255)/256 : (float) (dum_count&255)/256;
        if (fAlpha < 0.3f) { fAlpha = 0.3f; }
        Fqweb.g_setGUIColor(new Color(1f, 1f, 1f, fAlpha));

        int x1 = Fqweb.SCREEN_X-fqmain.SKIPBOTTAN_RX;
        int y1 = Fqweb.SCREEN_Y-fqmain.SKIPBOTTAN_DY;
        g_drawImage(Fqweb.SkipText, x1, y1);
        
        Fqweb.g_setGUIColor(new Color(1f, 1f, 1f, 1f));
    }

    private void pait_manual() {
        if (Fqweb.ManualBmp == null) { return; }

        float x = Fqweb.SCREEN_X;
        float y = Fqweb.SCREEN_Y-fqmain.TITLE_BAR_YL;

        float wx = Fqweb.ManualBmp.width;
        float wy = Fqweb.ManualBmp.height;

        // Screen-per-bitmap pixel scale, so sh is the bitmap height that fills the visible area.
        // With screen width 640, bitmap width 320 and visible height 400, h is 2 and sh is 200,
        // and a 1000-high bitmap scrolls up to 800.
        float h = x/wx;

        float sx = 0;
        float sy = fqmain.TITLE_BAR_YL;

        float sh = y/h;

        // Down input (g_iCrossKeyIn 2) and Control_Key 2 both add 10 to Manual_Ypos. Up input (0)
        // and Control_Key 0 subtract 10.
        if (fqmain.Control_Key == 2 || fqmain.g_iCrossKeyIn == 2) {
            fqmain.Manual_Ypos += 10;
            if (fqmain.Manual_Ypos > (wy-sh)) {
                fqmain.Manual_Ypos = (int)(wy-sh);
            }
        }
        // If a down and an up input arrive together, both blocks run and Manual_Ypos ends where it
        // started, clamped at 0.
        if (fqmain.Control_Key == 0 || fqmain.g_iCrossKeyIn == 0) {
            fqmain.Manual_Ypos -= 10;
            if (fqmain.Manual_Ypos < 0) {
                fqmain.Manual_Ypos = 0;
            }
        }
        float sx2 = 0;
        float sy2 = fqmain.Manual_Ypos;


        g_drawImage_dl(Fqweb.ManualBmp, sx,  sy,  x, y,   sx2,  sy2,  wx,  sh);
    }

    public void paint() {

        // The manual and whole-map pause views replace the normal frame, so they return before
        // Paint_count is incremented.
        if ((fqmain.i_Pouse == fqmain.Pouse_MANUAL) && (fqmain.MANUAL_NUM > 0) && (Fqweb.ManualBmp != null)) {
            pait_manual();
            title_draw();
            return;
        }
        else if (fqmain.i_Pouse == fqmain.Pouse_ALLMAP) {
            title_draw();
            state_draw_back();
            pait_cross_key();

            this.debug_mess();
            return;
        }

        // The effect is drawn first so every later layer sits on top of it.
        if (fqmain.gi_Effect != 0) { pait_effect(); }
        Fqweb.DrawFQ_Icon_DO();
        Fqweb.DrawEisuuji_DO();

        if ((fqmain.b_OpenEvent == false)&&(fqmain.isAllMapSenyou== false)) {
            if (fqmain.g_bDispTITLE_BAR == true) {
                title_draw();
            } else {
                this.title_draw_mark();
            }

        }else {
            title_draw_back();
        }
        if ((fqmain.b_OpenEvent == false)&&(fqmain.isAllMapSenyou== false)) {
            if (fqmain.g_bDispUnderBar == true) {
                state_draw();
            } else if (fqmain.isTatenaga == true) {
                state_draw_back();
            } else {
                this.state_draw_mark();
            }

            // The personal status panel also appears when the under bar is hidden but
            // g_bStatusDraw_s asks for it.
            if ((fqmain.i_Pouse == fqmain.Pouse_CCHANGE) || (fqmain.g_bDispUnderBar == false && fqmain.g_bStatusDraw_s == true)) {
                state_draw_kojin();
            }

        } else {
            state_draw_back();
        }

        if (fqmain.b_OpenEvent == true && !fqmain.b_AutoNoSkip) {
            draw_skip_bottan();
        }
        message_draw();

        if (fqmain.i_Pouse == fqmain.Pouse_MANUAL) {
            manual_menu();
        }
        if (fqmain.i_Pouse == fqmain.Pouse_SYSTEM) {
            system_menu();
        }
        if (fqmain.i_Pouse == fqmain.Pouse_BOOK) {
            game_menu();
        }
        if (fqmain.i_Pouse == fqmain.Pouse_MAGIC) {
            magic_menu();
        }

        mess_fukidasi_rectdraw();
        mousecatch_member_draw();

        if (g_CommentStr != null) {
            draw_comment_border();
            // Cleared after drawing, so the comment border shows only on frames where g_CommentStr
            // has been set again.
            g_CommentStr = null;
        } else if ((fqmain.b_OpenEvent != true) && (fqmain.isTatenaga == true) && (fqmain.GameMode == 3)) {
            draw_point_border(false);
        }

        // Once GameStep reaches 82, a 320×200 image is centred over everything drawn so far.
        if (fqmain.GameStep >= 82) {
            int ex1 = (Fqweb.SCREEN_X / 2)-(320 / 2);
            int ey1 = (Fqweb.SCREEN_Y / 2)-(200 / 2);
            g_drawImage(Fqweb.EndBmp, ex1, ey1, ex1+320, ey1+200,   0, 0, 320, 200 );
        }

        fqmain.Paint_count++;

        // Drawn last so the pad highlight and debug text stay on top.
        pait_cross_key();
        this.debug_mess();
    }


    public void Setumei_1() {
        title_iconbase(ic_pouse, ic_y, 7, 0);
        g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_pouse, ic_y,  48, 48,  288,352,  48,48);
        int x=ic_pouse+8;
        // (Sys_fpsCount>>3)&3 steps 0..3 once every 8 counts, so the pointer bobs 0, 5, 10 or 15
        // pixels below a base of TITLE_BAR_YL+10.
        int y = fqmain.TITLE_BAR_YL + ((fqmain.Sys_fpsCount>>3)&3) * 5 + 10;
        g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, x, y,  32, 32,  0, 448,  32,32);
    }

    public void Setumei_2() {
        title_iconbase(ic_soku, ic_y, 5, 0);
        g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_soku, ic_y,  48, 48,  240,352,  48,48);
        int x=ic_soku+8;
        // Same bobbing as Setumei_1, with a base 10 pixels lower and placed over ic_soku.
        int y = fqmain.TITLE_BAR_YL + ((fqmain.Sys_fpsCount>>3)&3) * 5 + 20;
        g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, x, y,  32, 32,  0, 448,  32,32);
    }
}
