using UnityEngine;

public class CharaData : MonoBehaviour
{
	public int HITO_PARA_GET(int chn, int hparaIdx)
	{
		throw new System.NotImplementedException();
	}

	public int HMBUF_GET(int chn, int idx)
	{
		throw new System.NotImplementedException();
	}

}
