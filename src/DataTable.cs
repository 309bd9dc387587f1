using UnityEngine;

public class DataTable : MonoBehaviour
{
	public string[] MPNAME;

	// ポイント交換の景品 (地域 0..2 ごと、番号 2 から; 0,1 は回復薬と携帯食の固定枠)
	int[][] POINT_KOUKAN = new int[][] {
		new int[] { 0, 0, 54, 1, 11, 21 },
		new int[] { 0, 0, 54, 2, 12, 22, 31 },
		new int[] { 0, 0, 54, 3, 13, 23, 32, 41 },
	};
	// 課金商品: 名前, 価格(円), ストアの商品ID, 付与ポイント
	string[] PURCHASER_STR = new string[] { "100ポイント", "500ポイント", "1200ポイント" };
	string[] PURCHASER_COST = new string[] { "120", "480", "960" };
	string[] PURCHASER_ID = new string[] { "fq1.point100", "fq1.point500", "fq1.point1200" };
	int[] PURCHASER_POINT = new int[] { 100, 500, 1200 };
	// 地域ごとの課金商品の並び
	int[][] POINT_PURCHASER = new int[][] {
		new int[] { 0, 1 },
		new int[] { 0, 1, 2 },
		new int[] { 0, 1, 2 },
	};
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
		if (i2 < 0 || i2 >= POINT_KOUKAN.Length || j < 2 || j >= POINT_KOUKAN[i2].Length) {
			return 0;
		}
		return POINT_KOUKAN[i2][j];
	}

	public int Get_point_Purchaser(int count, int i)
	{
		if (count < 0 || count >= POINT_PURCHASER.Length || i < 0 || i >= POINT_PURCHASER[count].Length) {
			return -1;
		}
		return POINT_PURCHASER[count][i];
	}

	public string Get_Purchaser_cost(int trukXX)
	{
		return (trukXX >= 0 && trukXX < PURCHASER_COST.Length) ? PURCHASER_COST[trukXX] : null;
	}

	public string Get_Purchaser_itemID(int num)
	{
		return (num >= 0 && num < PURCHASER_ID.Length) ? PURCHASER_ID[num] : null;
	}

	public string Get_Purchaser_str(int num)
	{
		return (num >= 0 && num < PURCHASER_STR.Length) ? PURCHASER_STR[num] : null;
	}

	public int Get_Purchaser_point(int num)
	{
		return (num >= 0 && num < PURCHASER_POINT.Length) ? PURCHASER_POINT[num] : 0;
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
