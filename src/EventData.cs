/*
 * Runs scripted scenes stored as int arrays of (command, param) pairs. Map_EventSet picks a scene
 * by map number, SetAUTOEVENT by map event number and scenario flags, and LASSBOSS_EventSet picks
 * one of five scenes at random; each one writes the chosen array into fqmain.FQ1AUTOEVENT.
 * Auto_Event_Check runs when fqmain.b_EventData allows it (or b_EventData145 on map 145 once flag
 * 1856 is set) and steps the array through Auto_Event_Check_sub, which reads the pair at
 * fqmain.u_EventCount and writes state on Main, FQWEB, Status, TeamManeger and Grand. Setter
 * commands run back to back inside one call, while waits and commands whose case ends in break
 * stop the call until the next one. Many commands act on the hito_ index in
 * status.i_EventTooshiNum or on the team in status.i_EventTeamNum, so a selecting command must
 * come first; (0,0), (0,1), cmEventEnd1, cmEventEnd2 and an already-set cmSetEventNumber close the
 * scene and reset this class's timers.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventData : MonoBehaviour
{
	/// <summary>
	/// Command codes for the script arrays below. A script is a flat int array read two values at a
	/// time as (command, param). Code 0 is reserved: (0,0) ends a scene normally, (0,1) ends it
	/// without releasing the simulated key, and any other 0 pair is skipped. Codes that have no
	/// case, such as 28 or 33, reach the default case of Auto_Event_Check_sub, which logs them and
	/// moves on to the next pair.
	/// </summary>
	private const int cmEventWait = 100;
	private const int cmEventMapDraw = 1;
	private const int cmSetMessageNum_AT = 2;
	private const int cmSetMessageNum = 3;
	private const int cmSetEventMessWait = 4;
	private const int cmSetMessage_Center = 5;
	private const int cmSetMessage_X = 6;
	private const int cmSetMessage_Y = 7;
	private const int cmSetMessage_DCenter = 8;
	private const int cmSetMessage_NR = 9;
	/// <summary>
	/// Selecting commands such as this one and cmSetEventTooshiNum and
	/// cmSetEventTooshiNumFromTeamLeader only fill status.i_EventTooshiNum. The _X, _Y, _DIR,
	/// _MoveMax, Move, MoveDir, _MoveSpeed, _CTOK, Set_Pat and ZakoNR commands all act on whatever
	/// index that field holds at the moment they run.
	/// </summary>
	private const int cmGetEventTooshiNum = 10;
	private const int cmSetControl_Hito_EventTooshiNum = 11;
	private const int cmSetEventTooshiNum = 12;
	private const int cmSetEventTooshiNum_X = 13;
	private const int cmSetEventTooshiNum_Y = 14;
	private const int cmSetEventTooshiNum_DIR = 15;
	private const int cmSetEventTooshiNum_MoveMax = 16;
	private const int cmSetControl_Hito = 17;
	private const int cmSetAutoMove = 18;
	private const int cmSetEscape = 19;
	private const int cmSetEventTooshiNumMove = 20;
	private const int cmSetEventTooshiNumMoveDir = 21;
	private const int cmSetMoveLen = 22;
	private const int cmSetMoveDir = 23;
	private const int cmSetEventTooshiNum_MoveSpeed = 24;
	private const int cmSetCommandControlTeam = 25;
	private const int cmSetCommandEventTeam = 26;
	private const int cmSetEventTooshiNumFromTeamLeader = 27;
	private const int cmSetAutoMove_ret = 29;
	private const int cmSetTyouninStop = 30;
	private const int cmSetEventTeamNum = 31;
	private const int cmSet_TeamPat = 32;
	private const int cmSet_Pat = 34;
	private const int cmSet_PatRepeat = 35;
	private const int cmSet_TeamStop = 36;
	/// <summary>
	/// Used in pairs with cmReSet_SiokuStop to bracket map reloads and some message scenes. The end
	/// paths of the interpreter do not clear fqmain.isSikouStop, so a scene that sets it has to
	/// reach its own cmReSet_SiokuStop.
	/// </summary>
	private const int cmSet_SiokuStop = 38;
	private const int cmReSet_SiokuStop = 39;
	private const int cmSetScreen_Hito_EventTooshiNum = 40;
	private const int cmSetHito_screen_Screen_Hito = 42;
	private const int cmSetScrollLock = 45;
	private const int cmSetScrollTyousei = 46;
	private const int cmSetSpeedScroll = 47;
	private const int cmSetPaint_speed = 49;
	private const int cmSetEventTooshiNum_CTOK = 50;
	private const int cmSetHotoDeru = 52;
	private const int cmSetHotoKieru = 53;
	private const int cmSetMessage_ZakoNR = 54;
	private const int cmSetEventAnime = 55;
	private const int cmMapReLoad = 56;
	private const int cmChrChange = 57;
	private const int cmChrChangeEffect = 58;
	private const int cmSetScrollUP = 60;
	private const int cmSettScrollLEFT = 61;
	private const int cmSetScrollDOWN = 62;
	private const int cmSetScrollRIGHT = 63;
	private const int cmSetScrollSTOP = 64;
	private const int cmSetKyouseiScroll = 65;
	private const int cmSetZako_free = 70;
	private const int cmSetZako_off = 71;
	private const int cmSetZako_AllZokuJ = 75;
	private const int cmSetZako_AllZokuJ_T = 76;
	private const int cmSetMyteam_Dasu = 77;
	private const int cmSetMonst_Set141 = 78;
	private const int cmSetMonst_Set145 = 79;
	private const int cmEventStart = 80;
	private const int cmEventStart2 = 81;
	private const int cmEventStartNR = 82;
	private const int cmSetMonstEffect145 = 83;
	private const int cmSetMonstEffect37 = 84;
	private const int cmItenGetNR = 85;
	private const int cmSetEventNumber = 90;
	private const int cmSetSynarioFlag = 91;
	private const int cmOpeningJyosyouEnd = 95;
	private const int cmEventEnd1 = 96;
	private const int cmEventEnd2 = 97;
	private const int cmSetNowMyTeam = 98;
	private const int cmOpeningEventEnd = 99;
	private const int cmSetFontPoint = 101;
	private const int cmSetMessShiftY = 102;
	private const int cmSetMessVib = 103;
	private const int cmSetMessCol = 105;
	/// <summary>
	/// Scale commands take their param in tenths, so 15 means 1.5. Every value written to
	/// g_fKakudai ends up between 1 and 2, whether through Set_kakudai or, for the cmSetKakudai_pre
	/// target, through the same bounds applied inline.
	/// </summary>
	private const int cmSetKakudai = 110;
	private const int cmSetKakudai_pre = 111;
	private const int cmSetKakudaiCount = 112;
	private const int cmSetKakudaiFit = 115;
	private const int cmSetFadeout_count = 120;
	private const int cmSetFadein_count = 121;
	private const int cmSetFade_dec_set = 122;
	private const int cmEffect_Jisin = 130;
	private const int cmEffect_jisin_DYMAX = 131;
	private const int cmEffect_WindVx = 132;
	private const int cmEffect_WindVy = 133;
	private const int cmEffect_Fog = 134;
	private const int cmEffect_AlphaSet = 135;
	private const int cmSetumei_set = 140;
	private const int cmPoint_set = 145;
	private const int cmAttack_Jisin = 150;
	private const int cmAttack_R_panchi = 151;
	private const int cmAttack_L_panchi = 152;
	private const int cmAttack_Tail = 153;
	private const int cmAttack_Fire = 154;
	//
	private static GameObject MainCamera;
	/// <summary>
	/// These are static, so every EventData instance shares them. Awake fills them from components
	/// on the MainCamera object, and the methods below dereference them with no null check.
	/// </summary>
	private static Main fqmain;
	private static FQWEB Fqweb;
	private static Status status;
	private static TeamManeger team;
	private static Grand grand;
	//
	private float fKakudai_pre = 1f;
	/// <summary>
	/// These hold a gradual change of g_fKakudai: the per-pass step, and in i_KakudaiCount the
	/// number of passes left. cmSetKakudai_pre and cmSetKakudaiCount set them, and the top of
	/// Auto_Event_Check_sub applies the step.
	/// </summary>
	private float fKakudai_d;
	private int i_KakudaiCount;
	/// <summary>
	/// Passes left before the next command may run. The final pass is held until u_EventMessWait is
	/// also zero.
	/// </summary>
	private int u_EventWait;
	/// <summary>
	/// Countdown after which fqmain.MT_MessageNum_AT is cleared to 0. cmSetMessageNum_AT sets it
	/// from the message's line count, and cmSetEventMessWait overrides it.
	/// </summary>
	private int u_EventMessWait;
	/// <summary>
	/// Auto-scroll state. While the count is non-zero, each pass scrolls the map by direction (dir
	/// &amp; 3) and runs no command.
	/// </summary>
	private int u_EventScrollDir;
	private int u_EventScrollCount;
	/// <summary>
	/// Simulated key press. cmSetMoveLen and cmSetMoveDir set these, and the key block in
	/// Auto_Event_Check_sub turns them into fqmain.Control_Key on each pass.
	/// </summary>
	private int u_EventKeyMove;
	private int u_EventKeyDir;
	/// <summary>
	/// The single saved copy of fqmain.b_AutoMove. cmSetAutoMove writes it and cmSetAutoMove_ret
	/// copies it back. It starts as true, so a restore with no earlier save turns auto-move on.
	/// </summary>
	private bool b_AutoMove_Push = true;

	/// <summary>
	/// Opening scene for maps 202 and 203. Entries 1 to 8 are each found with cmGetEventTooshiNum
	/// and given CTOK 1 in one call, because neither command waits. Screen_Hito is then pointed at
	/// each entry while its message plays. Each cmSetEventMessWait 90 outlasts the first 89 passes
	/// of the cmEventWait 100 after it, and g_fKakudai moves to 1.5 over 40 passes and later to 2
	/// over 80. The scene ends with cmSetNowMyTeam, which leaves u_EventCount in place, so the
	/// interpreter itself does not reach the trailing 0,0 pair.
	/// </summary>
	private int[] KOUDOU_203_op = new int[]
	{
		cmEventStart, 1,
		cmSetFontPoint, 2,
		cmSetMessage_Center, 0,
		cmSetScrollLock, 0,
		cmSetSpeedScroll, 0,
		cmSetPaint_speed, 2,

		cmGetEventTooshiNum, 1, cmSetEventTooshiNum_CTOK, 1,
		cmGetEventTooshiNum, 2, cmSetEventTooshiNum_CTOK, 1,
		cmGetEventTooshiNum, 3, cmSetEventTooshiNum_CTOK, 1,
		cmGetEventTooshiNum, 4, cmSetEventTooshiNum_CTOK, 1,
		cmGetEventTooshiNum, 5, cmSetEventTooshiNum_CTOK, 1,
		cmGetEventTooshiNum, 6, cmSetEventTooshiNum_CTOK, 1,
		cmGetEventTooshiNum, 7, cmSetEventTooshiNum_CTOK, 1,
		cmGetEventTooshiNum, 8, cmSetEventTooshiNum_CTOK, 1,

		cmSetScreen_Hito_EventTooshiNum, 0,
		cmSetHito_screen_Screen_Hito, 0,
		cmEventWait, 40,
		cmSetMessCol, 16752640,// オレンジ
		cmSetMessageNum_AT, 11,
		cmSetEventMessWait, 100,
		cmEventWait, 60,
		cmGetEventTooshiNum, 1,
		cmSetScreen_Hito_EventTooshiNum, 0,
		cmEventWait, 60,
		cmSetFontPoint, 0,
		cmSetMessCol, 16776960,// 黄色
		cmSetMessageNum_AT, 1, cmSetEventMessWait, 90, cmEventWait, 100,
		cmSetMessageNum_AT, 2, cmSetEventMessWait, 90, cmEventWait, 100,
		cmSetKakudai_pre, 15,
		cmSetKakudaiCount, 40,
		cmEventWait, 70,
		cmSetScrollLock, -1,

		cmGetEventTooshiNum, 1, cmSetScreen_Hito_EventTooshiNum, 0,
		cmSetMessageNum_AT, 3, cmSetEventMessWait, 90, cmEventWait, 100,
		cmGetEventTooshiNum, 3, cmSetScreen_Hito_EventTooshiNum, 0,
		cmSetMessageNum_AT, 5, cmSetEventMessWait, 90, cmEventWait, 100,
		cmGetEventTooshiNum, 6, cmSetScreen_Hito_EventTooshiNum, 0,
		cmSetMessageNum_AT, 8, cmSetEventMessWait, 90, cmEventWait, 100,
		cmGetEventTooshiNum, 2, cmSetScreen_Hito_EventTooshiNum, 0,
		cmSetMessageNum_AT, 4, cmSetEventMessWait, 90, cmEventWait, 100,
		cmGetEventTooshiNum, 4, cmSetScreen_Hito_EventTooshiNum, 0,
		cmSetMessageNum_AT, 6, cmSetEventMessWait, 90, cmEventWait, 100,
		cmGetEventTooshiNum, 5, cmSetScreen_Hito_EventTooshiNum, 0,
		cmSetMessageNum_AT, 7, cmSetEventMessWait, 90, cmEventWait, 100,
		cmGetEventTooshiNum, 7, cmSetScreen_Hito_EventTooshiNum, 0,
		cmSetMessageNum_AT, 9, cmSetEventMessWait, 90, cmEventWait, 100,
		cmGetEventTooshiNum, 8, cmSetScreen_Hito_EventTooshiNum, 0,
		cmSetMessageNum_AT, 10, cmSetEventMessWait, 90, cmEventWait, 100,

		cmSetKakudai_pre, 20,
		cmSetKakudaiCount, 80,
		cmSetFade_dec_set, -1,
		cmSetFadeout_count, 255,
		cmEventWait, 25,
		cmSetScrollLock, -1,
		cmSetSpeedScroll, -1,
		cmSetFadeout_count, 5,
		cmSetNowMyTeam, 0,
		0, 0
	};

	/// <summary>
	/// Map 60 opening, used while FLAG_KOUDOU_60_op and flags 1930 and 1931 are all unset. The fade
	/// counters and step are written before the cmSetEventNumber 2003 guard, so if 2003 is already
	/// set the scene ends at the guard with those fade values already applied. The leader's Y is
	/// set to 128 and entries 2 and 1 are placed at 15,7 and 13,7, with entry 1 also made the
	/// control entry.
	/// </summary>
	private int[] KOUDOU_60_op = new int[]
	{
		cmSetKakudai, 15,
		cmSetFadeout_count, 0,
		cmSetFadein_count, 255,
		cmSetFade_dec_set, 8,
		cmSetPaint_speed, 0,
		cmSetEventNumber, 2003,
		cmEventStart, 1,
		cmSetEventTooshiNumFromTeamLeader, 0,
		cmSetEventTooshiNum_Y, 128,
		cmGetEventTooshiNum, 2,
		cmSetEventTooshiNum_X, 15,
		cmSetEventTooshiNum_Y, 7,
		cmGetEventTooshiNum, 1,
		cmSetEventTooshiNum_X, 13,
		cmSetEventTooshiNum_Y, 7,
		cmSetControl_Hito_EventTooshiNum, 0,
		cmSetEventTooshiNum_DIR, 2,
		cmSetFontPoint, 2,
		cmSetMessage_Center, 0,
		cmSetMessCol, 16776960,// 黄色
		cmSetMessageNum_AT, 24,
		cmSetEventMessWait, 60,
		cmSetKakudai, 15,
		cmEventWait, 60,
		cmSetMessCol, 16776960,// 黄色
		cmSetFontPoint, 0,
		cmSetMessageNum_AT, 20,
		cmEventWait, 70,
		cmSetMessCol, 0,
		cmSetEventTooshiNum, 1,
		cmSetMessage_NR, 0,
		cmEventWait, 10,
		cmGetEventTooshiNum, 2,
		cmSetEventTooshiNum_DIR, 1,
		cmEventWait, 10,
		cmSetMessageNum_AT, 21,
		cmEventWait, 70,
		cmGetEventTooshiNum, 1,
		cmSetEventTooshiNum_DIR, 3,
		cmEventWait, 10,
		cmSetMessageNum_AT, 22,
		cmEventWait, 70,
		cmSetEventTooshiNum_DIR, 2,
		cmSetMessageNum_AT, 23,
		cmEventWait, 80,
		cmSetFade_dec_set, -1,
		cmSetFadeout_count, 255,
		cmEventWait, 25,
		cmSetFadeout_count, 5,
		cmSetNowMyTeam, 9,
		0, 0
	};

	/// <summary>
	/// Map 60 scene used when neither opening variant applies and FLAG_KOUDOU_60 is unset. It
	/// claims event 2000 and also sets flags 2002 and 2003 through ItemBuffa_Set; these are the
	/// numbers KOUDOU_132_op and KOUDOU_60_op pass to cmSetEventNumber. cmEventMapDraw 30 draws the
	/// map for 30 passes before the first message. Its lines use cmSetMessageNum with 2-pass waits,
	/// and the index is written straight into status.i_EventTooshiNum before each line.
	/// </summary>
	private int[] KOUDOU_60 = new int[]
	{
		cmSetFadeout_count, 0,
		cmSetFadein_count, 0,
		cmSetMessShiftY, 0,
		cmSetMessVib, 0,
		cmSetFontPoint, 0,
		cmSetMessCol, 0,
		cmSetEventNumber, 2000,
		cmSetSynarioFlag, 2002,
		cmSetSynarioFlag, 2003,
		cmEventStart, 1,
		cmEventMapDraw, 30,
		cmSetMessage_NR, 0,
		cmEventWait, 2,

		cmSetEventTooshiNum, 1, cmSetMessageNum, 1, cmEventWait, 2,
		cmGetEventTooshiNum, 2, cmSetEventTooshiNum_DIR, 1, cmEventWait, 10,
		cmGetEventTooshiNum, 1, cmSetEventTooshiNum_DIR, 3, cmEventWait, 20,
		cmGetEventTooshiNum, 2, cmSetEventTooshiNum_DIR, 2,
		cmGetEventTooshiNum, 1, cmSetEventTooshiNum_DIR, 2,
		cmSetEventTooshiNum, 0, cmSetMessageNum, 2, cmEventWait, 2,
		cmSetEventTooshiNum, 1, cmSetMessageNum, 3, cmEventWait, 2,
		cmSetEventTooshiNum, 0, cmSetMessageNum, 4, cmEventWait, 2,
		cmSetEventTooshiNum, 1, cmSetMessageNum, 5,

		cmGetEventTooshiNum, 1,
		cmSetEventTooshiNum_MoveMax, 0,
		cmSetEventTooshiNum_DIR, 2,
		cmSetEventTooshiNumMoveDir, 2,
		cmSetEventTooshiNumMove, 1,
		cmEventWait, 4,
		cmEventWait, 8,
		cmSetEventTooshiNum, 0, cmSetMessageNum, 6, cmEventWait, 2,
		cmSetEventTooshiNum, 1,
		cmSetEventTooshiNumMoveDir, 2,
		cmSetEventTooshiNumMove, 1,
		cmEventWait, 4,
		cmSetMessageNum, 7, cmEventWait, 2,
		cmSetEventTooshiNum, 0, cmSetMessageNum, 8, cmEventWait, 2,
		cmSetEventTooshiNum, 1,
		cmSetEventTooshiNum_DIR, 2,
		cmSetEventTooshiNumMoveDir, 0,
		cmSetEventTooshiNumMove, 2,
		cmEventWait, 8,
		cmSetEventTooshiNum, 2, cmSetMessageNum, 9, cmEventWait, 2,
		cmSetEventTooshiNum, 0, cmSetMessageNum, 10, cmEventWait, 2,
		cmSetEventTooshiNum, 1, cmSetMessageNum, 37, cmEventWait, 2,
		cmSetumei_set, 1,
		cmSetMessageNum, 38, cmEventWait, 2,
		cmSetumei_set, 2,
		cmSetMessageNum, 39, cmEventWait, 2,
		cmSetumei_set, 0,
		cmSetMessageNum, 11, cmEventWait, 2,
		cmSetZako_free, 1,
		cmSetZako_free, 2,
		0, 0
	};

	/// <summary>
	/// Map 60 variant, used once flags 1930 and 1931 are both set and FLAG_KOUDOU_60_h is not;
	/// Map_EventSet also sets b_AutoNoSkip for it. cmSetKakudaiFit 0 first fits g_fKakudai to the
	/// window. The scene runs with no cmEventStart2 and no fade-in, and it finishes through
	/// cmOpeningJyosyouEnd rather than a 0 pair.
	/// </summary>
	private int[] KOUDOU_60_h = new int[]
	{
		cmSetKakudaiFit, 0,
		cmSetFadeout_count, 0,
		cmSetFadein_count, 0,
		cmSetMessShiftY, 0,
		cmSetMessVib, 0,
		cmSetFontPoint, 0,
		cmSetMessCol, 0,
		cmSetEventNumber, 2010,
		cmEventStart, 1,
		cmEventMapDraw, 30,
		cmSetMessage_NR, 0,
		cmSetEventTooshiNum, 1,
		cmSetMessageNum, 29,
		cmSetEventTooshiNum_MoveMax, 0,
		cmSetEventTooshiNum_DIR, 2,
		cmSetEventTooshiNumMoveDir, 2,
		cmSetEventTooshiNumMove, 1,
		cmEventWait, 4,
		cmSetMessageNum, 30,
		cmSetEventTooshiNum, 2,
		cmSetMessageNum, 32,
		cmEventWait, 10,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 34,
		cmEventWait, 10,
		cmSetMessageNum, 35,
		cmEventWait, 10,
		cmSetZako_free, 1,
		cmSetZako_free, 2,
		cmSetFadeout_count, 5,
		cmOpeningJyosyouEnd, 0,
		0, 0
	};

	/// <summary>
	/// Map 132 opening, guarded by event 2002. Team 1 gets pattern 8 and team 0 gets pattern 0
	/// through the team register before the first wait. cmSetKyouseiScroll 0 turns b_KyouseiScroll
	/// on for the whole scene, and -1 turns it off just before the final fade-out step. Entry 20
	/// moves 20 steps while g_fKakudai eases to 1.0 over 80 passes.
	/// </summary>
	private int[] KOUDOU_132_op = new int[]
	{
		cmSetFadeout_count, 0,
		cmSetFadein_count, 255,
		cmSetFade_dec_set, 8,
		cmSetEventNumber, 2002,
		cmEventStart2, 1,
		cmSetEventTeamNum, 1,
		cmSet_TeamPat, 8,
		cmSetEventTeamNum, 0,
		cmSet_TeamPat, 0,
		cmSetKyouseiScroll, 0,
		cmGetEventTooshiNum, 20,
		cmEventWait, 40,
		cmSetFontPoint, 2,
		cmSetMessage_Center, 0,
		cmSetMessCol, 16776960,// 黄色
		cmSetMessageNum_AT, 13,
		cmSetKakudai_pre, 10,
		cmSetKakudaiCount, 80,
		cmSetEventTooshiNum_MoveMax, 0,
		cmSetEventTooshiNumMoveDir, 0,
		cmSetEventTooshiNumMove, 20,
		cmEventWait, 80,
		cmSetEventTooshiNum_DIR, 0,
		cmSetFontPoint, 0,
		cmSetMessCol, 0,
		cmSetMessage_NR, 0,
		cmSetMessageNum_AT, 1, cmEventWait, 70,
		cmSetEventTooshiNum, 0,
		cmSetMessageNum_AT, 2, cmEventWait, 70,
		cmGetEventTooshiNum, 20,
		cmSetMessageNum_AT, 3, cmEventWait, 70,
		cmSetMessageNum_AT, 4, cmEventWait, 70,
		cmSetEventTooshiNum, 0,
		cmSetMessageNum_AT, 5, cmEventWait, 70,
		cmGetEventTooshiNum, 20,
		cmSetMessageNum_AT, 6, cmEventWait, 70,
		cmEventWait, 20,
		cmSetFade_dec_set, -1,
		cmSetFadeout_count, 255,
		cmEventWait, 25,
		cmSetKyouseiScroll, -1,
		cmSetFadeout_count, 5,
		cmOpeningEventEnd, 0,
		0, 0
	};

	/// <summary>
	/// Map 132 opening used once FLAG_KOUDOU_132_op is set. It has no cmSetEventNumber, so it runs
	/// on every Map_EventSet call for map 132 with b_OpenEvent on. Runs of cmSet_TeamPat 8, 9, 10,
	/// 11 with 4-pass waits step the selected team through four patterns twice. cmSetMessShiftY 99
	/// covers only message 9 and is put back to 0 afterwards, and cmSetMessVib 30 is left set when
	/// the scene ends.
	/// </summary>
	private int[] KOUDOU_132_op2 = new int[]
	{
		cmSetFadeout_count, 0,
		cmSetFadein_count, 255,
		cmSetFade_dec_set, 8,
		cmEventStart2, 1,
		cmSetKakudai, 10,
		cmSetEventTeamNum, 1,
		cmSet_TeamPat, 8,
		cmSetEventTeamNum, 0,
		cmSet_TeamPat, 0,
		cmSetKyouseiScroll, 0,
		cmGetEventTooshiNum, 20,
		cmEventWait, 40,
		cmSetFontPoint, 2,
		cmSetMessage_Center, 0,
		cmSetMessCol, 16776960,// 黄色
		cmSetMessageNum_AT, 13,
		cmEventWait, 40,
		cmSetFontPoint, 0,
		cmSetMessCol, 0,
		cmGetEventTooshiNum, 19,
		cmSetEventTooshiNum_X, 36,
		cmSetEventTooshiNum_Y, 13,
		cmSet_Pat, 35, cmEventWait, 4,
		cmSet_Pat, 34, cmEventWait, 4,
		cmSet_Pat, 33, cmEventWait, 4,
		cmSet_Pat, 32, cmEventWait, 4,
		cmSet_Pat, 0, cmEventWait, 4,
		cmSetMessage_NR, 0,
		cmSetMessageNum_AT, 7, cmEventWait, 70,
		cmSetEventTooshiNum, 0,
		cmSet_Pat, 24,
		cmSetMessageNum_AT, 8, cmEventWait, 40,
		cmSet_Pat, 0, cmEventWait, 4,
		cmSetMessageNum_AT, 12, cmEventWait, 40,
		cmGetEventTooshiNum, 19,
		cmSet_Pat, 32, cmEventWait, 4,
		cmSet_Pat, 33, cmEventWait, 4,
		cmSet_Pat, 34, cmEventWait, 4,
		cmSet_Pat, 35, cmEventWait, 4,
		cmSetEventTooshiNum_X, 29,
		cmSetEventTooshiNum_Y, 50,
		cmEventWait, 10,
		cmSetEventTeamNum, 1,
		cmSetMessage_DCenter, 0,
		cmSetFontPoint, 2,
		cmSetMessShiftY, 99,
		cmSetMessageNum_AT, 9,
		cmSetEventMessWait, 50,
		cmSet_TeamPat, 9, cmEventWait, 4,
		cmSet_TeamPat, 10, cmEventWait, 4,
		cmSet_TeamPat, 11, cmEventWait, 4,
		cmSet_TeamPat, 8, cmEventWait, 4,
		cmSet_TeamPat, 9, cmEventWait, 4,
		cmSet_TeamPat, 10, cmEventWait, 4,
		cmSet_TeamPat, 11, cmEventWait, 4,
		cmSet_TeamPat, 8, cmEventWait, 30,
		cmSetMessShiftY, 0,
		cmSetEventTooshiNum, 0,
		cmSetFontPoint, 0,
		cmSetMessage_NR, 0,
		cmSetMessageNum_AT, 10, cmEventWait, 40,
		cmSetFontPoint, 3,
		cmSetMessVib, 30,
		cmSetMessage_Center, 0,
		cmSet_TeamPat, 9, cmEventWait, 4,
		cmSetMessageNum_AT, 11,
		cmSet_TeamPat, 10, cmEventWait, 4,
		cmSet_TeamPat, 11, cmEventWait, 4,
		cmSet_TeamPat, 8, cmEventWait, 4,
		cmSet_TeamPat, 9, cmEventWait, 4,
		cmSet_TeamPat, 10, cmEventWait, 4,
		cmSet_TeamPat, 11, cmEventWait, 4,
		cmSet_TeamPat, 8, cmEventWait, 4,
		cmSetFade_dec_set, -1,
		cmSetFadeout_count, 255,
		cmEventWait, 25,
		cmSetKyouseiScroll, -1,
		cmSetFadeout_count, 5,
		cmOpeningEventEnd, 0,
		0, 0
	};

	/// <summary>
	/// Map 21 opening. The team leader is selected and moved, then entries 8 down to 2 each get
	/// MoveMax, a direction and a distance within one call, because cmGetEventTooshiNum and the
	/// move setters all return false; the cmEventWait that follows lets them move together. Scroll
	/// adjustment is turned off (-1) for this part and back on (1) before the end. cmSetNowMyTeam 3
	/// then ends the script without advancing it.
	/// </summary>
	private int[] KOUDOU_21_op = new int[]
	{
		cmSetFadeout_count, 0,
		cmSetFadein_count, 255,
		cmSetFade_dec_set, 8,
		cmEventStart2, 1,
		cmSetEventTooshiNumFromTeamLeader, 0,
		cmSetEventTooshiNumMoveDir, 2,
		cmSetEventTooshiNumMove, 1,
		cmSetEventTeamNum, 1,
		cmSet_TeamStop, 0,
		cmEventWait, 40,
		cmSetFontPoint, 2,
		cmSetMessage_Center, 0,
		cmSetMessCol, 16776960,// 黄色
		cmSetMessageNum_AT, 5,
		cmEventWait, 40,
		cmSetEventTooshiNumFromTeamLeader, 1,
		cmSetScreen_Hito_EventTooshiNum, 0,
		cmSet_TeamStop, -1,
		cmSetEventTooshiNumMoveDir, 0,
		cmSetEventTooshiNumMove, 80,
		cmEventWait, 80,
		cmEventWait, 20,
		cmSetEventTooshiNumFromTeamLeader, 0,
		cmSetScreen_Hito_EventTooshiNum, 0,
		cmSetEventTooshiNumMoveDir, 2,
		cmSetEventTooshiNumMove, 2,
		cmEventWait, 8,
		cmSetFontPoint, 0,
		cmSetMessCol, 0,
		cmSetMessage_NR, 0,
		cmSetMessageNum_AT, 1,
		cmEventWait, 32,
		cmSetEventTooshiNumMove, 50,
		cmEventWait, 300,
		cmSetScrollTyousei, -1,
		cmGetEventTooshiNum, 2,
		cmSetScreen_Hito_EventTooshiNum, 0,
		cmEventWait, 10,
		cmSetMessage_NR, 0,
		cmSetMessageNum_AT, 2,
		cmEventWait, 32,

		cmGetEventTooshiNum, 8, cmSetEventTooshiNum_MoveMax, 0, cmSetEventTooshiNumMoveDir, 2, cmSetEventTooshiNumMove, 20,
		cmGetEventTooshiNum, 7, cmSetEventTooshiNum_MoveMax, 0, cmSetEventTooshiNumMoveDir, 2, cmSetEventTooshiNumMove, 20,
		cmGetEventTooshiNum, 6, cmSetEventTooshiNum_MoveMax, 0, cmSetEventTooshiNumMoveDir, 2, cmSetEventTooshiNumMove, 40,
		cmGetEventTooshiNum, 5, cmSetEventTooshiNum_MoveMax, 0, cmSetEventTooshiNumMoveDir, 2, cmSetEventTooshiNumMove, 50,
		cmGetEventTooshiNum, 4, cmSetEventTooshiNum_MoveMax, 0, cmSetEventTooshiNumMoveDir, 2, cmSetEventTooshiNumMove, 50,
		cmEventWait, 64,
		cmGetEventTooshiNum, 10, cmSetEventTooshiNum_MoveMax, 0, cmSetEventTooshiNumMoveDir, 2, cmSetEventTooshiNumMove, 27,
		cmGetEventTooshiNum, 9, cmSetEventTooshiNum_MoveMax, 0, cmSetEventTooshiNumMoveDir, 2, cmSetEventTooshiNumMove, 27,
		cmEventWait, 40,
		cmGetEventTooshiNum, 3, cmSetEventTooshiNum_MoveMax, 0, cmSetEventTooshiNumMoveDir, 2, cmSetEventTooshiNumMove, 14,
		cmGetEventTooshiNum, 2, cmSetEventTooshiNum_MoveMax, 0, cmSetEventTooshiNumMoveDir, 2, cmSetEventTooshiNumMove, 14,
		cmEventWait, 56,

		cmGetEventTooshiNum, 9, cmSetEventTooshiNum_DIR, 3,
		cmGetEventTooshiNum, 10, cmSetEventTooshiNum_DIR, 1,
		cmEventWait, 8,
		cmGetEventTooshiNum, 1,
		cmSet_Pat, 32,
		cmSet_PatRepeat, 1,
		cmEventWait, 8,
		cmGetEventTooshiNum, 3, cmSetEventTooshiNum_CTOK, 1, cmSetEventTooshiNum_DIR, 0,
		cmGetEventTooshiNum, 2, cmSetEventTooshiNum_CTOK, 1, cmSetEventTooshiNum_DIR, 0,
		cmEventWait, 16,
		cmSetMessageNum_AT, 3,
		cmSetEventMessWait, 40,
		cmGetEventTooshiNum, 3, cmSetEventTooshiNumMoveDir, 0, cmSetEventTooshiNumMove, 20,
		cmGetEventTooshiNum, 2, cmSetEventTooshiNumMoveDir, 0, cmSetEventTooshiNumMove, 20,
		cmEventWait, 16,
		cmGetEventTooshiNum, 10, cmSetEventTooshiNum_DIR, -1, cmSetEventTooshiNum_MoveMax, 0, cmSetEventTooshiNumMoveDir, 0, cmSetEventTooshiNumMove, 30,
		cmGetEventTooshiNum, 9, cmSetEventTooshiNum_DIR, -1, cmSetEventTooshiNum_MoveMax, 0, cmSetEventTooshiNumMoveDir, 0, cmSetEventTooshiNumMove, 30,
		cmGetEventTooshiNum, 1,
		cmSet_Pat, 34,
		cmSetEventTooshiNum_CTOK, 17,
		cmSetEventTooshiNum_MoveMax, 0,
		cmSetEventTooshiNumMoveDir, 0,
		cmSetEventTooshiNumMove, 30,
		cmGetEventTooshiNum, 2,
		cmEventWait, 40,
		cmGetEventTooshiNum, 3,
		cmSetMessageNum_AT, 4,
		cmSetEventMessWait, 40,
		cmEventWait, 40,
		cmSetFade_dec_set, -1,
		cmSetFadeout_count, 255,
		cmEventWait, 25,
		cmSetScrollTyousei, 1,
		cmSetKyouseiScroll, -1,
		cmSetFadeout_count, 5,
		cmSetNowMyTeam, 3,
		0, 0
	};

	/// <summary>
	/// Map 94 opening. cmSetKakudaiFit 1 fits g_fKakudai to screen width over map width.
	/// cmSetControl_Hito 1 and later 0 write fqmain.Control_Hito directly; both params are
	/// non-negative, so Control_Map_GX/GY and the Distance values stay untouched. The Set_Pat runs
	/// 35 to 32 and 32 to 35 step a selected entry through four patterns, one every 4 passes.
	/// </summary>
	private int[] KOUDOU_94_op = new int[]
	{
		cmSetFadeout_count, 0,
		cmSetFadein_count, 255,
		cmSetFade_dec_set, 8,
		cmEventStart2, 1,
		cmSetKakudaiFit, 1,
		cmSetEventTooshiNum, 1,
		cmSetEventTooshiNum_MoveMax, 0,
		cmSetEventTooshiNum_Y, 128,
		cmSetEventTooshiNumFromTeamLeader, 0,
		cmSetScreen_Hito_EventTooshiNum, 0,
		cmSetEventTooshiNumMoveDir, 0,
		cmSetEventTooshiNumMove, 24,
		cmEventWait, 24,
		cmSetFontPoint, 2,
		cmSetMessage_Center, 0,
		cmSetMessCol, 16776960,// 黄色
		cmSetMessageNum_AT, 10,
		cmEventWait, 40,
		cmSetFontPoint, 0,
		cmSetMessCol, 0,
		cmSetMessage_NR, 0,
		cmSetMessageNum_AT, 1, cmEventWait, 48,
		cmGetEventTooshiNum, 1,
		cmSetScreen_Hito_EventTooshiNum, 1,
		cmSetMessageNum_AT, 2, cmEventWait, 48,
		cmSetEventTooshiNum, 0,
		cmSetMessageNum_AT, 3, cmEventWait, 48,
		cmGetEventTooshiNum, 1,
		cmSetMessageNum_AT, 4, cmEventWait, 48,
		cmSetEventTooshiNum, 0,
		cmSetMessageNum_AT, 5, cmEventWait, 48,
		cmSetEventTooshiNum, 1,
		cmSetEventTooshiNum_X, 32,
		cmSetEventTooshiNum_Y, 10,
		cmSetControl_Hito, 1,
		cmSet_Pat, 35, cmEventWait, 4,
		cmSet_Pat, 34, cmEventWait, 4,
		cmSet_Pat, 33, cmEventWait, 4,
		cmSet_Pat, 32, cmEventWait, 4,
		cmSet_Pat, 0, cmEventWait, 4,
		cmSetMessageNum_AT, 6, cmEventWait, 48,
		cmGetEventTooshiNum, 3,
		cmSetMessageNum_AT, 7, cmEventWait, 48,
		cmSetEventTooshiNum_MoveMax, 0,
		cmSetEventTooshiNumMoveDir, 3,
		cmSetEventTooshiNumMove, 3,
		cmEventWait, 12,
		cmSet_Pat, 28, cmEventWait, 4,
		cmSet_Pat, 29, cmEventWait, 4,
		cmSet_Pat, 30, cmEventWait, 4,
		cmSet_Pat, 31, cmEventWait, 4,
		cmSetEventTooshiNum, 1,
		cmSet_Pat, 20, cmEventWait, 4,
		cmSet_Pat, 21, cmEventWait, 4,
		cmSet_Pat, 22, cmEventWait, 4,
		cmSet_Pat, 23, cmEventWait, 4,
		cmSet_Pat, 16, cmEventWait, 4,
		cmGetEventTooshiNum, 3,
		cmSet_Pat, 32, cmEventWait, 4,
		cmSet_Pat, 33, cmEventWait, 4,
		cmSet_Pat, 34, cmEventWait, 4,
		cmSet_Pat, 35, cmEventWait, 4,
		cmSetEventTooshiNum_Y, 128,
		cmEventWait, 16,
		cmSetEventTooshiNum, 1,
		cmSetMessageNum_AT, 8, cmEventWait, 80,
		cmSet_Pat, 32, cmEventWait, 4,
		cmSet_Pat, 33, cmEventWait, 4,
		cmSet_Pat, 34, cmEventWait, 4,
		cmSet_Pat, 35, cmEventWait, 4,
		cmSetControl_Hito, 0,
		cmSetEventTooshiNum_Y, 128,
		cmEventWait, 20,
		cmGetEventTooshiNum, 1,
		cmSetMessageNum_AT, 9, cmEventWait, 80,
		cmSetFade_dec_set, -1,
		cmSetFadeout_count, 255,
		cmEventWait, 25,
		cmSetScreen_Hito_EventTooshiNum, -1,
		cmSetFadeout_count, 5,
		cmOpeningEventEnd, 0,
		0, 0
	};

	/// <summary>
	/// Map 42 opening, guarded by event 2006. g_fKakudai is set straight to 1.2 and cmSetEventAnime
	/// 2 is set before the guard. The jisin effect is set up by cmEffect_jisin_DYMAX 3 followed by
	/// cmEffect_Jisin 128, which loads both the limit and the running count with 128. The leader's
	/// later moves use direction codes 0 to 3 with waits of four passes per step, for example 17
	/// steps and 68 passes.
	/// </summary>
	private int[] KOUDOU_42_op = new int[]
	{
		cmSetFadeout_count, 0,
		cmSetFadein_count, 255,
		cmSetFade_dec_set, 8,
		cmSetEventNumber, 2006,
		cmEventStart2, 1,
		cmSetKakudai, 12,
		cmSetEventAnime, 2,
		cmSetEventTooshiNumFromTeamLeader, 0,
		cmSetEventTooshiNumMoveDir, 0,
		cmSetEventTooshiNumMove, 7,
		cmGetEventTooshiNum, 2, cmSet_Pat, 0,
		cmGetEventTooshiNum, 1, cmSet_Pat, 8,
		cmSetScreen_Hito_EventTooshiNum, 0,
		cmEventWait, 40,
		cmSetFontPoint, 2,
		cmSetMessage_Center, 0,
		cmSetMessCol, 16776960,// 黄色
		cmSetMessageNum_AT, 4,
		cmEventWait, 40,
		cmSetFontPoint, 0,
		cmSetMessCol, 0,
		cmSetMessage_NR, 0,
		cmSetMessageNum_AT, 1,
		cmEventWait, 48,
		cmSetEventTooshiNumFromTeamLeader, 0,
		cmSetEventTooshiNumMoveDir, 2,
		cmSetEventTooshiNumMove, 1,
		cmGetEventTooshiNum, 2,
		cmSet_Pat, -1,
		cmSetEventTooshiNum_MoveMax, 0,
		cmSetEventTooshiNumMoveDir, 0,
		cmSetEventTooshiNumMove, 2,
		cmEventWait, 12,
		cmSet_Pat, 0,
		cmEventWait, 12,
		cmGetEventTooshiNum, 1,
		cmSet_Pat, -1,
		cmSetEventTooshiNum_MoveMax, 0,
		cmSetEventTooshiNumMoveDir, 0,
		cmSetEventTooshiNumMove, 2,
		cmEventWait, 12,
		cmGetEventTooshiNum, 2,
		cmSetEventTooshiNum_MoveMax, 0,
		cmSetEventTooshiNumMoveDir, 0,
		cmSetEventTooshiNumMove, 1,
		cmEventWait, 8,
		cmSetEventTooshiNum_Y, 128,
		cmEventWait, 16,
		cmGetEventTooshiNum, 1,
		cmSetEventTooshiNumMoveDir, 3,
		cmSetEventTooshiNumMove, 5,
		cmEventWait, 20,
		cmSetEventTooshiNumMoveDir, 0,
		cmSetEventTooshiNumMove, 1,
		cmEventWait, 8,
		cmSetEventAnime, 1,
		cmEventWait, 4,
		cmSetEventAnime, -1,
		cmEventWait, 2,
		cmEffect_jisin_DYMAX, 3,
		cmEffect_Jisin, 128,
		cmEventWait, 20,
		cmSetEventTooshiNumMoveDir, 2,
		cmSetEventTooshiNumMove, 2,
		cmEventWait, 8,
		cmSetEventTooshiNumMoveDir, 1,
		cmSetEventTooshiNumMove, 17,
		cmEventWait, 68,
		cmSetEventTooshiNumMoveDir, 2,
		cmSetEventTooshiNumMove, 3,
		cmEventWait, 20,
		cmSetEventTooshiNumMoveDir, 3,
		cmEventWait, 12,
		cmSetMessageNum_AT, 2,
		cmEventWait, 56,
		cmSetEventTooshiNumMoveDir, 2,
		cmEventWait, 8,
		cmSetMessageNum_AT, 3,
		cmEventWait, 48,
		cmSetEventTooshiNumMove, 8,
		cmEventWait, 8,
		cmSetFade_dec_set, -1,
		cmSetFadeout_count, 255,
		cmEventWait, 25,
		cmSetScreen_Hito_EventTooshiNum, -1,
		cmSetFadeout_count, 5,
		cmOpeningEventEnd, 0,
		0, 0
	};

	/// <summary>
	/// Map 152 opening with no event guard. Wind starts at 0.2 and 0.1, since the params are
	/// divided by 100, and rises to 0.3/0.15 and then 0.5/0.3 as the scene goes on; nothing in this
	/// array sets it back. cmSetEventAnime 0 and later -1 go to fqmain.i_EventAnime, and
	/// cmSetEventTooshiNum_Y 128 is applied to entry 2 after it moves.
	/// </summary>
	private int[] KOUDOU_152_op = new int[]
	{
		cmSetFadeout_count, 0,
		cmSetFadein_count, 255,
		cmSetFade_dec_set, 8,
		cmEventStart2, 1,
		cmSetKakudai, 14,
		cmEffect_WindVx, 20,
		cmEffect_WindVy, 10,
		cmGetEventTooshiNum, 1,
		cmSetScreen_Hito_EventTooshiNum, 0,
		cmSet_Pat, 8,
		cmEventWait, 40,
		cmSetFontPoint, 2,
		cmSetMessage_Center, 0,
		cmSetMessCol, 16776960,// 黄色
		cmSetMessageNum_AT, 8,
		cmEventWait, 40,
		cmSetFontPoint, 0,
		cmSetMessCol, 0,
		cmGetEventTooshiNum, 2,
		cmSetEventTooshiNum_MoveMax, 0,
		cmSetEventTooshiNumMoveDir, 0,
		cmSetEventTooshiNumMove, 3,
		cmEventWait, 12,
		cmSetEventAnime, 0,
		cmEventWait, 4,
		cmSetEventTooshiNumMove, 1,
		cmEventWait, 8,
		cmSetEventTooshiNum_Y, 128,
		cmEventWait, 20,
		cmGetEventTooshiNum, 1,
		cmSet_Pat, 16, cmEventWait, 16,
		cmSet_Pat, 24, cmEventWait, 16,
		cmSet_Pat, 8, cmEventWait, 16,
		cmEffect_WindVx, 30,
		cmEffect_WindVy, 15,
		cmSetMessage_NR, 0,
		cmSetMessageNum_AT, 1, cmEventWait, 48,
		cmGetEventTooshiNum, 2,
		cmSet_Pat, 0,
		cmSetEventTooshiNum_Y, 7,
		cmEventWait, 8,
		cmSetEventAnime, -1,
		cmSetEventTooshiNumMoveDir, 2,
		cmSet_Pat, -1,
		cmEventWait, 16,
		cmSetEventTooshiNumMove, 4,
		cmEventWait, 40,
		cmSetMessageNum_AT, 2, cmEventWait, 48,
		cmEffect_WindVx, 50,
		cmEffect_WindVy, 30,
		cmGetEventTooshiNum, 1,
		cmSetMessageNum_AT, 3, cmEventWait, 48,
		cmGetEventTooshiNum, 2,
		cmSetMessageNum_AT, 4, cmEventWait, 48,
		cmGetEventTooshiNum, 1,
		cmSetMessageNum_AT, 5, cmEventWait, 48,
		cmSet_Pat, 0,
		cmGetEventTooshiNum, 2,
		cmSet_Pat, 16, cmEventWait, 16,
		cmSet_Pat, 24, cmEventWait, 16,
		cmSet_Pat, 0, cmEventWait, 16,
		cmGetEventTooshiNum, 2,
		cmSetMessageNum_AT, 6, cmEventWait, 48,
		cmGetEventTooshiNum, 1,
		cmSetMessageNum_AT, 7, cmEventWait, 48,
		cmGetEventTooshiNum, 1,
		cmSet_Pat, -1,
		cmSetEventTooshiNum_MoveMax, 0,
		cmSetEventTooshiNumMoveDir, 2,
		cmSetEventTooshiNumMove, 30,
		cmEventWait, 8,
		cmGetEventTooshiNum, 2,
		cmSet_Pat, -1,
		cmSetEventTooshiNum_MoveMax, 0,
		cmSetEventTooshiNumMoveDir, 2,
		cmSetEventTooshiNumMove, 30,
		cmEventWait, 80,
		cmSetFade_dec_set, -1,
		cmSetFadeout_count, 255,
		cmEventWait, 25,
		cmSetFadeout_count, 5,
		cmOpeningEventEnd, 0,
		0, 0
	};

	/// <summary>
	/// Map 47 opening, guarded by event 2008; g_fKakudai is already 1.4 before the guard runs. Each
	/// animation row selects entry 1 and sets its pattern, then selects entry 2 and sets its
	/// pattern, and only then waits, so both entries change frame in the same call. CTOK is set to
	/// 1 for entries 1 to 4 at the start and to -1 for each before it is moved.
	/// </summary>
	private int[] KOUDOU_47_op = new int[]
	{
		cmSetFadeout_count, 0,
		cmSetFadein_count, 255,
		cmSetFade_dec_set, 8,
		cmSetKakudai, 14,
		cmSetEventNumber, 2008,
		cmEventStart2, 1,
		cmEffect_WindVx, 20,
		cmEffect_WindVy, 10,
		cmGetEventTooshiNum, 1, cmSetEventTooshiNum_DIR, 2, cmSetEventTooshiNum_CTOK, 1,
		cmGetEventTooshiNum, 2, cmSetEventTooshiNum_DIR, 3, cmSetEventTooshiNum_CTOK, 1,
		cmGetEventTooshiNum, 3, cmSetEventTooshiNum_DIR, 0, cmSetEventTooshiNum_CTOK, 1,
		cmGetEventTooshiNum, 4, cmSetEventTooshiNum_DIR, 1, cmSetEventTooshiNum_CTOK, 1,
		cmGetEventTooshiNum, 1,
		cmSetScreen_Hito_EventTooshiNum, 0,
		cmEventWait, 40,
		cmSetFontPoint, 2,
		cmSetMessage_Center, 0,
		cmSetMessCol, 16776960,// 黄色
		cmSetMessageNum_AT, 5,
		cmEventWait, 40,
		cmSetFontPoint, 0,
		cmSetMessCol, 0,
		cmGetEventTooshiNum, 3, cmSetEventTooshiNum_CTOK, -1,
		cmGetEventTooshiNum, 4, cmSetEventTooshiNum_CTOK, -1,
		cmGetEventTooshiNum, 1, cmSet_Pat, 4, cmGetEventTooshiNum, 2, cmSet_Pat, 28, cmEventWait, 4,
		cmGetEventTooshiNum, 1, cmSet_Pat, 5, cmGetEventTooshiNum, 2, cmSet_Pat, 29, cmEventWait, 4,
		cmGetEventTooshiNum, 1, cmSet_Pat, 6, cmGetEventTooshiNum, 2, cmSet_Pat, 30, cmEventWait, 4,
		cmGetEventTooshiNum, 1, cmSet_Pat, 7, cmGetEventTooshiNum, 2, cmSet_Pat, 31, cmEventWait, 4,
		cmGetEventTooshiNum, 3, cmSetEventTooshiNum_Y, 67,
		cmGetEventTooshiNum, 4, cmSetEventTooshiNum_X, 35,
		cmEventWait, 8,
		cmGetEventTooshiNum, 3, cmSet_Pat, 32, cmGetEventTooshiNum, 4, cmSet_Pat, 32, cmEventWait, 4,
		cmGetEventTooshiNum, 3, cmSet_Pat, 33, cmGetEventTooshiNum, 4, cmSet_Pat, 33, cmEventWait, 4,
		cmGetEventTooshiNum, 3, cmSet_Pat, 34, cmGetEventTooshiNum, 4, cmSet_Pat, 34, cmEventWait, 4,
		cmGetEventTooshiNum, 3, cmSet_Pat, 35, cmGetEventTooshiNum, 4, cmSet_Pat, 35, cmEventWait, 4,
		cmGetEventTooshiNum, 3, cmSetEventTooshiNum_Y, 128,
		cmGetEventTooshiNum, 4, cmSetEventTooshiNum_Y, 128,
		cmGetEventTooshiNum, 1, cmSet_Pat, -1, cmSetEventTooshiNum_CTOK, -1,
		cmGetEventTooshiNum, 2, cmSet_Pat, -1, cmSetEventTooshiNum_CTOK, -1,
		cmGetEventTooshiNum, 2,
		cmSetEventTooshiNum_DIR, 1,
		cmSetMessage_NR, 0,
		cmSetMessageNum_AT, 1, cmEventWait, 48,
		cmGetEventTooshiNum, 1,
		cmSetEventTooshiNum_DIR, 3,
		cmSetMessageNum_AT, 2, cmEventWait, 48,
		cmGetEventTooshiNum, 2,
		cmSetMessageNum_AT, 3, cmEventWait, 80,
		cmGetEventTooshiNum, 1,
		cmSetMessageNum_AT, 4, cmEventWait, 48,
		cmSetEventTooshiNum_MoveMax, 0,
		cmSetEventTooshiNum_DIR, -1,
		cmSetEventTooshiNumMoveDir, 2,
		cmSetEventTooshiNumMove, 9,
		cmEventWait, 12,
		cmGetEventTooshiNum, 2,
		cmSetEventTooshiNum_DIR, 2,
		cmEventWait, 12,
		cmSetFade_dec_set, -1,
		cmSetFadeout_count, 255,
		cmEventWait, 25,
		cmSetFadeout_count, 5,
		cmOpeningEventEnd, 0,
		0, 0
	};

	/// <summary>
	/// Map 25 opening, guarded by event 2001. cmSetAutoMove 0 saves fqmain.b_AutoMove and turns
	/// auto-move on, and cmSetAutoMove_ret near the end puts the saved value back; nothing between
	/// them calls cmSetAutoMove again, so the save stays intact. The map is scrolled up and
	/// stopped, later scrolled down, and stopped only after the fade-out begins. cmSetEscape sets
	/// fqmain.b_Escape, which the end path clears.
	/// </summary>
	private int[] KOUDOU_25_op = new int[]
	{
		cmSetFadeout_count, 0,
		cmSetFadein_count, 255,
		cmSetFade_dec_set, 8,
		cmSetEventNumber, 2001,
		cmEventStart2, 1,
		cmSetKakudai, 15,
		cmSetEventTeamNum, 1,
		cmSet_TeamStop, 0,
		cmSetEventTeamNum, 2,
		cmSet_TeamStop, 0,
		cmSetEventTeamNum, 0,
		cmSet_TeamPat, 8,
		cmGetEventTooshiNum, 1,
		cmSet_Pat, 8,
		cmSetFontPoint, 2,
		cmSetMessage_Center, 0,
		cmSetMessCol, 16776960,// 黄色
		cmSetMessageNum_AT, 5,
		cmEventWait, 40,
		cmSetFontPoint, 0,
		cmSetMessCol, 0,
		cmSet_Pat, -1,
		cmSetEventTooshiNum_MoveMax, 0,
		cmSetEventTooshiNumMoveDir, 2,
		cmSetEventTooshiNumMove, 14,
		cmSetMessage_NR, 0,
		cmSetMessageNum_AT, 4,
		cmEventWait, 8,
		cmEventWait, 40,
		cmSetMessageNum_AT, 1,
		cmEventWait, 50,
		cmSetControl_Hito, 0,
		cmSetEventTooshiNum, 0,
		cmEventWait, 10,
		cmSetMessageNum_AT, 2,
		cmEventWait, 22,
		cmSetEventTeamNum, 1,
		cmSet_TeamStop, -1,
		cmSetEventTeamNum, 0,
		cmEventWait, 2,
		cmSet_TeamPat, 4, cmEventWait, 2,
		cmSet_TeamPat, 5, cmEventWait, 2,
		cmSet_TeamPat, 6, cmEventWait, 2,
		cmSet_TeamPat, 7, cmEventWait, 2,
		cmSet_TeamPat, -1,
		cmSetControl_Hito, -1,
		cmSetEventTeamNum, 0,
		cmSetEventTooshiNumMoveDir, 0,
		cmSetEventTooshiNumMove, 12,
		cmEventWait, 6,
		cmGetEventTooshiNum, 1,
		cmSetEventTooshiNumMoveDir, 2,
		cmSetEventTooshiNumMove, 10,
		cmSetZako_free, 1,
		cmSetZako_AllZokuJ_T, 0,
		cmEventWait, 2,
		cmSetScrollUP, 0,
		cmSetAutoMove, 0,
		cmSetKakudai_pre, 10,
		cmSetKakudaiCount, 80,
		cmEventWait, 64,
		cmEventWait, 52,
		cmSetScrollSTOP, 0,
		cmEventWait, 200,
		cmSetEventTeamNum, 2,
		cmSet_TeamStop, -1,
		cmEventWait, 80,
		cmSetEventTooshiNum, 0,
		cmSetMessageNum_AT, 3,
		cmEventWait, 60,
		cmSetEscape, 0,
		cmSetScrollDOWN, 0,
		cmEventWait, 80,
		cmSetKakudai, 10,
		cmSetFade_dec_set, -1,
		cmSetFadeout_count, 255,
		cmEventWait, 25,
		cmSetScrollSTOP, 0,
		cmSetFadeout_count, 5,
		cmSetAutoMove_ret, 0,
		cmOpeningEventEnd, 0,
		0, 0
	};

	/// <summary>
	/// Map 0 opening, guarded by event 2009. The leader's move speed is set to 128 for its first
	/// walk, and entry 1 gets speed 16 afterwards. Entries 2 to 5 then start identical 7-step moves
	/// in one call, followed by a 28-pass wait. cmSetKakudai 15 comes after the fade-out, just
	/// before cmOpeningEventEnd.
	/// </summary>
	private int[] KOUDOU_0_op = new int[]
	{
		cmSetFadeout_count, 0,
		cmSetFadein_count, 255,
		cmSetFade_dec_set, 8,
		cmSetEventNumber, 2009,
		cmEventStart, 1,
		cmSetEventTooshiNumFromTeamLeader, 0,
		cmSetEventTooshiNum_MoveSpeed, 128,
		cmSetEventTooshiNumMoveDir, 2,
		cmSetEventTooshiNumMove, 10,
		cmSetFontPoint, 2,
		cmSetMessage_Center, 0,
		cmSetMessCol, 16776960,// 黄色
		cmSetMessageNum_AT, 10,
		cmEventWait, 40,
		cmSetFontPoint, 0,
		cmSetMessCol, 0,
		cmSetEventTooshiNum_MoveSpeed, 16,
		cmGetEventTooshiNum, 1,
		cmSetEventTooshiNum_MoveMax, 0,
		cmSetEventTooshiNumMoveDir, 0,
		cmSetEventTooshiNumMove, 6,
		cmEventWait, 40,
		cmSetMessage_NR, 0,
		cmSetMessageNum_AT, 6,
		cmEventWait, 48,
		cmSetEventTooshiNumFromTeamLeader, 0,
		cmSetMessageNum_AT, 7,
		cmEventWait, 48,
		cmSet_Pat, 32, cmEventWait, 4,
		cmSet_Pat, 33, cmEventWait, 4,
		cmSet_Pat, 35, cmEventWait, 4,
		cmSet_Pat, 34, cmEventWait, 4,
		cmGetEventTooshiNum, 1,
		cmSetEventTooshiNumMove, 2,
		cmEventWait, 8,
		cmSetFontPoint, 2,
		cmSetMessageNum_AT, 8,
		cmEventWait, 48,
		cmGetEventTooshiNum, 2, cmSetEventTooshiNum_MoveMax, 0, cmSetEventTooshiNumMoveDir, 0, cmSetEventTooshiNumMove, 7,
		cmGetEventTooshiNum, 3, cmSetEventTooshiNum_MoveMax, 0, cmSetEventTooshiNumMoveDir, 0, cmSetEventTooshiNumMove, 7,
		cmGetEventTooshiNum, 4, cmSetEventTooshiNum_MoveMax, 0, cmSetEventTooshiNumMoveDir, 0, cmSetEventTooshiNumMove, 7,
		cmGetEventTooshiNum, 5, cmSetEventTooshiNum_MoveMax, 0, cmSetEventTooshiNumMoveDir, 0, cmSetEventTooshiNumMove, 7,
		cmEventWait, 28,
		cmGetEventTooshiNum, 1,
		cmSetFontPoint, 3,
		cmSetMessageNum_AT, 9,
		cmEventWait, 48,
		cmSetFade_dec_set, -1,
		cmSetFadeout_count, 255,
		cmEventWait, 25,
		cmSetKakudai, 15,
		cmSetFadeout_count, 5,
		cmOpeningEventEnd, 0,
		0, 0
	};

	/// <summary>
	/// Message-only scene for event 1018. cmEventStartNR clears mouse and key input but, unlike
	/// cmEventStart, leaves b_AutoMode and b_StatusDraw as they are.
	/// </summary>
	private int[] KOUDOU_4_1 = new int[]
	{
		cmEventStartNR, 0,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 1,
		cmEventWait, 2,
		0, 0
	};

	/// <summary>
	/// Event 1019 runs this once the item check passes, and SetAUTOEVENT only picks it while 1810
	/// is unset. Event 1810 is claimed after the message and before cmMapReLoad sets GameInitStep
	/// 5; isSikouStop is cleared after a further 4-pass wait.
	/// </summary>
	private int[] KOUDOU_4_2 = new int[]
	{
		cmEventStartNR, 0,
		cmSet_SiokuStop, 0,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 2,
		cmEventWait, 10,
		cmSetEventNumber, 1810,
		cmEventWait, 2,
		cmMapReLoad, 0,
		cmEventWait, 4,
		cmReSet_SiokuStop, 0,
		0, 0
	};

	/// <summary>
	/// Places the found entry at 20,11 facing direction 2 with CTOK 1, points Screen_Hito at it,
	/// and shows two ZakoNR messages around cmItenGetNR 21. It then calls Zako_Kieru, clears
	/// Screen_Hito and awards 100 points before isSikouStop is cleared.
	/// </summary>
	public int[] KOUDOU_75 = new int[]
	{
		cmEventStartNR, 0,
		cmSetHotoDeru, 1,
		cmGetEventTooshiNum, 1,
		cmSetEventTooshiNum_X, 20,
		cmSetEventTooshiNum_Y, 11,
		cmSetEventTooshiNum_DIR, 2,
		cmSetEventTooshiNum_CTOK, 1,
		cmSetScreen_Hito_EventTooshiNum, 0,
		cmEventWait, 2,
		cmSet_SiokuStop, 0,
		cmEventWait, 30,
		cmSetMessage_ZakoNR, 0,
		cmSetMessageNum, 2,
		cmEventWait, 2,
		cmItenGetNR, 21,
		cmEventWait, 8,
		cmSetMessageNum, 4,
		cmEventWait, 2,
		cmSetHotoKieru, 1,
		cmSetScreen_Hito_EventTooshiNum, -1,
		cmEventWait, 2,
		cmPoint_set, 100,
		cmEventWait, 2,
		cmReSet_SiokuStop, 0,
		0, 0
	};

	/// <summary>
	/// Event 1000 while fqmain.b_CanCamp is true and flag 1882 is unset. The scene runs cmItenGetNR
	/// 59 and sets 1882, so later triggers of event 1000 pick KOUDOU_5_2.
	/// </summary>
	private int[] KOUDOU_5 = new int[]
	{
		cmEventStartNR, 0,
		cmSetHotoDeru, 1,
		cmEventWait, 50,
		cmGetEventTooshiNum, 1,
		cmSetMessage_ZakoNR, 0,
		cmSetMessageNum, 1,
		cmEventWait, 20,
		cmItenGetNR, 59,
		cmSetSynarioFlag, 1882,
		cmEventWait, 20,
		cmSetHotoKieru, 1,
		0, 0
	};

	/// <summary>
	/// Repeat form of KOUDOU_5. It shows message 2 with the same Zako_Dasu and Zako_Kieru calls,
	/// with no item and no flag.
	/// </summary>
	private int[] KOUDOU_5_2 = new int[]
	{
		cmEventStartNR, 0,
		cmSetHotoDeru, 1,
		cmEventWait, 50,
		cmGetEventTooshiNum, 1,
		cmSetMessage_ZakoNR, 0,
		cmSetMessageNum, 2,
		cmEventWait, 20,
		cmSetHotoKieru, 1,
		0, 0
	};

	/// <summary>
	/// Event 1001 while isHonpen() is false and 1800 is unset. It sets scenario flag 1930, one of
	/// the two flags that Map_EventSet checks for map 60's KOUDOU_60_h.
	/// </summary>
	private int[] KOUDOU_27_p = new int[]
	{
		cmEventStart, 1,
		cmGetEventTooshiNum, 1,
		cmSetScreen_Hito_EventTooshiNum, 0,
		cmEventWait, 30,
		cmSetMessage_ZakoNR, 0,
		cmSetMessageNum, 6,
		cmSetSynarioFlag, 1930,
		cmSetScreen_Hito_EventTooshiNum, -1,
		cmEventWait, 10,
		0, 0
	};

	/// <summary>
	/// Event 1001 when isHonpen() is true and TOPHITO is not HM_GOINKYO. It sets no flag, so every
	/// trigger plays it again.
	/// </summary>
	private int[] KOUDOU_27_ng = new int[]
	{
		cmEventStart, 1,
		cmGetEventTooshiNum, 1,
		cmEventWait, 10,
		cmSetMessage_ZakoNR, 0,
		cmSetMessageNum, 1,
		cmEventWait, 20,
		0, 0
	};

	/// <summary>
	/// Event 1001 when isHonpen() is true and TOPHITO equals HM_GOINKYO. After three
	/// cmSetEventAnime steps it claims event 1800, the flag whose absence event 1001 requires, and
	/// calls Zako_free 1.
	/// </summary>
	private int[] KOUDOU_27_ok = new int[]
	{
		cmEventStart, 1,
		cmGetEventTooshiNum, 1,
		cmSetScreen_Hito_EventTooshiNum, 0,
		cmEventWait, 10,
		cmSetMessage_ZakoNR, 0,
		cmSetMessageNum, 3,
		cmEventWait, 20,
		cmEventWait, 10,
		cmSetEventAnime, 1,
		cmEventWait, 10,
		cmSetEventAnime, 2,
		cmEventWait, 10,
		cmSetEventAnime, 3,
		cmEventWait, 10,
		cmSetEventNumber, 1800,
		cmSetZako_free, 1,
		cmSetScreen_Hito_EventTooshiNum, -1,
		cmEventWait, 10,
		0, 0
	};

	/// <summary>
	/// Event 1009. It has no start command, so it only shows the message and leaves b_AutoMode,
	/// b_OutOfMouse and the input flags unchanged.
	/// </summary>
	private int[] KOUDOU_31 = new int[]
	{
		cmSetMessage_Center, 0,
		cmSetMessageNum, 1,
		cmEventWait, 2,
		0, 0
	};

	/// <summary>
	/// Event 1002, played only after 1801 is set (KOUDOU_104 sets it). It claims 1811 and reloads
	/// the map with isSikouStop set around the reload.
	/// </summary>
	private int[] KOUDOU_33 = new int[]
	{
		cmEventStartNR, 0,
		cmSet_SiokuStop, 0,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 1,
		cmSetEventNumber, 1811,
		cmEventWait, 2,
		cmMapReLoad, 0,
		cmEventWait, 4,
		cmReSet_SiokuStop, 0,
		0, 0
	};

	/// <summary>
	/// Event 1003 while 1801 is unset. It runs cmItenGetNR 22, claims 1801 (the flag event 1002
	/// requires), calls Zako_free 1 and awards 100 points.
	/// </summary>
	private int[] KOUDOU_104 = new int[]
	{
		cmEventStart, 1,
		cmGetEventTooshiNum, 1,
		cmSetScreen_Hito_EventTooshiNum, 0,
		cmSetMessage_ZakoNR, 0,
		cmSetMessageNum, 1,
		cmEventWait, 10,
		cmItenGetNR, 22,
		cmEventWait, 10,
		cmSetScreen_Hito_EventTooshiNum, -1,
		cmSetMessageNum, 2,
		cmSetEventNumber, 1801,
		cmSetZako_free, 1,
		cmEventWait, 10,
		cmPoint_set, 100,
		cmEventWait, 2,
		0, 0
	};

	/// <summary>
	/// Event 1004 while 1802 is unset. It runs jisin with DYMAX 7 and a count of 63, then three
	/// cmSetEventAnime steps 10 to 20 passes apart, then claims 1802.
	/// </summary>
	private int[] KOUDOU_39 = new int[]
	{
		cmEventStart, 1,
		cmEventWait, 2,
		cmEffect_jisin_DYMAX, 7,
		cmEffect_Jisin, 63,
		cmEventWait, 10,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 1,
		cmEventWait, 20,
		cmSetEventAnime, 1,
		cmEventWait, 20,
		cmSetEventAnime, 2,
		cmEventWait, 20,
		cmSetEventAnime, 3,
		cmEventWait, 10,
		cmSetEventNumber, 1802,
		cmEventWait, 10,
		0, 0
	};

	/// <summary>
	/// Event 1008 when allteam_chnsuu(0) returned 0. cmSetMonstEffect37 starts a fade,
	/// cmChrChangeEffect marks hito_[0], and cmChrChange 0 then sets hito_[0].CHN to 0. KOUDOU_37_2
	/// below differs only in message 3 and CHN 21, and is used when the count is above 0.
	/// </summary>
	private int[] KOUDOU_37 = new int[]
	{
		cmEventStartNR, 0,
		cmSetMonstEffect37, 0,
		cmEventWait, 2,
		cmSetHotoDeru, 1,
		cmGetEventTooshiNum, 1,
		cmEventWait, 50,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 1,
		cmEventWait, 2,
		cmSetMessageNum, 2,
		cmEventWait, 2,
		cmChrChangeEffect, 0,
		cmEventWait, 2,
		cmChrChange, 0,
		cmEventWait, 50,
		cmEventWait, 2,
		cmSetHotoKieru, 1,
		cmEventWait, 80,
		cmPoint_set, 100,
		cmEventWait, 2,
		0, 0
	};

	private int[] KOUDOU_37_2 = new int[]
	{
		cmEventStartNR, 0,
		cmSetMonstEffect37, 0,
		cmEventWait, 2,
		cmSetHotoDeru, 1,
		cmGetEventTooshiNum, 1,
		cmEventWait, 50,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 1,
		cmEventWait, 2,
		cmSetMessageNum, 3,
		cmEventWait, 2,
		cmChrChangeEffect, 0,
		cmEventWait, 2,
		cmChrChange, 21,
		cmEventWait, 50,
		cmEventWait, 2,
		cmSetHotoKieru, 1,
		cmEventWait, 80,
		cmPoint_set, 100,
		cmEventWait, 2,
		0, 0
	};

	private int[] KOUDOU_107 = new int[]
	{
		cmSetMessage_Center, 0,
		cmSetMessageNum, 1,
		cmEventWait, 10,
		0, 0
	};

	/// <summary>
	/// Event 1005 while 1803 is unset. It runs two animation steps and then claims 1803.
	/// </summary>
	private int[] KOUDOU_42 = new int[]
	{
		cmEventStart, 1,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 1,
		cmEventWait, 10,
		cmSetEventAnime, 1,
		cmEventWait, 20,
		cmSetEventAnime, 2,
		cmEventWait, 20,
		cmSetEventNumber, 1803,
		cmEventWait, 10,
		0, 0
	};

	/// <summary>
	/// Runs jisin with DYMAX 15, claims 1812 and reloads the map with isSikouStop set. Flag 1812 is
	/// what event 1015 needs before it shows KOUDOU_46.
	/// </summary>
	public int[] KOUDOU_46_p = new int[]
	{
		cmEventStartNR, 0,
		cmSet_SiokuStop, 0,
		cmEffect_jisin_DYMAX, 15,
		cmEffect_Jisin, 128,
		cmEventWait, 10,
		cmSetEventNumber, 1812,
		cmEventWait, 2,
		cmMapReLoad, 0,
		cmEventWait, 4,
		cmReSet_SiokuStop, 0,
		0, 0
	};

	private int[] KOUDOU_46 = new int[]
	{
		cmEventStartNR, 0,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 1,
		cmEventWait, 2,
		0, 0
	};

	/// <summary>
	/// Claims 1925 with cmSetEventNumber and awards 200 points.
	/// </summary>
	public int[] KOUDOU_47 = new int[]
	{
		cmEventStartNR, 0,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 4,
		cmSetEventNumber, 1925,
		cmEventWait, 2,
		cmPoint_set, 200,
		cmEventWait, 2,
		0, 0
	};

	private int[] KOUDOU_114_b = new int[]
	{
		cmEventStartNR, 0,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 1,
		cmEventWait, 2,
		0, 0
	};

	private int[] KOUDOU_114 = new int[]
	{
		cmEventStartNR, 0,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 2,
		cmEventWait, 2,
		0, 0
	};

	private int[] KOUDOU_117_1 = new int[]
	{
		cmEventStartNR, 0,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 3,
		cmEventWait, 2,
		0, 0
	};

	private int[] KOUDOU_117_2 = new int[]
	{
		cmEventStartNR, 0,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 4,
		cmEventWait, 2,
		0, 0
	};

	/// <summary>
	/// Events 1011, 1013 and 1006 form a chain over flags 1805, 1806 and 1804. 1011 plays
	/// KOUDOU_49_2, which claims 1805. 1013 needs 1805 and plays KOUDOU_49_4, which claims 1806.
	/// 1006 needs 1806 and plays KOUDOU_49, which claims 1804. Events 1010 and 1012 show only this
	/// message and KOUDOU_49_3 while their stage is pending. These two arrays have no wait, so
	/// cmSetMessageNum ends the call and the 0 pair runs on the next one.
	/// </summary>
	private int[] KOUDOU_49_1 = new int[]
	{
		cmSetMessage_Center, 0,
		cmSetMessageNum, 3,
		0, 0
	};

	private int[] KOUDOU_49_2 = new int[]
	{
		cmEventStartNR, 0,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 2,
		cmEventWait, 10,
		cmSetEventAnime, 4,
		cmEventWait, 2,
		cmSetEventNumber, 1805,
		0, 0
	};

	private int[] KOUDOU_49_3 = new int[]
	{
		cmSetMessage_Center, 0,
		cmSetMessageNum, 1,
		0, 0
	};

	private int[] KOUDOU_49_4 = new int[]
	{
		cmEventStartNR, 0,
		cmSetEventAnime, 5,
		cmEventWait, 10,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 4,
		cmEventWait, 2,
		cmSetEventNumber, 1806,
		0, 0
	};

	/// <summary>
	/// The jisin effect runs twice with different settings, then six alternating animation steps.
	/// cmEffect_Fog 3 with wind 0/0.1 and alpha_count 100 follows, and alpha_count is set to -100
	/// after the third animation frame. Event 1804 is claimed halfway through. After that, entry 1
	/// is placed at 96,14 and shows two ZakoNR messages, and 100 points are awarded before
	/// isSikouStop is cleared.
	/// </summary>
	private int[] KOUDOU_49 = new int[]
	{
		cmEventStart, 1,
		cmEventWait, 2,
		cmEffect_jisin_DYMAX, 3,
		cmEffect_Jisin, 128,
		cmEventWait, 20,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 5,
		cmEventWait, 10,
		cmEffect_jisin_DYMAX, 7,
		cmEffect_Jisin, 63,
		cmEventWait, 10,
		cmSetEventAnime, 1, cmEventWait, 10,
		cmSetEventAnime, 2, cmEventWait, 10,
		cmSetEventAnime, 1, cmEventWait, 10,
		cmSetEventAnime, 2, cmEventWait, 10,
		cmSetEventAnime, 1, cmEventWait, 10,
		cmSetEventAnime, 2, cmEventWait, 10,
		cmEffect_Fog, 3,
		cmEffect_WindVx, 0,
		cmEffect_WindVy, 10,
		cmEffect_AlphaSet, 100,
		cmEventWait, 60,
		cmSetEventAnime, 3,
		cmEffect_AlphaSet, -100,
		cmEventWait, 40,
		cmSetEventNumber, 1804,
		cmSetHotoDeru, 1,
		cmGetEventTooshiNum, 1,
		cmSetEventTooshiNum_X, 96,
		cmSetEventTooshiNum_Y, 14,
		cmSetEventTooshiNum_DIR, 2,
		cmSetEventTooshiNum_CTOK, 1,
		cmSetScreen_Hito_EventTooshiNum, 0,
		cmEventWait, 20,
		cmEffect_Fog, 0,
		cmSet_SiokuStop, 0,
		cmEventWait, 20,
		cmSetMessage_ZakoNR, 0,
		cmSetMessageNum, 7,
		cmEventWait, 2,
		cmSetMessageNum, 8,
		cmEventWait, 10,
		cmSetHotoKieru, 1,
		cmSetScreen_Hito_EventTooshiNum, -1,
		cmEventWait, 2,
		cmPoint_set, 100,
		cmEventWait, 2,
		cmReSet_SiokuStop, 0,
		0, 0
	};

	private int[] KOUDOU_50_1 = new int[]
	{
		cmSetMessage_Center, 0,
		cmSetMessageNum, 2,
		cmEventWait, 2,
		0, 0
	};

	/// <summary>
	/// Event 1016 plays this when the required item was found. It claims 1813, the flag whose
	/// absence event 1016 checks, and reloads the map with isSikouStop set.
	/// </summary>
	private int[] KOUDOU_50 = new int[]
	{
		cmEventStartNR, 0,
		cmSet_SiokuStop, 0,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 1,
		cmEventWait, 10,
		cmSetEventNumber, 1813,
		cmEventWait, 2,
		cmMapReLoad, 0,
		cmEventWait, 4,
		cmReSet_SiokuStop, 0,
		0, 0
	};

	private int[] KOUDOU_51 = new int[]
	{
		cmEventStartNR, 0,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 1,
		cmEventWait, 2,
		0, 0
	};

	/// <summary>
	/// Events 1022, 1021 and 1020 must run in that order. KOUDOU_95_3 claims 1822, which event 1021
	/// needs. KOUDOU_95_2 claims 1821, which event 1020 needs. KOUDOU_95_1 claims 1820. Until its
	/// turn comes, each event stores its number in MAP_KANTI instead.
	/// </summary>
	private int[] KOUDOU_95_1 = new int[]
	{
		cmEventStartNR, 0,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 1,
		cmEventWait, 15,
		cmSetEventAnime, 1,
		cmEventWait, 30,
		cmSetEventAnime, 0,
		cmEventWait, 15,
		cmSetEventNumber, 1820,
		cmEventWait, 2,
		0, 0
	};

	private int[] KOUDOU_95_2 = new int[]
	{
		cmEventStartNR, 0,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 2,
		cmEventWait, 2,
		cmSetEventNumber, 1821,
		cmEventWait, 2,
		0, 0
	};

	private int[] KOUDOU_95_3 = new int[]
	{
		cmEventStartNR, 0,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 2,
		cmEventWait, 2,
		cmSetEventNumber, 1822,
		cmEventWait, 2,
		0, 0
	};

	/// <summary>
	/// Event 1025 when GameLevel is not above 1. It runs Zako_off 1, Monst_Set141 and allhito_dasu,
	/// then sets flag 1853. KOUDOU_141_h, for higher levels, calls Monst_Set141 a second time after
	/// a 20-pass wait.
	/// </summary>
	private int[] KOUDOU_141 = new int[]
	{
		cmEventStartNR, 0,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 1,
		cmEventWait, 2,
		cmSetZako_off, 1,
		cmEventWait, 5,
		cmSetMonst_Set141, 0,
		cmEventWait, 1,
		cmSetMyteam_Dasu, 0,
		cmEventWait, 5,
		cmSetSynarioFlag, 1853,
		cmEventWait, 2,
		0, 0
	};

	private int[] KOUDOU_141_h = new int[]
	{
		cmEventStartNR, 0,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 1,
		cmEventWait, 2,
		cmSetZako_off, 1,
		cmEventWait, 5,
		cmSetMonst_Set141, 0,
		cmEventWait, 1,
		cmSetMyteam_Dasu, 0,
		cmEventWait, 20,
		cmSetMonst_Set141, 0,
		cmEventWait, 1,
		cmSetSynarioFlag, 1853,
		cmEventWait, 2,
		0, 0
	};

	/// <summary>
	/// Event 1030 while 1856 is unset. cmSetMonstEffect145 starts a fade, flag 1855 is set
	/// mid-scene and 1856 at the end. Once 1856 is set, Auto_Event_Check on map 145 gates on
	/// b_EventData145 instead of b_EventData.
	/// </summary>
	private int[] KOUDOU_145 = new int[]
	{
		cmEventStartNR, 0,
		cmSet_SiokuStop, 0,
		cmSetMessage_Center, 0,
		cmSetMessageNum, 1,
		cmEventWait, 5,
		cmSetMonstEffect145, 0,
		cmSetZako_off, 1,
		cmEventWait, 1,
		cmSetSynarioFlag, 1855,
		cmSetMessageNum, 2,
		cmEventWait, 5,
		cmReSet_SiokuStop, 0,
		cmSetMonst_Set145, 0,
		cmEventWait, 1,
		cmSetMyteam_Dasu, 0,
		cmEventWait, 5,
		cmSetSynarioFlag, 1856,
		cmEventWait, 2,
		0, 0
	};

	/// <summary>
	/// The five scripts that LASSBOSS_EventSet picks from. None has a start command, and each ends
	/// with (0,1), the end pair that leaves Control_Key and b_KeyPressd untouched. cmSetEventAnime
	/// ends its call, so each attack command runs on the next call together with the start of the
	/// wait after it.
	/// </summary>
	private int[] KOUDOU_145_1 = new int[]
	{
		cmSetEventAnime, 0,
		cmEventWait, 10,
		cmSetEventAnime, 1,
		cmAttack_Jisin, 0,
		cmEventWait, 10,
		cmSetEventAnime, 2,
		cmEventWait, 10,
		0, 1
	};

	private int[] KOUDOU_145_2 = new int[]
	{
		cmSetEventAnime, 4,
		cmEventWait, 10,
		cmSetEventAnime, 5,
		cmAttack_R_panchi, 0,
		cmEventWait, 10,
		cmSetEventAnime, 6,
		cmEventWait, 10,
		cmSetEventAnime, 7,
		cmEventWait, 10,
		0, 1
	};

	private int[] KOUDOU_145_3 = new int[]
	{
		cmSetEventAnime, 8,
		cmEventWait, 10,
		cmSetEventAnime, 9,
		cmAttack_L_panchi, 0,
		cmEventWait, 10,
		cmSetEventAnime, 10,
		cmEventWait, 10,
		cmSetEventAnime, 11,
		cmEventWait, 10,
		0, 1
	};

	private int[] KOUDOU_145_4 = new int[]
	{
		cmSetEventAnime, 19,
		cmEventWait, 10,
		cmSetEventAnime, 12,
		cmEventWait, 10,
		cmSetEventAnime, 13,
		cmEventWait, 10,
		cmSetEventAnime, 14,
		cmAttack_Tail, 0,
		cmEventWait, 10,
		cmSetEventAnime, 15,
		cmEventWait, 10,
		cmSetEventAnime, 16,
		cmEventWait, 10,
		cmSetEventAnime, 17,
		cmEventWait, 10,
		cmSetEventAnime, 18,
		cmEventWait, 10,
		0, 1
	};

	/// <summary>
	/// Three cmAttack_Fire calls 2 passes apart; each call starts its 2-pass wait in the same call
	/// as the attack.
	/// </summary>
	private int[] KOUDOU_145_5 = new int[]
	{
		cmSetEventAnime, 19,
		cmEventWait, 10,
		cmSetEventAnime, 12,
		cmAttack_Fire, 0,
		cmEventWait, 2,
		cmAttack_Fire, 0,
		cmEventWait, 2,
		cmAttack_Fire, 0,
		cmEventWait, 10,
		cmSetEventAnime, 15,
		cmEventWait, 10,
		cmSetEventAnime, 16,
		cmEventWait, 10,
		cmSetEventAnime, 17,
		cmEventWait, 10,
		cmSetEventAnime, 18,
		cmEventWait, 10,
		0, 1
	};

	// EventData
	public EventData()
	{
	}

	void Awake()
	{
		// GameObject.Find returns null when no active object is named MainCamera, so that object
		// must be in the scene when Awake runs or the GetComponent calls below fail.
		MainCamera = GameObject.Find("MainCamera");
		fqmain = MainCamera.GetComponent<Main> ();
		Fqweb = MainCamera.GetComponent<FQWEB> ();
		status = MainCamera.GetComponent<Status> ();
		team = MainCamera.GetComponent<TeamManeger> ();
		grand = MainCamera.GetComponent<Grand> ();
		Debug.Log("- EventData construct done! ");
	}
	void Start()
	{
		// Counts this component's start on Main. It depends on Awake having set fqmain already,
		// which Unity does because it runs Awake before Start.
		fqmain.EventData_Start++;
	}

	/// <summary>
	/// Maps a 1-based message number to an index in the serif array. Entries equal to "\0" separate
	/// messages and each one raises the counter i; the first other entry met while i equals num is
	/// returned. Example: for {"\0","A","B","\0","C"}, num 1 gives 1 and num 2 gives 4. A null
	/// entry, running off the end, or a num of 0 or less all log an error and return 0.
	/// </summary>
	public int SerifNum(string[] serif, int num)
	{
		if (num <= 0) {
			Debug.LogError ("-- SerifNum num<=0 Error!!!--");
			return 0;
		} 
		int i = 0;

		int serif_l = serif.Length;
		for (int j = 0; j < serif_l; j++) {
			if (serif [j] != null)
			{
				if (serif [j] == "\0") {
					i++;
				} else {
					if(num == i) {
						return j;
					}
				}
			} 
			else {
				Debug.LogError ("-- SerifNum Data Out! :"+j+"data:"+num);
				return 0;
			}
		}
		Debug.LogError ("-- SerifNum Error!!!-- data:" + num);
		return 0;
	}

	/// <summary>
	/// Counts consecutive entries, starting at index num and at most five, that are at least two
	/// characters long; a separator or a one-character entry stops the count. For {"Hi
	/// there","Bye","\0"} starting at index 0 it returns 2. A num of 0 or less, or larger than the
	/// array length, logs an error and returns 0; this includes the 0 that SerifNum returns on
	/// failure.
	/// </summary>
	private int SerifLineCount(string[] serif , int num)
	{
		if (num <= 0  || serif.Length < num) {
			Debug.LogError ("-- SerifLineCount Error!!!-- data:" + num);
			return 0;
		}
		int count = 0;
		for (int i = 0; i < 5; i++) 
		{
			int l= serif [num].Length;
			if(l < 2)
			{
				break;
			}
			num++;
			count++;
		}
		return count;
	}

	public void Auto_Event_ParaReset()
	{
		// Zeroes the wait, message, scroll and key countdowns and sets the scale target back to 1
		// with no pending step, so the next script starts with no timer running. u_EventKeyDir,
		// u_EventScrollDir and b_AutoMove_Push keep their values.
		u_EventWait = 0;
		u_EventMessWait = 0;
		u_EventScrollCount = 0;
		u_EventKeyMove = 0;
		fKakudai_pre = 1f;
		fKakudai_d = 0;
		i_KakudaiCount = 0;
	}

	public void Auto_Event_Check()
	{
		// On map 145 with flag 1856 set, the gate is b_EventData145; everywhere else it is
		// b_EventData.
		if (fqmain.MapNum == 145 && fqmain.ItemBuffa_Check(1856)) {
			if (!fqmain.b_EventData145)
				return;//イベントマップ時中止
		} else {
			if (!fqmain.b_EventData)
				return;//イベントマップ時中止
		}
		// Runs at most 32 steps and stops at the first one that returns true. A run of more than
		// 32 instant pairs carries on in the next call.
		for (int i = 0; i < 32 ; i++) {
			if (Auto_Event_Check_sub ()) {
				return;
			}
		}
	}

	private void Set_kakudai()
	{
		float max_kakudai = 2f;
		float min_kakudai = 1f;
		// Every scale command ends up here, so the 1 to 2 bounds always apply: 2.4 becomes 2 and
		// 0.8 becomes 1. The clamped value is also stored as g_fKakudai_old, and the draw offsets
		// are recomputed.
		if (Fqweb.g_fKakudai > max_kakudai) {
			Fqweb.g_fKakudai = max_kakudai;
		}
		if (Fqweb.g_fKakudai < min_kakudai) {
			Fqweb.g_fKakudai = min_kakudai;
		}
		Fqweb.g_fKakudai_old = Fqweb.g_fKakudai;
		fqmain.Set_Draw_Offset ();
	}

	// イベント進行用ルーチン
	private bool Auto_Event_Check_sub()
	{
		int p1 = 0 ;
		// u_EventCount counts pairs, so pair n sits at indexes 2n and 2n+1. Every array has to end
		// in a 0 pair that the interpreter reaches, or reading runs past its end.
		int command = fqmain.FQ1AUTOEVENT[fqmain.u_EventCount  * 2];
		int param = fqmain.FQ1AUTOEVENT[fqmain.u_EventCount * 2 + 1];
		// Closes the scene: the status, auto, mouse and escape flags are put back, both event
		// gates close, the simulated key is released, this class's counters are reset and
		// AUTOEVENT_End is called. Returning true ends the loop in Auto_Event_Check.
		if (command == 0 && param == 0) {// 終了処理
			fqmain.b_StatusDraw = true;
			fqmain.b_AutoMode = false;
			fqmain.b_OutOfMouse = false;
			fqmain.b_EventData = false;
			fqmain.b_EventData145 = false;
			fqmain.b_Escape = false;
			fqmain.b_KeyPressd = false;
			fqmain.Control_Key = -1;
			Auto_Event_ParaReset();
			fqmain.AUTOEVENT_End ();
			return true;//for文脱出
		}	
		// Same as (0,0) except that b_KeyPressd and Control_Key keep their values.
		if (command == 0 && param == 1) {//即終了処理
			fqmain.b_StatusDraw = true;
			fqmain.b_AutoMode = false;
			fqmain.b_OutOfMouse = false;
			fqmain.b_EventData = false;
			fqmain.b_EventData145 = false;
			fqmain.b_Escape = false;
			Auto_Event_ParaReset();
			fqmain.AUTOEVENT_End ();
			return true;
		}

		// This and the scale step below tick on every call of this method, not once per
		// Auto_Event_Check. A call that runs several instant commands ticks them once for each of
		// those commands.
		if (u_EventMessWait != 0) {//文字表示待ち
			u_EventMessWait--;
			if (u_EventMessWait == 0) {
				fqmain.MT_MessageNum_AT = 0;//画面下表示停止
			}
		}

		// Example: with a step of 0.0125 and a count of 40, g_fKakudai moves from 1.0 to 1.5, with
		// Set_kakudai clamping after each step.
		if (i_KakudaiCount != 0) {//拡大率操作
			i_KakudaiCount--;
			Fqweb.g_fKakudai += fKakudai_d;
			Set_kakudai();
		}

		// The last pass of a wait (u_EventWait at 1) only finishes once u_EventMessWait is 0. So
		// cmEventWait 60 right after cmSetEventMessWait 100, as in KOUDOU_203_op, lasts about 100
		// passes instead of 60. A wait always returns true, so the next command runs on the
		// following call, even on the pass where the wait reaches 0.
		if (u_EventWait != 0) {//待ち
			if (u_EventWait > 1) {
				u_EventWait--;
			} else if(u_EventMessWait==0) {
				u_EventWait--;
			}

			if (u_EventWait == 0) {
				status.b_EventMapDraw = false;
			}
			return true;//for文脱出
		}

		// While the count is non-zero, each call scrolls the map through grand.MapScroll with
		// direction u_EventScrollDir & 3 and runs no command.
		if (u_EventScrollCount != 0) {//自動スクロール
			u_EventScrollCount--;
			grand.MapScroll(u_EventScrollDir&3,2);
			return true;//for文脱出
		}

		// Each call lowers the count. While it is still above 0, the key for u_EventKeyDir & 3 is
		// held (0 D, 1 R, 2 U, 3 L); when it reaches 0, the key is released. cmSetMoveLen 3
		// therefore holds the key for two calls and releases it on the third. Unlike the blocks
		// above, this one does not return, so a command still runs in the same call.
		if (u_EventKeyMove != 0) {//キー操作
			u_EventKeyMove--;
			if (u_EventKeyMove == 0) {
				fqmain.b_KeyPressd = false;
				fqmain.Control_Key = -1;
			} else {
				fqmain.b_KeyPressd = true;
				switch (u_EventKeyDir & 3) {
				case 0:
					fqmain.Control_Key = (int)FG_Control_Key.Key_D;
					break;
				case 1:
					fqmain.Control_Key = (int)FG_Control_Key.Key_R;
					break;
				case 2:
					fqmain.Control_Key = (int)FG_Control_Key.Key_U;
					break;
				case 3:
					fqmain.Control_Key = (int)FG_Control_Key.Key_L;
					break;
				}
			}
		}

		//---
		switch (command) {
		// Cases that end in break fall through to the final return true and end the call. Cases
		// that return false let Auto_Event_Check run the next pair straight away. A 0 pair whose
		// param is neither 0 nor 1 is just skipped.
		case 0: fqmain.u_EventCount += 1; break;
		default:
			Debug.LogError ("--- Undefind Auto_Event command avivaled!!!  command: "+command);
			fqmain.u_EventCount += 1;
			break;
			//------
		case cmEventWait:
			u_EventWait = param; 
			fqmain.u_EventCount += 1;
			break;
		// Returns false, so the next step in the same call already enters the wait block and
		// starts counting down. The map-draw flag stays on until that wait ends.
		case cmEventMapDraw:
			status.b_EventMapDraw = true;
			u_EventWait = param;
			fqmain.u_EventCount++;
			return false;//ここで描画処理させる
		case cmSetMessageNum_AT:
			// データ文字すうをAdjust
			fqmain.UseFQ1Serif_T = true;
			// SerifNum returns 0 for a message it cannot find; SerifLineCount then returns 0 as
			// well, giving the shortest display time.
			fqmain.MT_MessageNum_AT = SerifNum (fqmain.FQ1Serif_T, param);
			// The display time comes from the line count: 4 or more lines give 150 frames, 3 give
			// 110, 2 give 70, and 1 or 0 give 40. A following cmSetEventMessWait replaces this time.
			p1 = this.SerifLineCount (fqmain.FQ1Serif_T, fqmain.MT_MessageNum_AT);
			if (p1 > 3) {
				u_EventMessWait = 150;
			} else if (p1 > 2) {
				u_EventMessWait = 110;
			} else if (p1 > 1) {
				u_EventMessWait = 70;
			} else {
				u_EventMessWait = 40;
			} 
			fqmain.u_EventCount += 1;
			break;
			// ---
		case cmSetMessageNum:
			// データ文字すうをAdjust
			fqmain.UseFQ1Serif_T = true;
			// Unlike the _AT form, this starts no message timer, so a following cmEventWait is not
			// held back by one.
			fqmain.MT_MessageNum = SerifNum (fqmain.FQ1Serif_T, param);
			fqmain.MT_MessageCont = 3;
			fqmain.u_EventCount += 1;
			break;
			// ---
		case cmSetEventMessWait:
			u_EventMessWait = param;// 文字表示を強制終了させるまでのタイマー
			fqmain.u_EventCount += 1;
			break;
			//--- 5
		case cmSetMessage_Center:
			// Placement is stored as X = -1 with Y of -1, -2 or -3 for the Center, DCenter and NR
			// forms, while cmSetMessage_X and _Y write raw values. They only affect where later
			// messages go, so they return false and use up no pass.
			fqmain.MT_Message_X = -1;
			fqmain.MT_Message_Y = -1;
			fqmain.u_EventCount += 1;
			return false;
		case cmSetMessage_X:
			fqmain.MT_Message_X = param;
			fqmain.u_EventCount += 1;
			return false;
		case cmSetMessage_Y:
			fqmain.MT_Message_Y = param;
			fqmain.u_EventCount += 1;
			return false;
		case cmSetMessage_DCenter:
			fqmain.MT_Message_X = -1;
			fqmain.MT_Message_Y = -2;
			fqmain.u_EventCount += 1;
			return false;
		case cmSetMessage_NR:
			fqmain.MT_Message_X = -1;
			fqmain.MT_Message_Y = -3;
			fqmain.u_EventCount += 1;
			return false;
			//--- 54   cmSetMessage_ZakoNR
		case cmSetMessage_ZakoNR:
			// 画面下からでなく、EventTooshiNumザコ発言
			int od_w = team.hito_ [status.i_EventTooshiNum].drawx_g;
			// Needs status.i_EventTooshiNum to hold a valid hito_ index, so a cmGetEventTooshiNum
			// or cmSetEventTooshiNum must come first. The message is placed at that entry's draw
			// position plus the SERIFDISPOFF offsets.
			int od_h = team.hito_ [status.i_EventTooshiNum].drawy_g;
			fqmain.MT_Message_X = od_w + fqmain.SERIFDISPOFFX;
			fqmain.MT_Message_Y = od_h + fqmain.SERIFDISPOFFY;
			fqmain.u_EventCount += 1;
			return false;
			//---10
		case cmGetEventTooshiNum:
			// 指定パラメータのザコを探し出しStatus.EventTooshiNumに代入
			status.i_EventTooshiNum = team.Zako_sarch (param);
			// A failed search leaves the negative index in place and the script carries on, so
			// later commands that use the selected index get that negative value.
			if(status.i_EventTooshiNum < 0)
			{
				Debug.LogError ("- cmGetEventTooshiNum Zako_sarch error!!! u_EventCount= "+fqmain.u_EventCount+" data = "+param);
			}
			fqmain.u_EventCount += 1;
			return false;
		case cmSetControl_Hito_EventTooshiNum:
			// Control_HitoをEventTooshiNumにする
			fqmain.Control_Hito = status.i_EventTooshiNum;
			fqmain.u_EventCount += 1;
			return false;
		case cmSetEventTooshiNum:
			// Writes the index directly with no search. A negative param is logged but kept.
			status.i_EventTooshiNum = param;
			if(status.i_EventTooshiNum < 0)
			{
				Debug.LogError ("- cmSetEventTooshiNum error!!! u_EventCount= "+fqmain.u_EventCount+" data = "+param);
			}
			fqmain.u_EventCount += 1;
			return false;
		case cmSetEventTooshiNum_X:
			// EventTooshiNumの座標
			team.Set_KyouseiX (status.i_EventTooshiNum, param);
			fqmain.u_EventCount += 1;
			return false;
		case cmSetEventTooshiNum_Y:
			// EventTooshiNumの座標
			team.Set_KyouseiY (status.i_EventTooshiNum, param);
			fqmain.u_EventCount += 1;
			return false;
		case cmSetEventTooshiNum_DIR:
			// EventTooshiNumの向き
			team.Set_KyouseiDir (status.i_EventTooshiNum, param);
			fqmain.u_EventCount += 1;
			return false;
		case cmSetEventTooshiNum_MoveMax:
			// The param is ignored; only the selected index is passed on.
			team.Set_TyouninMAxSpeed (status.i_EventTooshiNum);
			fqmain.u_EventCount += 1;
			return false;
		case cmSetControl_Hito:
			// Control_Hitoの現在値をParamにする
			fqmain.Control_Hito = param;
			// Only a negative param also moves Control_Map_GX/GY to the Control_Hito position and
			// zeroes DistanceX/Y. A non-negative param only sets Control_Hito.
			if(param < 0){
				fqmain.Control_Map_GX = fqmain.Control_Hito_GX;
				fqmain.Control_Map_GY = fqmain.Control_Hito_GY;
				fqmain.DistanceX=0;
				fqmain.DistanceY=0;
			}
			fqmain.u_EventCount += 1;
			return false;
		case cmSetAutoMove:
			// Saves the current flag before changing it. Any non-negative param turns auto-move on
			// and a negative one turns it off. There is only one saved slot, so a second
			// cmSetAutoMove before cmSetAutoMove_ret overwrites the first save.
			b_AutoMove_Push = fqmain.b_AutoMove;
			if (param < 0) {
				fqmain.b_AutoMove = false;//オートムーブで動かない
			} else {
				fqmain.b_AutoMove = true;
			}
			fqmain.u_EventCount += 1; break;
		case cmSetEscape: //--- 19
			{
				fqmain.b_Escape = true;
				fqmain.u_EventCount += 1; break;
			}
		case cmSetEventTooshiNumMove:
			// EventTooshiNumを動かす Paramは距離
			team.Set_KyouseiMove (status.i_EventTooshiNum, param);
			fqmain.u_EventCount += 1;
			return false;
		case cmSetEventTooshiNumMoveDir:
			// EventTooshiNumを動かす向きセット
			team.Set_KyouseiMoveDir (status.i_EventTooshiNum, param);
			fqmain.u_EventCount += 1;
			return false;
		case cmSetMoveLen:
			// 主人公操作の時の移動距離セット
			u_EventKeyMove = param;
			fqmain.u_EventCount += 1;
			return false;
		case cmSetMoveDir:
			// 主人公操作の時の移動向きセット
			u_EventKeyDir = param;
			fqmain.u_EventCount += 1;
			return false;
		case cmSetEventTooshiNum_MoveSpeed:
			// Status.EventTooshiNumの移動力を設定
			team.Set_TyouninSpeed (status.i_EventTooshiNum, param);
			fqmain.u_EventCount += 1;
			return false;
		case cmSetCommandControlTeam:
			// This form indexes CommandCode by fqmain.Control_Team; the next one uses
			// status.i_EventTeamNum, which cmSetEventTeamNum must set first.
			fqmain.CommandCode [fqmain.Control_Team] = param;
			fqmain.u_EventCount += 1;
			return false;
		case cmSetCommandEventTeam:
			fqmain.CommandCode [status.i_EventTeamNum] = param;
			fqmain.u_EventCount += 1;
			return false;
		case cmSetEventTooshiNumFromTeamLeader:
			// 指定番のTeamの隊長をStatus.EventTooshiNumにする
			status.i_EventTooshiNum = team.GetBoss (param);
			if(status.i_EventTooshiNum < 0)
			{
				Debug.LogError ("- GetBoss error!!! u_EventCount= "+fqmain.u_EventCount+" data = "+param);
			}
			fqmain.u_EventCount += 1;
			return false;
		case cmSetAutoMove_ret:
			// Restores the value saved by the last cmSetAutoMove, or true if none was saved.
			fqmain.b_AutoMove = b_AutoMove_Push;
			fqmain.u_EventCount += 1;
			break;
		case cmSetTyouninStop:
			team.Set_TyouninStop (status.i_EventTooshiNum, param);
			fqmain.u_EventCount += 1;
			return false;

			//--- 31
		case cmSetEventTeamNum:
			// Team register for cmSet_TeamPat, cmSet_TeamStop and cmSetCommandEventTeam. The value
			// is stored without a range check.
			status.i_EventTeamNum = param;
			fqmain.u_EventCount += 1;
			return false;
		case cmSet_TeamPat:
			// チームの表情パターンナンバーセット
			team.Set_TeamPat (status.i_EventTeamNum, param);
			fqmain.u_EventCount += 1;
			return false;
		case cmSet_Pat:
			// 表情パターンナンバーセット
			team.Set_Pat (status.i_EventTooshiNum, param);
			fqmain.u_EventCount += 1;
			return false;
		case cmSet_PatRepeat:
			team.Set_PatRepeat (status.i_EventTooshiNum, param);
			fqmain.u_EventCount += 1;
			return false;
		case cmSet_TeamStop:
			team.Set_TeamStop (status.i_EventTeamNum, param);
			fqmain.u_EventCount += 1;
			return false;
			//--- 38
		case cmSet_SiokuStop:
			// 思考ストップ
			fqmain.isSikouStop = true;
			fqmain.u_EventCount += 1;
			return false;
		case cmReSet_SiokuStop:
			// 思考解除
			fqmain.isSikouStop = false;
			fqmain.u_EventCount += 1;
			return false;
		case cmSetScreen_Hito_EventTooshiNum:
			// A negative param sets Screen_Hito to -1. Any other value points it at the selected
			// index, whatever the param is.
			if (param < 0) {
				fqmain.Screen_Hito = -1;
			} else {
				fqmain.Screen_Hito = status.i_EventTooshiNum;
			}
			fqmain.u_EventCount += 1;
			return false;
		case cmSetHito_screen_Screen_Hito:
			fqmain.u_EventCount += 1;
			return false;
			//--- 45
		case cmSetScrollLock:
			// Here and in the next two commands, a negative param clears the flag and any other
			// value, including 0, sets it.
			if (param < 0) {
				fqmain.b_ScrollLock = false;
			} else {
				fqmain.b_ScrollLock = true;// スクロールロック
			}
			fqmain.u_EventCount += 1;
			return false;
		case cmSetScrollTyousei:
			// スクロール調整
			if (param < 0) {
				fqmain.b_ScrollTyousei= false;// スクロール調整しない
			} else {
				fqmain.b_ScrollTyousei= true;// スクロール調整する
			}
			fqmain.u_EventCount += 1;
			return false;
		case cmSetSpeedScroll:
			// スピードスクロール
			if (param < 0) {
				fqmain.b_SpeedScroll = false;// スピードスクロールしない
			} else {
				fqmain.b_SpeedScroll= true;// スピードスクロールする
			}
			fqmain.u_EventCount += 1;
			return false;
			//--- 49
		case cmSetPaint_speed:
			// 描画スピード
			if (param == 1) {
				// Only 1 and 2 have their own values. 0 and every other param give 0.03.
				fqmain.Sys_SikouWait_event = 0.015f;
			} else if (param == 2) {
				fqmain.Sys_SikouWait_event = 0.04f;
			} else {
				fqmain.Sys_SikouWait_event = 0.03f;
			}
			fqmain.u_EventCount += 1;
			return false;
			//--- 50
		case cmSetEventTooshiNum_CTOK:
			team.Set_CTOK (status.i_EventTooshiNum, param);
			fqmain.u_EventCount += 1;
			return false;
			//--- 52
		case cmSetHotoDeru:
			team.Zako_Dasu (param);
			fqmain.u_EventCount += 1;
			break;
		case cmSetHotoKieru:
			team.Zako_Kieru (param);
			fqmain.u_EventCount += 1;
			break;
		case cmChrChange:
			// Acts on hito_[0], not on the selected index. The order is: new CHN, then
			// hito_tokusei, then CharaLoadCalled cleared, then CharaLoadone, then bit 0x80 set in
			// RTYP with the other bits kept.
			team.hito_[0].CHN= param;
			team.hito_[0].hito_tokusei();
			team.hito_[0].CharaLoadCalled = false;
			team.hito_[0].CharaLoadone();
			team.hito_[0].RTYP |= 0x80;
			fqmain.u_EventCount += 1;
			break;
		case cmChrChangeEffect:
			// Also acts on hito_[0]. KOUDOU_37 issues this two passes before cmChrChange.
			team.hito_[0].KUROKOGE = 128;
			fqmain.u_EventCount += 1;
			break;
			//--- 
		case cmSetEventAnime:
			fqmain.i_EventAnime = param;
			fqmain.u_EventCount += 1;
			break;
		case cmMapReLoad:
			// Only sets GameInitStep. The scripts that use it set isSikouStop first and clear it
			// after a 4-pass wait.
			fqmain.GameInitStep = 5;
			fqmain.u_EventCount += 1;
			break;
			//--- 60 スクロール関連
		case cmSetScrollUP:
			// Each direction is a sign pair in DistanceX/Y: up (0,1), left (1,0), down (0,-1),
			// right (-1,0), stop (0,0). The params of all five are ignored.
			fqmain.DistanceX = 0;
			fqmain.DistanceY = 1;
			fqmain.u_EventCount += 1;
			break;
		case cmSettScrollLEFT:
			fqmain.DistanceX=1;
			fqmain.DistanceY=0;
			fqmain.u_EventCount += 1;
			break;
		case cmSetScrollDOWN:
			fqmain.DistanceX=0;
			fqmain.DistanceY=-1;
			fqmain.u_EventCount += 1;
			break;
		case cmSetScrollRIGHT:
			fqmain.DistanceX=-1;
			fqmain.DistanceY=0;
			fqmain.u_EventCount += 1;
			break;
		case cmSetScrollSTOP:
			fqmain.DistanceX=0;
			fqmain.DistanceY=0;
			fqmain.u_EventCount += 1;
			break;
		case cmSetKyouseiScroll:
			if (param < 0) {
				fqmain.b_KyouseiScroll = false;
			} else {
				fqmain.b_KyouseiScroll = true;
			}
			fqmain.u_EventCount += 1;
			break;
			//---70
		case cmSetZako_free:
			team.Zako_free (param);
			fqmain.u_EventCount += 1;
			return false;
		case cmSetZako_off:
			team.Zako_off (param);
			fqmain.u_EventCount += 1;
			return false;
			//--- 75 
		case cmSetZako_AllZokuJ:
			team.Zako_AllZokuJ (param);
			fqmain.u_EventCount += 1;
			return false;
		case cmSetZako_AllZokuJ_T:
			team.Zako_AllZokuJ_T (param);
			fqmain.u_EventCount += 1;
			return false;
		case cmSetMyteam_Dasu:
			team.allhito_dasu();
			fqmain.u_EventCount += 1;
			return false;
		case cmSetMonst_Set141:
			team.Monst_Set141();
			fqmain.u_EventCount += 1;
			return false;
		case cmSetMonst_Set145:
			team.Monst_Set145();
			fqmain.u_EventCount += 1;
			return false;
		case cmSetMonstEffect145:
			// Both effect commands set the same counters and steps and differ only in
			// Effect_Fade_color.
			fqmain.Effect_Fadein_count = 255;
			fqmain.Effect_Fadeout_count = 0;
			fqmain.Effect_Fadein_count_dec = 8;
			fqmain.Effect_Fadeout_count_dec = 8;
			fqmain.Effect_Fade_color = 16711680;// 赤
			fqmain.u_EventCount += 1;
			return false;
		case cmSetMonstEffect37:
			fqmain.Effect_Fadein_count = 255;
			fqmain.Effect_Fadeout_count = 0;
			fqmain.Effect_Fadein_count_dec = 8;
			fqmain.Effect_Fadeout_count_dec = 8;
			fqmain.Effect_Fade_color = 16776960;// 黄色
			fqmain.u_EventCount += 1;
			return false;
		case cmEventStart:
			// その他
			fqmain.b_StatusDraw = true;
			fqmain.b_AutoMode = true;
			fqmain.b_OutOfMouse = true;
			fqmain.u_EventCount += 1;
			return false;
		case cmEventStart2:
			// その他
			fqmain.b_StatusDraw = false;
			fqmain.b_AutoMode = true;
			fqmain.b_OutOfMouse = true;
			fqmain.u_EventCount += 1;
			return false;
		case cmEventStartNR:
			fqmain.b_OutOfMouse = true;
			fqmain.Control_Key = -1;
			fqmain.b_KeyPressd = false;
			fqmain.MouseBK = false;
			fqmain.Bottan_L = false;
			fqmain.Bottan_R = false;
			fqmain.DragFlag = false;
			fqmain.u_EventCount++;
			return false;
		case cmItenGetNR:
			// アイテムと取得メッセージ
			fqmain.MT_ItemGetMess = param;
			fqmain.u_EventCount += 1;
			break;
			//--- 90
		case cmSetEventNumber:
			// Event ナンバーセット
			if (fqmain.ItemBuffa_Check (param)) {
				// Run-once guard. If the flag is already set, the scene ends the same way as (0,0)
				// and true is returned at once; otherwise the flag is set and the script goes on.
				// Anything earlier in the array, such as fade values, has already been applied
				// when the guard ends a scene.
				fqmain.b_StatusDraw = true;
				fqmain.b_AutoMode = false;
				fqmain.b_OutOfMouse = false;
				fqmain.b_EventData = false;
				fqmain.b_EventData145 = false;
				fqmain.b_Escape = false;
				fqmain.b_KeyPressd = false;
				fqmain.Control_Key = -1;
				Auto_Event_ParaReset();
				fqmain.AUTOEVENT_End ();
				return true;//すでにチェック済みフラグがたっていたら終了
			}
			fqmain.ItemBuffa_Set (param);
			fqmain.u_EventCount += 1;
			return false;
		case cmSetSynarioFlag:
			// シナリオフラグセット
			fqmain.ItemBuffa_Set (param);
			fqmain.u_EventCount += 1;
			return false;
			//--- 95
		case cmOpeningJyosyouEnd:
			// Does not advance u_EventCount. GameStep is set to 100, so the script stops here.
			fqmain.OpeningEventEnd ();
			fqmain.GameStep = 100;
			break;
		case cmEventEnd1:
			// Ends the scene like (0,0) and also turns the underbar display on through
			// change_underbar. Like cmEventEnd2 below, it breaks without advancing u_EventCount.
			fqmain.b_StatusDraw = true;
			fqmain.g_bDispUnderBar = true;
			fqmain.g_bStatusDraw_s = false;
			fqmain.change_underbar ();
			fqmain.b_AutoMode = false;
			fqmain.b_OutOfMouse = false;
			fqmain.b_EventData = false;
			fqmain.b_EventData145 = false;
			fqmain.b_Escape = false;
			fqmain.b_KeyPressd = false;
			fqmain.Control_Key = -1;
			Auto_Event_ParaReset();
			fqmain.AUTOEVENT_End ();
			break;
		case cmEventEnd2:
			// Same as cmEventEnd1 except that b_StatusDraw and the underbar settings are left
			// alone.
			fqmain.b_AutoMode = false;
			fqmain.b_OutOfMouse = false;
			fqmain.b_EventData = false;
			fqmain.b_EventData145 = false;
			fqmain.b_Escape = false;
			fqmain.b_KeyPressd = false;
			fqmain.Control_Key = -1;
			Auto_Event_ParaReset();
			fqmain.AUTOEVENT_End ();
			break;
		// Does not advance u_EventCount. GameStep is set to 75.
		case cmSetNowMyTeam:
			fqmain.NowMyTeam = param; 
			fqmain.GameStep = 75;
			break;
		case cmOpeningEventEnd:
			// Also leaves u_EventCount in place, so the interpreter never moves past this pair by
			// itself.
			fqmain.OpeningEventEnd ();
			break;
			//--- 101
		case cmSetFontPoint:
			status.i_FontPoint = param; 
			fqmain.u_EventCount += 1;
			return false;
		case cmSetMessShiftY:
			// message shift y set
			status.i_MessShiftY = param;
			status.mess_shift_y = 0;
			fqmain.u_EventCount += 1;
			return false;
		case cmSetMessVib:
			status.i_MessVib = param;
			fqmain.u_EventCount += 1;
			return false;
			//--- 105
		case cmSetMessCol:
			status.u_MessCol = param;
			fqmain.u_EventCount += 1;
			return false;
			//--- 110
		case cmSetKakudai://拡大率操作
			// The param is in tenths, so 15 gives 1.5. Values over 20 end up at 2 and values under
			// 10 end up at 1.
			Fqweb.g_fKakudai = param / 10.0f;
			Set_kakudai ();
			fqmain.u_EventCount += 1;
			return false;
		case cmSetKakudai_pre:
			// Only records the target and a whole-distance step. The target is clamped here
			// because Set_kakudai is not called. It must be followed by cmSetKakudaiCount, which
			// splits the distance into per-pass steps and starts the countdown.
			fKakudai_pre = param / 10.0f;
			float fKakudaiMAX = 2f;
			if (fKakudai_pre > fKakudaiMAX) {
				fKakudai_pre = fKakudaiMAX;
			} 
			float fKakudaiMin = 1f;
			if (fKakudai_pre < fKakudaiMin) {
				fKakudai_pre = fKakudaiMin;
			}
			fKakudai_d = fKakudai_pre - Fqweb.g_fKakudai;
			fqmain.u_EventCount += 1;
			return false;
		case cmSetKakudaiCount:
			i_KakudaiCount = param;
			// Example: a target of 1.5 with g_fKakudai at 1.0 and param 40 gives a step of 0.0125.
			// The difference is taken from the current value, not the value at the time of
			// cmSetKakudai_pre. Param 0 gives a non-finite step that is never applied, because the
			// count is 0. A negative param counts away from 0 instead of down to it.
			fKakudai_d = (fKakudai_pre - Fqweb.g_fKakudai) / i_KakudaiCount;
			fqmain.u_EventCount += 1;
			return false;
			//---115
		case cmSetKakudaiFit:
			// Param 0 chooses height or width according to isTatenaga; a negative param always
			// fits height (SCREEN_Y / MapHeight) and a positive one always fits width. Example:
			// SCREEN_X 960 over MapWidth 640 gives 1.5. The result is then clamped to 1..2 like
			// any other scale value.
			if (param == 0)
			{
				//指定無しの場合は現在のウィンドウサイズに自動調整
				if ( fqmain.isTatenaga ) {
					Fqweb.g_fKakudai = Fqweb.SCREEN_Y / (float)fqmain.MapHeight;
				}  else {
					Fqweb.g_fKakudai = Fqweb.SCREEN_X / (float)fqmain.MapWidth;
				}
			}
			else if(param < 0){
				Fqweb.g_fKakudai = Fqweb.SCREEN_Y / (float)fqmain.MapHeight;
			}else{
				Fqweb.g_fKakudai = Fqweb.SCREEN_X / (float)fqmain.MapWidth;
			}
			Set_kakudai ();
			fqmain.u_EventCount += 1;
			return false;
		case cmSetFadeout_count:
			fqmain.Open_Fadeout_count = param;
			fqmain.u_EventCount += 1;
			return false;
		case cmSetFadein_count:
			fqmain.Open_Fadein_count = param;
			fqmain.u_EventCount += 1;
			return false;
			//---122
		case cmSetFade_dec_set:
			// A negative param restores Fade_count_dec_org. The opening scripts set 8 before
			// fading in and -1 before their final fade-out.
			if (param < 0) {
				fqmain.Fade_count_dec = fqmain.Fade_count_dec_org;
			} else {
				fqmain.Fade_count_dec = param;
			}
			fqmain.u_EventCount += 1;
			return false;
			//---130 
		case cmEffect_Jisin:
			// 地震大きさ
			if (param < 0) {
				// A negative param stops jisin at once; otherwise the count restarts at the new
				// limit. jisin_DYMAX is a separate command and keeps its last value, which is why
				// the scripts set it first.
				fqmain.jisin_Count = 0;
			} else {
				fqmain.jisin_CountLimmit = param;
				fqmain.jisin_Count = fqmain.jisin_CountLimmit;
			}
			fqmain.u_EventCount += 1;
			return false;
		case cmEffect_jisin_DYMAX:
			// 地震ＭＡＸ
			fqmain.jisin_DYMAX = param;
			fqmain.u_EventCount += 1;
			return false;
		case cmEffect_WindVx:
			// Wind params are in hundredths, so 20 gives 0.2.
			fqmain.gf_WindVx = param / 100.0f;
			fqmain.u_EventCount += 1;
			return false;
		case cmEffect_WindVy:
			fqmain.gf_WindVy = param / 100.0f;
			fqmain.u_EventCount += 1;
			return false;
			//--- 134
		case cmEffect_Fog:
			fqmain.gi_Effect = param;
			fqmain.u_EventCount += 1;
			return false;
		case cmEffect_AlphaSet:
			fqmain.alpha_count = param;
			fqmain.u_EventCount += 1;
			return false;
			//--- 140
		case cmSetumei_set:
			fqmain.iSetumeiStae = param;
			fqmain.u_EventCount += 1;
			return false;
			//--- 145
		case cmPoint_set:
			// The point counter always starts at 16. The param is the number of points.
			fqmain.MT_PointGetCont = 16;
			// Shown by KOUDOU_75, 104, 37, 49 and 47 with 100 or 200.
			fqmain.MT_PointGet = param;
			fqmain.u_EventCount += 1;
			return false;
			//--- 150
		case cmAttack_Jisin:
			// The attack commands take no param and return false, so an attack and the wait after
			// it start in the same call.
			fqmain.Manti_jisin ();
			fqmain.u_EventCount += 1;
			return false;
		case cmAttack_R_panchi:
			fqmain.Manti_R_panchi ();
			fqmain.u_EventCount += 1;
			return false;
		case cmAttack_L_panchi:
			fqmain.Manti_L_panchi ();
			fqmain.u_EventCount += 1;
			return false;
		case cmAttack_Tail:
			fqmain.Manti_Tail ();
			fqmain.u_EventCount += 1;
			return false;
		case cmAttack_Fire:
			fqmain.Manti_Fire ();
			fqmain.u_EventCount += 1;
			return false;
		}

		return true;
	}

	// マップ上のイベント番号からオートイベントを設定する
	public void SetAUTOEVENT(int num,int i) 
	{
		// num is the map event number and i selects a six-int record in fqmain.MAP_KANTI. Each
		// case either puts a script in FQ1AUTOEVENT and sets b_EventData, writes num into field 5
		// of record i, or does nothing. b_EventData is not cleared on entry.
		switch (num) {
		case 1000:
			// KOUDOU_5 sets 1882, so the first trigger while b_CanCamp is true runs cmItenGetNR 59
			// and later ones get KOUDOU_5_2.
			if (fqmain.b_CanCamp) {
				if (!fqmain.ItemBuffa_Check (1882)) {
					fqmain.FQ1AUTOEVENT = KOUDOU_5;
				} else {
					fqmain.FQ1AUTOEVENT = KOUDOU_5_2;
				}
				fqmain.b_EventData = true;
			} else {
				fqmain.MAP_KANTI [i * 6 + 5] = num;
			}
			break;

		case 1001:
			if (!fqmain.ItemBuffa_Check (1800)) {
				if (fqmain.isHonpen ()) {
					if (team.TOPHITO == team.HM_GOINKYO) {
						fqmain.FQ1AUTOEVENT = KOUDOU_27_ok;
						//---
					} else {
						fqmain.FQ1AUTOEVENT = KOUDOU_27_ng;
					}
					//--
				} else {
					fqmain.FQ1AUTOEVENT = KOUDOU_27_p;
				}
				fqmain.b_EventData = true;
			}	
			break;

		case 1002:
			// Events 1003 and 1002 share flag 1801. 1003 plays while it is unset and KOUDOU_104
			// sets it; 1002 plays only after that.
			if (fqmain.ItemBuffa_Check (1801)) {
				fqmain.FQ1AUTOEVENT = KOUDOU_33;
				fqmain.b_EventData = true;
			}	
			break;

		case 1003:
			if (!fqmain.ItemBuffa_Check (1801)) {
				fqmain.FQ1AUTOEVENT = KOUDOU_104;
				fqmain.b_EventData = true;
			}	
			break;

		case 1004:
			if (!fqmain.ItemBuffa_Check (1802)) {
				fqmain.FQ1AUTOEVENT = KOUDOU_39;
				fqmain.b_EventData = true;
			}	
			break;

		case 1005:
			if (!fqmain.ItemBuffa_Check (1803)) {
				fqmain.FQ1AUTOEVENT = KOUDOU_42;
				fqmain.b_EventData = true;
			}
			break;

		case 1006:
			if (fqmain.ItemBuffa_Check (1806)) {
				if (!fqmain.ItemBuffa_Check (1804)) {
					fqmain.FQ1AUTOEVENT = KOUDOU_49;
					fqmain.b_EventData = true;
				}
			} else {
				fqmain.MAP_KANTI [i * 6 + 5] = num;
			}
			break;

		case 1007:
			fqmain.FQ1AUTOEVENT = KOUDOU_107;
			fqmain.b_EventData = true;
			break;

		case 1008:
			// chnsuu stays -1, and nothing is chosen, unless hito_[0] exists, has CHN 3 and
			// NINZU[MyStartTeam] is 1. In that case allteam_chnsuu(0) decides: 0 picks KOUDOU_37,
			// any positive count picks KOUDOU_37_2, and a negative one picks nothing.
			if (team.sonzai_chk (0)) {
				int chnsuu = -1;
				if (team.hito_ [0].CHN == 3) {
					if (team.NINZU [team.MyStartTeam] == 1) {
						chnsuu = fqmain.allteam_chnsuu (0);
					}
				}

				if (chnsuu == 0) {
					fqmain.FQ1AUTOEVENT = KOUDOU_37;
					fqmain.b_EventData = true;
				} else if (chnsuu > 0) {
					fqmain.FQ1AUTOEVENT = KOUDOU_37_2;
					fqmain.b_EventData = true;
				}
			}
			break;

		case 1009:
			fqmain.FQ1AUTOEVENT = KOUDOU_31;
			fqmain.b_EventData = true;
			break;

		case 1010:
			if (!fqmain.ItemBuffa_Check (1805) && !fqmain.ItemBuffa_Check (1806)) {
				fqmain.FQ1AUTOEVENT = KOUDOU_49_1;
				fqmain.b_EventData = true;
			}
			break;

		case 1011:
			if (!fqmain.ItemBuffa_Check (1805)) {
				fqmain.FQ1AUTOEVENT = KOUDOU_49_2;
				fqmain.b_EventData = true;
			} else {
				fqmain.MAP_KANTI [i * 6 + 5] = num;
			}
			break;

		case 1012:
			if (!fqmain.ItemBuffa_Check (1804)) {
				fqmain.FQ1AUTOEVENT = KOUDOU_49_3;
				fqmain.b_EventData = true;
			}
			break;

		case 1013:
			if (fqmain.ItemBuffa_Check (1805) ) {
				if (!fqmain.ItemBuffa_Check (1806)) {
					fqmain.FQ1AUTOEVENT = KOUDOU_49_4;
					fqmain.b_EventData = true;
				}
			} else {
				fqmain.MAP_KANTI [i * 6 + 5] = num;
			}
			break;

		case 1014:
			break;

		case 1015:
			if (fqmain.ItemBuffa_Check (1812)) {
				fqmain.FQ1AUTOEVENT = KOUDOU_46;
				fqmain.b_EventData = true;
			}
			break;

		case 1016:
			if (!fqmain.ItemBuffa_Check (1813)) {
				// Item 22 (炎の石) is needed here. If a count is held, one is used up. Otherwise a
				// team member's copy is removed. Without the item, KOUDOU_50_1 only shows a
				// message.
				if (0 < fqmain.item_id_check (fqmain.NowMyTeam, 22)) {
					fqmain.FQ1AUTOEVENT = KOUDOU_50;
					fqmain.b_EventData = true;
					fqmain.item_dec (fqmain.NowMyTeam, 22, 1);
					Debug.Log("雪とけるイベントを起こした。");
				} else if (0 <= fqmain.item_id_inteam (fqmain.NowMyTeam, 22)) {
					fqmain.FQ1AUTOEVENT = KOUDOU_50;
					fqmain.b_EventData = true;
					fqmain.item_del_inteam (fqmain.NowMyTeam, 22);
					Debug.Log("雪とけるイベントを起こした：２");
				} else {
					fqmain.FQ1AUTOEVENT = KOUDOU_50_1;
					fqmain.b_EventData = true;
				}
			}
			break;

		case 1017:
			if (!fqmain.ItemBuffa_Check (1814)) {
				fqmain.FQ1AUTOEVENT = KOUDOU_51;
				fqmain.b_EventData = true;
			}	
			break;

		case 1018:
			fqmain.FQ1AUTOEVENT = KOUDOU_4_1;
			fqmain.b_EventData = true;
			break;

		case 1019:
			if (!fqmain.ItemBuffa_Check (1810)) {
				// Item 21 (古い鍵) is needed here, handled as in trigger 1016. Without the item, no
				// scene is set.
				if (0 < fqmain.item_id_check (fqmain.NowMyTeam, 21)) {
					fqmain.FQ1AUTOEVENT = KOUDOU_4_2;
					fqmain.b_EventData = true;
					fqmain.item_dec (fqmain.NowMyTeam, 21, 1);
					Debug.Log("潮が引くイベントを起こした。");
				} else if (0 <= fqmain.item_id_inteam (fqmain.NowMyTeam, 21)) {
					fqmain.FQ1AUTOEVENT = KOUDOU_4_2;
					fqmain.b_EventData = true;
					fqmain.item_del_inteam (fqmain.NowMyTeam, 21);
					Debug.Log("潮が引くイベントを起こした：２");
				}
			}
			break;

		case 1020:
			if (!fqmain.ItemBuffa_Check (1820) && fqmain.ItemBuffa_Check (1821)) {
				fqmain.FQ1AUTOEVENT = KOUDOU_95_1;
				fqmain.b_EventData = true;
			} else {
				fqmain.MAP_KANTI [i * 6 + 5] = num;
			}
			break;

		case 1021:
			if (!fqmain.ItemBuffa_Check (1821) && fqmain.ItemBuffa_Check (1822)) {
				fqmain.FQ1AUTOEVENT = KOUDOU_95_2;
				fqmain.b_EventData = true;
			} else {
				fqmain.MAP_KANTI [i * 6 + 5] = num;
			}
			break;

		case 1022:
			if (!fqmain.ItemBuffa_Check (1822)) {
				fqmain.FQ1AUTOEVENT = KOUDOU_95_3;
				fqmain.b_EventData = true;
			} else {
				fqmain.MAP_KANTI [i * 6 + 5] = num;
			};
			break;

		case 1023:
			break;

		case 1025:
			if (!fqmain.ItemBuffa_Check (1852)) {
				// GameLevel above 1 picks the variant that calls Monst_Set141 twice.
				if (1 < fqmain.GameLevel) {
					fqmain.FQ1AUTOEVENT = KOUDOU_141_h;
				} else {
					fqmain.FQ1AUTOEVENT = KOUDOU_141;
				}
				fqmain.b_EventData = true;
			}
			break;

		case 1030:
			if (!fqmain.ItemBuffa_Check (1856)) {
				fqmain.FQ1AUTOEVENT = KOUDOU_145;
				fqmain.b_EventData = true;
			}
			break;

		case 1040:
			fqmain.FQ1AUTOEVENT = KOUDOU_117_1;
			fqmain.b_EventData = true;
			break;

		case 1041:
			fqmain.FQ1AUTOEVENT = KOUDOU_117_2;
			fqmain.b_EventData = true;
			break;

		case 1045://霊水部屋
			// Plays only when TOPHITO equals HM_RITCHIMOND. Flag 170 picks message 1
			// (KOUDOU_114_b) over message 2.
			if (team.TOPHITO == team.HM_RITCHIMOND) {
				if (fqmain.ItemBuffa_Check (170)) {
					fqmain.FQ1AUTOEVENT = KOUDOU_114_b;
				} else {
					fqmain.FQ1AUTOEVENT = KOUDOU_114;
				}
				fqmain.b_EventData = true;
			}
			break;
		}

		// Every case that chose a script set b_EventData, so this starts it. Because the flag is
		// not cleared on entry, StartInit also runs if it was already true, even when no case
		// chose a script.
		if (fqmain.b_EventData) {
			fqmain.AUTOEVENT_StartInit ();
		}
	}

	// 所定のMap数のオートイベント用データを配列へセットする
	public void Map_EventSet(int Map_num)
	{
		// Unlike SetAUTOEVENT, this clears b_EventData first and does not call
		// AUTOEVENT_StartInit. When no case matches, FQ1AUTOEVENT keeps its previous array but the
		// gate stays closed.
		fqmain.b_EventData = false;
		//////////////////////
		//      オープニング      //
		/////////////////////
		switch (Map_num) {
		case 0: //     

			// The openings need fqmain.b_OpenEvent; only map 60's last branch runs without it.
			if (fqmain.b_OpenEvent) {
				fqmain.FQ1AUTOEVENT = KOUDOU_0_op;
				fqmain.b_EventData = true;
			}
			break;
			//=================================================
		case 152:		//#### 初めのマップ
			if (fqmain.b_OpenEvent) {
				fqmain.FQ1AUTOEVENT = KOUDOU_152_op;
				fqmain.b_EventData = true;
			}
			break;
			//=================================================
		case 21:
			if (fqmain.b_OpenEvent) {
				fqmain.FQ1AUTOEVENT = KOUDOU_21_op;
				fqmain.b_EventData = true;
			}
			break;
			//=================================================
		case 94:
			if (fqmain.b_OpenEvent) {
				fqmain.FQ1AUTOEVENT = KOUDOU_94_op;
				fqmain.b_EventData = true;
			}
			break;
			//=================================================
		case 25:
			if (fqmain.b_OpenEvent) {
				fqmain.FQ1AUTOEVENT = KOUDOU_25_op;
				fqmain.b_EventData = true;
			}
			break;
			//=================================================
		case 60:		
			// Map 60 tries three scenes in order. The opening runs while its flag and both 1930
			// and 1931 are unset. KOUDOU_60_h runs once 1930 and 1931 are both set and
			// FLAG_KOUDOU_60_h is unset. Otherwise KOUDOU_60 runs until FLAG_KOUDOU_60 is set.
			// With only one of 1930 and 1931 set, neither opening matches and the third branch
			// decides.
			if (fqmain.b_OpenEvent && !fqmain.ItemBuffa_Check(fqmain.FLAG_KOUDOU_60_op) && !fqmain.ItemBuffa_Check(1930) && !fqmain.ItemBuffa_Check(1931)) {
				fqmain.FQ1AUTOEVENT = KOUDOU_60_op;
				fqmain.b_EventData = true;
			}  else  if (fqmain.b_OpenEvent && !fqmain.ItemBuffa_Check(fqmain.FLAG_KOUDOU_60_h) && fqmain.ItemBuffa_Check(1930) && fqmain.ItemBuffa_Check(1931)) {
				fqmain.FQ1AUTOEVENT = KOUDOU_60_h;
				fqmain.b_EventData = true;
				fqmain.b_AutoNoSkip = true;
			} else if (!fqmain.ItemBuffa_Check(fqmain.FLAG_KOUDOU_60)) {
				fqmain.FQ1AUTOEVENT = KOUDOU_60;
				fqmain.b_EventData = true;
			}
			break;
			//=================================================
		case 42:
			if (fqmain.b_OpenEvent) {
				fqmain.FQ1AUTOEVENT = KOUDOU_42_op;
				fqmain.b_EventData = true;
			}
			break;
		case 47:
			if (fqmain.b_OpenEvent) {
				fqmain.FQ1AUTOEVENT = KOUDOU_47_op;
				fqmain.b_EventData = true;
			}
			break;
		case 132:
			if (fqmain.b_OpenEvent) {
				// After FLAG_KOUDOU_132_op is set, map 132 gets KOUDOU_132_op2, which has no event
				// guard of its own.
				if (fqmain.ItemBuffa_Check (fqmain.FLAG_KOUDOU_132_op)) {
					fqmain.FQ1AUTOEVENT = KOUDOU_132_op2;
				} else {
					fqmain.FQ1AUTOEVENT = KOUDOU_132_op;
				}
				fqmain.b_EventData = true;
			}
			break;
		// Maps 202 and 203 share KOUDOU_203_op.
		case 203:
			case 202:
				if (fqmain.b_OpenEvent) {
					fqmain.FQ1AUTOEVENT = KOUDOU_203_op;
					fqmain.b_EventData = true;
				}
			break;
		default:
			break;

		}
	}
		
	public void LASSBOSS_EventSet()
	{
		// Picks by r: below 2 gives KOUDOU_145_4, 2 or 3 gives _5, 4 or 5 gives _3, 6 or 7 gives
		// _2, and 8 and above gives _1. If random(12) yields 0 to 11, _1 gets four values and each
		// of the others gets two. Only FQ1AUTOEVENT is set; opening the gate and starting the
		// script are left to the caller.
		int r = fqmain.random (12);
		if (r < 2) {
			fqmain.FQ1AUTOEVENT = KOUDOU_145_4;
		} else if (r < 4) {
			fqmain.FQ1AUTOEVENT = KOUDOU_145_5;
		} else if (r < 6) {
			fqmain.FQ1AUTOEVENT = KOUDOU_145_3;
		} else if (r < 8) {
			fqmain.FQ1AUTOEVENT = KOUDOU_145_2;
		} else {
			fqmain.FQ1AUTOEVENT = KOUDOU_145_1;
		}
	}
}
