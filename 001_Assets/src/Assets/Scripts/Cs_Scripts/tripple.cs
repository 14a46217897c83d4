/// <summary>
/// Serializable wrapper holding a single int array named tri.
/// </summary>
[System.Serializable]
public class tripple
{
  public int[] tri;

  public tripple()
  {
  }
}
