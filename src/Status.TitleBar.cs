/*
 * Draws the HUD each frame: the top bar of mode and command icons, the command and key buttons,
 * the cross key, per-character markers with life and fatigue bars, floating level-up, power-up and
 * point text, map item marks, and the bottom message line. Every method reads shared state on
 * fqmain and team and issues draw calls without keeping results, except Set_FormIcon, which caches
 * the formation in FormIcom_form and fills FormIcon. An icon is drawn in two passes:
 * title_iconbase draws a background chosen by a flag, then the glyph is drawn over it from
 * FQ_Icon2. TateComIcon also handles a click in a bottom-centre strip that flips b_USE_KOTEIKEY.
 */
using UnityEngine;

public partial class Status : MonoBehaviour
{
	//-------------------------------------------------
	//フォームアイコンセット
	//-------------------------------------------------
	public void TateComIcon()
	{
		// Each of the four command icons gets background flag 2 when CommandCode of the controlled
		// team equals its code (0 to 3 in drawing order) and flag 3 otherwise. Its glyph comes
		// from row 352 of FQ_Icon2 at X 0, 48, 96 and 144.
		if (fqmain.CommandCode[fqmain.Control_Team] == 0)
		{
			title_iconbase(ic_tuujyo, ic_y2, 2, 0);
		}
		else
		{
			title_iconbase(ic_tuujyo, ic_y2, 3, 0);

		}
		g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_tuujyo, ic_y2
					, 48, 48
					, 0, 352
					, 48, 48);

		if (fqmain.CommandCode[fqmain.Control_Team] == 1)
		{
			title_iconbase(ic_kouige, ic_y2, 2, 0);
		}
		else
		{
			title_iconbase(ic_kouige, ic_y2, 3, 0);
		}
		g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_kouige, ic_y2
					, 48, 48
					, 48, 352
					, 48, 48);

		if (fqmain.CommandCode[fqmain.Control_Team] == 2)
		{
			title_iconbase(ic_nige, ic_y2, 2, 0);
		}
		else
		{
			title_iconbase(ic_nige, ic_y2, 3, 0);
		}
		g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_nige, ic_y2
					, 48, 48
					, 96, 352
					, 48, 48);

		if (fqmain.CommandCode[fqmain.Control_Team] == 3)
		{
			title_iconbase(ic_teisi, ic_y2, 2, 0);
		}
		else
		{
			title_iconbase(ic_teisi, ic_y2, 3, 0);
		}
		g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_teisi, ic_y2
					, 48, 48
					, 144, 352
					, 48, 48);


		// Descriptions 7 to 10 belong to the four commands. Here the last argument is always true,
		// while title_draw passes false for icons in their active state.
		icon_setumei_draw(ic_tuujyo, ic_y2, 7, true);
		icon_setumei_draw(ic_kouige, ic_y2, 8, true);
		icon_setumei_draw(ic_nige, ic_y2, 9, true);
		icon_setumei_draw(ic_teisi, ic_y2, 10, true);

		//
		//戦闘キー描画
		//
		if (fqmain.Control_Key == 6 || fqmain.b_ItemKeyOn)
		{
			// The item key has three looks, all on row 178 of FQ_Title. Source X is 192 when
			// pressed (Control_Key 6 or b_ItemKeyOn), 94 when only enabled, and 0 otherwise.
			g_drawImage_dl(Fqweb.FQ_Title, ic_item_x, ic_item_y, 88, 32
					, 192, 178
					, 88, 32);
		}
		else
		if (fqmain.b_ItemKeyEnable)
		{
			g_drawImage_dl(Fqweb.FQ_Title, ic_item_x, ic_item_y, 88, 32
					, 94, 178
					, 88, 32);
		}
		else
		{
			g_drawImage_dl(Fqweb.FQ_Title, ic_item_x, ic_item_y, 88, 32
					, 0, 178
					, 88, 32);
		}

		// The fire key follows the same pattern with Control_Key 5. Pressed and enabled looks read
		// row 221, the fallback reads row 220.
		if (fqmain.Control_Key == 5 || fqmain.b_FireKeyOn)
		{
			g_drawImage_dl(Fqweb.FQ_Title, ic_fire_x, ic_fire_y, 88, 32
					, 194, 221
					, 88, 32);
		}
		else
		if (fqmain.b_FireKeyEnable)
		{
			g_drawImage_dl(Fqweb.FQ_Title, ic_fire_x, ic_fire_y, 88, 32
					, 94, 221
					, 88, 32);		
		}
		else
		{
			g_drawImage_dl(Fqweb.FQ_Title, ic_fire_x, ic_fire_y, 88, 32
					, 0, 220
					, 88, 32);		
		}

		// With b_USE_KOTEIKEY set, the cross key is drawn at its fixed position, and
		// pait_cross_key_red draws over it.
		if(fqmain.b_USE_KOTEIKEY){
			g_drawImage(Fqweb.Cross_b, croskey_kotei_x,croskey_kotei_y
					,croskey_size ,croskey_size );
			pait_cross_key_red(croskey_kotei_x,croskey_kotei_y);
		}
		//クロスキー移動モード切替
		int sx = Fqweb.SCREEN_X/2  - 64;
		// The toggle strip is 128 px wide, centred horizontally, and FONTSIZE_4L tall at the
		// bottom edge. With SCREEN_X 640 it spans X 257 to 383, because both bounds are strict.
		int sl = 128;
		int sy = Fqweb.SCREEN_Y - FONTSIZE_4L;
		// A press counts only while MouseBK is false. MouseBK is set true at the end, so the same
		// press cannot flip the mode again until other code clears it.
		if(fqmain.MouseX > sx && fqmain.MouseX < sx + sl && fqmain.MouseY > sy && fqmain.MouseY < Fqweb.SCREEN_Y
			 && fqmain.Bottan_L == true && fqmain.MouseBK == false ){
			fqmain.debug_tekizenmetu();
			fqmain.SE_IconON();
			fqmain.b_USE_KOTEIKEY = !fqmain.b_USE_KOTEIKEY;
			fqmain.change_underbar();
			// FormIcon_Reset runs after the flag flips, so the icons are rebuilt for the new mode.
			FormIcon_Reset();
			fqmain.MouseBK = true;

		}
	}
	//---
	public void Set_FormIcon()
	{
		// Formation values of 100 or more are reduced by 100, so 103 and 3 select the same layout.
		int f = fqmain.Get_grbuf(fqmain.NowMyTeam, team.TM_FORM);
		if(f >= 100){
			f = f - 100;
		}
		// Positions are rebuilt only when the formation changes, and repeated calls with the same
		// value return at once.
		if(FormIcom_form == f){return;}
		FormIcom_form = f;

		int bufx;
		int bufy;
		int xmin = 0;
		int xmax = 0;
		int ymin = 0;
		int ymax = 0;
		// xmin and ymin start at 0 and only shrink, xmax and ymax start at 0 and only grow, so the
		// bounding box always includes the origin where slot 0 (the leader) sits.
		for (int j = 0; j < 20; j++)
		{
			bufx = team.Formation_X(f, j);
			bufy = team.Formation_Y(f, j);
			if (xmin > bufx) { xmin = bufx; }
			if (ymin > bufy) { ymin = bufy; }
			if (xmax < bufx) { xmax = bufx; }
			if (ymax < bufy) { ymax = bufy; }
		}

		// Each scale factor is the usable span divided by the formation's extent. With SCREEN_X
		// 640 and an X extent of 24, the X factor is 576 / 24 = 24, clamped to 20. An extent of 0
		// gives an infinite X factor, which the clamp also turns into 20.
		float xbufl = xmax - xmin;
		float ybufl = ymax - ymin;
		float xtatebase = Fqweb.SCREEN_X - 64;
		float ytatebase = fqmain.SITA_STATE_Y_PARA_TATE - 32 - 16;
		float xtatepara = xtatebase / xbufl;
		float ytatepara = ytatebase / ybufl;
		if (xtatepara > 20) { xtatepara = 20; };

		// Slot 0 is placed at the origin, shifted down by -ymin so the topmost slot lands at 0 and
		// all Y values are non-negative.
		bufx = 0; bufy = 0 - ymin;
		FormIcon[0].x = bufx * xtatepara;
		FormIcon[0].y = bufy * ytatepara;
		// Index j+1 takes formation entry j, so entries 0 to 18 fill indices 1 to 19. Entry 19
		// only widens the bounding box.
		for (int j = 0; j < 19; j++)
		{
			bufx = team.Formation_X(f, j);
			bufy = team.Formation_Y(f, j) - ymin;
			FormIcon[j+1].x = bufx * xtatepara;
			FormIcon[j+1].y = bufy * ytatepara;
		}

		// The offsets move the whole layout onto the screen. X starts at the centre minus
		// FONTSIZE_4L, and Y sits 8 px above the bottom status area.
		float xtateadd = Fqweb.SCREEN_X/2  - FONTSIZE_4L;
		float ytateadd = Fqweb.SCREEN_Y - fqmain.SITA_STATE_YL - 8;
		for (int j = 0; j < 20; j++)
		{
			FormIcon[j].x += xtateadd;
			FormIcon[j].y += ytateadd;
		}
	}
	//--------
	private void form_iconchara_draw(int m_num, float sx, float sy, bool b_waku)
	{
		// The character number is mapped to a sheet index, and a negative result means nothing is
		// drawn for this character.
		int bufmap = team.hito_[m_num].CHN;
		bufmap = allmap_chara_henkan(bufmap);
		if(bufmap<0){return;}
		// Face state 5 becomes 6 first. Any state below 8 whose mark is 3 then becomes 5, so the
		// green-tinted case 5 comes only from the mark. States 8 to 11 get their own tints, and
		// all others draw untinted.
		int ic = get_state_kao(m_num);
		if (ic == 5) { ic = 6; }
		int otn = get_state_mark(m_num);
		if (ic < 8)
		{
			if (otn == 3) { ic = 5; }
		}
		switch (ic)
		{
			default:	Fqweb.g_setGUIColor(new Color(1.0f, 1.0f, 1.0f, 1)); break;
			case 5:		Fqweb.g_setGUIColor(new Color(0.6f, 1.0f, 0.8f)); break;
			case 8:		Fqweb.g_setGUIColor(new Color(0.5f, 0.8f, 1.0f)); break;
			case 9:		Fqweb.g_setGUIColor(new Color(1.0f, 1.0f, 0.5f)); break;
			case 10:	Fqweb.g_setGUIColor(new Color(1.0f, 0.5f, 0.5f)); break;
			case 11:	Fqweb.g_setGUIColor(new Color(0.5f, 0.5f, 1.0f)); break;
		}
		// Sheet columns are bufmap / 4 cells of 64 px, and rows are bufmap % 4 steps of 256 px.
		// For example, bufmap 6 gives gx 64 and gy 512.
		int gx = (bufmap / 4) * 64;
		int gy = (bufmap % 4) * 4 * 64;
		g_drawImage_dl(Fqweb.Allchara, sx, sy, 64, 64, gx, gy, 64, 64);
		// The tint is reset to opaque white straight after the sprite, so the frame, numbers and
		// bars are drawn untinted.
		Fqweb.g_setGUIColor(new Color(1.0f, 1.0f, 1.0f, 1));
		if (b_waku)
		{
			g_setColor(Color.white);
			g_drawRect((int)sx + FONTSIZE_S, (int)sy + FONTSIZE_S, 40, 40);
		}
		int x = (int)sx + 4;
		int y = (int)sy + FONTSIZE_S;
		item_mark_draw(m_num, x, y, 2);
		// ステータス表記	// HP/70
		x = (int)sx + 48;
		y = (int)sy + FONTSIZE_LL_HT;


		// When bars are shown, the level number moves up to FONTSIZE_LL_H to leave room for them.
		if (fqmain.b_USE_F_ICON_BAR)
		{
			y = (int)sy + FONTSIZE_LL_H;
		}
		// A character at LevelMax or above has its level drawn in number style 3 instead of 1.
		if (team.hito_[m_num].LV >= team.LevelMax)
		{
			suuji.paint_suuji(team.hito_[m_num].LV, 3, x, y);
		}
		else
		{
			suuji.paint_suuji(team.hito_[m_num].LV, 1, x, y);
		}

		if (fqmain.b_USE_F_ICON_BAR)
		{
			float barx;
			float bary;
			// Bar length scales with C_SIZE. The green part is LIFE / MLIF of it and the yellow
			// part is the remaining stamina, (HirouMax - FATIG) / HirouMax. With max 32 and LIFE
			// 30 of 60, green is 16 and red fills the other 16.
			float max = (float)FONTSIZE_2L * team.hito_[m_num].C_SIZE/2;
			float w = 2;
			float life = max * team.hito_[m_num].LIFE / team.hito_[m_num].MLIF;
			float fatig = max * (team.HirouMax - team.hito_[m_num].FATIG) / team.HirouMax;

			barx = (int)sx + FONTSIZE_L;
			bary = (int)sy + 44;

			// The black backing is 1 px larger on each side and 2w+3 tall, which covers both 2-px
			// bars and the 1-px gap between them.
			g_drawImage_dl_box(barx - 1, bary - 1, max + 2, 2 * w + 3, Color.black);
			g_drawImage_dl_box(barx, bary, life, w, Color.green);
			if (life < max)
			{
				g_drawImage_dl_box(barx + life, bary, max - life, w, Color.red);
			}
			g_drawImage_dl_box(barx, bary + w + 1, fatig, w, Color.yellow);
		}

		x = (int)sx + FONTSIZE_4L;
		y = (int)sy + 48;
		if (fqmain.b_USE_F_ICON_NAME)
		{
			suuji.Name_draw_c(team.hito_[m_num].HITO_NUM, 1, x, y, 8,0,false);
		}
	}
	//===================TATE_PAINT============================
	private void state_draw_mark()
	{
		// The strip is drawn only while PCount_S is positive and the game is unpaused. Its width
		// is capped at RANGAI_XLMAX. A smaller count shifts the source start right by the
		// shortfall, so with a max of 40 and a count of 10 it reads 10 px from X 462.
		if (fqmain.PCount_S <= 0 ) { return; }
		if (fqmain.i_Pouse != fqmain.Pouse_off) { return; }
		int gl;
		int bufgx;
		if (fqmain.PCount_S > fqmain.RANGAI_XLMAX)
		{
			bufgx = 432;
			gl = fqmain.RANGAI_XLMAX;
		}
		else
		{
			bufgx = 432+(fqmain.RANGAI_XLMAX - fqmain.PCount_S);
			gl = fqmain.PCount_S;
		}
		g_drawImage_dl(Fqweb.FQ_Title, 0, Fqweb.SCREEN_Y - fqmain.SITA_STATE_YLMAX, gl, fqmain.SITA_STATE_YLMAX, bufgx, 127, gl, fqmain.SITA_STATE_YLMAX);

	}

	private void itiran_state_draw()
	{
		switch (fqmain.i_Pouse)
		{
			case 3:

				break;
			case 4:

				break;

			case 7:

				break;

		}
	}
	//-----------
	public void title_iconbase(int x, int y, int flg, int alpha_f)
	{
		// The flag picks one 48x48 background from FQ_Icon2 rows 256 or 304. Flags 1 to 7 have
		// their own cells and any other value uses (96, 256). The cell is stretched to ic_szb_x by
		// ic_szb_y.
		switch (flg)
		{
			default:
				g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, x, y
					, ic_szb_x, ic_szb_y
					, 96, 256
					, 48, 48);
				break;
			case 1:
				g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, x, y
					, ic_szb_x, ic_szb_y
					, 0, 256
					, 48, 48);
				break;
			case 2:
				g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, x, y
					, ic_szb_x, ic_szb_y
					, 144, 256
					, 48, 48);
				break;
			case 3:
				g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, x, y
					, ic_szb_x, ic_szb_y
					, 48, 256
					, 48, 48);
				break;
			case 4:
				g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, x, y
					, ic_szb_x, ic_szb_y
					, 96, 304
					, 48, 48);
				break;
			case 5:
				g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, x, y
					, ic_szb_x, ic_szb_y
					, 0, 304
					, 48, 48);
				break;
			case 6:
				g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, x, y
					, ic_szb_x, ic_szb_y
					, 288, 256
					, 48, 48);
				break;
			case 7:
				g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, x, y
					, ic_szb_x, ic_szb_y
					, 192, 256
					, 48, 48);
				break;
		}
	}

	//-------------
	private void title_draw_back()
	{
		// Nothing is drawn when the bar height is 0 or less. Otherwise the bottom TITLE_BAR_YL
		// rows of the first 80 rows of FQ_Title, 512 px wide, are stretched across the screen
		// width.
		if(fqmain.TITLE_BAR_YL <= 0){return;}
		g_drawImage_dl(Fqweb.FQ_Title, 0, 0, Fqweb.SCREEN_X, fqmain.TITLE_BAR_YL
					, 0, 80 - fqmain.TITLE_BAR_YL, 512, fqmain.TITLE_BAR_YL);
	}
	//-------------
	private void title_draw()
	{
		title_draw_back();

		//------ 平仮名
		if (fqmain.b_AutoMode)
		{//平仮名選択モード
			// The else belongs only to the second test. For state 1, Setumei_1 runs and the banner
			// at (0, 80) is drawn as well, while state 2 draws only Setumei_2.
			if (fqmain.iSetumeiStae == 1)
			{
				Setumei_1();
			}
			if (fqmain.iSetumeiStae == 2)
			{
				Setumei_2();
			}
			else
			{
				g_drawImage_dl(Fqweb.FQ_Title, 32, title_y, 180, 40
				, 0, 80, 180, 40);
			}
			// In auto mode the icons are flushed here and the method returns, so none of the icons
			// below appear.
			Fqweb.DrawFQ_Icon_DO();
			return;
		}
		// The 28-px title segment appears only while Rangai_XL is positive and the game is
		// unpaused.
		if (fqmain.Rangai_XL > 0 && fqmain.i_Pouse == fqmain.Pouse_off) { 
			g_drawImage_dl(Fqweb.FQ_Title, 0, title_y, 28, 40
			, 0 , 120 , 28, 40);
			}

		//戦闘スピードアイコン************************
		if (fqmain.i_Pouse == fqmain.Pouse_MANUAL || fqmain.i_Pouse == fqmain.Pouse_ALLMAP)
		{
			// The speed, system and book icons share one pattern. While their pause state is
			// active they take background 4 and pass false for the description; otherwise they
			// take background 5 and pass true.
			title_iconbase(ic_soku, ic_y, 4, 0);
			icon_setumei_draw(ic_soku, ic_y, 0, false);
		}
		else
		{
			title_iconbase(ic_soku, ic_y, 5, 0);
			icon_setumei_draw(ic_soku, ic_y, 0, true);
		}
		g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_soku, ic_y
					, 48, 48
					, 240, 352
					, 48, 48);

		//システムアイコン************************
		if(fqmain.i_Pouse == fqmain.Pouse_SYSTEM)
		{
			title_iconbase(ic_system, ic_y, 4, 0);
			icon_setumei_draw(ic_system, ic_y, 1, false);
		}else{
			title_iconbase(ic_system, ic_y, 5, 0);
			icon_setumei_draw(ic_system, ic_y, 1, true);
		}
		g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_system, ic_y
					, 48, 48
					, 240, 400
					, 48, 48);


		//追加ヘルプアイコン************************
		if(fqmain.i_Pouse == fqmain.Pouse_BOOK)
		{
			title_iconbase(ic_book, ic_y, 4, 0);
			icon_setumei_draw(ic_book, ic_y, 2, false);
		}else{
			title_iconbase(ic_book, ic_y, 5, 0);
			icon_setumei_draw(ic_book, ic_y, 2, true);
		}
		g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_book, ic_y
					, 48, 48
					, 192, 400
					, 48, 48);

		//リーダーアイコン************************
		{
			// The leader icon uses background 6 when the controlled character is the leader of
			// MyStartTeam, and 7 otherwise.
			if(fqmain.Control_Hito == team.LEADER[team.MyStartTeam] )
			{
				title_iconbase(ic_leader, ic_y, 6, 0);
				icon_setumei_draw(ic_leader, ic_y, 3, false);
			}else{
				title_iconbase(ic_leader, ic_y, 7, 0);
				icon_setumei_draw(ic_leader, ic_y, 3, true);
			}
			g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_leader, ic_y
					, 48, 48
					, 192, 352
					, 48, 48);
		}

		//呪文
		if(fqmain.Control_Hito >= 0 && (team.hito_[fqmain.Control_Hito].CTOK & 4096) != 0 )
		{
			// This block runs only when Control_Hito is 0 or more and CTOK bit 4096 is set. The
			// index test comes first, so a negative index never reaches hito_.
			if (fqmain.i_Pouse == fqmain.Pouse_MAGIC)
			{
				title_iconbase(ic_magic, ic_y, 4, 0);
				icon_setumei_draw(ic_magic, ic_y, 5, false);
			}
			else
			{
				title_iconbase(ic_magic, ic_y, 5, 0);
				icon_setumei_draw(ic_magic, ic_y, 5, true);
			}
			g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_magic, ic_y
					, 48, 48
					, 336, 352
					, 48, 48);
		}
		//キャンプ
		int ccp;
		// ccp goes to title_iconbase as alpha_f. The camp glyph is drawn only when b_CanCamp is
		// set, and IsYadoya chooses between the cells at X 336 and X 0.
		if(fqmain.b_CanCamp){
			ccp = 0;
		}else{
			ccp = 3;
		}
		title_iconbase(ic_camp, ic_y, 7, ccp);
		if(ccp == 0){
			if(fqmain.IsYadoya(fqmain.MapNum)){
				g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_camp, ic_y
					, 48, 48
					, 336, 400
					, 48, 48);
			}else{
				g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_camp, ic_y
					, 48, 48
					, 0, 400
					, 48, 48);
			}
			icon_setumei_draw(ic_camp, ic_y, 11, true);
		}else{
			icon_setumei_draw(ic_camp, ic_y, 11, false);
		}

		//陣形
		if(!fqmain.isTatenaga){//陣形ここから横縦
			// This branch puts the four command icons on the title row ic_y. When isTatenaga is
			// set they are drawn at ic_y2 by TateComIcon instead.
			if(fqmain.CommandCode[fqmain.Control_Team] == 0 )
			{
				title_iconbase(ic_tuujyo, ic_y, 2, 0);
			}
			else
			{
				title_iconbase(ic_tuujyo, ic_y, 3, 0);

			}
			g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_tuujyo, ic_y
						, 48, 48
						, 0, 352
						, 48, 48);

			if(fqmain.CommandCode[fqmain.Control_Team] == 1 )
			{
				title_iconbase(ic_kouige, ic_y, 2, 0);
			}
			else
			{
				title_iconbase(ic_kouige, ic_y, 3, 0);
			}
			g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_kouige, ic_y
						, 48, 48
						, 48, 352
						, 48, 48);

			if(fqmain.CommandCode[fqmain.Control_Team] == 2 )
			{
				title_iconbase(ic_nige, ic_y, 2, 0);
			}
			else
			{
				title_iconbase(ic_nige, ic_y, 3, 0);
			}
			g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_nige, ic_y
						, 48, 48
						, 96, 352
						, 48, 48);

			if(fqmain.CommandCode[fqmain.Control_Team] == 3 )
			{
				title_iconbase(ic_teisi, ic_y, 2, 0);
			}
			else
			{
				title_iconbase(ic_teisi, ic_y, 3, 0);
			}
			g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_teisi, ic_y
						, 48, 48
						, 144, 352
						, 48, 48);


			icon_setumei_draw(ic_tuujyo, ic_y, 7, true);
			icon_setumei_draw(ic_kouige, ic_y, 8, true);
			icon_setumei_draw(ic_nige, ic_y, 9, true);
			icon_setumei_draw(ic_teisi, ic_y, 10, true);

		}//陣形ここまで横縦

		//戦闘中
		if ( fqmain.i_Pouse != fqmain.Pouse_off) 
		{
			// During any pause the pause icon takes background 6 with glyph row 400; otherwise it
			// takes background 7 with row 352.
			title_iconbase(ic_pouse, ic_y, 6, 0);
			g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_pouse, ic_y
					, 48, 48
					, 288, 400
					, 48, 48);
			icon_setumei_draw(ic_pouse, ic_y, 6, false);
		}
		else
		{
			title_iconbase(ic_pouse, ic_y, 7, 0);
			g_drawImageFQ_Icon_dl(Fqweb.FQ_Icon2, ic_pouse, ic_y
					, 48, 48
					, 288, 352
					, 48, 48);
			icon_setumei_draw(ic_pouse, ic_y, 6, true);
		}


		// All queued icons are flushed once, after every icon for the bar has been issued.
		Fqweb.DrawFQ_Icon_DO();
	}
	//--
	private void title_draw_mark()
	{
		// This works like state_draw_mark, using a source base of 472 on row 120. The 40-px source
		// height is stretched to TITLE_BAR_YLMAX.
		if (fqmain.PCount_T <= 0 ) { return; }
		if(fqmain.i_Pouse != fqmain.Pouse_off){return;}
		int gl;
		int bufgx;
		if (fqmain.PCount_T > fqmain.RANGAI_XLMAX)
		{
			bufgx = 472;
			gl = fqmain.RANGAI_XLMAX;
		}
		else
		{
			bufgx = 472 + (fqmain.RANGAI_XLMAX - fqmain.PCount_T);
			gl = fqmain.PCount_T;
		}
		g_drawImage_dl(Fqweb.FQ_Title, 0, 0, gl, fqmain.TITLE_BAR_YLMAX, bufgx, 120, gl, 40);
	}

	private void mark_hosi_draw()
	{
		// Markers and bars appear only in GameMode 3 and never while auto mode is on.
		if (fqmain.GameMode != 3){return;}
		if (fqmain.b_AutoMode) { return; }		//仮名文字入力中

		int sx,sy;
		int x=0,y=0;
		int imgx = -1;
		int tm;
		int i = fqmain.Control_Hito;
		// With no controlled character, the leader of MyStartTeam is used as the reference.
		if (i < 0)	{i = team.LEADER[team.MyStartTeam];	}
		// ch is compared with each character's ZOKUJ and ZOKUA to choose the colour of its bar.
		int ch = team.hito_[i].ZOKUJ;
		// The visible area is converted to unscaled units by dividing by g_fKakudai, for the
		// bounds test below.
		int xx = (int)(fqmain.DRAW_SCR_X /Fqweb.g_fKakudai);
		int yy = (int)(fqmain.DRAW_SCR_Y /Fqweb.g_fKakudai);
		//-------
		Fqweb.DrawGL_count = 0;
		for (tm = 0; tm < team.Total_Hito; tm++)
		{
			//描画対象確認"tes&val&8"
			if ((team.DERU_FLG0[tm] & 8) == 0 && (team.DERU_FLG0[tm] & 32768) != 0)
			{
				//マーク・死亡確認"ωho&val&8","ωho&32&32"
				if ((team.hito_[tm].FLG0 & 8) == 0 && (team.hito_[tm].FLG2 & 48) == 0)
				{
					// Markers are drawn only for members of the controlled team that lie inside
					// the visible bounds while DispMark is not 2.
					if (fqmain.Control_Team == team.hito_[tm].TM_NUM)
					{
						sx = team.hito_[tm].drawx + FONTSIZE_S;
						sy = team.hito_[tm].drawy + FONTSIZE_S;
						//画面範囲内確認
						if (sx > fqmain.GameSX - FONTSIZE_L && sx < xx + fqmain.GameSX
							&& sy > - 16 && sy < yy + fqmain.GameSY
							&& fqmain.DispMark != 2)
						{
							// A character whose TOOSI_NUM equals Control_Hito gets the animated
							// marker. Its frame is the low two bits of a system counter (0 to 3)
							// times FONTSIZE_L. Only the last such character in loop order keeps
							// its position.
							if (team.hito_[tm].TOOSI_NUM == fqmain.Control_Hito)
							{
								if (fqmain.Click_Hito == fqmain.Control_Hito)
								{
									imgx = FONTSIZE_L * (fqmain.Sys_Count2 & 3);
								}
								else
								{
									imgx = FONTSIZE_L * (fqmain.Sys_Count1 & 3);
								}
								x = sx;
								y = sy;
							}
							else
							{
								if(fqmain.DispMark == 0){
									int gx =  64 + FONTSIZE_L * (fqmain.Sys_Count1 & 3);

									g_drawImage_xlyl(Fqweb.FQ_Icon2, sx, sy, 16, 16
										, gx, 129
										, 16, 15);
								}
							}
						}
					}
					//-------------
					//ライフバー確認ζ$&τ&128	//増援、戦死ηλ単体が描画する
					if (team.hito_[tm].TM_ZNUM != -2 && (team.hito_[tm].FLG2 & 65584) == 0 && (team.hito_[tm].FLG0 & 8) == 0
						&& (team.hito_[tm].FLG0 & 128) != 0 && fqmain.b_DrawLife
						)
					{
						float barx;
						float bary;
						float max = (float)FONTSIZE_2L * team.hito_[tm].C_SIZE/2;
						float w = 2;
						float life = max * team.hito_[tm].LIFE / team.hito_[tm].MLIF;
						float fatig = max * (team.HirouMax - team.hito_[tm].FATIG) / team.HirouMax;

						barx = team.hito_[tm].drawx + FONTSIZE_L;
						bary = team.hito_[tm].drawy + 52;
						// There are three bar styles. Same ZOKUJ with fatigue on and the
						// enemy-only option off draws both bars. Otherwise same ZOKUJ draws green
						// life only, and same ZOKUA with FLG3 bit 4 clear draws cyan life.
						// Characters matching neither get no bar.
						if (!fqmain.b_DrawLifeTekiNomi && fqmain.b_DrawFatig && team.hito_[tm].ZOKUJ == ch)
						{
							g_drawImage_xlyl_box(barx - 1, bary - 1, max+2, 2*w + 3, Color.black);
							g_drawImage_xlyl_box(barx, bary, life, w, Color.green);
							if (life < max)
							{
								g_drawImage_xlyl_box(barx + life, bary, max - life, w, Color.red);
							}
							g_drawImage_xlyl_box(barx, bary + w + 1, fatig, w, Color.yellow);
						}
						else if ((team.hito_[tm].ZOKUJ == ch || team.hito_[tm].ZOKUA == ch))
						{
							if (!fqmain.b_DrawLifeTekiNomi &&  team.hito_[tm].ZOKUJ == ch)
							{
								g_drawImage_xlyl_box(barx - 1, bary - 1, max + 2, w + 2, Color.black);
								g_drawImage_xlyl_box(barx, bary, life, w, Color.green);
								if (life < max)
								{
									g_drawImage_xlyl_box(barx + life, bary, max - life, w, Color.red);
								}
							}
							else if (team.hito_[tm].ZOKUA == ch && (team.hito_[tm].FLG3 & 4) == 0)
							{
								g_drawImage_xlyl_box(barx - 1, bary - 1, max + 2, w + 2, Color.black);
								g_drawImage_xlyl_box(barx, bary, life, w, Color.cyan);
								if (life < max)
								{
									g_drawImage_xlyl_box(barx + life, bary, max - life, w, Color.red);
								}
							}
						}
					}
				}
			}
		}
		// The selected marker is drawn once, after the loop, so it ends on top.
		if (imgx >= 0)
		{
			g_drawImage_xlyl(Fqweb.FQ_Icon2, x, y, 16, 16
				, imgx, 129
				, 16, 15);
		}
		Fqweb.DrawBoxGL_DO();
		//-------
		string	sBUF = string.Empty;
		for (tm = 0; tm < team.Total_Hito; tm++)
		{
			//描画対象確認"tes&val&8"
			if ((team.DERU_FLG0[tm] & 8) == 0 && (team.DERU_FLG0[tm] & 32768) != 0)
			{
				//描画あり確認
				if ((team.hito_[tm].FLG0 & 128) != 0)
				{
					//マーク無確認"φih&val&15"
					if ((team.hito_[tm].FLG0 & 15) == 0 && (team.hito_[tm].FLG2 & 48) == 0)
					{
						//-----戦闘レベルアップ-----
						int lvupcount = team.hito_[tm].LEVELUPC;
						// A level-up has priority over a power-up label. The label needs a kind
						// above 1 and a positive POWUP_COUNT. The display counters are added to Y,
						// so the text moves up as they fall.
						int powupcount = team.hito_[tm].POWUPDISPC;
						int powupkind = team.hito_[tm].POWUP_KIND;
						int powupcount2 = team.hito_[tm].POWUP_COUNT;
						int powupsize = team.hito_[tm].POWUP_SIZE;
						int powupcolor = 3;
						if (lvupcount > 0)
						{
							sx = team.hito_[tm].drawx + 20;
							sy = team.hito_[tm].drawy - FONTSIZE_S + lvupcount;
							suuji.LvUp_draw(sx, sy, lvupcount);
						}
						else if (powupkind > 1 && powupcount2 > 0)
						{
							sx = team.hito_[tm].drawx + FONTSIZE_4L;
							sy = team.hito_[tm].drawy - 10 + powupcount;
							switch (powupkind)
							{
								case 2: sBUF = "MUTEKI"; break;
								case 3: sBUF = "RE"; break;
								case 4: sBUF = "AT"; break;
								case 5: sBUF = "AR"; break;
								case 6: sBUF = "DF"; break;
								case 7: sBUF = "DR"; break;
							}
							powupcolor = 5;
							// Kinds above 2 append the signed size, using colour 3 and " +" for
							// values of 0 or more and colour 2 for negatives. For example, kind 4
							// with size 5 gives "AT +5", size -3 gives "AT -3", and kind 2 gives
							// "MUTEKI" in colour 5.
							if (powupkind > 2)
							{
								if(powupsize >= 0){
									sBUF += " +";
									powupcolor = 3;
								}else{
									sBUF += " ";
									powupcolor = 2;
								}
								sBUF += powupsize.ToString();
							}
							float fwkaku = 0.7f;
							// The text is roughly centred by shifting left by length * 4 * 0.7.
							// "AT +5" has 5 characters, so it moves left 14 px.
							int l = (int)(sBUF.Length *4 * fwkaku);
							sx -= l;
							suuji.UTF_draw_arg(sBUF, powupcolor, sx, sy, 8, 1,fwkaku);
						}
					}
				}
			}
		}
		int pointkind = 0;
		// Each of the 20 point popups counts down once per call and rises as it does. Y is offset
		// by -(20 - count), which is 0 at 20 and -19 at 1. "+150 pt" has 7 characters, so it
		// shifts left 28 px.
		for (int i2 = 0; i2 < 20; i2++)
		{
			int budf = team.Point_cntbuf[i2];
			if (budf > 0)
			{
				team.Point_cntbuf[i2]--;
				sx = team.Point_xbuf[i2] + FONTSIZE_LL_HT;
				sy = team.Point_ybuf[i2] + FONTSIZE_2L - (20-budf);
				sBUF = "+" + team.Point_pobuf[i2].ToString();
				sBUF += " pt";
				float fwkaku = 1.0f;
				int l = (int)(sBUF.Length * 4 * fwkaku);
				sx -= l;
				suuji.UTF_draw_arg(sBUF, pointkind, sx, sy, 8, 1, fwkaku);
			}
		}

	}
	private void map_item_draw()
	{
		// Map item marks are drawn only while unpaused, and never on the listed map numbers.
		if (fqmain.i_Pouse != fqmain.Pouse_off) { return; }
		if (fqmain.MapNum == 57 || fqmain.MapNum == 64 || fqmain.MapNum == 93
			 || fqmain.MapNum == 96 || fqmain.MapNum == 97 || fqmain.MapNum == 110
			 || fqmain.MapNum == 114 || fqmain.MapNum == 133)
		{
			return;
		}

		for (int i = 0; i < 8; i++)
		{
			int x,y,imgx;
			// MAP_ITEM holds 8 entries of four ints: tile X, tile Y, image and item number. An
			// entry is skipped when its image is 0 or less or ItemBuffa_Check returns true.
			int itiemnum = fqmain.MAP_ITEM[i*4 + 3];
			imgx = fqmain.MAP_ITEM[i*4 + 2];

			if (imgx <= 0 || fqmain.ItemBuffa_Check(itiemnum)){continue;}
			x = fqmain.MAP_ITEM[i*4];
			y = fqmain.MAP_ITEM[i*4 + 1];
			// Tile coordinates become pixels by multiplying by FONTSIZE_L and subtracting the
			// scroll. The result is scaled by g_fKakudai and then offset. Marks exactly on an edge
			// or outside the screen are skipped.
			int sx = x * FONTSIZE_L - fqmain.DispMapX + 8;
			int sy = y * FONTSIZE_L - fqmain.DispMapY + FONTSIZE_L;
			int drawx = (int)(sx * Fqweb.g_fKakudai) + fqmain.Draw_Offset_X + fqmain.GameSX;
			int drawy = (int)(sy * Fqweb.g_fKakudai) + fqmain.Draw_Offset_Y + fqmain.GameSY;

			if (drawx <= 0 || drawx >= Fqweb.SCREEN_X || drawy <= 0 || drawy >= Fqweb.SCREEN_Y) { continue; }
			int mark = get_item_mark(imgx,0);
			if (mark > 0)
			{
				set_item_mark_color_a(imgx);
				suuji.mark_draw(mark, drawx, drawy, Fqweb.g_fKakudai);
				// The colour set for the mark is reset to white so later GUI draws are not tinted.
				Fqweb.g_setGUIColor(Color.white);
			}
		}
	}

	public void draw_comment_border() {
		// There is no text when the comment is null, and none in GameMode 3 unless isTatenaga is
		// set. The width is estimated as characters times FONTSIZE_L plus 7, and the text is
		// centred on it.
		if (g_CommentStr == null) { return; }
		if (!fqmain.isTatenaga && fqmain.GameMode == 3) { return; }
		g_setFont(FONTSIZE_L);
		g_setColor(Color.yellow);
		int l = g_CommentStr.Length * FONTSIZE_L + 7;
		int sx = Fqweb.SCREEN_X / 2 - l / 2;
		int sy = Fqweb.SCREEN_Y - FONTSIZE_L;
		g_drawString(g_CommentStr , sx +4 ,sy);
	}

	public void draw_point_border(bool campf) {
		// This line is drawn only when there is no comment text, so the points and the comment
		// never share the bottom line.
		if (g_CommentStr != null) { return; }
		g_setFont(FONTSIZE_L);
		g_setColor(Color.white);
		i_textHight = FONTSIZE_L;
		// GameLevel - 1 is clamped to 0 to 2 to pick YNMES[19] to YNMES[21].
		int buf = fqmain.GameLevel - 1;
		if (buf < 0) { buf = 0; }
		if (buf > 2) { buf = 2; }
		string	msg;
		if (campf)
		{
			msg = YNMES[19 + buf] + "：現在のポイント";
		}
		else
		{
			msg = "現在のポイント";
		}
		// The label is measured at FONTSIZE_L per character and the points part at half that. For
		// example, "    1200 PT" has 11 characters and adds 11 * FONTSIZE_L / 2.
		i_textWidth = msg.Length * FONTSIZE_L;

		string pt_str = "    " + fqmain.g_iAdsPoint + " PT";
		msg += pt_str;
		i_textWidth += pt_str.Length * FONTSIZE_L/2;


		int sx = Fqweb.SCREEN_X / 2 - i_textWidth / 2;
		int sy = Fqweb.SCREEN_Y - FONTSIZE_L;
		g_drawString(msg, sx + 4, sy);
	}

	//---- 十字キー描画
	//タッチパネル十字キー描画用 
	//クロスキー表記
	public void pait_cross_key(){
		// The key is centred on g_fCrossKeyX/Y. It uses Cross_r when g_iCrossKeyIn is 5 and
		// Cross_b otherwise, with pait_cross_key_red drawn over it in both cases.
		if (!fqmain.isCrossKey) { return; }
		float x = fqmain.g_fCrossKeyX - croskey_size/2;
		float y = fqmain.g_fCrossKeyY - croskey_size/2;

		if (fqmain.g_iCrossKeyIn == 5) {
			g_drawImage(Fqweb.Cross_r, x,y
							,croskey_size ,croskey_size );
		}
		else{
			g_drawImage(Fqweb.Cross_b, x,y
							,croskey_size ,croskey_size );			
		}
		pait_cross_key_red(x,y);
	}

}
