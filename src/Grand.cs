using UnityEngine;

// The ground: draws the field map and the world map, keeps the view inside them, and answers the
// units' wall questions from mapatrdata (one byte a 16-dot tile, row after row; bit 2 = wall).
public class Grand : MonoBehaviour
{
	public float moku_X;
	public float moku_Y;

	static Main fqmain;
	static FQWEB Fqweb;
	static TeamManeger team;

	// Steps of the directions 0 up, 1 left, 2 down, 3 right.
	int[] DIR_X = { 0, -1, 0, 1 };
	int[] DIR_Y = { -1, 0, 1, 0 };
	// How far along a wall a way round is looked for.
	int KABE_SARTCH = 16;
	// Field view pushed while the world map is shown.
	int DispMapX_push = -1;
	int DispMapY_push = -1;

	void Awake()
	{
		GameObject MainCamera = GameObject.Find("MainCamera");
		fqmain = MainCamera.GetComponent<Main>();
		Fqweb = MainCamera.GetComponent<FQWEB>();
		team = MainCamera.GetComponent<TeamManeger>();
	}

	// Attribute byte of tile (x, y), or -1 outside the map.
	int atr(int x, int y)
	{
		if (x < 0 || y < 0 || x >= fqmain.MAP_XLM_U || y >= fqmain.MAP_YLM_U) return -1;
		int ad = y * fqmain.MAP_XLM_U + x;
		if (fqmain.mapatrdata == null || ad >= fqmain.mapatrdata.Length) return -1;
		return fqmain.mapatrdata[ad];
	}

	// A box of tiles: 0 free, 1 a wall in it, 2 part of it outside the map.
	int hani(int x, int y, int w, int h)
	{
		int ret = 0;
		if (w < 1) w = 1;
		if (h < 1) h = 1;
		for (int j = y; j < y + h; j++) {
			for (int i = x; i < x + w; i++) {
				int a = atr(i, j);
				if (a < 0) return 2;
				if ((a & 4) != 0) ret = 1;
			}
		}
		return ret;
	}

	// One step of a c_size body from (x, y) toward d: 0 free, 1 wall, 2 map edge. The head row
	// of a big body may overlap a wall, as at placement.
	int step_atari(int d, float x, float y, int ctok, int c_size)
	{
		int nx = (int)x + DIR_X[d];
		int ny = (int)y + DIR_Y[d];
		if (nx < fqmain.MAP_XS || ny < fqmain.MAP_YS || nx + c_size > fqmain.MAP_XE || ny + c_size > fqmain.MAP_YE) return 2;
		if ((ctok & 16) != 0) return 0;
		if (c_size > 1) return hani(nx, ny + 1, c_size, c_size - 1);
		return hani(nx, ny, 1, 1);
	}

	public bool map_hani_atari(float x, float y, int sizeX, int sizeY)
	{
		return hani((int)x, (int)y, sizeX, sizeY) != 0;
	}

	// The direction to take when heading dir_h: dir_h itself when free (fqmain.Kabe_len -1), else
	// the side along the wall with the shorter way round (its length in fqmain.Kabe_len).
	// No way round: -1, or -2 with the map edge beside; -10 - dir: the map edge ahead.
	public int go_keisan(int dir_h, float f_X, float f_Y, int ctok, int c_size)
	{
		int d = dir_h & 3;
		int c = step_atari(d, f_X, f_Y, ctok, c_size);
		fqmain.Kabe_len = -1;
		if (c == 0) return d;
		if (c == 2) return -10 - d;
		int ret = -1;
		int len = KABE_SARTCH + 1;
		int edge = 0;
		for (int k = 1; k <= 3; k += 2) {
			int s = (d + k) & 3;
			int cs = step_atari(s, f_X, f_Y, ctok, c_size);
			if (cs != 0) {
				if (cs == 2) edge++;
				continue;
			}
			int l = kabe_len(d, s, f_X, f_Y, ctok, c_size);
			if (ret < 0 || l < len) {
				ret = s;
				len = l;
			}
		}
		if (ret < 0 || len > KABE_SARTCH) return (edge > 0) ? -2 : -1;
		fqmain.Kabe_len = len;
		return ret;
	}

	// Steps along s until the way toward d opens; KABE_SARTCH + 1 when it does not.
	int kabe_len(int d, int s, float x, float y, int ctok, int c_size)
	{
		for (int i = 1; i <= KABE_SARTCH; i++) {
			if (step_atari(s, x, y, ctok, c_size) != 0) break;
			x += DIR_X[s];
			y += DIR_Y[s];
			if (step_atari(d, x, y, ctok, c_size) == 0) return i;
		}
		return KABE_SARTCH + 1;
	}

	// Walking along walls: d when free, else the turn (right first when migi is 1, left first when
	// 0), else -1.
	public int Tutai_idosub(int d, float f_X, float f_Y, int migi, int ctok, int c_size)
	{
		d &= 3;
		if (step_atari(d, f_X, f_Y, ctok, c_size) == 0) return d;
		int t1 = (migi != 0) ? (d + 3) & 3 : (d + 1) & 3;
		if (step_atari(t1, f_X, f_Y, ctok, c_size) == 0) return t1;
		int t2 = (t1 + 2) & 3;
		if (step_atari(t2, f_X, f_Y, ctok, c_size) == 0) return t2;
		return -1;
	}

	// Direction from (f_X, f_Y) toward (mx, my) along the longer axis (the shorter one when
	// siko_c4 is set and it is not 0); -1 when already there.
	public int Nerai_xy(float f_X, float f_Y, float mx, float my, int siko_c4)
	{
		int dx = (int)mx - (int)f_X;
		int dy = (int)my - (int)f_Y;
		if (dx == 0 && dy == 0) return -1;
		int ax = (dx < 0) ? -dx : dx;
		int ay = (dy < 0) ? -dy : dy;
		bool yoko = (ax >= ay);
		if (siko_c4 != 0 && ax != 0 && ay != 0) yoko = !yoko;
		if (yoko) return (dx < 0) ? 1 : 3;
		return (dy < 0) ? 0 : 2;
	}

	public int Nerai(float f_X, float f_Y, int Map_Mouse_X, int Map_Mouse_Y, int siko_c4)
	{
		return Nerai_xy(f_X, f_Y, Map_Mouse_X, Map_Mouse_Y, siko_c4);
	}

	// Direction away from (mx, my). With kabe_yoke set, a walled way (for a body of the usual 2 tiles)
	// is replaced by a free side.
	public int Nige(float f_X, float f_Y, float mx, float my, int kabe_yoke)
	{
		int d = Nerai_xy(f_X, f_Y, mx, my, 0);
		if (d < 0) return -1;
		d = (d + 2) & 3;
		if (kabe_yoke == 0 || step_atari(d, f_X, f_Y, 0, 2) == 0) return d;
		for (int k = 1; k <= 3; k += 2) {
			int s = (d + k) & 3;
			if (step_atari(s, f_X, f_Y, 0, 2) == 0) return s;
		}
		return d;
	}

	// Formation place (pos1, pos2) made reachable: kept in the map, and moved from a wall back
	// toward the member until a free spot. The result is in moku_X/moku_Y.
	public void kaihi_hosei(float x, float y, int pos1, int pos2, int ctok, int cSize)
	{
		float tx = lim(pos1, fqmain.MAP_XS, fqmain.MAP_XE - cSize);
		float ty = lim(pos2, fqmain.MAP_YS, fqmain.MAP_YE - cSize);
		if ((ctok & 16) == 0) {
			while (((int)tx != (int)x || (int)ty != (int)y) && map_hani_atari(tx, ty + 1, cSize, cSize - 1)) {
				int d = Nerai_xy(tx, ty, x, y, 0);
				tx += DIR_X[d];
				ty += DIR_Y[d];
			}
		}
		moku_X = tx;
		moku_Y = ty;
	}

	int lim(int v, int a, int b)
	{
		return (v < a) ? a : ((v > b) ? b : v);
	}

	// Size in dots of what is shown: the world map or the field map.
	public int scr_w()
	{
		if (fqmain.isAllMap && Fqweb.ALLMAPAL != null) return Fqweb.ALLMAPAL.width;
		return fqmain.MapWidth;
	}

	public int scr_h()
	{
		if (fqmain.isAllMap && Fqweb.ALLMAPAL != null) return Fqweb.ALLMAPAL.height;
		return fqmain.MapHeight;
	}

	// Keeps the view inside the map.
	public void scr_limit()
	{
		int mx = scr_w() - (int)(fqmain.DRAW_SCR_X / Fqweb.g_fKakudai);
		int my = scr_h() - (int)(fqmain.DRAW_SCR_Y / Fqweb.g_fKakudai);
		fqmain.DispMapX = lim(fqmain.DispMapX, 0, (mx < 0) ? 0 : mx);
		fqmain.DispMapY = lim(fqmain.DispMapY, 0, (my < 0) ? 0 : my);
	}

	public void MapScroll(int u_EventScrollDir, int sc_pitch)
	{
		fqmain.DispMapX += DIR_X[u_EventScrollDir & 3] * sc_pitch;
		fqmain.DispMapY += DIR_Y[u_EventScrollDir & 3] * sc_pitch;
		scr_limit();
	}

	// Centres the field view on map dots (x, y), a little above the middle as units are scrolled
	// (CASIMOTOHOSEI). pitch > 0 moves at most pitch dots toward it.
	public void Hito_screen_d(float x, float y, int pitch)
	{
		int nx = (int)(x - fqmain.DRAW_SCR_X / 2 / Fqweb.g_fKakudai);
		int ny = (int)(y - (fqmain.DRAW_SCR_Y / 2 - fqmain.CASIMOTOHOSEI) / Fqweb.g_fKakudai);
		if (pitch > 0) {
			nx = fqmain.DispMapX + lim(nx - fqmain.DispMapX, -pitch, pitch);
			ny = fqmain.DispMapY + lim(ny - fqmain.DispMapY, -pitch, pitch);
		}
		fqmain.DispMapX = nx;
		fqmain.DispMapY = ny;
		scr_limit();
	}

	public void Hito_screen_allmap(float x, float y)
	{
		fqmain.DispMapX = (int)(x - fqmain.DRAW_SCR_X / 2 / Fqweb.g_fKakudai);
		fqmain.DispMapY = (int)(y - fqmain.DRAW_SCR_Y / 2 / Fqweb.g_fKakudai);
		scr_limit();
	}

	// After a field map is loaded (MapWidth/Height set from its textures).
	public void Grand_init()
	{
		fqmain.Screen_Hito = -1;
		moku_X = moku_Y = 0;
		if (DispMapX_push >= 0) {
			fqmain.DispMapX = DispMapX_push;
			fqmain.DispMapY = DispMapY_push;
		}
		DispMapX_push = DispMapY_push = -1;
		fqmain.Set_Draw_Offset();
	}

	// Entering the world map: the field view is kept for the way back.
	public void Grand_init_base()
	{
		if (DispMapX_push < 0) {
			DispMapX_push = fqmain.DispMapX;
			DispMapY_push = fqmain.DispMapY;
		}
		fqmain.Set_Draw_Offset();
	}

	// Layout changed (bars, screen, load): the view is fitted again and follows the unit.
	public void Screen_Tyousei()
	{
		fqmain.Screen_ParaSet(true);
		fqmain.Set_Draw_Offset();
		if (!fqmain.isAllMap && fqmain.Control_Hito >= 0 && team.hito_ != null && team.hito_[fqmain.Control_Hito] != null) {
			Hito_screen_d(team.hito_[fqmain.Control_Hito].f_X * 16f, team.hito_[fqmain.Control_Hito].f_Y * 16f, 0);
		}
	}

	void paint_map(Texture tex)
	{
		if (tex == null) return;
		float k = Fqweb.g_fKakudai;
		float f = fqmain.fScale;
		float sw = System.Math.Min(fqmain.DRAW_SCR_X / k, tex.width - fqmain.DispMapX);
		float sh = System.Math.Min(fqmain.DRAW_SCR_Y / k, tex.height - fqmain.DispMapY);
		float dx = fqmain.Draw_Offset_X + fqmain.GameSX;
		float dy = fqmain.Draw_Offset_Y + fqmain.GameSY + fqmain.jisin_Y;
		Fqweb.DrawTextureWithTexCoords_(new Rect(dx * f, dy * f, sw * k * f, sh * k * f), new Rect(fqmain.DispMapX, fqmain.DispMapY, sw, sh), tex);
	}

	public void paint_allmapgrand()
	{
		paint_map(Fqweb.ALLMAPAL);
	}

	public void paint_grand()
	{
		if (fqmain.isAllMap) {
			paint_allmapgrand();
		} else {
			paint_map(fqmain.MapLtex);
		}
	}

}
