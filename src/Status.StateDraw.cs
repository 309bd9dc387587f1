/*
 * Draws the bottom status strip and related panels: per-member columns (name, LIFE, a
 * FATIG-derived value, item, level, state marks), the controlled member's mini status panel, a
 * team selection list and map names, plus lookups of item values in Item_Mrk. state_draw is the
 * per-frame entry; it calls statetus_draw and life_draw for each column, and statetus_draw
 * dispatches to item_mark_draw and state_mark_draw. Hover and click handling share fqmain fields:
 * item_mark_draw records a tooltip box in itemname_* that item_setumei_draw turns into
 * g_CommentStr and then clears, and a press on a name sets fqmain.MouseMemCatch, which
 * mousecatch_member_draw follows. MouseBK is set after each handled press, so later checks
 * requiring !MouseBK ignore that press.
 */
using UnityEngine;

public partial class Status : MonoBehaviour {

	/// <summary>
	/// Item_Mrk holds 12 ints per item, indexed by item number times 12; this getter reads offset
	/// 7, and the getters below read offsets 8 to 11. Valid item numbers run from 1 to ITEMMAX
	/// inclusive, so 0 and out-of-range values yield 0 without touching the array.
	/// </summary>
	public int get_item_DR(int i_num) {
		if ((i_num <= 0) || (i_num > ITEMMAX)) return 0;

		int r = Item_Mrk[i_num * 12 + 7];
		// A stored value above 100 is treated as absent and reported as 0, as the YD, MD and LR
		// getters also do; exactly 100 passes through.
		if (r > 100) return 0;
		return r;
	}
	public int get_item_YD(int i_num) {
		if ((i_num <= 0) || (i_num > ITEMMAX)) return 0;
		int r = Item_Mrk[i_num * 12 + 8];
		if (r > 100) r = 0;
		return r;
	}
	public int get_item_MD(int i_num) {
		if ((i_num <= 0) || (i_num > ITEMMAX)) return 0;
		int r = Item_Mrk[i_num * 12 + 9];
		if (r > 100) r = 0;
		return r;
	}
	public int get_item_LR(int i_num) {
		if ((i_num <= 0) || (i_num > ITEMMAX)) return 0;
		int r = Item_Mrk[i_num * 12 + 10];
		if (r > 100) r = 0;
		return r;
	}
	/// <summary>
	/// Unlike the four getters above, offset 11 is returned unclamped, so values above 100 come
	/// through as stored.
	/// </summary>
	public int get_item_point(int i_num) {
		if ((i_num <= 0) || (i_num > ITEMMAX)) return 0;
		return Item_Mrk[i_num * 12 + 11];
	}


	/// <summary>
	/// Returns null rather than 0 for an out-of-range number, so callers that use the string (for
	/// example .Length) must pass a valid item.
	/// </summary>
	public string get_item_name(int i_num) {
		if ((i_num <= 0) || (i_num > ITEMMAX)) return null;
		return ITEMNAME[i_num];
	}
	public string get_item_comment(int i_num) {
		if ((i_num <= 0) || (i_num > ITEMMAX)) return null;
		return ITEMNAME_COM[i_num];
	}

	//----------------------------------------------------

	private void mousecatch_member_draw() {
		// A negative MouseMemCatch means no member is being dragged; statetus_draw sets it to a
		// member index when a name is pressed.
		if (fqmain.MouseMemCatch < 0) return;

		int sx = fqmain.MouseX;
		// The dragged name is drawn 48 pixels above the cursor, but never higher than FONTSIZE_L,
		// so it stays on screen near the top edge.
		int sy = fqmain.MouseY - 48;
		if (sy < FONTSIZE_L) sy = FONTSIZE_L;

		suuji.Name_draw_c(team.hito_[fqmain.MouseMemCatch].HITO_NUM, 1, sx, sy, 8, 0, false);
	}

	//----------------------------------------------------

	public void set_item_mark_color(int i_num) {
		// Sets the GUI tint for the item's mark from get_item_mark_color. Codes 7 and 9, and any
		// code not listed, leave the current tint unchanged, so the caller's previous color
		// carries into the mark.
		int md = get_item_mark_color(i_num);
		switch(md) {
		case 1:
			Fqweb.g_setGUIColor(Color.blue);
			break;
		case 2:
			Fqweb.g_setGUIColor(Color.red);
			break;
		case 3:
			Fqweb.g_setGUIColor(new Color(1f, 0.5f, 0.5f));
			break;
		case 4:
			Fqweb.g_setGUIColor(Color.green);
			break;
		case 5:
			Fqweb.g_setGUIColor(Color.cyan);
			break;
		case 6:
			Fqweb.g_setGUIColor(Color.yellow);
			break;
		case 7:
			break;
		case 8:
			Fqweb.g_setGUIColor(new Color(1f, 0.6f, 0f));
			break;
		case 9:
			break;
		}
	}

	//----------------------------------------------------

	private void set_item_mark_color_a(int i_num) {
		int md = get_item_mark_color(i_num);
		// Builds a pulsing alpha from the low 9 bits of Paint_count, offset by YNPANEL_SIZE_Y and
		// clamped to -255..255. Its magnitude over 256 becomes the alpha, then limited to
		// 0.1..0.7. Example: a difference of 128 gives 0.5, and -200 gives 0.78, which is cut to
		// 0.7.
		int cnt = (fqmain.Paint_count & 511) - YNPANEL_SIZE_Y;
		if (cnt > 255) cnt = 255;
		if (cnt < -255) cnt = -255;
		float hosei;
		if (cnt < 0) {
			hosei = (-cnt & 255) / 256.0f;
		} else {
			hosei = (cnt & 255) / 256.0f;
		}
		if (hosei > 0.7f) hosei = 0.7f;
		if (hosei < 0.1f) hosei = 0.1f;

		// Same code-to-color mapping as set_item_mark_color but with the pulsing alpha. Here code
		// 7 and unknown codes fall to semi-transparent white; only code 9 leaves the tint
		// unchanged.
		switch(md) {
		case 1:
			Fqweb.g_setGUIColor(new Color(0f, 0f, 1f, hosei));
			break;
		case 2:
			Fqweb.g_setGUIColor(new Color(1f, 0f, 0f, hosei));
			break;
		case 3:
			Fqweb.g_setGUIColor(new Color(1f, 0.5f, 0.5f, hosei));
			break;
		case 4:
			Fqweb.g_setGUIColor(new Color(0f, 1f, 0f, hosei));
			break;
		case 5:
			Fqweb.g_setGUIColor(new Color(0f, 1f, 1f, hosei));
			break;
		case 6:
			Fqweb.g_setGUIColor(new Color(1f, 1f, 0f, hosei));
			break;
		case 7:
		default:
			Fqweb.g_setGUIColor(new Color(1f, 1f, 1f, hosei));
			break;
		case 8:
			Fqweb.g_setGUIColor(new Color(1f, 0.6f, 0f, hosei));
			break;
		case 9:
			break;
		}
	}

	//----------------------------------------------------

	private void item_mark_draw(int m_num, int sx, int sy, int kage = 0) {

		// Draws a member's item column: the item mark in its own tint, then a single glyph from
		// get_item_mark(inum, 1) in a style chosen by get_item_use. Hovering also records a
		// tooltip box. Members with no item, or items with no mark type, draw nothing and record
		// no hover.
		int inum = team.hito_[m_num].ITEM;
		if (inum <= 0) return;

		int i_type = get_item_mark(inum, 0);
		if (i_type <= 0) return;
		int iskl = get_item_use(inum);


		set_item_mark_color(inum);

		suuji.mark_draw(i_type, sx, sy, 1.0f);

		// The tint is reset to white before the second glyph so the mark color does not bleed into
		// it or later drawing.
		Fqweb.g_setGUIColor(Color.white);
		i_type = get_item_mark(inum, 1);

		// Use codes 1, 3, 4 and 6 share style 7, codes 2 and 5 share style 2, code 8 uses style 4,
		// and every other code uses style 0.
		if (iskl == 1 || iskl == 3 || iskl == 4 || iskl == 6) {
			suuji.paint_suuji_one(i_type, 7, sx + FONTSIZE_L, sy, 1f, kage);
		} else if (iskl == 2 || iskl == 5) {
			suuji.paint_suuji_one(i_type, 2, sx + FONTSIZE_L, sy, 1f, kage);
		} else if (iskl == 8) {
			suuji.paint_suuji_one(i_type, 4, sx + FONTSIZE_L, sy, 1f, kage);
		} else {
			suuji.paint_suuji_one(i_type, 0, sx + FONTSIZE_L, sy, 1f, kage);
		}

		int mx = 0;
		int my = 0;
		// The hover box spans FONTSIZE_4L wide and FONTSIZE_L high from the mark's top-left.
		// Exclusive comparisons mean the exact border pixels do not count.
		if (fqmain.MouseX > sx && fqmain.MouseX < sx + FONTSIZE_4L && fqmain.MouseY > sy && fqmain.MouseY < sy + FONTSIZE_L) {
			mx = fqmain.MouseX + 4;
			my = fqmain.MouseY;
			// The tooltip width assumes each character of the name is FONTSIZE_S wide; 7 and 5
			// pixels of padding are added to the text size.
			i_textWidth = ITEMNAME[inum].Length * FONTSIZE_S;
			i_textHight = FONTSIZE_S;
			int sxl = i_textWidth + 7;
			int syl = i_textHight + 5;
			// Clamps the box inside the screen. With SCREEN_X 800 and sxl 100, any mx above 694
			// becomes 694.
			if (mx > Fqweb.SCREEN_X - sxl - 6) mx = Fqweb.SCREEN_X - sxl - 6;
			if (my > Fqweb.SCREEN_Y - syl - 1) my = Fqweb.SCREEN_Y - syl - 1;
			itemname_x = mx + 5;
			itemname_y = my;
			itemname_xl = sxl;
			itemname_yl = syl;
			// Only the last hovered item in a frame survives, because each hover overwrites these
			// shared fields until item_setumei_draw consumes them.
			itemname_ = inum;
		}
	}

	//----------------------------------------------------

	private void item_setumei_draw() {
		// itemname_x below 0 means nothing was hovered since the last call. After copying the
		// comment, all four fields are reset to -1, so the text appears only while a hover is
		// recorded again each frame.
		if (itemname_x < 0) return;

		g_CommentStr = get_item_comment(itemname_);
		itemname_x = -1;
		itemname_y = -1;
		itemname_xl = -1;
		itemname_yl = -1;
	}

	//----------------------------------------------------

	private int get_state_mark(int m_num) {

		// Checks run in priority order, and the first match wins: FLG1 mask 19 or a command code
		// of 2 or escape gives mark 3, then FLG1 mask 68 gives 1, then FLG3 mask 132 gives 2,
		// otherwise 0.
		if ((team.hito_[m_num].FLG1 & 19) != 0) return 3;
		if (fqmain.CommandCode[fqmain.Control_Team] == 2 || fqmain.b_Escape) return 3;
		if ((team.hito_[m_num].FLG1 & 68) != 0) return 1;
		if ((team.hito_[m_num].FLG3 & 132) != 0) return 2;
		return 0;
	}

	//----------------------------------------------------

	private int get_state_kao(int m_num) {
		int ld;
		int am;

		// Picks a face graphic. The two FLG0 tests take priority over LIFE. After them, LIFE is
		// compared with MLIF halves, quarters and eighths using integer division. With MLIF 100,
		// LIFE 60 gives 6, 30 gives 5, 13 gives 9, and 12 gives 10, because 12 is not above 100/8.
		if ((team.hito_[m_num].FLG0 & 7) != 0) return 11;
		if ((team.hito_[m_num].FLG0 & fqmain.YARARE_CHECK) != 0) return 8;
		am = team.hito_[m_num].MLIF;
		ld = team.hito_[m_num].LIFE;
		if (ld > am / 2) return 6;
		if (ld > am / 4) return 5;
		if (ld > am / 8) return 9;
		return 10;
	}

	//----------------------------------------------------

	private void state_mark_draw(int m_num, int sx, int sy) {
		int md = get_state_mark(m_num);
		// The state mark is shifted 4 pixels left and the face follows FONTSIZE_S to its right, so
		// both fit in one column cell.
		suuji.mark_draw(md, sx - 4, sy, 1.0f);

		md = get_state_kao(m_num);
		suuji.mark_draw(md, sx + FONTSIZE_S, sy, 1.0f);
	}

	//----------------------------------------------------

	private void statetus_draw(int ran, int num, int m_num, int sx, int sy, int dispn) {
		// Draws one cell of a member column, selected by ran (0 = name, 1 = item, 2 = level, 3 =
		// marks, 4 to 11 = numeric stats). Any unknown ran falls back to the name. Non-name cells
		// are right-aligned by adding the column step minus FONTSIZE_4L.
		sx += fqmain.Rangai_XL;

		if (ran != 0) {
			//名前以外はスケーリング対象
			sx += (int)fqmain.Ran_Step_XL - FONTSIZE_4L;
		}

		switch (ran) {
		case 0:	//名前
		default:
			suuji.Name_draw(num, 1, sx, sy, (int)(fqmain.Ran_Step_XL / 8.0f), true, 0);

			// Starts a member drag on a fresh left press inside the name cell. It is skipped for
			// cross-key input, for pause states at or above Pouse_ICHANGE, when a drag is already
			// active, and for column 0, because dispn is the column index from state_draw and must
			// be above 0.
			if (!fqmain.isCrossKey && fqmain.i_Pouse < fqmain.Pouse_ICHANGE &&
			    fqmain.MouseX > sx &&
			    fqmain.MouseX < sx + fqmain.Ran_Step_XL &&
			    fqmain.MouseY > sy &&
			    fqmain.MouseY < sy + FONTSIZE_2L &&
			    fqmain.Bottan_L && !fqmain.MouseBK &&
			    dispn > 0 && fqmain.MouseMemCatch < 0) {
				fqmain.MouseMemPos = dispn;
				fqmain.MouseMemCatch = m_num;
				fqmain.MouseBK = true;
			}
			break;
		case 1:	//item
			item_mark_draw(m_num, sx, sy);
			break;
		case 2:	//level
			// Level uses style 3 once it reaches LevelMax and style 1 below it; state_draw_kojin
			// applies the same rule.
			if (team.hito_[m_num].LV >= team.LevelMax) {
				suuji.paint_suuji(team.hito_[m_num].LV, 3, sx + FONTSIZE_2L, sy, 1f, 0);
			} else {
				suuji.paint_suuji(team.hito_[m_num].LV, 1, sx + FONTSIZE_2L, sy, 1f, 0);
			}
			break;
		case 3:	//mark
			state_mark_draw(m_num, sx, sy);
			break;
		case 4:	//seisi
			// Shows (1000 - FATIG) / 10 with integer division, so FATIG 250 displays 75 and FATIG
			// 1000 displays 0.
			suuji.paint_suuji((1000 - team.hito_[m_num].FATIG) / 10, 3, sx + FONTSIZE_2L, sy, 1f, 0);
			break;
		case 5:	//par
			suuji.paint_suuji(team.hito_[m_num].PAR, 3, sx + FONTSIZE_2L, sy, 1f, 0);
			break;
		case 6:	//pdr
			suuji.paint_suuji(team.hito_[m_num].PDR, 4, sx + FONTSIZE_2L, sy, 1f, 0);
			break;
		case 7:	//pat
			suuji.paint_suuji(team.hito_[m_num].PAT, 3, sx + FONTSIZE_2L, sy, 1f, 0);
			break;
		case 8:	//pdf
			suuji.paint_suuji(team.hito_[m_num].PDF, 4, sx + FONTSIZE_2L, sy, 1f, 0);
			break;
		case 9:	//pyd
			suuji.paint_suuji(team.hito_[m_num].PYD, 7, sx + FONTSIZE_2L, sy, 1f, 0);
			break;
		case 10:	//pmd
			suuji.paint_suuji(team.hito_[m_num].PMD, 7, sx + FONTSIZE_2L, sy, 1f, 0);
			break;
		case 11:	//heal
			suuji.paint_suuji(team.hito_[m_num].HEAL, 2, sx + FONTSIZE_2L, sy, 1f, 0);
			break;
		}
	}

	//----------------------------------------------------

	private void life_draw(int m_num, int sx, int sy) {
		sx += fqmain.Rangai_XL;

		int lf;
		int mlf;
		int sp;
		// The controlled member gets an extra icon drawn to the left of its LIFE number.
		if (team.hito_[m_num].TOOSI_NUM == fqmain.Control_Hito) {
			g_drawImage(Fqweb.FQ_Icon2, sx - FONTSIZE_LL_H, sy, sx - FONTSIZE_LL_H + FONTSIZE_4L, sy + FONTSIZE_L, 352f, 48f, 384f, 64f);
		}

		mlf = team.hito_[m_num].MLIF;
		lf = team.hito_[m_num].LIFE;
		// The style is chosen by successive overrides, so the last true test wins. With MLIF 100:
		// LIFE 60 gives 0, 30 gives 4, 20 gives 1, 10 gives 5, and 0 gives 6. LIFE equal to
		// team.LifeMax overrides everything with 3.
		sp = 5;
		if (lf > mlf / 8) {
			sp = 1;
		}
		if (lf > mlf / 4) {
			sp = 4;
		}
		if (lf > mlf / 2) {
			sp = 0;
		}
		if (lf == 0) {
			sp = 6;
		}
		if (lf == team.LifeMax) {
			sp = 3;
		}
		// The displayed number is LIFE divided by LIFEBAI with integer division, so the stored
		// value can be finer than what is shown.
		suuji.paint_suuji(lf/team.LIFEBAI, sp, sx, sy, 1f, 0);
	}

	//----------------------------------------------------

	public void state_draw_kojin_size() {
		// Places the mini status panel bottom-right, above the bottom strip. If the controlled
		// member's drawx_g plus 80 would reach it, the panel moves to x = FONTSIZE_L on the left.
		// Public so the position can be computed before drawing.
		if (fqmain.Control_Hito < 0) return;

		int draw_x = team.hito_[fqmain.Control_Hito].drawx_g;
		fqmain.MiniST_X = Fqweb.SCREEN_X - 112;
		fqmain.MiniST_Y = Fqweb.SCREEN_Y - fqmain.SITA_STATE_YL - fqmain.MiniST_YL - FONTSIZE_L;
		if (draw_x + (16 * 5) > fqmain.MiniST_X) fqmain.MiniST_X = FONTSIZE_L;
	}

	//----------------------------------------------------

	private void state_draw_kojin() {

		if (fqmain.Control_Hito < 0) return;

		// The position is recomputed every frame, so the panel follows the controlled member's
		// horizontal position.
		state_draw_kojin_size();
		int sx = fqmain.MiniST_X;
		int sy = fqmain.MiniST_Y;
		int sxl = fqmain.MiniST_XL;
		int syl = fqmain.MiniST_YL;
		g_drawImage(Fqweb.MiniSt, sx, sy, sxl, syl);

		// kougr and bougr are called before the man_at3, man_ar3, man_de3 and man_dr3 values are
		// drawn below; keep them ahead of those reads.
		team.kougr(fqmain.Control_Hito);
		team.bougr(fqmain.Control_Hito);

		int tm = team.hito_[fqmain.Control_Hito].CHN;
		suuji.Name_draw_c(team.hito_[fqmain.Control_Hito].HITO_NUM, 0, sx + 48, sy + FONTSIZE_M - 6, 8, 0, true);
		suuji.Class_draw_c(tm, 1, sx + 48, sy + 34 - 6, 8, 0);

		string msg = "LEVEL:";
		int ssy = 50;
		suuji.UTF_draw(msg, 1, sx + FONTSIZE_S, sy + ssy, 8, 1, 1.0f);
		if (team.hito_[fqmain.Control_Hito].LV >= team.LevelMax) {
			suuji.paint_suuji(team.hito_[fqmain.Control_Hito].LV, 3, sx + 88, sy + ssy, 1f, 0);
		} else {
			suuji.paint_suuji(team.hito_[fqmain.Control_Hito].LV, 1, sx + 88, sy + ssy, 1f, 0);
		}


		int clr = 68;
		string opk = "AT:";
		suuji.UTF_draw(opk, 3, sx + FONTSIZE_S, sy + clr, 8, 1, 1.0f);

		// Each stat row has the same layout: label, a team value at +58, glyph 76 at +60, and the
		// member's base P* value at +88, 16 pixels apart vertically.
		suuji.paint_suuji(team.man_at3, 3,  sx + 58, sy + clr, 1f, 0);
		suuji.paint_suuji_one(76, 0,  sx + 60, sy + clr, 1f, 0);
		suuji.paint_suuji(team.hito_[fqmain.Control_Hito].PAT, 3, sx + 88, sy + clr, 1f, 0);

		clr = 84;
		string arc = "AR:";
		suuji.UTF_draw(arc, 3, sx + FONTSIZE_S, sy + clr, 8, 1, 1.0f);

		suuji.paint_suuji(team.man_ar3, 3,  sx + 58, sy + clr, 1f, 0);
		suuji.paint_suuji_one(76, 0,  sx + 60, sy + clr, 1f, 0);
		suuji.paint_suuji(team.hito_[fqmain.Control_Hito].PAR, 3, sx + 88, sy + clr, 1f, 0);


		clr = 100;
		string def = "DF:";
		suuji.UTF_draw(def, 4, sx + FONTSIZE_S, sy + clr, 8, 1, 1.0f);

		suuji.paint_suuji(team.man_de3, 4,  sx + 58, sy + clr, 1f, 0);
		suuji.paint_suuji_one(76, 0,  sx + 60, sy + clr, 1f, 0);
		suuji.paint_suuji(team.hito_[fqmain.Control_Hito].PDF, 4, sx + 88, sy + clr, 1f, 0);


		clr = 116;
		string drt = "DR:";
		suuji.UTF_draw(drt, 4, sx + FONTSIZE_S, sy + clr, 8, 1, 1.0f);

		suuji.paint_suuji(team.man_dr3, 4,  sx + 58, sy + clr, 1f, 0);
		suuji.paint_suuji_one(76, 0,  sx + 60, sy + clr, 1f, 0);
		suuji.paint_suuji(team.hito_[fqmain.Control_Hito].PDR, 4, sx + 88, sy + clr, 1f, 0);


		int eqp = team.hito_[fqmain.Control_Hito].ITEM;


		// The item name line sits at y 148, or at 180 when the YD and MD rows are shown, so it
		// stays below the last row.
		int y1 = 148;
		if (fqmain.g_bDispYMDF) {
			y1 = 180;
			clr = 132;
			string yds = "YD:";
			int yd = GetComponent<YaManeger>().yabougyo(eqp, team.hito_[fqmain.Control_Hito].PYD, tm);
			suuji.UTF_draw(yds, 2, sx + FONTSIZE_S, sy + clr, 8, 1, 1.0f);
			
			suuji.paint_suuji(yd, 2,  sx + 58, sy + clr, 1f, 0);
			suuji.paint_suuji_one(76, 0,  sx + 60, sy + clr, 1f, 0);
			suuji.paint_suuji(team.hito_[fqmain.Control_Hito].PYD, 2, sx + 88, sy + clr, 1f, 0);
			
			
			clr = 148;
			string mds = "MD:";
			int md = GetComponent<YaManeger>().mahoubougyo(eqp, team.hito_[fqmain.Control_Hito].PMD, tm);
			suuji.UTF_draw(mds, 2, sx + FONTSIZE_S, sy + clr, 8, 1, 1.0f);
			
			suuji.paint_suuji(md, 2,  sx + 58, sy + clr, 1f, 0);
			suuji.paint_suuji_one(76, 0,  sx + 60, sy + clr, 1f, 0);
			suuji.paint_suuji(team.hito_[fqmain.Control_Hito].PMD, 2,  sx + 88, sy + clr, 1f, 0);
		}


		if (eqp > 0) {

			// A non-negative chk_use_item_all result turns the item name yellow and makes the
			// whole panel a press target. A fresh left press inside it switches pause state to
			// Pouse_ITEMYN, but only from Pouse_CCHANGE or Pouse_off.
			if (team.hito_[fqmain.Control_Hito].chk_use_item_all() >= 0) {
				g_setColor(Color.yellow);
				if (fqmain.isTatenaga) {
					g_CommentStr = "小ウインドウをタップするとアイテムが使えます";
				}
				if (      fqmain.MouseX >= fqmain.MiniST_X &&
				          fqmain.MouseX < fqmain.MiniST_X + fqmain.MiniST_XL &&
				          fqmain.MouseY >= fqmain.MiniST_Y &&
				          fqmain.MouseY < fqmain.MiniST_Y + fqmain.MiniST_YL &&
				          fqmain.Bottan_L &&
				          !fqmain.MouseBK) {

					if (fqmain.i_Pouse == fqmain.Pouse_CCHANGE || fqmain.i_Pouse == fqmain.Pouse_off) {
						fqmain.i_Pouse = fqmain.Pouse_ITEMYN;
						fqmain.MouseBK = true;
					}
				}
			} else {
				g_setColor(Color.white);
			}
				g_setFont(FONTSIZE_S);
			// Centers the name using FONTSIZE_S per character. With MiniST_XL 200, 8 characters
			// and FONTSIZE_S 12, l is 96 and the offset is 52.
			int l = ITEMNAME [eqp].Length * FONTSIZE_S;
			int s = (fqmain.MiniST_XL - l) / 2;
			g_drawString(ITEMNAME [eqp], sx + s, sy + y1);
				// The font is returned to FONTSIZE_L so later drawing keeps the default size.
				g_setFont(FONTSIZE_L);
		}
	}

	//----------------------------------------------------

	public void draw_mapname_onmap(int mapnum, int sx, int sy, Color col, int fsize = 0) {
		// fsize 0 means the default FONTSIZE_L. The name is drawn in black one pixel down-right as
		// a shadow, then in col. The color and font are reset to white and FONTSIZE_L afterwards.
		if (fsize != 0) {
			g_setFont(fsize);
		} else {
			g_setFont(FONTSIZE_L);
		}
		g_setColor(Color.black);
		g_drawString(datatb.MPNAME[mapnum], sx + 1, sy + 1);
		g_setColor(col);
		g_drawString(datatb.MPNAME[mapnum], sx, sy);
		g_setColor(Color.white);
		g_setFont(FONTSIZE_L);
	}
	
	//----------------------------------------------------

	private int select_engun() {
		int sx = 6;
		int syz = FONTSIZE_2L;
		int wx = FONTSIZE_4L;
		int ld = 136;
		int jbx = 160;
		int lvx = 172;

		int gmap;
		int j;
		int touron = 0;
		int dspj = 0;
		int nin;

		int mrk = FONTSIZE_L;
		float lhf = FONTSIZE_4L * f_ysbai;
		int scx = FONTSIZE_4L;
		int sclx = fqmain.DRAW_ALLTEAM_XL;
		int sky = 0;
		int bbx = 0;
		float ybs = 0;
		int ys;
		int ssx = Fqweb.SCREEN_X / 2 - fqmain.DRAW_ALLTEAM_XL / 2;
		int ssy = fqmain.TITLE_BAR_YL;

		int ret = -1;

		// Counts teams that have members and whose map equals one of JointMap1 to JointMap4. Only
		// these teams are listed below.
		for (j = 0; j < fqmain.MYTEAMMAX; j++) {
			if (fqmain.Get_grbuf(j, team.TM_NINZU) > 0) {
				gmap = fqmain.Get_grbuf(j, team.TM_MAP);
				if (gmap == JointMap1 || gmap == JointMap2 || gmap == JointMap3 || gmap == JointMap4) {
					touron++;
				}
			}
		}

		// Fits rows into the height below the title bar. bbx is the number of FONTSIZE_4L rows
		// that fit after the header, capped at touron but never below 5, so the frame keeps at
		// least 5 rows of space. ybs converts that height into rows of lhf, which is scaled by
		// f_ysbai, and is capped at touron. Its integer part cy1 is the number of visible rows.
		ys = Fqweb.SCREEN_Y - ssy - FONTSIZE_4L;
		int touron_wk = touron;
		if (touron_wk < 5) touron_wk = 5;
		int ssyl = FONTSIZE_4L;
		bbx = (ys - ssyl) / scx;
		if (bbx > touron_wk) bbx = touron_wk;
		sky = ssyl + bbx * scx;
		ybs = (bbx * scx) / lhf;
		if (ybs > touron) ybs = touron;
		int lh = (int)lhf;
		int cy1 = (int)(ybs);

		int mcx;
		int tstbn;
		tstbn = (int)(ybs * lhf);
		// mcx is the scroll track length: visible height minus half a row.
		mcx = (int)(ybs * lhf - lhf / 2);

		int pos = 300;
		int sel = FONTSIZE_2L + 2;
		g_setFont(FONTSIZE_L);
		g_setColor_b(Color.black);
		g_fillRect(ssx, ssy, sclx, sky + 4);
		g_setColor(Color.white);
		g_drawRect(ssx + 1, ssy + 1, sclx - 2, sky - 2 + 4);
		g_setColor(Color.gray);
		g_drawRect(ssx, ssy, sclx, sky + 4);
		g_setColor(Color.black);
		g_drawString("部隊選択  名\u3000 LV  数", ssx + 13, ssy + 23);
		g_setColor(Color.yellow);
		g_drawString("部隊選択  名\u3000 LV  数", ssx + FONTSIZE_S, ssy + 22);
		ssy += scx;

		// A scrollbar appears only when more teams qualify than cy1 rows show. Holding the left
		// button over it sets select_corsor to the cursor offset; otherwise the list snaps back to
		// the top.
		if (touron > cy1) {
			bool mousein = false;
			int mostx = ssy - mrk;
			if (fqmain.MouseX > ssx + sclx - FONTSIZE_4L &&
			    fqmain.MouseX < ssx + sclx &&
			    fqmain.MouseY > mostx &&
			    fqmain.MouseY < ssy + mcx) {
				mousein = true;
				if (fqmain.Bottan_L) {
					select_corsor = fqmain.MouseY - mostx;
				}
			}
			draw_scrolbar(ssx + sclx - FONTSIZE_L, ssy, mcx, select_corsor, mousein);

		} else {
			select_corsor = 0;
		}
		int jsk = 0;
		int jd = touron - cy1;
		if (jd > 0) {
			// Maps the scroll position to the first listed team. With 12 teams, 8 visible rows,
			// mcx 300 and select_corsor 150: 4 * 150 / 300 = 2, so the first two qualifying teams
			// are skipped.
			jsk = jd * select_corsor / mcx;
		}

		//カーソルの座標を選択行に変換
		if (fqmain.MouseX > ssx + sx &&
		    fqmain.MouseX < ssx + sx + pos &&
		    fqmain.MouseY > ssy &&
		    fqmain.MouseY < ssy + tstbn) {
			// Converts the cursor's y into a visible row index; -1 means the cursor is outside the
			// list.
			i_corsor = (fqmain.MouseY - ssy) / lh;
			fqmain.b_Mouseinflag = true;
		} else {
			i_corsor = -1;
			fqmain.b_Mouseinflag = false;
		}

		//0番目の行から数えて、現在何人の味方が出撃可能になっているかを数える
		nin = 0;
		dspj = 0;
		int yla2 = cy1;
		for (j = 0; j < fqmain.MYTEAMMAX; j++) {
			ys = fqmain.Get_grbuf(j, team.TM_NINZU);
			gmap = fqmain.Get_grbuf(j, team.TM_MAP);
			//編成されてるならば出撃可能隊列をカウントする

			if (ys <= 0)
				continue;
			//マップ番号が合流地点ならカウント
			if (!(gmap == JointMap1 || gmap == JointMap2 || gmap == JointMap3 || gmap == JointMap4)) {
				continue;
			}
			//jsk:出せる1行目のナンバー
			if (!((dspj >= jsk) && (nin < yla2))) {
				// dspj only advances while rows are being skipped, so once it reaches jsk every
				// later qualifying team is drawn until nin reaches cy1.
				dspj++;
				continue;
			}
				

			int hito = fqmain.Get_grbuf_mannum(j, 0);	//部隊リーダーの人員

			// A leader index outside 0..PHITOMAX-1 leaves the row blank, but nin still advances
			// below, so rows stay aligned with i_corsor.
			if (!((hito < 0) || (hito >= fqmain.PHITOMAX))) {

				suuji.paint_suuji(j + 1, 1, ssx + syz, ssy + nin * lh, 1.5f, 0);
				if (j == fqmain.NowMyTeam) {
					//	今出撃中の部隊
					suuji.Name_draw(hito, 3, ssx + wx, ssy + nin * lh + 2, 8, false, 20);
				} else {
					suuji.Name_draw(hito, 0, ssx + wx, ssy + nin * lh + 2, 8, false, 20);
				}
				//部隊リーダーのLvを表示する
				suuji.paint_suuji(fqmain.Get_hpara(hito, team.Hp_LV), 1, ssx + ld, ssy + nin * lh, 1.5f, 0);

				suuji.paint_suuji(ys, 4, ssx + jbx, ssy + nin * lh, 1.5f, 0);
				Color col;
				if (j == fqmain.NowMyTeam) {
					col = new Color(1f, 0.5f, 0f);
				} else {
					col = Color.white;
				}
				draw_mapname_onmap(gmap, ssx + lvx, ssy + nin * lh + FONTSIZE_L, col);
				if (i_corsor == nin) {
					if (!fqmain.g_isTouchOK) {
						g_setColor(Color.white);
						g_drawRect(ssx + sx, ssy + nin * lh, pos, sel);
					}

					// A fresh left press on the highlighted row returns that team's index j;
					// otherwise the method returns -1.
					if (fqmain.b_Mouseinflag || fqmain.b_KeyPressd) {
						if (fqmain.Bottan_L && !fqmain.MouseBK) {
							ret = j;
							fqmain.MouseBK = true;
						}
					}
				}
			}
			nin++;
		}
		return ret;
	}

	//----------------------------------------------------

	private void state_draw_back() {
		// Draws the bottom strip background. The source height is capped at YNPANEL_SIZE_Y, while
		// the destination is SITA_STATE_HYOUJI + 1 high, so a taller strip stretches the image.
		if (fqmain.SITA_STATE_YL <= 0) return;

		int sh = fqmain.SITA_STATE_HYOUJI;
		if (sh > YNPANEL_SIZE_Y) sh = YNPANEL_SIZE_Y;

		g_drawImage_dl(Fqweb.FQ_Title, 0f, Fqweb.SCREEN_Y - fqmain.SITA_STATE_YL, Fqweb.SCREEN_X, fqmain.SITA_STATE_HYOUJI + 1, 0f, 256f, 512f, sh);
	}

	//----------------------------------------------------

	private void state_draw() {

		int j = 0;
		int x = 0;
		int y;
		int dspn;
		int sx = 0;
		int ssx = 8;

		// The background is drawn even when the status itself is hidden.
		state_draw_back();

		if (!fqmain.b_StatusDraw) {

			if (fqmain.isTatenaga && !fqmain.b_AutoMode) {
				TateComIcon();
				Fqweb.DrawFQ_Icon_DO();
			}

			return;
		}


		if (fqmain.Rangai_XL > 0 && fqmain.i_Pouse == fqmain.Pouse_off) 
			g_drawImage_dl(Fqweb.FQ_Title, 0f, Fqweb.SCREEN_Y - fqmain.SITA_STATE_YL + 2, 28f, 40f, 0f, 120f, 28f, 40f);
		// Member columns are drawn only in GameMode 3.
		if (fqmain.GameMode != 3) return;

		//--------------------------------------------------
		//STATEを縦に並べてみる
		if (fqmain.isTatenaga) {
			if (Fqweb.f_SCREEN_TATE_X > 576f) ssx = 4;
			TateComIcon();
			if (fqmain.b_USE_F_ICON) {
				Fqweb.DrawGL_count = 0;
				// Portrait icon mode: members that pass the same four filters as the column loop
				// below are drawn at FormIcon[TM_POS1]. A TM_POS1 outside 0..MEMBERMAX-1 is
				// skipped to stay inside FormIcon. The icon, box and digit batches are then
				// flushed and the method returns early.
				for (j = 0; j < team.Total_Hito; j++) {
					if ((team.DERU_FLG0[j] & 8) != 0)
						continue;
					if ((team.DERU_FLG0[j] & 32768) == 0)
						continue;
					if ((team.hito_[j].FLG0 & 8) != 0)
						continue;
					if (fqmain.Control_Team != team.hito_[j].TM_NUM)
						continue;
					y = team.hito_[j].TM_POS1;
					if (y < 0 || y >= fqmain.MEMBERMAX) {
						continue;
					}
				
					float fx = FormIcon[y].x;
					float fy = FormIcon[y].y;
				
					if (team.hito_[j].TOOSI_NUM == fqmain.Control_Hito) {
						form_iconchara_draw(j, fx,  fy, true);
					} else {
						form_iconchara_draw(j, fx,  fy, false);
					}
				}
				Fqweb.DrawFQ_Icon_DO();
				Fqweb.DrawBoxGL_DO();
				Fqweb.DrawEisuuji_DO();
				// item_setumei_draw runs after the drawing so it picks up any hover recorded
				// during this frame.
				item_setumei_draw();	//ウィンドウのアイテム説明
				return;
			}
		}
		//--------------------------------------------------

		// 味方メンバーの顔グラを表示する
		for (j = 0; j < team.Total_Hito; j++) {
			if ((team.DERU_FLG0[j] & 8) != 0) continue;
			if ((team.DERU_FLG0[j] & 32768) == 0) continue;
			if ((team.hito_[j].FLG0 & 8) != 0) continue;
			if (fqmain.Control_Team != team.hito_[j].TM_NUM) continue;
			// Column x is positioned by Ran_Step_XL. x counts only members that pass the filters,
			// so columns have no gaps.
			sx = (int)(x * fqmain.Ran_Step_XL) + ssx;
			
			// TeamST_1 maps a column to its member index and TeamHM_1 to its HITO_NUM. A negative
			// HITO_NUM leaves that column's TeamHM_1 entry and cells untouched, but x still
			// advances.
			TeamST_1 [x] = j;
			dspn = team.hito_[j].HITO_NUM;
			if (dspn >= 0) {
				TeamHM_1 [x] = dspn;
				//モバイル用に変えてみる
				if (fqmain.isTatenaga) {
					// Portrait layout uses fixed cells for six rows: name, LIFE, the FATIG value,
					// item, level and marks. Landscape shows only the name or DispLine_1 cell,
					// LIFE, and the DispLine_3 cell.
					statetus_draw(0, dspn, j, sx, fqmain.Ran_1, x);
					status_setumei_draw(fqmain.Ran_1, FONTSIZE_L, 0);

					// LIFE is drawn 8 pixels left of the column's right edge; life_draw also adds
					// Rangai_XL itself.
					life_draw(j, sx + (int)fqmain.Ran_Step_XL - 8, fqmain.Ran_2);
					status_setumei_draw(fqmain.Ran_2, FONTSIZE_L, 1);

					statetus_draw(4, dspn, j, sx, fqmain.Ran_3, x);
					status_setumei_draw(fqmain.Ran_3, FONTSIZE_L, 2);

					statetus_draw(1, dspn, j, sx, fqmain.Ran_4, x);
					statetus_draw(2, dspn, j, sx, fqmain.Ran_5, x);
					status_setumei_draw(fqmain.Ran_5, FONTSIZE_L, 4);

					statetus_draw(3, dspn, j, sx, fqmain.Ran_6, x);
					status_setumei_draw(fqmain.Ran_6, FONTSIZE_L, 5);
				} else {
					statetus_draw(DispLine_1, dspn, j, sx, fqmain.Ran_1, x);
					life_draw(j, sx + (int)fqmain.Ran_Step_XL - 8, fqmain.Ran_2);
					statetus_draw(DispLine_3, dspn, j, sx, fqmain.Ran_3, x);
				}
			}
			x++;
		}
		Fqweb.DrawFQ_Icon_DO();
		item_setumei_draw();	//ウィンドウのアイテム説明
	}


	//----------------------------------------------------
}
