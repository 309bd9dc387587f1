/*
 * Drives Main.InputCheck_main with made-up GUI events and checks the control state they leave:
 * held keys and their codes, presses kept in logical coordinates, taps on the title, camp and
 * command icons, presses on Status menus, field and world-map drags, the portrait layout and the
 * pace of each game speed. Each test starts a new game through Scene, which puts it on the field
 * with nothing blocking input. Send turns a logical point into screen pixels. Tap and MenuPress
 * order the down, Repaint and up events as the GUI delivers a click.
 */
using System.IO;
using System.Reflection;
using FQStart;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[Collection("engine")]
public class InputTests : FreshPrefs
{
	// Scene1 started as the start starts it, put on the field (GameStep 40, the opening over) of the
	// 960x640 screen.
	static Main Scene()
	{
		// The opening, out-of-mouse and auto flags are cleared so that no scene or mode swallows
		// the input under test.
		Runner r = new Runner(new StringWriter());
		r.EnterID("alice", "secret");
		r.Frame();
		Main m = GameObject.Find("MainCamera").GetComponent<Main>();
		m.Screen_ParaSet(true);
		m.GameStep = 40;
		m.GameMode = 3;
		m.b_OpenEvent = m.b_OutOfMouse = m.b_AutoMode = false;
		return m;
	}

	static Status St(Main m) { return m.gameObject.GetComponent<Status>(); }

	static void Send(Main m, EventType t, float x, float y, KeyCode k = KeyCode.None)
	{
		// mousePosition is in screen pixels, so the logical point is multiplied by fScale. At
		// fScale 2, (100, 150) goes in as (200, 300) and Main reads it back as MouseX 100, MouseY
		// 150.
		Event.current = new Event(t) { mousePosition = new Vector2(x * m.fScale, y * m.fScale), keyCode = k };
		m.InputCheck_main();
	}

	static void Tap(Main m, float x, float y)
	{
		// A whole click is sent: down, one Repaint while it is held, then up.
		Send(m, EventType.MouseDown, x, y);
		Send(m, EventType.Repaint, x, y);
		Send(m, EventType.MouseUp, x, y);
	}

	[Theory]
	[InlineData(KeyCode.UpArrow, 0)]
	[InlineData(KeyCode.LeftArrow, 1)]
	[InlineData(KeyCode.DownArrow, 2)]
	[InlineData(KeyCode.RightArrow, 3)]
	[InlineData(KeyCode.Space, 5)]
	[InlineData(KeyCode.X, 6)]
	[InlineData(KeyCode.Escape, 99)]
	public void KeyIsControlKeyWhileHeld(KeyCode k, int code)
	{
		Main m = Scene();
		m.GameStep = 50;
		// Run at GameStep 50. Each key gives its code only from KeyDown to KeyUp, after which
		// Control_Key falls back to -1 and b_KeyPressd clears.
		Send(m, EventType.KeyDown, 0, 0, k);
		Send(m, EventType.Repaint, 0, 0);
		Assert.Equal(code, m.Control_Key);
		Assert.True(m.b_KeyPressd);
		Send(m, EventType.KeyUp, 0, 0, k);
		Assert.Equal(-1, m.Control_Key);
		Assert.False(m.b_KeyPressd);
	}

	[Fact]
	public void ReturnConfirmsLikeAClick()
	{
		Main m = Scene();
		// Return sets Bottan_L as a left click does but gives no control code. Its KeyUp clears
		// MouseBK as well, even after MouseBK was set.
		Send(m, EventType.KeyDown, 0, 0, KeyCode.Return);
		Assert.True(m.Bottan_L && m.b_KeyPressd);
		Assert.Equal(-1, m.Control_Key);
		m.MouseBK = true;
		Send(m, EventType.KeyUp, 0, 0, KeyCode.Return);
		Assert.False(m.Bottan_L || m.b_KeyPressd || m.MouseBK);
	}

	// A new game whose opening has ended (as its closing scene ends it), on team 0's field: a held
	// arrow key walks the controlled leader, down past its own member that stands below it in the
	// formation.
	[Fact]
	public void HeldKeyWalksTheLeaderOnTheField()
	{
		Runner r = new Runner(new StringWriter());
		r.EnterID("alice", "secret");
		r.Run(20);
		Main m = GameObject.Find("MainCamera").GetComponent<Main>();
		// The closing scene's flag plus OpeningEventEnd ends the opening. Frames then run, at most
		// 200, until GameStep reaches the field's 40.
		m.ItemBuffa_Set(m.FLAG_KOUDOU_60_h);
		m.OpeningEventEnd();
		TeamManeger t = m.gameObject.GetComponent<TeamManeger>();
		for (int i = 0; i < 200 && m.GameStep != 40; i++) r.Run(1);
		float y = t.Hito_f_Y(m.Control_Hito);
		// The script line names the current sceneFrame, so the DownArrow press falls inside the 40
		// frames run next.
		r.LoadScript(r.sceneFrame + " key DownArrow 30");
		r.Run(40);
		Assert.True(t.Hito_f_Y(m.Control_Hito) > y);
	}

	[Fact]
	public void PressIsHeldInLogicalUnitsUntilRelease()
	{
		Main m = Scene();
		m.fScale = 2;
		// The raw pixel position is set directly here. At fScale 2, (200, 300) is stored as MouseX
		// 100, MouseY 150.
		Event.current = new Event(EventType.MouseDown) { mousePosition = new Vector2(200, 300) };
		m.InputCheck_main();
		Send(m, EventType.Repaint, 100, 150);
		Assert.Equal(100, m.MouseX);
		Assert.Equal(150, m.MouseY);
		Assert.True(m.Bottan_L);
		// MouseBK is set so that its clearing by MouseUp can be checked.
		m.MouseBK = true;
		Send(m, EventType.MouseUp, 100, 150);
		Assert.False(m.Bottan_L || m.MouseBK);
	}

	[Fact]
	public void TitleIconsOpenAndCloseTheirMenus()
	{
		Main m = Scene();
		Status st = St(m);
		// Each tap lands at the icon's x + 24, ic_y + 24, inside its box. A second tap on the book
		// closes it. The pause icon goes from off to 1, and Escape closes the open pause and
		// leaves Control_Key at -1.
		Tap(m, st.ic_system + 24, st.ic_y + 24);
		Assert.Equal(m.Pouse_SYSTEM, m.i_Pouse);
		Tap(m, st.ic_book + 24, st.ic_y + 24);
		Assert.Equal(m.Pouse_BOOK, m.i_Pouse);
		Tap(m, st.ic_book + 24, st.ic_y + 24);
		Assert.Equal(m.Pouse_off, m.i_Pouse);
		Tap(m, st.ic_soku + 24, st.ic_y + 24);
		Assert.Equal(m.Pouse_MANUAL, m.i_Pouse);
		Tap(m, st.ic_pouse + 24, st.ic_y + 24);
		Assert.Equal(m.Pouse_off, m.i_Pouse);
		Tap(m, st.ic_pouse + 24, st.ic_y + 24);
		Assert.Equal(1, m.i_Pouse);
		Send(m, EventType.KeyDown, 0, 0, KeyCode.Escape);
		Assert.Equal(m.Pouse_off, m.i_Pouse);
		Assert.Equal(-1, m.Control_Key);
	}

	// A press at (x, y) seen by a Status menu at the Repaint, as Status.paint runs it.
	static void MenuPress(Main m, string menu, float x, float y)
	{
		// The menu method runs between the Repaint and MouseUp, while Bottan_L is still set from
		// the press.
		Send(m, EventType.MouseDown, x, y);
		Send(m, EventType.Repaint, x, y);
		typeof(Status).GetMethod(menu, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(St(m), null);
		Send(m, EventType.MouseUp, x, y);
	}

	// The manual menu's box is as wide as its own longest row (全体図を見る: 6 × 20 + FONTSIZE_L 16),
	// and a press on its first row opens page 1.
	[Fact]
	public void ManualMenuFitsItsRowsAndOpensThePagePressed()
	{
		Main m = Scene();
		Status st = St(m);
		Tap(m, st.ic_soku + 24, st.ic_y + 24);
		MenuPress(m, "manual_menu", 360, m.TITLE_BAR_YL + 16);
		// The Engine's private drawing list holds the draw calls. The last "steam" texture drawn
		// gives the box width: 136 = 6 × 20 + 16 once divided by fScale.
		var drawn = (System.Collections.Generic.List<Draw>)typeof(Engine).GetField("drawing", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		Assert.Equal(136, drawn.FindLast(d => d.texture == "steam").rect.width / m.fScale, 0);
		Assert.Equal(1, m.MANUAL_NUM);
	}

	[Fact]
	public void SystemMenuSetsTheSpeedAndHidesTheUnderBar()
	{
		Main m = Scene();
		Status st = St(m);
		Tap(m, st.ic_system + 24, st.ic_y + 24);
		// Presses at fixed logical points of the open system menu. (440, 106) picks the fastest
		// speed, a wait of 0. The presses at (300, 246) and (440, 302) together leave the under
		// bar hidden, with the menu still open.
		MenuPress(m, "system_menu", 440, 106);
		Assert.Equal(0f, m.Sys_SikouWait);
		MenuPress(m, "system_menu", 300, 246);
		MenuPress(m, "system_menu", 440, 302);
		Assert.False(m.g_bDispUnderBar);
		Assert.Equal(0, m.SITA_STATE_YL);
		Assert.Equal(m.Pouse_SYSTEM, m.i_Pouse);
	}

	// The three game speeds (0.04 s, 0.03 s, 0) on the engine's 0.02 s frames: a tick every other
	// frame, two in three, one a frame.
	[Fact]
	public void EachGameSpeedHasItsOwnPace()
	{
		Main m = Scene();
		m.isSikouStop = true;
		float[] wait = { 0.04f, 0.03f, 0f };
		int[] ticks = { 30, 40, 60 };
		// Each speed's ticks are counted over 60 frames of 0.02 s, after one FQ_Main that follows
		// a jump of 10 frames. That is 1.2 s: 1.2 / 0.04 = 30 ticks, 1.2 / 0.03 = 40, and a wait
		// of 0 gives one tick each frame, 60.
		for (int k = 0; k < 3; k++) {
			m.Sys_SikouWait = wait[k];
			Engine.frameCount += 10;
			m.FQ_Main();
			int c = m.Sys_Count1;
			for (int i = 0; i < 60; i++) {
				Engine.frameCount++;
				m.FQ_Main();
			}
			Assert.Equal(ticks[k], m.Sys_Count1 - c);
		}
	}

	[Fact]
	public void CampIconsOpenTheBookAndManualAndGoBack()
	{
		Main m = Scene();
		Status st = St(m);
		m.GameStep = 50;
		// In the camp at GameStep 50, the book icon sets camp_state 70 and the manual icon 80. The
		// camp icon's first tap only clears the open manual page (MANUAL_NUM 0) and leaves
		// Control_Key -1. Its second tap gives Control_Key 99.
		m.camp_state = 2;
		Tap(m, st.ic_book_c + 24, st.ic_y + 24);
		Assert.Equal(70, m.camp_state);
		Tap(m, st.ic_book_c + 24, st.ic_y + 24);
		Tap(m, st.ic_soku_c + 24, st.ic_y + 24);
		Assert.Equal(80, m.camp_state);
		m.MANUAL_NUM = 3;
		Tap(m, st.ic_camp_c + 24, st.ic_y + 24);
		Assert.Equal(0, m.MANUAL_NUM);
		Assert.Equal(-1, m.Control_Key);
		Tap(m, st.ic_camp_c + 24, st.ic_y + 24);
		Assert.Equal(99, m.Control_Key);
	}

	[Fact]
	public void IconEdgeAndOpenYesNoAreLeftAlone()
	{
		Main m = Scene();
		Status st = St(m);
		// A tap on the icon's left edge (no +24) opens nothing. While the reload yes/no is open,
		// the system and pause icons leave it as it is.
		Tap(m, st.ic_system, st.ic_y + 24);
		Assert.Equal(m.Pouse_off, m.i_Pouse);
		m.i_Pouse = m.Pouse_RELOAD;
		Tap(m, st.ic_system + 24, st.ic_y + 24);
		Tap(m, st.ic_pouse + 24, st.ic_y + 24);
		Assert.Equal(m.Pouse_RELOAD, m.i_Pouse);
	}

	[Fact]
	public void CommandIconsSetTheTeamsCommand()
	{
		Main m = Scene();
		Status st = St(m);
		m.Control_Team = 2;
		int[] ic = { st.ic_tuujyo, st.ic_kouige, st.ic_nige, st.ic_teisi };
		// Going from the last icon to the first, each tap changes the controlled team's
		// CommandCode to that icon's index: tuujyo 0, kouige 1, nige 2, teisi 3.
		for (int i = 3; i >= 0; i--)
		{
			Tap(m, ic[i] + 24, st.ic_y + 24);
			Assert.Equal(i, m.CommandCode[2]);
		}
	}

	[Fact]
	public void NoIconsWhileASceneRunsOrInKanaMode()
	{
		Main m = Scene();
		Status st = St(m);
		// With b_OutOfMouse the press still sets Bottan_L but MouseBK stays false. With b_AutoMode
		// a whole tap on the system icon opens no menu.
		m.b_OutOfMouse = true;
		Send(m, EventType.MouseDown, st.ic_system + 24, st.ic_y + 24);
		Assert.True(m.Bottan_L);
		Assert.False(m.MouseBK);
		Send(m, EventType.MouseUp, st.ic_system + 24, st.ic_y + 24);
		m.b_OutOfMouse = false;
		m.b_AutoMode = true;
		Tap(m, st.ic_system + 24, st.ic_y + 24);
		Assert.Equal(m.Pouse_off, m.i_Pouse);
	}

	[Fact]
	public void FieldPressWalksTowardTheTileUntilRelease()
	{
		Main m = Scene();
		// With DispMapX 160, x 480 is tile (160 + 480) / 16 = 40, and the drag to 500 gives (160 +
		// 500) / 16 = 41.25, so 41. A press at y 450 starts no drag.
		m.GameSY = 40;
		m.DispMapX = 160;
		Send(m, EventType.MouseDown, 480, 300);
		Assert.True(m.DragFlag);
		Assert.Equal(40, m.Map_Mouse_X);
		Assert.Equal(16, m.Map_Mouse_Y);
		Send(m, EventType.MouseDrag, 500, 340);
		Assert.Equal(41, m.Map_Mouse_X);
		Send(m, EventType.MouseUp, 500, 340);
		Assert.False(m.DragFlag);
		Send(m, EventType.MouseDown, 480, 450);
		Assert.False(m.DragFlag);
	}

	[Fact]
	public void WorldMapPadFollowsTheDrag()
	{
		Main m = Scene();
		// On the world map a press becomes a cross pad. Direction 5 is pressed with no direction,
		// and the others follow the arrow keys' codes (0 up, 3 right). A drag of (+40, +10) gives
		// 3 with dx 2, and (−10, −50) gives 0 with dy −3. Release sets −1.
		m.isAllMap = true;
		Send(m, EventType.MouseDown, 480, 300);
		Assert.True(m.isCrossKey);
		Assert.Equal(5, m.g_iCrossKeyIn);
		Send(m, EventType.MouseDrag, 520, 310);
		Assert.Equal(3, m.g_iCrossKeyIn);
		Assert.Equal(2, m.giCrossKey_dx);
		Send(m, EventType.MouseDrag, 470, 250);
		Assert.Equal(0, m.g_iCrossKeyIn);
		Assert.Equal(-3, m.giCrossKey_dy);
		Send(m, EventType.MouseUp, 470, 250);
		Assert.False(m.isCrossKey);
		Assert.Equal(-1, m.g_iCrossKeyIn);
	}

	[Fact]
	public void PortraitFireKeyCommandsAndFixedCrossKey()
	{
		// The screen size is the Engine's static state shared by later tests, so finally puts back
		// 960x640.
		Engine.screenWidth = 640;
		Engine.screenHeight = 960;
		try
		{
			Main m = Scene();
			Status st = St(m);
			// The fire key counts as on only between its press and its release.
			Send(m, EventType.MouseDown, st.ic_fire_kanti_xs + 8, st.ic_fire_y + 8);
			Assert.True(m.b_FireKeyOn);
			Send(m, EventType.MouseUp, st.ic_fire_kanti_xs + 8, st.ic_fire_y + 8);
			Assert.False(m.b_FireKeyOn);
			// In portrait the command icons sit on the second row, ic_y2.
			Tap(m, st.ic_nige + 24, st.ic_y2 + 24);
			Assert.Equal(2, m.CommandCode[m.Control_Team]);
			FQWEB w = m.gameObject.GetComponent<FQWEB>();
			// TateComIcon sees the bottom-centre press at the Repaint and turns on the fixed cross
			// key.
			Send(m, EventType.MouseDown, w.SCREEN_X / 2, w.SCREEN_Y - 8);
			Send(m, EventType.Repaint, w.SCREEN_X / 2, w.SCREEN_Y - 8);
			st.TateComIcon();
			Send(m, EventType.MouseUp, w.SCREEN_X / 2, w.SCREEN_Y - 8);
			Assert.True(m.b_USE_KOTEIKEY);
			// A press inside the fixed key's box reads as up (0). Dragging to (+120, +64) from its
			// corner reads as right (3).
			Send(m, EventType.MouseDown, st.croskey_kotei_x + 64, st.croskey_kotei_y + 10);
			Assert.True(m.isKoteiKey);
			Assert.Equal(0, m.g_iCrossKeyIn);
			Send(m, EventType.MouseDrag, st.croskey_kotei_x + 120, st.croskey_kotei_y + 64);
			Assert.Equal(3, m.g_iCrossKeyIn);
			Send(m, EventType.MouseUp, st.croskey_kotei_x + 120, st.croskey_kotei_y + 64);
			Assert.False(m.isKoteiKey);
		}
		finally
		{
			Engine.screenWidth = 960;
			Engine.screenHeight = 640;
		}
	}

	[Fact]
	public void UnderBarHidesAndComesBack()
	{
		Main m = Scene();
		m.g_bDispUnderBar = false;
		// change_underbar sizes the bar from g_bDispUnderBar: 0 when hidden, 88 when shown on this
		// screen.
		m.change_underbar();
		Assert.Equal(0, m.SITA_STATE_YL);
		m.g_bDispUnderBar = true;
		m.change_underbar();
		Assert.Equal(88, m.SITA_STATE_YL);
	}

	[Theory]
	[InlineData(0, true, true, false)]
	[InlineData(1, true, false, false)]
	[InlineData(2, true, false, true)]
	[InlineData(3, false, false, false)]
	public void GaugeRowSetsTheBars(int row, bool life, bool fatig, bool tekiNomi)
	{
		Main m = Scene();
		// DispGage picks the bars by row: 0 life and fatigue, 1 life only, 2 life for enemies
		// only, 3 none.
		m.DispGage = row;
		m.Set_gage();
		Assert.Equal(life, m.b_DrawLife);
		Assert.Equal(fatig, m.b_DrawFatig);
		Assert.Equal(tekiNomi, m.b_DrawLifeTekiNomi);
	}

	// The start's --screen WxH: a screen taller than wide gets the portrait layout.
	[Fact]
	public void StartOptionSetsATallScreen()
	{
		try
		{
			// Console output is silenced while Program.Main runs. --prefs points it at this test's
			// own save file.
			System.IO.TextWriter o = System.Console.Out;
			System.Console.SetOut(System.IO.TextWriter.Null);
			Program.Main(new[] { "--screen", "640x960", "--frames", "2", "--prefs", prefs });
			System.Console.SetOut(o);
			Assert.Equal(new[] { 640, 960 }, new[] { Screen.width, Screen.height });
			Assert.True(GameObject.Find("MainCamera").GetComponent<Main>().isTatenaga);
		}
		finally
		{
			Engine.screenWidth = 960;
			Engine.screenHeight = 640;
		}
	}
}
