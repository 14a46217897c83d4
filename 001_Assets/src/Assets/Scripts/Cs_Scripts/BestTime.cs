[System.Serializable]
public class BestTime
{
  public int[] times = new int[] { 99, 59 };//минуты, секунды
  public string name = string.Empty;//кто поставил
}
