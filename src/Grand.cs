using UnityEngine;

public class Grand : MonoBehaviour
{
	public float moku_X;
	public float moku_Y;
	public int go_keisan(int dir_h, float f_X, float f_Y, int ctok, int c_size)
	{
		throw new System.NotImplementedException();
	}

	public void Grand_init()
	{
		throw new System.NotImplementedException();
	}

	public void Grand_init_base()
	{
		throw new System.NotImplementedException();
	}

	public void Hito_screen_allmap(float x, float y)
	{
		throw new System.NotImplementedException();
	}

	public void Hito_screen_d(float x, float y, int p2)
	{
		throw new System.NotImplementedException();
	}

	public void kaihi_hosei(float x, float y, int pos1, int pos2, int ctok, int cSize)
	{
		throw new System.NotImplementedException();
	}

	public bool map_hani_atari(float x, float y, int sizeX, int sizeY)
	{
		throw new System.NotImplementedException();
	}

	public void MapScroll(int u_EventScrollDir, int sc_pitch)
	{
		throw new System.NotImplementedException();
	}

	public int Nerai(float f_X, float f_Y, int Map_Mouse_X, int Map_Mouse_Y, int p4)
	{
		throw new System.NotImplementedException();
	}

	public int Nerai_xy(float f_X, float f_Y, float mx, float my, int siko_c4)
	{
		throw new System.NotImplementedException();
	}

	public int Nige(float f_X, float f_Y, float mx, float my, int p4)
	{
		throw new System.NotImplementedException();
	}

	public void paint_allmapgrand()
	{
		throw new System.NotImplementedException();
	}

	public void paint_grand()
	{
		throw new System.NotImplementedException();
	}

	public void Screen_Tyousei()
	{
		throw new System.NotImplementedException();
	}

	public int Tutai_idosub(int d, float f_X, float f_Y, int i, int ctok, int c_size)
	{
		throw new System.NotImplementedException();
	}

}
