using UnityEngine;

[System.Serializable]
public class LocLang : MonoBehaviour
{
  public string[] Awdtxt;//тексты наград
  public string[] Hinttable;//тексты подсказок
}
