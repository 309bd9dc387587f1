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

	public string FUKIDASI(int fukidasi_num)
	{
		throw new System.NotImplementedException();
	}

	public int FUKIDASIMAX()
	{
		throw new System.NotImplementedException();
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
