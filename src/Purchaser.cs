using UnityEngine;

namespace PrivifenFQ1Project
{
public class Purchaser : MonoBehaviour
{
	public void BuyConsumable()
	{
		throw new System.NotImplementedException();
	}

	public void InitializePurchasing()
	{
		throw new System.NotImplementedException();
	}

}
}
