using UnityEngine;

public class DataTable : MonoBehaviour
{
	public string[] MPNAME;
	public int BGMDAT_GET(int MapNum)
	{
		throw new System.NotImplementedException();
	}

	public int CAMPZA_GET(int mapaddr)
	{
		throw new System.NotImplementedException();
	}

	public int DAIYOUMAPTAB_GET(int i)
	{
		throw new System.NotImplementedException();
	}

	// The units' bubbles by number (gocha S_CCC): 150-154 resting, 155-159 healing; below, a cry.
	string[] FUKIDASIDAT = { "ふう…", "ひと休み", "疲れた…", "休もう", "一息つこう", "よし！", "治った", "効いた", "助かった", "楽になった" };

	public string FUKIDASI(int fukidasi_num)
	{
		return (fukidasi_num >= 150) ? FUKIDASIDAT[fukidasi_num - 150] : "！";
	}

	public int FUKIDASIMAX()
	{
		return 150 + FUKIDASIDAT.Length;
	}

	public int Get_point_koukan_item(int i2, int j)
	{
		throw new System.NotImplementedException();
	}

	public int Get_point_Purchaser(int count, int i)
	{
		throw new System.NotImplementedException();
	}

	public string Get_Purchaser_cost(int trukXX)
	{
		throw new System.NotImplementedException();
	}

	public string Get_Purchaser_itemID(int num)
	{
		throw new System.NotImplementedException();
	}

	public string Get_Purchaser_str(int num)
	{
		throw new System.NotImplementedException();
	}

	public int MAPJTAB_GET(int num)
	{
		throw new System.NotImplementedException();
	}

	public int OPOTAB_GET(int MapOutCode)
	{
		throw new System.NotImplementedException();
	}

}
