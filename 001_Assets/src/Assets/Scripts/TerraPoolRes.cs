using UnityEngine;

[System.Serializable]
public class TerraPoolRes : MonoBehaviour
{
}
