/*
 * Draws the game's in-play dialogs and handles their input in the same call: the next-map chooser,
 * the class menu, and the game and system option menus, whose current row opens a submenu beside
 * it. Each method lays out a panel, draws it, then reads fqmain's mouse position, key state and
 * button flags, so it must be called once per frame while its dialog is shown. g_corsor holds the
 * main-column row and s_corsor the submenu row. fqmain.corsor_keypos says which column takes
 * up/down keys, and MouseBK is set once a click has been used. Choices are written straight into
 * fqmain settings or team data, and the font is put back to FONTSIZE_L on the normal exit path.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Status : MonoBehaviour
{
    /// <summary>
    /// Two-choice dialog, left and right boxes, for the next map. Keys move y_corsor and a left
    /// click inside a box copies that side's exit code and map number into fqmain. A left click
    /// outside the dialog closes it without choosing.
    /// </summary>
    private void Nextmap_select()
    {
        int     Wsize = 448;
        // Each box is half the panel minus 8 px: with Wsize 448, BoxWsize is 216.
        int     BoxWsize = Wsize / 2 - 8;
        int     Hsize = 80;

        g_setFont(FONTSIZE_2L);
	    string	title = "どちらに進みますか？";
        // Text width is estimated as character count times font size, so centring assumes
        // full-width glyphs.
        int     mwidth = title.Length * FONTSIZE_2L;
		int     x = fqmain.DialogX - Wsize / 2;
		int     y = fqmain.DialogY - Hsize / 2 - 64;
        g_drawImage(Fqweb.STteamBmp, x - 12, y - 2, Wsize + 24, Hsize + 4);
		g_setColor(Color.white);
		g_drawString(title, x + (Wsize - mwidth) / 2, y + 22);

		g_setColor(new Color(1f, 1f, 0));
        int Box_x1 = x + 8;
        int Box_x2 = x + Wsize / 2  + 8;
        int Str1_mw = datatb.MPNAME[fqmain.NextMapNum_1].Length * FONTSIZE_2L;
        int Str2_mw = datatb.MPNAME[fqmain.NextMapNum_2].Length * FONTSIZE_2L;
		// Names are centred at one quarter and three quarters of the panel width, the centres of
		// the two halves.
		g_drawString(datatb.MPNAME[fqmain.NextMapNum_1], x + Wsize/4   - Str1_mw / 2, y + 30 + 19 + 8);
		g_drawString(datatb.MPNAME[fqmain.NextMapNum_2], x + 3 * (Wsize/4) - Str2_mw / 2, y + 30 + 19 + 8);

        fqmain.b_Mouseinflag = false;
		// Hit test for the left half. The hit height is FONTSIZE_2L*4, which need not match Hsize.
		if (   fqmain.MouseX > x && fqmain.MouseX < x + Wsize / 2
			&& fqmain.MouseY > y && fqmain.MouseY < y + FONTSIZE_2L * 4
        ){
			fqmain.y_corsor = 0;
			fqmain.b_Mouseinflag = true;
        }
        if (   fqmain.MouseX > x + Wsize / 2 && fqmain.MouseX < x + Wsize
			&& fqmain.MouseY > y && fqmain.MouseY < y + FONTSIZE_2L * 4
        ){
			fqmain.y_corsor = 1;
			fqmain.b_Mouseinflag = true;
        }

        // Control_Key 3 selects the right box and 1 the left. The key is reset to -1 so the same
        // press is not handled again next frame.
        if (fqmain.b_KeyPressd && fqmain.Control_Key == 3){
            if (fqmain.y_corsor == 0){
                fqmain.y_corsor = 1;
            }
            fqmain.Control_Key = -1;
        }
        if (fqmain.b_KeyPressd && fqmain.Control_Key == 1){
            if (fqmain.y_corsor == 1){
                fqmain.y_corsor = 0;
            }
            fqmain.Control_Key = -1;
        }

        // A fresh left click that is not over a box closes the dialog only if it also falls
        // outside the whole panel. Setting MouseBK stops the next menu from acting on the same
        // click.
        if (!fqmain.b_KeyPressd && !fqmain.MouseBK && fqmain.Bottan_L && !fqmain.b_Mouseinflag){
			if (fqmain.MouseX < x || fqmain.MouseX > x + Wsize || fqmain.MouseY < y || fqmain.MouseY > y + Hsize){
                fqmain.Control_Key = -1;
                fqmain.MouseBK = true;
                fqmain.i_Pouse = fqmain.Pouse_off;
                return;
            }
        }

		g_setColor(Color.white);
        // The keyboard focus frame is drawn only when touch input is off.
        if (!fqmain.g_isTouchOK){
            if (fqmain.y_corsor == 0){
                g_drawRect(Box_x1 - 4, y + 34 + 10, BoxWsize, 31);
            }else{
                g_drawRect(Box_x2 - 4, y + 34 + 10, BoxWsize, 31);
            }
        }
        if (fqmain.b_Mouseinflag || fqmain.b_KeyPressd)
        {
            if (fqmain.Bottan_L && !fqmain.MouseBK){
                if (fqmain.y_corsor == 0){
                    fqmain.MapOutCode   = fqmain.MapOutCode_1;
                    fqmain.NextMapNum   = fqmain.NextMapNum_1;
                }else {
                    fqmain.MapOutCode   = fqmain.MapOutCode_2;
                    fqmain.NextMapNum   = fqmain.NextMapNum_2;
                }
                // The start position defaults to -1,-1. Only exit codes 3 to 48 read a coordinate
                // pair from OPOTAB, at indexes code*2 and code*2+1. For example, code 5 reads
                // entries 10 and 11.
                fqmain.MapStartX        = -1;
                fqmain.MapStartY        = -1;
                if (fqmain.MapOutCode < 49 && fqmain.MapOutCode > 2){
                    fqmain.MapStartX    = datatb.OPOTAB_GET(fqmain.MapOutCode * 2);
                    fqmain.MapStartY    = datatb.OPOTAB_GET(fqmain.MapOutCode * 2 + 1);
                }
                fqmain.SE_IconON();
                fqmain.MouseBK  = true;
            }
        }
        g_setFont(FONTSIZE_L);
    }

    /// <summary>
    /// Class menu for the controlled character. The set of rows depends on CTOK bits 8192, 16384
    /// and 32768, and on items 1960 to 1962 for the 32768 set. Picking a row may change the
    /// character's class through magic_claschg. It returns at once when no character is controlled.
    /// </summary>
    void magic_menu()
    {
        if (fqmain.Control_Hito < 0){
            return;
        }

        g_setFont(20);
        int     ctok    = team.hito_[fqmain.Control_Hito].CTOK;
        int     chktag  = 0;
        int     sdrpg   = 0;
        int     menuNumMax  = 9;
        int     chn = team.hito_[fqmain.Control_Hito].CHN;
        int     newchn = -1;
        // The CTOK bits are tested in this order, so the first set bit decides the menu. sdrpg
        // then picks the name table: 3 uses D, 2 uses A, 1 uses K, 0 uses M.
        if ((ctok & 8192) != 0){
            menuNumMax  = 5;
            sdrpg       = 3;
        }else if ((ctok & 16384) != 0){
            menuNumMax  = 5;
            sdrpg       = 2;
        }else if ((ctok & 32768) != 0){
            // Set 32768 always has 2 rows, plus one for each of items 1960, 1961 and 1962 held.
            menuNumMax      = 2;
            if (fqmain.ItemBuffa_Check(1960)){
                menuNumMax++;
            }
            if (fqmain.ItemBuffa_Check(1961)){
                menuNumMax++;
            }
            if (fqmain.ItemBuffa_Check(1962)){
                menuNumMax++;
            }
            // chktag records which of 1960 and 1961 are missing: 3 for neither held, 1 for only
            // 1961, 2 for only 1960, 0 for both. It drives the row-to-entry shift when drawing and
            // when choosing.
            if (!fqmain.ItemBuffa_Check(1960) && !fqmain.ItemBuffa_Check(1961)){
                chktag = 3;
            }else if (!fqmain.ItemBuffa_Check(1960) && fqmain.ItemBuffa_Check(1961)){
                chktag = 1;
            }else if (fqmain.ItemBuffa_Check(1960) && !fqmain.ItemBuffa_Check(1961)){
                chktag = 2;
            }

            // Gives the row of the current class (80, 81, 79, 82, 83) after the missing rows are
            // closed up. For example, class 83 with only 1960 held lands on row 3.
            switch (chn){
            case 80:
                fqmain.i_MagicNum   = 0;
                break;
            case 81:
                fqmain.i_MagicNum   = 1;
                break;
            case 79:
                fqmain.i_MagicNum   = 2;
                break;
            case 82:

                if (!fqmain.ItemBuffa_Check(1960)){
                    fqmain.i_MagicNum   = 2;
                }else{
                    fqmain.i_MagicNum   = 3;
                }
                break;
            case 83:

                if (!fqmain.ItemBuffa_Check(1960) && !fqmain.ItemBuffa_Check(1961)){
                    fqmain.i_MagicNum   = 2;
                }else if ( fqmain.ItemBuffa_Check(1960) &&  fqmain.ItemBuffa_Check(1961)){
                    fqmain.i_MagicNum   = 4;
                }else{
                    fqmain.i_MagicNum   = 3;
                }
                break;
            }
            sdrpg   = 1;
        }else {
            menuNumMax   = 9;
            sdrpg = 0;
        }

        int     chp = FONTSIZE_LL_H;
        if (fqmain.isTatenaga){
            chp = FONTSIZE_LL_HT;
        }
        // In this method Wsize is the panel height (rows times row pitch plus 8) and Hsize is its
        // width.
        int     Wsize = chp * menuNumMax  + 8;
        if (sdrpg == 1){
            MagicName = MagicName_K;
        }else if (sdrpg == 2){
            MagicName = MagicName_A;
        }else if (sdrpg == 3){
            MagicName = MagicName_D;
        }else{
            MagicName = MagicName_M;
        }
        int     Hsize = FONTSIZE_4L;
        int cnt;
        int wrk = 0;
        // The width grows to fit the longest name at 20 px per character plus 8. For example, a
        // 6-character name needs 128.
        for (cnt = 0; cnt < menuNumMax; cnt++){
            wrk = MagicName[cnt].Length * 20;
            if (wrk + 8 > Hsize){
                Hsize = wrk + 8;
            }
        }
		int     x = fqmain.DialogX - Hsize / 2;
		int     y = fqmain.TITLE_BAR_YL;
        g_drawImage(Fqweb.STteamBmp, x - 2, y - 2, Hsize + 4, Wsize + 4);
        if (fqmain.isTatenaga){
            y += 4;
        }
        for (cnt = 0; cnt < menuNumMax; cnt++){
            // While the class is 68, only row 3 is highlighted and all other rows are greyed.
            if (chn == 68){
                if (cnt == 3){
                    g_setColor(new Color(1f, 0.8f, 0f));
                }else{
                    g_setColor(new Color(0.4f, 0.4f, 0.4f));
                }
            }else if (cnt == fqmain.i_MagicNum){
                g_setColor(new Color(1f, 0.8f, 0f));
            }else{
                g_setColor(new Color(1f, 1f, 1f));
            }

            // For set 32768 the drawn entry skips the entries for missing items. With chktag 1,
            // rows 2 and 3 show entries 3 and 4. With chktag 2, row 3 shows entry 4. With chktag
            // 3, row 2 shows entry 4. Entries 0 to 4 pair with classes 80, 81, 79, 82 and 83 in
            // the choice switch below.
            if (sdrpg == 1){
                if (chktag == 3 && cnt == 2){
                    g_drawString(MagicName[cnt + 2], x + 4, cnt * chp + y + FONTSIZE_L + 2);
                } else if (chktag == 2 && cnt > 2){
                    g_drawString(MagicName[cnt + 1], x + 4, cnt * chp + y + FONTSIZE_L + 2);
                } else if (chktag == 1 && cnt > 1){
                    g_drawString(MagicName[cnt + 1], x + 4, cnt * chp + y + FONTSIZE_L + 2);
                } else {
                    g_drawString(MagicName[cnt], x + 4, cnt * chp + y + FONTSIZE_L + 2);
                }
            }else if (sdrpg == 2){
                g_drawString(MagicName[cnt], x + 4, cnt*chp + y + FONTSIZE_L + 2);
            }else if (sdrpg == 3){
                g_drawString(MagicName[cnt], x + 4, cnt*chp + y + FONTSIZE_L + 2);
            }else{
                g_drawString(MagicName[cnt], x + 4, cnt*chp + y + FONTSIZE_L + 2);
            }
        }
        fqmain.b_Mouseinflag = false;
		if (fqmain.MouseX > x && fqmain.MouseX < x + Hsize && fqmain.MouseY > y && fqmain.MouseY < y + Wsize)
        {
			// The mouse row is the vertical offset divided by the row pitch. The bottom 8 px of
			// padding can give menuNumMax, which the clamp below brings back to the last row.
			g_corsor = (fqmain.MouseY - y) / chp;
			fqmain.b_Mouseinflag = true;
        }

        // Key 2 moves down and key 0 moves up. The cursor is then clamped to the rows shown.
        if (fqmain.b_KeyPressd && fqmain.Control_Key == 2){
            g_corsor++;
            fqmain.Control_Key = -1;
        }
        if (fqmain.b_KeyPressd && fqmain.Control_Key == 0){
            g_corsor--;
            fqmain.Control_Key = -1;
        }
        if (g_corsor < 0){
            g_corsor = 0;
        }
        if (g_corsor > menuNumMax-1){
            g_corsor = menuNumMax-1;
        }
        if (!fqmain.g_isTouchOK){
            g_setColor(Color.white);
            g_drawRect(x + 4, g_corsor*chp + y + 4, Hsize - 8, FONTSIZE_LL_H);
        }
        if (fqmain.b_Mouseinflag || fqmain.b_KeyPressd)
        {
            if (fqmain.Bottan_L && !fqmain.MouseBK){
                fqmain.i_MagicNum   = g_corsor;
                // Maps the chosen row back to a class using the same chktag shift used for
                // drawing. For example, with chktag 1, row 3 gives 83.
                if (sdrpg == 1){
                    switch (fqmain.i_MagicNum){
                    case 0:
                        newchn = 80;
                        break;
                    case 1:
                        newchn = 81;
                        break;
                    case 2:
                        if (chktag == 3){
                            newchn = 83;
                        }else if (chktag == 1){
                            newchn = 82;
                        }else{
                            newchn = 79;
                        }
                        break;
                    case 3:
                        if (chktag == 1 || chktag == 2){
                            newchn = 83;
                        }else{
                            newchn = 82;
                        }
                        break;
                    case 4:
                        newchn = 83;
                        break;
                    }
                }else if (sdrpg == 0){
                    if (team.hito_[fqmain.Control_Hito].CHN == 68)
                    {
                        fqmain.i_MagicNum   = 3;
                    }

                    if (fqmain.i_MagicNum == 3){
                        if (team.hito_[fqmain.Control_Hito].CHN == 68)
                        {
                            int     px = (int)team.hito_[fqmain.Control_Hito].f_X;
                            int     py = (int)team.hito_[fqmain.Control_Hito].f_Y;
                            int     psz= team.hito_[fqmain.Control_Hito].C_SIZE;
                            if (grand.map_hani_atari(px, py+1, psz, psz-1)){
                                fqmain.MT_KeikokuCont   = 8;
                                fqmain.MT_KeikokuNum    = 51;
                            }else{
                                newchn                  = 00;
                            }
                        }else{
                            newchn                      = 68;
                        }
                    }
                }
                // A change is applied only when it differs from the current class. It also closes
                // the pause and uses up the click.
                if (newchn >= 0 && chn != newchn){
                    fqmain.i_Pouse  = fqmain.Pouse_off;
                    fqmain.MouseBK  = true;
                    magic_claschg(newchn);
                }
            }
        }
        g_setFont(FONTSIZE_L);
    }

    /// <summary>
    /// Sets the controlled character's class, reloads its data and traits, then sets bit 0x80 of
    /// RTYP. CharaLoadCalled is cleared before CharaLoadone runs, and the traits are refreshed
    /// after the load.
    /// </summary>
    void magic_claschg(int newchn)
    {
        if (fqmain.Control_Hito < 0){
            return;
        }

        team.hito_[fqmain.Control_Hito].CHN = newchn;
        team.hito_[fqmain.Control_Hito].CharaLoadCalled = false;
        team.hito_[fqmain.Control_Hito].CharaLoadone();
        team.hito_[fqmain.Control_Hito].hito_tokusei();
        team.hito_[fqmain.Control_Hito].RTYP    |= 0x80;
    }

    /// <summary>
    /// Shared submenu drawn at sx, sy with num rows from NAME. It returns the chosen row on a
    /// confirming click or key, otherwise -1. now only sets the highlight colour. The cursor itself
    /// is the shared s_corsor, so the row under the cursor carries over when another submenu opens.
    /// </summary>
    int game_menu_sub(int num, int now, string[] NAME, int sx, int sy)
    {
        int     chp = FONTSIZE_LL_H;
        if (fqmain.isTatenaga){
            chp = FONTSIZE_LL_HT;
        }
        int     Wsize   = chp * num + 8;
        g_setFont(20);
        // Width starts at FONTSIZE_4L and grows to the longest name at 20 px per character plus
        // FONTSIZE_L.
        int     x = FONTSIZE_4L;
        int     mw = 0;
        for (int cnt = 0; cnt < num; cnt++){
            mw = NAME[cnt].Length * 20;
            if (mw + FONTSIZE_L > x){
                x = mw + FONTSIZE_L;
            }
        }
        g_drawImage(Fqweb.STteamBmp, sx, sy, x, Wsize);
        if (fqmain.isTatenaga){
            sy += 4;
        }
		for (int cnt = 0; cnt < num; cnt++){
			if (cnt == now){
				g_setColor(new Color(1f, 0.5f, 0));
            }else{
                g_setColor(new Color(1f, 1f, 1f));
            }
			g_drawString(NAME[cnt], sx + 8, cnt * chp + sy + FONTSIZE_L);
        }
        fqmain.b_Mouseinflag = false;
		// Hovering the submenu gives it key focus (corsor_keypos 1). Key 1 hands focus back to the
		// parent column and key 3 takes it here.
		if (fqmain.MouseX > sx && fqmain.MouseX < sx + x && fqmain.MouseY > sy && fqmain.MouseY < sy + Wsize){
			s_corsor = (fqmain.MouseY - sy) / chp;
			fqmain.corsor_keypos = 1;
			fqmain.b_Mouseinflag = true;
        }

        if (fqmain.b_KeyPressd && fqmain.Control_Key == 1){
            fqmain.corsor_keypos = 0;
        }
        if (fqmain.b_KeyPressd && fqmain.Control_Key == 3){
            fqmain.corsor_keypos = 1;
        }

        // Up and down move s_corsor only while this submenu has focus.
        if (fqmain.corsor_keypos == 1){
            if (fqmain.b_KeyPressd && fqmain.Control_Key == 2){
                s_corsor++;
                fqmain.Control_Key = -1;
            }
            if (fqmain.b_KeyPressd && fqmain.Control_Key == 0){
                s_corsor--;
                fqmain.Control_Key = -1;
            }
            if (s_corsor < 0){
                s_corsor = 0;
            }
            if (s_corsor > num-1){
                s_corsor = num-1;
            }
        }

        g_setFont(FONTSIZE_L);

        // A row is returned only with focus, a row in range, and the left button flag, plus either
        // the mouse inside or a key pressed.
        if (s_corsor >= 0 && s_corsor < num && fqmain.corsor_keypos == 1){
            if (!fqmain.g_isTouchOK){
                g_setColor(new Color(1f, 1f, 1f));
                g_drawRect(sx + 4, s_corsor*chp + sy + 4, x - 8, FONTSIZE_LL_H);
            }
            if (fqmain.b_Mouseinflag || fqmain.b_KeyPressd){
                if (fqmain.Bottan_L){
                    return s_corsor;
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Row 0 means sound on. Choosing it sets BGM volume 10, and row 1 sets 0. The highlight reads
    /// fqmain.SoundVol.
    /// </summary>
    void game_menu_sound(int sx, int sy)
    {
        int     soff;

        if (fqmain.SoundVol != 0){
            soff = 0;
        }else{
            soff = 1;
        }
        int     t = game_menu_sub(2, soff, SOUNDONOFF, sx, sy);
        if (t < 0){
            return;
        }
        if (t == 0){
            Fqweb.Bgm_VolSet(10);
        }else{
            Fqweb.Bgm_VolSet(0);
        }
    }

    /// <summary>
    /// Row 0 turns auto-move on and row 1 turns it off.
    /// </summary>
    void game_menu_automove(int sx, int sy)
    {
        int     soff = 1;

        if (fqmain.b_AutoMove){
            soff    = 0;
        }
        int     t = game_menu_sub(2, soff, AUTOMOVE, sx, sy);
        if (t < 0){
            return;
        }
        soff = t;
        if (soff != 0){
            fqmain.b_AutoMove   = false;
        }else{
            fqmain.b_AutoMove   = true;
        }
    }

    /// <summary>
    /// This list runs the other way round: row 0 turns auto-change off and row 1 turns it on.
    /// </summary>
    void game_menu_autochange(int sx, int sy)
    {
        int     soff = 0;

        if (fqmain.b_USE_AUTOCHG){
            soff    = 1;
        }
        int     t = game_menu_sub(2, soff, AUTOCHANGE, sx, sy);
        if (t < 0){
            return;
        }

        soff = t;
        if (soff == 0){
            fqmain.b_USE_AUTOCHG   = false;
        }else{
            fqmain.b_USE_AUTOCHG   = true;
        }
    }

    /// <summary>
    /// The row index is stored as fukidasi_off as it is.
    /// </summary>
    void game_menu_fukidasi(int sx, int sy)
    {
        int     onoff   = game_menu_sub(2, fqmain.fukidasi_off, FUKIDASIMES, sx, sy);
        if (onoff < 0){
            return;
        }
        fqmain.fukidasi_off    = onoff;
    }

    /// <summary>
    /// Maps Sys_SikouWait to a row. Below 0.03 gives 2, above 0.033 gives 0, otherwise 1, so the
    /// three values set here (0.04, 0.03, 0.0) read back as rows 0, 1 and 2.
    /// </summary>
    void game_menu_speed(int sx, int sy)
    {
        int     tag     = 1;
        if (fqmain.Sys_SikouWait < 0.03f){
            tag = 2;
        }
        if (fqmain.Sys_SikouWait > 0.033f){
            tag = 0;
        }
        int     t   = game_menu_sub(3, tag, GAMESPEED, sx, sy);
        if (t < 0){
            return;
        }
        if ( t == 0){
            fqmain.Sys_SikouWait = 0.04f;
        }else if (t == 1){
            fqmain.Sys_SikouWait = 0.03f;
        }else{
            fqmain.Sys_SikouWait = 0.0f;
        }
    }

    /// <summary>
    /// Row 0 sets b_MCCFlg and row 1 clears it.
    /// </summary>
    void game_menu_c_change(int sx, int sy)
    {
        int     tag;
        if (fqmain.b_MCCFlg){
            tag = 0;
        }else{
            tag = 1;
        }
        int     t = game_menu_sub(2, tag, CONTCHANGE, sx, sy);
        if (t < 0){
            return;
        }

        if (t == 0){
            fqmain.b_MCCFlg = true;
        }else{
            fqmain.b_MCCFlg = false;
        }
    }

    /// <summary>
    /// Row 1 turns on g_bUseMoveCenter and row 0 turns it off.
    /// </summary>
    void game_menu_scroll_mode(int sx, int sy)
    {
        int     tag;
        if (fqmain.g_bUseMoveCenter){
            tag = 1;
        }else{
            tag = 0;
        }
        int     t = game_menu_sub(2, tag, SCROLLMODE, sx, sy);
        if (t < 0){
            return;
        }

        if (t == 0){
            fqmain.g_bUseMoveCenter = false;
        }else{
            fqmain.g_bUseMoveCenter = true;
        }
    }

    /// <summary>
    /// Three states: row 0 shows the under bar; row 1 hides it and sets g_bStatusDraw_s; row 2
    /// hides both. Any choice then calls change_underbar and Screen_Tyousei to apply it to the
    /// layout.
    /// </summary>
    void game_menu_underbar(int sx, int sy)
    {
        int     tag;
        if (fqmain.g_bDispUnderBar){
            tag = 0;
        }else if (fqmain.g_bStatusDraw_s){
            tag = 1;
        }else{
            tag = 2;
        }
        int     t = game_menu_sub(3, tag, DISPUNDER, sx, sy);
        if (t < 0){
            return;
        }

        if (t == 0){
            fqmain.g_bDispUnderBar  = true;
        }else if (t == 1){
            fqmain.g_bDispUnderBar = false;
            fqmain.g_bStatusDraw_s = true;
        }else{
            fqmain.g_bDispUnderBar = false;
            fqmain.g_bStatusDraw_s = false;
        }
        fqmain.change_underbar();
        grand.Screen_Tyousei();
    }

    /// <summary>
    /// Always highlights row 0. Row 0 closes the pause and leaves yes/no mode. Row 1 opens the
    /// reload yes/no prompt with y_corsor on 1 and uses up the click.
    /// </summary>
    void game_menu_relaod(int sx, int sy)
    {
        int     t = game_menu_sub(2, 0, LOADSELECT, sx, sy);

        if (t < 0){
            return;
        }

        if (t == 0){
            fqmain.i_Pouse  = fqmain.Pouse_off;
            fqmain.i_YN     = 0;
            fqmain.b_YN_MODE    = false;
        }else {
            fqmain.MouseBK  = true;
            fqmain.i_YN     = 0;
            fqmain.b_YN_MODE    = true;
            fqmain.y_corsor = 1;
            fqmain.i_Pouse  = fqmain.Pouse_RELOAD;
        }
    }

    /// <summary>
    /// Five-row status display choice. It returns the chosen row or -1, and the caller stores it.
    /// </summary>
    int game_menu_state(int DispLine, int sx, int sy)
    {
        int     b = game_menu_sub(5, DispLine, STATEDISP, sx, sy);
        if (b < 0){
            return -1;
        }
        return b;
    }

    /// <summary>
    /// Tall-layout status choice. The highlighted row is worked out from the current flags in the
    /// same order the rows write them. Rows 0 to 2 turn on form icons with none, the bar, or the
    /// bar and names, and then rebuild the icons. Row 3 turns form icons off and row 4 turns status
    /// drawing off, and both resize the icons. On no choice, b is -1, which matches no branch.
    /// </summary>
    int game_menu_state_tate(int sx, int sy)
    {
        int     tag;
        if (!fqmain.b_StatusDraw){
            tag = 4;
        }else if (fqmain.b_USE_F_ICON){
            if (!fqmain.b_USE_F_ICON_BAR){
                tag = 0;
            }else if (!fqmain.b_USE_F_ICON_NAME){
                tag = 1;
            }else{
                tag = 2;
            }
        }else{
            tag = 3;
        }
        int     b = game_menu_sub(5, tag, STATEDISP_T, sx, sy);

        if (b == 0){
            fqmain.b_StatusDraw     = true;
            fqmain.b_USE_F_ICON     = true;
            fqmain.b_USE_F_ICON_BAR = false;
            fqmain.b_USE_F_ICON_NAME= false;
            FormIcon_Reset();
        }else if (b == 1){
            fqmain.b_StatusDraw     = true;
            fqmain.b_USE_F_ICON     = true;
            fqmain.b_USE_F_ICON_BAR = true;
            fqmain.b_USE_F_ICON_NAME= false;
            FormIcon_Reset();
        }else if (b == 2){
            fqmain.b_StatusDraw     = true;
            fqmain.b_USE_F_ICON     = true;
            fqmain.b_USE_F_ICON_BAR = true;
            fqmain.b_USE_F_ICON_NAME= true;
            FormIcon_Reset();
        }else if (b == 3){
            fqmain.b_StatusDraw     = true;
            fqmain.b_USE_F_ICON     = false;
            fqmain.USE_F_ICON_SET();
            IconResize();
        }else if (b == 4){
            fqmain.b_StatusDraw     = false;
            fqmain.USE_F_ICON_SET();
            IconResize();
        }

        if (b < 0){
            return -1;
        }
        return b;
    }

    /// <summary>
    /// Reapplies the icon settings and size, then sets FormIcom_form to -1 before Set_FormIcon
    /// rebuilds the form icons.
    /// </summary>
    public void FormIcon_Reset()
    {
        fqmain.USE_F_ICON_SET();
        IconResize();
        FormIcom_form   = -1;
        Set_FormIcon();
    }

    void game_menu_gage(int sx, int sy)
    {
        int     a = game_menu_sub(4, fqmain.DispGage, GAGEDISP, sx, sy);
        if (a < 0){
            return;
        }
        fqmain.DispGage = a;
        fqmain.Set_gage();
    }

    /// <summary>
    /// Only rows 0 to 2 can come back from a three-row submenu.
    /// </summary>
    void game_menu_mark(int sx, int sy)
    {
        int     a = game_menu_sub(3, fqmain.DispMark, CONTROLMARK, sx, sy);
        if (a < 0){
            return;
        }
        fqmain.DispMark = a;
        if (fqmain.DispMark > 2){
            fqmain.DispMark = 0;
        }
    }

    /// <summary>
    /// TM_FORM at 100 or above means the option on row 0 is set. The value minus 100 is the
    /// formation. For example, 103 shows row 0, and choosing row 1 stores 3. Choosing the row
    /// already in effect leaves the value unchanged.
    /// </summary>
    void game_menu_unkoform(int sx, int sy)
    {
        int     b = fqmain.Get_grbuf(fqmain.NowMyTeam, team.TM_FORM);
        int     a = 0;
        if (b >= 100){
            a = 0;
        }else{
            a = 1;
        }

        a   = game_menu_sub(2, a, UNKOFORM, sx, sy);
        if (a < 0){
            return;
        }
        if (a == 0){
            if (b < 100){
                b   += 100;
            }
        }else{
            if (b >= 100){
                b   -= 100;
            }
        }

        fqmain.Set_grbuf(fqmain.NowMyTeam, team.TM_FORM, b);
    }

    /// <summary>
    /// Formations 1 to 8 sit on rows 0 to 7, so the highlight is the formation minus 1 after
    /// removing the 100 offset. A pick of row a calls form_change with a+1.
    /// </summary>
    void game_menu_form(int sx, int sy)
    {
        int     b = fqmain.Get_grbuf(fqmain.NowMyTeam, team.TM_FORM);
        if (b >= 100){
            b   -= 100;
        }
        int     a = game_menu_sub(8, b - 1, FORMNAME, sx, sy);
        if (a < 0){
            return;
        }
        team.form_change(fqmain.NowMyTeam, a+1);
        Set_FormIcon();
        // After a formation change, clears FLG2 bits 0x80 and 0x20 for characters on the
        // controlled team. They must have DERU_FLG0 bit 8 clear and bit 32768 set, and FLG0 bit 8
        // clear.
        for (int cnt = 0; cnt < team.Total_Hito; cnt++){
            if ((team.DERU_FLG0[cnt] & 8) == 0 &&
                (team.DERU_FLG0[cnt] & 32768) != 0 &&
                (team.hito_[cnt].FLG0 & 8) == 0 &&
                fqmain.Control_Team == team.hito_[cnt].TM_NUM
            ){
                team.hito_[cnt].FLG2    &= ~(0x80 | 0x20);
            }
        }
    }

    /// <summary>
    /// Game menu: a main column of 6 rows, or 5 on the tall layout. The submenu for the current row
    /// is drawn beside it on every frame. Its minimum width of 100 grows to the longest label at 20
    /// px per character plus FONTSIZE_L.
    /// </summary>
    void game_menu()
    {
        int     menuNum = 6;
        if (fqmain.isTatenaga){
            menuNum = 5;
        }
        int     cnt;

        int     tateyoko = 100;
        int     chp = FONTSIZE_LL_H;
        if (fqmain.isTatenaga){
            chp = FONTSIZE_LL_HT;
        }
        int     Wsize = chp * menuNum  + 8;
        int     wrk = 0;
        g_setFont(20);
        for (cnt = 0; cnt < menuNum; cnt++){
            if (fqmain.isTatenaga){
                wrk = GAMEMENU2_tate[cnt].Length * 20;
            }else{
                wrk = GAMEMENU2[cnt].Length * 20;
            }
            if (wrk + FONTSIZE_L > tateyoko){
                tateyoko = wrk + FONTSIZE_L;
            }
        }
		int     x = fqmain.DialogX - tateyoko / 2;
		int     y = fqmain.TITLE_BAR_YL;
        g_drawImage(Fqweb.STteamBmp, x, y, tateyoko, Wsize);
        if (fqmain.isTatenaga){
            y += 4;
        }
        for (cnt = 0; cnt < menuNum; cnt++){
            if (cnt == g_corsor){
                g_setColor(new Color(1f, 0.8f, 0f));
            }else{
                g_setColor(new Color(1f, 1f, 1f));
            }
            if (fqmain.isTatenaga){
                g_drawString(GAMEMENU2_tate[cnt], x + 8, cnt * chp + y + FONTSIZE_L);
            }else{
                g_drawString(GAMEMENU2[cnt], x + 8, cnt * chp + y + FONTSIZE_L);
            }
        }

        fqmain.b_Mouseinflag = false;
		// Hovering the main column gives it key focus (corsor_keypos 0).
		if (fqmain.MouseX > x && fqmain.MouseX < x + tateyoko && fqmain.MouseY > y && fqmain.MouseY < y + Wsize)
        {
			g_corsor = (fqmain.MouseY - y) / chp;
			fqmain.corsor_keypos = 0;
			fqmain.b_Mouseinflag = true;
        }

        // Keys 1 and 3 switch focus between the columns only when the cursor is below row 2.
        if (g_corsor > 2){
            if (fqmain.b_KeyPressd && fqmain.Control_Key == 1){
                fqmain.corsor_keypos = 0;
            }
            if (fqmain.b_KeyPressd && fqmain.Control_Key == 3){
                fqmain.corsor_keypos = 1;
            }
        }

        if (fqmain.corsor_keypos == 0){
            if (fqmain.b_KeyPressd && fqmain.Control_Key == 2){
                g_corsor++;
                fqmain.Control_Key = -1;
            }
            if (fqmain.b_KeyPressd && fqmain.Control_Key == 0){
                g_corsor--;
                fqmain.Control_Key = -1;
            }
        }
        if (g_corsor < 0){
            g_corsor = 0;
        }
        if (g_corsor > menuNum-1){
            g_corsor = menuNum-1;
        }
        // The main cursor frame is drawn only while the main column has focus and touch is off.
        if (fqmain.corsor_keypos == 0 && !fqmain.g_isTouchOK){
            g_setColor(new Color(1f, 1f, 1f));
            g_drawRect(x + 4, g_corsor*chp + y + 4, tateyoko - 8, FONTSIZE_LL_H);
        }
        // Each submenu is opened to the right of the panel, level with its row.
        switch (g_corsor){
        case 0:
            game_menu_unkoform(x + tateyoko, y);
            break;
        case 1:
            game_menu_form(x + tateyoko, y + 1 * chp);
            break;
        case 2:
            game_menu_mark(x + tateyoko, y + 2 * chp);
            break;
        case 3:
            game_menu_gage(x + tateyoko, y + 3 * chp);
            break;
        case 4:
            // The wide layout keeps the status display choices in DispLine_1 and DispLine_3. The
            // tall layout uses the flag-based menu and has no row 5.
            if (!fqmain.isTatenaga){
                int     kekka = game_menu_state(DispLine_1, x + tateyoko, y + 4 * chp);
                if (kekka >= 0){
                    DispLine_1  = kekka;
                }
            }else{
                game_menu_state_tate(x + tateyoko, y + 4 *chp);
            }
            break;
        case 5:
            if (!fqmain.isTatenaga){
                int     kekka = game_menu_state(DispLine_3, x + tateyoko, y + 5 * chp);
                if (kekka >= 0){
                    DispLine_3  = kekka;
                }
            }
            break;
        }

        // A click with the mouse inside the column or a key pressed is marked used, so it is not
        // handled again on the next frame.
        if (fqmain.b_Mouseinflag || fqmain.b_KeyPressd)
        {
            if (fqmain.Bottan_L && !fqmain.MouseBK){
                fqmain.MouseBK  = true;
            }
        }
        g_setFont(FONTSIZE_L);
    }

    /// <summary>
    /// System menu: 10 rows, or 9 on the tall layout, with submenus handled as in game_menu. The
    /// width is taken from SYSTEMMENU labels with no padding, even on the tall layout where
    /// SYSTEMMENU_t is drawn.
    /// </summary>
    void system_menu()
    {
        int     menuNum = 10;
        if (fqmain.isTatenaga){
            menuNum     -= 1;
        }
        int     cnt;

        int     tateyoko = 100;
        int     chp = FONTSIZE_LL_H;
        if (fqmain.isTatenaga){
            chp = FONTSIZE_LL_HT;
        }
        int     Wsize = chp * menuNum  + 8;

        int     wrk = 0;
        g_setFont(20);
        for (cnt = 0; cnt < menuNum; cnt++){
            wrk = SYSTEMMENU[cnt].Length * 20;
            if (wrk > tateyoko){
                tateyoko = wrk;
            }
        }
		int     x = fqmain.DialogX - tateyoko / 2;
		int     y = fqmain.TITLE_BAR_YL;
        g_drawImage(Fqweb.STteamBmp, x, y, tateyoko, Wsize);
        if (fqmain.isTatenaga){
            y += 4;
        }
        for (cnt = 0; cnt < menuNum; cnt++){
            if (cnt == g_corsor){
                g_setColor(new Color(1f, 0.8f, 0f));
            }else{
                g_setColor(new Color(1f, 1f, 1f));
            }
            if (fqmain.isTatenaga){
                g_drawString(SYSTEMMENU_t[cnt], x + 8, cnt * chp + y + FONTSIZE_L);
            }else{
                g_drawString(SYSTEMMENU[cnt], x + 8, cnt * chp + y + FONTSIZE_L);
            }
        }

        fqmain.b_Mouseinflag = false;
		if (fqmain.MouseX > x && fqmain.MouseX < x + tateyoko && fqmain.MouseY > y && fqmain.MouseY < y + Wsize)
        {
			g_corsor = (fqmain.MouseY - y) / chp;
			fqmain.corsor_keypos = 0;
			fqmain.b_Mouseinflag = true;
        }

        if (g_corsor > 2){
            if (fqmain.b_KeyPressd && fqmain.Control_Key == 1){
                fqmain.corsor_keypos = 0;
            }
            if (fqmain.b_KeyPressd && fqmain.Control_Key == 3){
                fqmain.corsor_keypos = 1;
            }
        }

        if (fqmain.corsor_keypos == 0){
            if (fqmain.b_KeyPressd && fqmain.Control_Key == 2){
                g_corsor++;
                fqmain.Control_Key = -1;
            }
            if (fqmain.b_KeyPressd && fqmain.Control_Key == 0){
                g_corsor--;
                fqmain.Control_Key = -1;
            }
        }
        if (g_corsor < 0){
            g_corsor = 0;
        }
        if (g_corsor > menuNum-1){
            g_corsor = menuNum-1;
        }
        if (fqmain.corsor_keypos == 0 && !fqmain.g_isTouchOK){
            g_setColor(new Color(1f, 1f, 1f));
            g_drawRect(x + 4, g_corsor*chp + y + 4, tateyoko - 8, FONTSIZE_LL_H);
        }
        // On the tall layout row 7 opens nothing and reload sits on row 8. On the wide layout
        // reload is on row 9 and row 8 opens nothing.
        switch (g_corsor){
        case 0:
            game_menu_speed(x + tateyoko, y);
            break;
        case 1:
            game_menu_fukidasi(x + tateyoko, y + 1 * chp);
            break;
        case 2:
            game_menu_sound(x + tateyoko, y + 2 * chp);
            break;
        case 3:
            game_menu_automove(x + tateyoko, y + 3 * chp);
            break;
        case 4:
            game_menu_autochange(x + tateyoko, y + 4 * chp);
            break;
        case 5:
            game_menu_scroll_mode(x + tateyoko, y + 5 * chp);
            break;
        case 6:
            game_menu_c_change(x + tateyoko, y + 6 * chp);
            break;
        case 7:
            if (!fqmain.isTatenaga){
                game_menu_underbar(x + tateyoko, y + 7 * chp);
            }
            break;
        case 8:
            if (fqmain.isTatenaga){
                game_menu_relaod(x + tateyoko, y + 8 * chp);
            }
            break;
        case 9:
            if (!fqmain.isTatenaga){
                game_menu_relaod(x + tateyoko, y + 9 * chp);
            }
            break;
        }
        g_setFont(FONTSIZE_L);
    }
}
