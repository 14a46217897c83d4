using UnityEngine;

[System.Serializable]
public class CoinDrop : MonoBehaviour
{
	public int id;
}
