/*
 * Draws the per-frame message layer of the map screen and runs its pause-mode dialogs, working
 * almost entirely on shared static state in Status.fqmain and Status.team. message_draw runs each
 * frame: it shows map names, dialogue blocks, warnings and pickup notices, then dispatches on
 * i_Pouse to a question or selection handler. Each handler waits for i_YN or a selection result,
 * changes the game state and usually sets the pause back off. The class-change and map-out
 * handlers are small state machines spread across frames, advancing on a left click not yet
 * consumed (MouseBK). Neighbour lookups fill the shared JointMap fields from the map joint table,
 * a debug overlay edits tile attributes in place, and the remaining helpers set hover text or
 * unpack packed item records.
 */
using UnityEngine;
using UnityEngine.UI;
public partial class Status : MonoBehaviour
{
	/// <summary>
	/// Runs one step per call. State 0 checks one member slot per call through c_change_pos and
	/// moves to state 1 when a class change is available; after MEMBERMAX slots it wraps to 0 and
	/// turns the pause off. State 1 shows the offer for 10 calls before a click opens the yes/no,
	/// and state 2 applies the answer. Either answer returns to state 0, which resumes at the slot
	/// after the one just offered, so each member is offered at most once per pass.
	/// </summary>
	private void message_claschg()
	{
		switch (this.c_change_state)
		{
		case 0:
			this.c_change_h_num = Status.team.get_clschg_hito(this.c_change_pos);
			this.c_change_pos++;
			if (this.c_change_h_num >= 0)
			{
				this.c_change_newchn = Status.team.message_claschg_check(this.c_change_h_num);
				if (this.c_change_newchn >= 0)
				{
					this.c_change_count = 10;
					this.c_change_state++;
					return;
				}
			}
			if (this.c_change_pos >= Status.fqmain.MEMBERMAX)
			{
				this.c_change_pos = 0;
				Status.fqmain.i_Pouse = Status.fqmain.Pouse_off;
			}
			break;
		case 1:
			this.message_claschg_sub(this.c_change_h_num, this.c_change_newchn);
			if (this.c_change_count != 0)
			{
				this.c_change_count--;
				return;
			}
			// The click is marked consumed in MouseBK, so the handlers here that require !MouseBK
			// ignore the same press; y_corsor starts at 1.
			if (Status.fqmain.Bottan_L && !Status.fqmain.MouseBK)
			{
				Status.fqmain.b_YN_MODE = true;
				Status.fqmain.y_corsor = 1;
				Status.fqmain.MouseBK = true;
				this.c_change_state++;
			}
			break;
		case 2:
			this.message_yn(4);
			if (Status.fqmain.b_YN_MODE)
			{
				if (Status.fqmain.i_YN > 0)
				{
					// On yes the class is set, then each of the seven attribute bonuses (indices 1
					// to 7) from CLACHA_ATR_GET is added to its stat and capped at ParaMax;
					// bonuses of zero or below are skipped, so no stat is lowered here.
					Status.team.hito_[this.c_change_h_num].CHN = this.c_change_newchn;
					int bonus = Status.team.CLACHA_ATR_GET(this.c_change_newchn, 1);
					if (bonus > 0)
					{
						Status.team.hito_[this.c_change_h_num].PAT += bonus;
						if (Status.team.hito_[this.c_change_h_num].PAT > Status.team.ParaMax)
						{
							Status.team.hito_[this.c_change_h_num].PAT = Status.team.ParaMax;
						}
					}
					bonus = Status.team.CLACHA_ATR_GET(this.c_change_newchn, 2);
					if (bonus > 0)
					{
						Status.team.hito_[this.c_change_h_num].PAR += bonus;
						if (Status.team.hito_[this.c_change_h_num].PAR > Status.team.ParaMax)
						{
							Status.team.hito_[this.c_change_h_num].PAR = Status.team.ParaMax;
						}
					}
					bonus = Status.team.CLACHA_ATR_GET(this.c_change_newchn, 3);
					if (bonus > 0)
					{
						Status.team.hito_[this.c_change_h_num].PDF += bonus;
						if (Status.team.hito_[this.c_change_h_num].PDF > Status.team.ParaMax)
						{
							Status.team.hito_[this.c_change_h_num].PDF = Status.team.ParaMax;
						}
					}
					bonus = Status.team.CLACHA_ATR_GET(this.c_change_newchn, 4);
					if (bonus > 0)
					{
						Status.team.hito_[this.c_change_h_num].PDR += bonus;
						if (Status.team.hito_[this.c_change_h_num].PDR > Status.team.ParaMax)
						{
							Status.team.hito_[this.c_change_h_num].PDR = Status.team.ParaMax;
						}
					}
					bonus = Status.team.CLACHA_ATR_GET(this.c_change_newchn, 5);
					if (bonus > 0)
					{
						Status.team.hito_[this.c_change_h_num].PYD += bonus;
						if (Status.team.hito_[this.c_change_h_num].PYD > Status.team.ParaMax)
						{
							Status.team.hito_[this.c_change_h_num].PYD = Status.team.ParaMax;
						}
					}
					bonus = Status.team.CLACHA_ATR_GET(this.c_change_newchn, 6);
					if (bonus > 0)
					{
						Status.team.hito_[this.c_change_h_num].PMD += bonus;
						if (Status.team.hito_[this.c_change_h_num].PMD > Status.team.ParaMax)
						{
							Status.team.hito_[this.c_change_h_num].PMD = Status.team.ParaMax;
						}
					}
					bonus = Status.team.CLACHA_ATR_GET(this.c_change_newchn, 7);
					if (bonus > 0)
					{
						Status.team.hito_[this.c_change_h_num].HEAL += bonus;
						if (Status.team.hito_[this.c_change_h_num].HEAL > Status.team.ParaMax)
						{
							Status.team.hito_[this.c_change_h_num].HEAL = Status.team.ParaMax;
						}
					}
					// The change costs ten levels with a floor of zero: LV 14 becomes 4, LV 7
					// becomes 0.
					Status.team.hito_[this.c_change_h_num].LV -= 10;
					if (Status.team.hito_[this.c_change_h_num].LV < 0)
					{
						Status.team.hito_[this.c_change_h_num].LV = 0;
					}
					// CharaLoadCalled is cleared right before CharaLoadone is called, and bit 128
					// is added to RTYP without touching its other bits.
					Status.team.hito_[this.c_change_h_num].hito_tokusei();
					Status.team.hito_[this.c_change_h_num].CharaLoadCalled = false;
					Status.team.hito_[this.c_change_h_num].CharaLoadone();
					Status.team.hito_[this.c_change_h_num].RTYP |= 128;
					this.c_change_state = 0;
					Status.fqmain.i_YN = 0;
					Status.fqmain.b_YN_MODE = false;
					return;
				}
				// A no answer leaves the member unchanged and goes back to scanning; the pause
				// stays on until the pass reaches MEMBERMAX.
				if (Status.fqmain.i_YN < 0)
				{
					this.c_change_state = 0;
					Status.fqmain.i_YN = 0;
					Status.fqmain.b_YN_MODE = false;
				}
			}
			break;
		}
	}
	/// <summary>
	/// Shows the first pending row of the 20-row MEMBER_HAGURE table and returns true while any row
	/// is pending. Column 0 picks the message_dead kind (above 1000 gives 2, 101 to 1000 gives 1, 0
	/// to 100 gives 0; 1500 gives 2, 100 gives 0) and columns 1 to 3 are passed along. A fresh
	/// click marks the row -1, so rows are shown one at a time in order; false means no row has
	/// column 0 at or above 0.
	/// </summary>
	private bool message_mapout()
	{
		for (int i = 0; i < 20; i++)
		{
			int hagure = Status.fqmain.MEMBER_HAGURE[i, 0];
			if (hagure >= 0)
			{
				if (hagure > 1000)
				{
					this.message_dead(2, Status.fqmain.MEMBER_HAGURE[i, 1], Status.fqmain.MEMBER_HAGURE[i, 2], Status.fqmain.MEMBER_HAGURE[i, 3]);
				}
				else if (hagure > 100)
				{
					this.message_dead(1, Status.fqmain.MEMBER_HAGURE[i, 1], Status.fqmain.MEMBER_HAGURE[i, 2], Status.fqmain.MEMBER_HAGURE[i, 3]);
				}
				else
				{
					this.message_dead(0, Status.fqmain.MEMBER_HAGURE[i, 1], Status.fqmain.MEMBER_HAGURE[i, 2], Status.fqmain.MEMBER_HAGURE[i, 3]);
				}
				if (Status.fqmain.Bottan_L && !Status.fqmain.MouseBK)
				{
					Status.fqmain.MEMBER_HAGURE[i, 0] = -1;
					Status.fqmain.MouseBK = true;
				}
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Warning display that draws only when MT_KeikokuCont is set and MT_KeikokuNum indexes IVMES.
	/// A valid second index gives a two-line warning; numbers 5, 3 and 8 go to message_mapat with
	/// the map from MapNum_Teki or NextMapNum_Teki; 59 puts the name from
	/// ITEMNAME[MT_KeikokuItemNum] before its line; any other number shows its IVMES line alone.
	/// </summary>
	public void message_draw_camp()
	{
		if (Status.fqmain.MT_KeikokuCont != 0 && Status.fqmain.MT_KeikokuNum >= 0 && Status.fqmain.MT_KeikokuNum < this.IVMES.Length)
		{
			if (Status.fqmain.MT_KeikokuNum2 >= 0 && Status.fqmain.MT_KeikokuNum2 < this.IVMES.Length)
			{
				this.message_keikoku(this.IVMES[Status.fqmain.MT_KeikokuNum], this.IVMES[Status.fqmain.MT_KeikokuNum2]);
				return;
			}
			if (Status.fqmain.MT_KeikokuNum == 5)
			{
				int map_num = Status.fqmain.MapNum_Teki;
				// A map at or above MAP_HEYA is first translated through the CAMPZA table (index
				// map_num - 60 + 240); message_draw passes MapNum_Teki unchanged.
				if (map_num >= Status.fqmain.MAP_HEYA)
				{
					map_num = Status.datatb.CAMPZA_GET(map_num - 60 + 240);
				}
				this.message_mapat(map_num, 5);
				return;
			}
			if (Status.fqmain.MT_KeikokuNum == 3)
			{
				this.message_mapat(Status.fqmain.NextMapNum_Teki, 3);
				return;
			}
			if (Status.fqmain.MT_KeikokuNum == 8)
			{
				this.message_mapat(Status.fqmain.NextMapNum_Teki, 8);
				return;
			}
			if (Status.fqmain.MT_KeikokuNum == 59)
			{
				this.message_keikoku(this.ITEMNAME[Status.fqmain.MT_KeikokuItemNum] + this.IVMES[Status.fqmain.MT_KeikokuNum], string.Empty);
				return;
			}
			this.message_keikoku(this.IVMES[Status.fqmain.MT_KeikokuNum], string.Empty);
		}
	}
	private void message_draw()
	{
		// The map name shows while Paint_count is below 192; a click sets it to 240, past that
		// limit, which ends the display early. Maps at or above MAP_HEYA show no name here.
		if (!Status.fqmain.b_AutoMode && Status.fqmain.Paint_count < 192)
		{
			if (Status.fqmain.MapNum < Status.fqmain.MAP_HEYA)
			{
				this.message_mapname(Status.fqmain.MapNum);
			}
			if (Status.fqmain.Bottan_L)
			{
				Status.fqmain.Paint_count = 240;
			}
		}
		if (this.b_EventMapDraw)
		{
			this.message_mapname(Status.fqmain.MapNum);
		}
		if (Status.fqmain.b_OpenEvent && Status.fqmain.n_MapIdouCount != 0 && !Status.fqmain.b_AutoNoSkip)
		{
			this.message_event_mapname(Status.fqmain.MapNum);
		}
		// Serif is picked again on each call, so switching UseFQ1Serif_T takes effect on the next
		// draw.
		if (Status.fqmain.UseFQ1Serif_T)
		{
			this.Serif = Status.fqmain.FQ1Serif_T;
		}
		else
		{
			this.Serif = Status.fqmain.FQ1Serif;
		}
		if (Status.fqmain.MT_MessageNum_AT != 0)
		{
			this.Draw_SerifMessage(Status.fqmain.MT_MessageNum_AT);
		}
		if (Status.fqmain.MT_MessageCont != 0)
		{
			// MT_MessageNum picks the kind: 0 clears the flag, below 9000 it is a dialogue index
			// into Serif, 9000 to 9999 draws map message MT_MessageNum - 9000 (9003 gives 3), and
			// 10000 and up shows message_dead kind 1 for the MT_DispMen fields. The 10000 test
			// comes first so large numbers are not taken as map messages.
			if (Status.fqmain.MT_MessageNum == 0)
			{
				Status.fqmain.MT_MessageCont = 0;
			}
			else if (Status.fqmain.MT_MessageNum < 9000)
			{
				int s_num = Status.fqmain.MT_MessageNum;
				int sx = Status.fqmain.MT_Message_X;
				int sy = Status.fqmain.MT_Message_Y;
				int line_cnt = 0;
				int tuzuki = 0;
				// Up to five dialogue lines are copied. A "\0", "1" or "2" entry or the array's end
				// ends the block early.
				for (int i = 0; i < 5; i++)
				{
					if (s_num >= this.Serif.Length || this.Serif[s_num] == "\0" || this.Serif[s_num] == "1" || this.Serif[s_num] == "2")
					{
						break;
					}
					this.SetSerif[i] = this.Serif[s_num];
					s_num++;
					line_cnt++;
				}
				// A "1" or "2" marker after the block means more dialogue follows: s_num steps
				// past it and becomes MT_NextMessageNum. With text in Serif[40..42] and "1" in
				// Serif[43], line_cnt is 3 and MT_NextMessageNum 44. A "2" with a controlled
				// character puts the bubble at that character's drawn position plus the
				// SERIFDISPOFF offsets, otherwise MT_Message_X/Y is used. After "\0" or the
				// array's end MT_NextMessageNum is left as it was.
				if (s_num < this.Serif.Length && (this.Serif[s_num] == "1" || this.Serif[s_num] == "2"))
				{
					if (this.Serif[s_num] == "2" && Status.fqmain.Control_Hito >= 0)
					{
						sx = Status.team.hito_[Status.fqmain.Control_Hito].drawx_g + Status.fqmain.SERIFDISPOFFX;
						sy = Status.team.hito_[Status.fqmain.Control_Hito].drawy_g + Status.fqmain.SERIFDISPOFFY;
					}
					else
					{
						sx = Status.fqmain.MT_Message_X;
						sy = Status.fqmain.MT_Message_Y;
					}
					tuzuki = 1;
					s_num++;
				}
				this.message_serifu(line_cnt, sx, sy, true);
				if (tuzuki > 0)
				{
					Status.fqmain.MT_NextMessageNum = s_num;
				}
			}
			else if (Status.fqmain.MT_MessageNum >= 10000)
			{
				this.message_dead(1, Status.fqmain.MT_DispMen_WorkNum, Status.fqmain.MT_DispMen_LevelNum, Status.fqmain.MT_DispMen_CHNNum);
			}
			else if (Status.fqmain.MT_MessageNum >= 9000)
			{
				this.message_mapat(Status.fqmain.NextMapNum, Status.fqmain.MT_MessageNum - 9000);
			}
		}
		// Same dispatch as message_draw_camp, except number 5 uses MapNum_Teki without the
		// MAP_HEYA translation and number 59 has no special case, so it shows only its IVMES line.
		if (Status.fqmain.MT_KeikokuCont != 0 && Status.fqmain.MT_KeikokuNum >= 0 && Status.fqmain.MT_KeikokuNum < this.IVMES.Length)
		{
			if (Status.fqmain.MT_KeikokuNum2 >= 0 && Status.fqmain.MT_KeikokuNum2 < this.IVMES.Length)
			{
				this.message_keikoku(this.IVMES[Status.fqmain.MT_KeikokuNum], this.IVMES[Status.fqmain.MT_KeikokuNum2]);
			}
			else if (Status.fqmain.MT_KeikokuNum == 5)
			{
				this.message_mapat(Status.fqmain.MapNum_Teki, 5);
			}
			else if (Status.fqmain.MT_KeikokuNum == 3)
			{
				this.message_mapat(Status.fqmain.NextMapNum_Teki, 3);
			}
			else if (Status.fqmain.MT_KeikokuNum == 8)
			{
				this.message_mapat(Status.fqmain.NextMapNum_Teki, 8);
			}
			else
			{
				this.message_keikoku(this.IVMES[Status.fqmain.MT_KeikokuNum], string.Empty);
			}
		}
		// The item and point notices do not depend on the messages above and can show on the same
		// frame; each needs both its flag and a positive value.
		if (Status.fqmain.MT_ItemGetCont != 0 && Status.fqmain.MT_ItemGetNum > 0)
		{
			this.message_itemget(Status.fqmain.MT_ItemGetNum, Status.fqmain.MT_ItemGetStat);
		}
		if (Status.fqmain.MT_PointGetCont != 0 && Status.fqmain.MT_PointGet > 0)
		{
			this.message_pointget(Status.fqmain.MT_PointGet);
		}
		switch (Status.fqmain.i_Pouse)
		{
		// blink runs over -256..255 as Paint_count cycles through 512 and is clamped to -255..255;
		// alpha is its magnitude over 256, a triangle wave with a floor of 0.3. Paint_count 0
		// gives blink -255 and alpha about 0.996; Paint_count 256 gives 0, raised to 0.3. The
		// colour is reset to opaque white afterwards so later GUI draws are not faded.
		case 1:
		{
			int xl = 74;
			int yl = 32;
			int blink = (Status.fqmain.Paint_count & 511) - 256;
			if (blink > 255)
			{
				blink = 255;
			}
			if (blink < -255)
			{
				blink = -255;
			}
			float alpha;
			if (blink < 0)
			{
				alpha = (-blink & 255) / 256f;
			}
			else
			{
				alpha = (blink & 255) / 256f;
			}
			if (alpha < 0.3f)
			{
				alpha = 0.3f;
			}
			Status.Fqweb.g_setGUIColor(new Color(1f, 1f, 1f, alpha));
			// The 74-by-32 area at (0, 192) of FQ_Icon2 is drawn centred 10 pixels right of
			// DialogX, its top 80 pixels above SCREEN_Y - SITA_STATE_YL.
			this.g_drawImageFQ_Icon(Status.Fqweb.FQ_Icon2, Status.fqmain.DialogX - xl / 2 + 10, Status.Fqweb.SCREEN_Y - Status.fqmain.SITA_STATE_YL - 80, Status.fqmain.DialogX + xl / 2 + 10, Status.Fqweb.SCREEN_Y - Status.fqmain.SITA_STATE_YL - 80 + yl, 0f, 192f, 0 + xl, 192 + yl);
			Status.Fqweb.g_setGUIColor(new Color(1f, 1f, 1f, 1f));
			break;
		}
		// Map-out question: yes goes to map selection when NextMapNum is still negative, otherwise
		// runs MaigoCheck and moves to Pouse_MAPOUTME; no ends the pause. Leaving map 52 for 59
		// asks question 3 instead of 0.
		case 5:
			if (Status.fqmain.MapNum == 52 && Status.fqmain.NextMapNum == 59)
			{
				this.message_yn(3);
			}
			else
			{
				this.message_yn(0);
			}
			if (Status.fqmain.b_YN_MODE)
			{
				if (Status.fqmain.i_YN > 0)
				{
					if (Status.fqmain.NextMapNum < 0)
					{
						Status.fqmain.i_Pouse = Status.fqmain.Pouse_MAPSEL;
						Status.fqmain.MouseBK = true;
						break;
					}
					Status.team.MaigoCheck();
					Status.fqmain.i_Pouse = Status.fqmain.Pouse_MAPOUTME;
					Status.fqmain.i_YN = 0;
					Status.fqmain.b_YN_MODE = false;
				}
				else if (Status.fqmain.i_YN < 0)
				{
					Status.fqmain.i_Pouse = Status.fqmain.Pouse_off;
					Status.fqmain.i_YN = 0;
					Status.fqmain.b_YN_MODE = false;
				}
			}
			break;
		// Waits until message_mapout has nothing pending. If both an enemy squad and a squad of
		// the player's are in the current map, control passes to that squad and GameStep becomes
		// 75; otherwise SetNextMapNum runs and the pause ends.
		case 6:
			if (!this.message_mapout())
			{
				int teki_team = Status.fqmain.check_tekiteam_inmap(Status.fqmain.MapNum, false);
				int my_team = Status.fqmain.check_myteam_inmap(Status.fqmain.MapNum);
				if (teki_team >= 0 && my_team >= 0)
				{
					// Team_Back receives NowMyTeam before it is overwritten, so it acts on the
					// team that was in control.
					Status.team.Team_Back(Status.fqmain.NowMyTeam, Status.team.MyStartTeam);
					Status.team.HitoToGrBuf(Status.team.MyStartTeam);
					Status.team.SetNextMapNumSet();
					Status.fqmain.NowMyTeam = my_team;
					Status.fqmain.GameStep = 75;
					Status.fqmain.i_Pouse = Status.fqmain.Pouse_off;
				}
				else
				{
					Status.team.SetNextMapNum();
					Status.fqmain.i_Pouse = Status.fqmain.Pouse_off;
				}
			}
			break;
		// Nextmap_select is repeated each frame until NextMapNum is 0 or more, then this goes on
		// as a yes in case 5 does.
		case 10:
			this.Nextmap_select();
			if (Status.fqmain.NextMapNum >= 0)
			{
				Status.team.MaigoCheck();
				Status.fqmain.i_Pouse = Status.fqmain.Pouse_MAPOUTME;
			}
			break;
		// Join question: yes calls the routine chosen by MT_MessageEvent (15 gives
		// team_nakamairi(2), 13 gives (1), 6 and 7 their own routines, anything else (0)); either
		// answer clears MT_MessageEvent and ends the pause.
		case 11:
			this.message_yn(10);
			if (Status.fqmain.b_YN_MODE)
			{
				if (Status.fqmain.i_YN > 0)
				{
					if (Status.fqmain.MT_MessageEvent == 15)
					{
						Status.team.team_nakamairi(2);
					}
					else if (Status.fqmain.MT_MessageEvent == 13)
					{
						Status.team.team_nakamairi(1);
					}
					else if (Status.fqmain.MT_MessageEvent == 6)
					{
						Status.fqmain.doJoinDowaf();
					}
					else if (Status.fqmain.MT_MessageEvent == 7)
					{
						Status.fqmain.doJoinKentouros();
					}
					else
					{
						Status.team.team_nakamairi(0);
					}
					Status.fqmain.i_Pouse = Status.fqmain.Pouse_off;
					Status.fqmain.i_YN = 0;
					Status.fqmain.b_YN_MODE = false;
					Status.fqmain.MT_MessageEvent = 0;
					return;
				}
				if (Status.fqmain.i_YN < 0)
				{
					Status.fqmain.i_Pouse = Status.fqmain.Pouse_off;
					Status.fqmain.i_YN = 0;
					Status.fqmain.b_YN_MODE = false;
					Status.fqmain.MT_MessageEvent = 0;
				}
			}
			break;
		case 12:
			this.message_claschg();
			break;
		// This acts on i_YN without testing b_YN_MODE; yes calls useitem for the Control_Hito
		// character.
		case 17:
			this.message_yn(7);
			if (Status.fqmain.i_YN > 0)
			{
				Status.team.hito_[Status.fqmain.Control_Hito].useitem();
				Status.fqmain.i_Pouse = Status.fqmain.Pouse_off;
				Status.fqmain.i_YN = 0;
				Status.fqmain.b_YN_MODE = false;
				Status.fqmain.MT_MessageEvent = 0;
			}
			else if (Status.fqmain.i_YN < 0)
			{
				Status.fqmain.i_Pouse = Status.fqmain.Pouse_off;
				Status.fqmain.i_YN = 0;
				Status.fqmain.b_YN_MODE = false;
			}
			break;
		// Yes clears all objects with allobj_cls and enters GameStep 89; no only ends the pause.
		case 18:
			this.message_yn(32);
			if (Status.fqmain.i_YN > 0)
			{
				Status.fqmain.allobj_cls();
				Status.fqmain.GameStep = 89;
				Status.fqmain.i_Pouse = Status.fqmain.Pouse_off;
				Status.fqmain.i_YN = 0;
				Status.fqmain.b_YN_MODE = false;
			}
			else if (Status.fqmain.i_YN < 0)
			{
				Status.fqmain.i_Pouse = Status.fqmain.Pouse_off;
				Status.fqmain.i_YN = 0;
				Status.fqmain.b_YN_MODE = false;
			}
			break;
		// Selection 0, 1 or 2 sets GameLevel 1, 2 or 3 and stores it through
		// ItemBuffa_Set(SET_GAMELEVEL); any other result keeps the pause, so message_select_tuyosa
		// runs again next frame.
		case 19:
		{
			int sel = this.message_select_tuyosa();
			if (sel == 0)
			{
				Status.fqmain.GameLevel = 1;
				Status.fqmain.ItemBuffa_Set(Status.fqmain.SET_GAMELEVEL);
				Status.fqmain.i_Pouse = Status.fqmain.Pouse_off;
			}
			else if (sel == 1)
			{
				Status.fqmain.GameLevel = 2;
				Status.fqmain.ItemBuffa_Set(Status.fqmain.SET_GAMELEVEL);
				Status.fqmain.i_Pouse = Status.fqmain.Pouse_off;
			}
			else if (sel == 2)
			{
				Status.fqmain.GameLevel = 3;
				Status.fqmain.ItemBuffa_Set(Status.fqmain.SET_GAMELEVEL);
				Status.fqmain.i_Pouse = Status.fqmain.Pouse_off;
			}
			break;
		}
		case 13:
		{
			// select_engun returns a team index, or a negative value while nothing has been
			// chosen. From the question of case 20 (row 0) it is the squad engun_iru found.
			int team_num = (Status.fqmain.i_Pouse == 13) ? this.select_engun() : this.engun_iru();
			// The two squads trade maps: the current team goes to Team_Back and HitoToGrBuf while
			// NowMyTeam still names it, NextMapNum takes the chosen squad's TM_MAP, and that
			// TM_MAP is then set to the current map. NowMyTeam must change before the lead writes
			// below, as they address the team through it.
			if (team_num >= 0)
			{
				Status.team.Team_Back(Status.fqmain.NowMyTeam, Status.team.MyStartTeam);
				Status.team.HitoToGrBuf(Status.team.MyStartTeam);
				Status.fqmain.NextMapNum = Status.fqmain.Get_grbuf(team_num, Status.team.TM_MAP);
				Status.team.SetNextMapNumSet();
				Status.fqmain.NowMyTeam = team_num;
				Status.fqmain.Set_grbuf(team_num, Status.team.TM_MAP, Status.fqmain.MapNum);
				// The new leader starts with leadx 1 and direction 0, or leadx 2 and direction 2
				// when MapOutDir is 0; the slots after TM_LEADX and TM_LEADY are zeroed with them,
				// then Team_IrekaeInit and CharaLoad run and GameStep 25 is entered.
				byte leadx = 1;
				byte lead_dir = 0;
				if (Status.fqmain.MapOutDir == 0)
				{
					leadx = 2;
					lead_dir = 2;
				}
				Status.fqmain.Set_grbuf(Status.fqmain.NowMyTeam, Status.team.TM_LEADX, leadx);
				Status.fqmain.Set_grbuf(Status.fqmain.NowMyTeam, Status.team.TM_LEADX + 1, 0);
				Status.fqmain.Set_grbuf(Status.fqmain.NowMyTeam, Status.team.TM_LEADY, 0);
				Status.fqmain.Set_grbuf(Status.fqmain.NowMyTeam, Status.team.TM_LEADY + 1, 0);
				Status.fqmain.Set_grbuf(Status.fqmain.NowMyTeam, Status.team.TM_DIR, lead_dir);
				Status.team.Team_IrekaeInit();
				Status.Fqweb.CharaLoad();
				Status.fqmain.GameStep = 25;
				Status.fqmain.i_Pouse = Status.fqmain.Pouse_off;
				return;
			}
			// A negative result keeps the pause: in case 13 the list stays open; reached from case
			// 20 the pause is already 5, so the map-out question follows.
			break;
		}
		case 14:
			this.semekomi_select();
			break;
		case 20:
		{
			// At an edge beyond which a squad of the player's waits: switch with it (row 0), pick
			// one from the list (row 1, pause 13), or cancel and get the map-out question (row 2).
			if (this.engun_iru() < 0)
			{
				Status.fqmain.i_Pouse = 5;
				break;
			}
			// sel 2 sets b_YN_MODE before moving to case 5, so that question starts in yes/no
			// mode; a negative sel keeps pause 20 for the next frame.
			int sel = this.message_engun_irekae();
			if (sel >= 0)
			{
				Status.fqmain.b_YN_MODE = (sel == 2);
				Status.fqmain.i_Pouse = (sel == 1) ? 13 : 5;
			}
			if (sel == 0)
			{
				// Case 13 now sees i_Pouse 5 and calls engun_iru instead of select_engun,
				// switching straight to the squad found at the edge.
				goto case 13;
			}
			break;
		}
		}
	}
	/// <summary>
	/// Looks for a squad of the player's beyond the edge being left. Each map has an 8-entry
	/// MAPJTAB row of (neighbour, flag) pairs; a neighbour counts only when its flag is nonzero,
	/// else its JointMap stays -1. For MapNum 3 the row is entries 24 to 31, and JointMap1 is entry
	/// 24 when entry 25 is nonzero. MapOutDir 0 checks joints 1 and 2, MapOutDir 2 joints 3 and 4;
	/// other directions and maps at or above MAP_HEYA give -1. The JointMap fields stay filled
	/// after the call.
	/// </summary>
	private int engun_iru()
	{
		if (Status.fqmain.MapNum >= Status.fqmain.MAP_HEYA)
		{
			return -1;
		}
		this.JointMap1 = (this.JointMap2 = (this.JointMap3 = (this.JointMap4 = -1)));
		int tab_ofs = Status.fqmain.MapNum * 8;
		if (Status.datatb.MAPJTAB_GET(tab_ofs + 1) != 0)
		{
			this.JointMap1 = Status.datatb.MAPJTAB_GET(tab_ofs);
		}
		if (Status.datatb.MAPJTAB_GET(tab_ofs + 3) != 0)
		{
			this.JointMap2 = Status.datatb.MAPJTAB_GET(tab_ofs + 2);
		}
		if (Status.datatb.MAPJTAB_GET(tab_ofs + 5) != 0)
		{
			this.JointMap3 = Status.datatb.MAPJTAB_GET(tab_ofs + 4);
		}
		if (Status.datatb.MAPJTAB_GET(tab_ofs + 7) != 0)
		{
			this.JointMap4 = Status.datatb.MAPJTAB_GET(tab_ofs + 6);
		}
		if (Status.fqmain.MapOutDir == 0)
		{
			int team_num = Status.fqmain.check_myteam_inmap(this.JointMap1);
			if (team_num >= 0)
			{
				return team_num;
			}
			team_num = Status.fqmain.check_myteam_inmap(this.JointMap2);
			if (team_num >= 0)
			{
				return team_num;
			}
		}
		if (Status.fqmain.MapOutDir == 2)
		{
			int team_num = Status.fqmain.check_myteam_inmap(this.JointMap3);
			if (team_num >= 0)
			{
				return team_num;
			}
			team_num = Status.fqmain.check_myteam_inmap(this.JointMap4);
			if (team_num >= 0)
			{
				return team_num;
			}
		}
		return -1;
	}
	/// <summary>
	/// Fills JointMap1-4 the same way but ignores MapOutDir, returning true when a squad of the
	/// player's is in the current map or any of the four neighbours; maps at or above MAP_HEYA give
	/// false.
	/// </summary>
	public bool engun_iru_mawari()
	{
		if (Status.fqmain.MapNum >= Status.fqmain.MAP_HEYA)
		{
			return false;
		}
		this.JointMap1 = (this.JointMap2 = (this.JointMap3 = (this.JointMap4 = -1)));
		int tab_ofs = Status.fqmain.MapNum * 8;
		if (Status.datatb.MAPJTAB_GET(tab_ofs + 1) != 0)
		{
			this.JointMap1 = Status.datatb.MAPJTAB_GET(tab_ofs);
		}
		if (Status.datatb.MAPJTAB_GET(tab_ofs + 3) != 0)
		{
			this.JointMap2 = Status.datatb.MAPJTAB_GET(tab_ofs + 2);
		}
		if (Status.datatb.MAPJTAB_GET(tab_ofs + 5) != 0)
		{
			this.JointMap3 = Status.datatb.MAPJTAB_GET(tab_ofs + 4);
		}
		if (Status.datatb.MAPJTAB_GET(tab_ofs + 7) != 0)
		{
			this.JointMap4 = Status.datatb.MAPJTAB_GET(tab_ofs + 6);
		}
		return Status.fqmain.check_myteam_inmap(Status.fqmain.MapNum) >= 0 || Status.fqmain.check_myteam_inmap(this.JointMap1) >= 0 || Status.fqmain.check_myteam_inmap(this.JointMap2) >= 0 || Status.fqmain.check_myteam_inmap(this.JointMap3) >= 0 || Status.fqmain.check_myteam_inmap(this.JointMap4) >= 0;
	}
	/// <summary>
	/// Searches only the four neighbours, not the current map, for an enemy team, passing true to
	/// check_tekiteam_inmap. A team found through joint 1 or 2 is returned plus 1000 (team 4 in
	/// JointMap2 gives 1004), through joint 3 or 4 as is, so a caller can tell the sides apart; -1
	/// means none or a map at or above MAP_HEYA.
	/// </summary>
	public int tekigun_iru_mawari()
	{
		if (Status.fqmain.MapNum >= Status.fqmain.MAP_HEYA)
		{
			return -1;
		}
		this.JointMap1 = (this.JointMap2 = (this.JointMap3 = (this.JointMap4 = -1)));
		int tab_ofs = Status.fqmain.MapNum * 8;
		if (Status.datatb.MAPJTAB_GET(tab_ofs + 1) != 0)
		{
			this.JointMap1 = Status.datatb.MAPJTAB_GET(tab_ofs);
		}
		if (Status.datatb.MAPJTAB_GET(tab_ofs + 3) != 0)
		{
			this.JointMap2 = Status.datatb.MAPJTAB_GET(tab_ofs + 2);
		}
		if (Status.datatb.MAPJTAB_GET(tab_ofs + 5) != 0)
		{
			this.JointMap3 = Status.datatb.MAPJTAB_GET(tab_ofs + 4);
		}
		if (Status.datatb.MAPJTAB_GET(tab_ofs + 7) != 0)
		{
			this.JointMap4 = Status.datatb.MAPJTAB_GET(tab_ofs + 6);
		}
		int team_num = Status.fqmain.check_tekiteam_inmap(this.JointMap1, true);
		if (team_num >= 0)
		{
			return team_num + 1000;
		}
		team_num = Status.fqmain.check_tekiteam_inmap(this.JointMap2, true);
		if (team_num >= 0)
		{
			return team_num + 1000;
		}
		team_num = Status.fqmain.check_tekiteam_inmap(this.JointMap3, true);
		if (team_num >= 0)
		{
			return team_num;
		}
		team_num = Status.fqmain.check_tekiteam_inmap(this.JointMap4, true);
		if (team_num >= 0)
		{
			return team_num;
		}
		return -1;
	}
	/// <summary>
	/// Points all four JointMap fields at the current map, where engun_iru would have put
	/// neighbours, before select_engun runs; a chosen squad takes control and GameStep 75 is
	/// entered, as in case 6.
	/// </summary>
	public void semekomi_select()
	{
		this.JointMap1 = (this.JointMap2 = (this.JointMap3 = (this.JointMap4 = Status.fqmain.MapNum)));
		int team_num = this.select_engun();
		if (team_num >= 0)
		{
			Status.fqmain.NowMyTeam = team_num;
			Status.fqmain.GameStep = 75;
			Status.fqmain.i_Pouse = Status.fqmain.Pouse_off;
		}
	}
	/// <summary>
	/// Debug overlay that runs only with b_DrawTestAtr, drawing one 16-pixel cell per screen tile
	/// of mapatrdata and letting a click edit the tile under the mouse. DrawTestAtrState 0 prints
	/// nonzero bytes as numbers, 1 cycles bits 0-1, 2 toggles bit 7, 3 cycles bits 4-6; the other
	/// bits are kept. Setting MouseBK makes a click edit one tile once, and the hit test compares
	/// the tile row with Map_Mouse_Y - 1.
	/// </summary>
	private void mapatr_draw()
	{
		if (Status.Fqweb.b_DrawTestAtr)
		{
			for (int i = 0; i < Status.Fqweb.SCREEN_Y / 16; i++)
			{
				for (int j = 0; j < Status.Fqweb.SCREEN_X / 16; j++)
				{
					// The index is row times MAP_XLM_U plus column; tiles whose index falls past
					// the array's end are skipped.
					if ((Status.fqmain.Map_SY + i) * Status.fqmain.MAP_XLM_U + (Status.fqmain.Map_SX + j) < Status.fqmain.mapatrdata.Length)
					{
						// atr is the copy being edited and atr_org keeps the byte as read, so the
						// tests and masks use the unedited value.
						byte atr = Status.fqmain.mapatrdata[(Status.fqmain.Map_SY + i) * Status.fqmain.MAP_XLM_U + Status.fqmain.Map_SX + j];
						byte atr_org = Status.fqmain.mapatrdata[(Status.fqmain.Map_SY + i) * Status.fqmain.MAP_XLM_U + Status.fqmain.Map_SX + j];
						if (Status.Fqweb.DrawTestAtrState == 0 && atr_org != 0)
						{
							Status.suuji.paint_16suu(atr_org, j & 1, j * 16, i * 16, 1f);
						}
						if (Status.Fqweb.DrawTestAtrState == 1)
						{
							byte atr_lo = (byte)(atr_org & 3);
							byte atr_hi = (byte)(atr_org & 240);
							if (Status.fqmain.Bottan_L && !Status.fqmain.MouseBK && Status.fqmain.Map_SX + j == Status.fqmain.Map_Mouse_X && Status.fqmain.Map_SY + i == Status.fqmain.Map_Mouse_Y - 1)
							{
								// Bits 0-1 count 0, 1, 2, 3 and back to 0; the switch below uses
								// the new value, so an edit shows on the same frame.
								atr_lo += 1;
								atr_lo &= 3;
								atr &= 252;
								atr |= atr_lo;
								atr |= atr_hi;
								Status.fqmain.mapatrdata[(Status.fqmain.Map_SY + i) * Status.fqmain.MAP_XLM_U + Status.fqmain.Map_SX + j] = atr;
								Status.fqmain.MouseBK = true;
							}
							switch (atr_lo)
							{
							case 1:
								this.g_drawImage_arg(Status.Fqweb.FQ_Icon2, j * 16, i * 16, j * 16 + 16, i * 16 + 16, 400f, 16f, 416f, 32f);
								break;
							case 2:
								this.g_drawImage_arg(Status.Fqweb.FQ_Icon2, j * 16, i * 16, j * 16 + 16, i * 16 + 16, 96f, 16f, 112f, 32f);
								break;
							case 3:
								this.g_drawImage_arg(Status.Fqweb.FQ_Icon2, j * 16, i * 16, j * 16 + 16, i * 16 + 16, 160f, 144f, 176f, 160f);
								break;
							}
						}
						if (Status.Fqweb.DrawTestAtrState == 2)
						{
							// The marker is drawn from atr_org, so a toggle appears only on the
							// next frame.
							if ((atr_org & 128) != 0)
							{
								this.g_drawImage_arg(Status.Fqweb.FQ_Icon2, j * 16, i * 16, j * 16 + 16, i * 16 + 16, 464f, 0f, 480f, 16f);
							}
							if (Status.fqmain.Bottan_L && !Status.fqmain.MouseBK && Status.fqmain.Map_SX + j == Status.fqmain.Map_Mouse_X && Status.fqmain.Map_SY + i == Status.fqmain.Map_Mouse_Y - 1)
							{
								atr &= 127;
								if ((atr_org & 128) == 0)
								{
									atr |= 128;
								}
								Status.fqmain.mapatrdata[(Status.fqmain.Map_SY + i) * Status.fqmain.MAP_XLM_U + Status.fqmain.Map_SX + j] = atr;
								Status.fqmain.MouseBK = true;
							}
						}
						if (Status.Fqweb.DrawTestAtrState == 3)
						{
							// Bits 4-6 as a count 0-7; mask 143 keeps bit 7 and bits 0-3. For
							// atr_org 53, atr_mid is 3 and atr_rest 5; a click gives atr_mid 4 and
							// stores 69.
							byte atr_mid = (byte)(atr_org / 16 & 7);
							byte atr_rest = (byte)(atr_org & 143);
							if (Status.fqmain.Bottan_L && !Status.fqmain.MouseBK && Status.fqmain.Map_SX + j == Status.fqmain.Map_Mouse_X && Status.fqmain.Map_SY + i == Status.fqmain.Map_Mouse_Y - 1)
							{
								atr_mid += 1;
								atr_mid &= 7;
								atr &= 143;
								atr |= (byte)(atr_mid * 16);
								atr |= atr_rest;
								Status.fqmain.mapatrdata[(Status.fqmain.Map_SY + i) * Status.fqmain.MAP_XLM_U + Status.fqmain.Map_SX + j] = atr;
								Status.fqmain.MouseBK = true;
							}
							switch (atr_mid)
							{
							case 1:
								this.g_drawImage_arg(Status.Fqweb.FQ_Icon2, j * 16, i * 16, j * 16 + 16, i * 16 + 16, 128f, 0f, 144f, 16f);
								break;
							case 2:
								this.g_drawImage_arg(Status.Fqweb.FQ_Icon2, j * 16, i * 16, j * 16 + 16, i * 16 + 16, 144f, 0f, 160f, 16f);
								break;
							case 3:
								this.g_drawImage_arg(Status.Fqweb.FQ_Icon2, j * 16, i * 16, j * 16 + 16, i * 16 + 16, 160f, 0f, 176f, 16f);
								break;
							case 4:
								this.g_drawImage_arg(Status.Fqweb.FQ_Icon2, j * 16, i * 16, j * 16 + 16, i * 16 + 16, 176f, 0f, 192f, 16f);
								break;
							case 5:
								this.g_drawImage_arg(Status.Fqweb.FQ_Icon2, j * 16, i * 16, j * 16 + 16, i * 16 + 16, 66f, 0f, 82f, 16f);
								break;
							case 6:
								this.g_drawImage_arg(Status.Fqweb.FQ_Icon2, j * 16, i * 16, j * 16 + 16, i * 16 + 16, 80f, 16f, 96f, 32f);
								break;
							case 7:
								this.g_drawImage_arg(Status.Fqweb.FQ_Icon2, j * 16, i * 16, j * 16 + 16, i * 16 + 16, 80f, 128f, 96f, 144f);
								break;
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Sets g_CommentStr from ICON_SETUMEI_1 or ICON_SETUMEI_2 (by flag) when the mouse is strictly
	/// inside the ic_szb_x by ic_szb_y box at (sx, sy); outside it g_CommentStr is left unchanged.
	/// </summary>
	public void icon_setumei_draw(int sx, int sy, int num, bool flag)
	{
		if (Status.fqmain.MouseX > sx && Status.fqmain.MouseX < sx + this.ic_szb_x && Status.fqmain.MouseY > sy && Status.fqmain.MouseY < sy + this.ic_szb_y)
		{
			if (flag)
			{
				this.g_CommentStr = this.ICON_SETUMEI_1[num];
				return;
			}
			this.g_CommentStr = this.ICON_SETUMEI_2[num];
		}
	}
	/// <summary>
	/// Only the vertical band from sy to sy + syl is tested; touch input turns this help off and
	/// num above 5 is ignored.
	/// </summary>
	public void status_setumei_draw(int sy, int syl, int num)
	{
		if (Status.fqmain.g_isTouchOK)
		{
			return;
		}
		if (num > 5)
		{
			return;
		}
		if (Status.fqmain.MouseY > sy && Status.fqmain.MouseY < sy + syl)
		{
			this.g_CommentStr = this.STATUS_SETUMEI[num];
		}
	}
	/// <summary>
	/// The hover band lies 25 to 41 pixels below sy; inside it SETUMEI_XY gives an (offset, width)
	/// pair for each of 11 entries, and where ranges overlap the later entry's text wins.
	/// </summary>
	public void setumei_draw(int sx, int sy)
	{
		int yoff = 25;
		int yl = 16;
		if (Status.fqmain.MouseY > sy + yoff && Status.fqmain.MouseY < sy + yoff + yl)
		{
			for (int i = 0; i < 11; i++)
			{
				int xoff = this.SETUMEI_XY[i * 2];
				int xl = this.SETUMEI_XY[i * 2 + 1];
				if (Status.fqmain.MouseX > sx + xoff && Status.fqmain.MouseX < sx + xoff + xl)
				{
					this.g_CommentStr = this.SETUMEI[i];
				}
			}
		}
	}
	/// <summary>
	/// Item_Mrk holds 12 ints per item; item numbers run from 1 to ITEMMAX inclusive, and 0 or
	/// out-of-range numbers give -1. The mark is the low 8 bits of slot 0 or slot 1, chosen by the
	/// lowest bit of fl.
	/// </summary>
	public int get_item_mark(int i_num, int fl)
	{
		if (i_num <= 0 || i_num > this.ITEMMAX)
		{
			return -1;
		}
		return this.Item_Mrk[i_num * 12 + (fl & 1)] & 255;
	}
	/// <summary>
	/// The colour is slot 0 shifted right by 8, sharing that int with the first mark.
	/// </summary>
	public int get_item_mark_color(int i_num)
	{
		if (i_num <= 0 || i_num > this.ITEMMAX)
		{
			return -1;
		}
		return this.Item_Mrk[i_num * 12] >> 8;
	}
	public int get_item_category(int i_num)
	{
		if (i_num <= 0 || i_num > this.ITEMMAX)
		{
			return -1;
		}
		return this.Item_Mrk[i_num * 12 + 2];
	}
	public int get_item_use(int i_num)
	{
		if (i_num <= 0 || i_num > this.ITEMMAX)
		{
			return -1;
		}
		return this.Item_Mrk[i_num * 12 + 3] & 15;
	}
	/// <summary>
	/// Returns bit 4 of slot 3 as 16 or 0, not 1; get_item_use reads bits 0-3 of the same slot.
	/// </summary>
	public int get_item_use_lost(int i_num)
	{
		if (i_num <= 0 || i_num > this.ITEMMAX)
		{
			return -1;
		}
		return this.Item_Mrk[i_num * 12 + 3] & 16;
	}
	/// <summary>
	/// Slot 4 holds either a value up to 100, returned here, or one of 1000 and up, returned by
	/// get_item_MAT less 1000: 40 gives AT 40 and MAT 0, 1025 gives AT 0 and MAT 25. Values 101 to
	/// 999 give 0 from both, and invalid items give 0 rather than -1.
	/// </summary>
	public int get_item_AT(int i_num)
	{
		if (i_num <= 0 || i_num > this.ITEMMAX)
		{
			return 0;
		}
		int at = this.Item_Mrk[i_num * 12 + 4];
		if (at > 100)
		{
			return 0;
		}
		return at;
	}
	public int get_item_MAT(int i_num)
	{
		if (i_num <= 0 || i_num > this.ITEMMAX)
		{
			return 0;
		}
		int mat = this.Item_Mrk[i_num * 12 + 4];
		if (mat < 1000)
		{
			return 0;
		}
		return mat - 1000;
	}
	/// <summary>
	/// AR (slot 5) and DF (slot 6) follow the AT rule: a stored value above 100 reads as 0.
	/// </summary>
	public int get_item_AR(int i_num)
	{
		if (i_num <= 0 || i_num > this.ITEMMAX)
		{
			return 0;
		}
		int ar = this.Item_Mrk[i_num * 12 + 5];
		if (ar > 100)
		{
			return 0;
		}
		return ar;
	}
	public int get_item_DF(int i_num)
	{
		if (i_num <= 0 || i_num > this.ITEMMAX)
		{
			return 0;
		}
		int df = this.Item_Mrk[i_num * 12 + 6];
		if (df > 100)
		{
			return 0;
		}
		return df;
	}
}
