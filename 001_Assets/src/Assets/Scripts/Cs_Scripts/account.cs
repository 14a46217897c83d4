/// <summary>
/// Serializable record of per-level byte values and per-reward flags.
/// </summary>
[System.Serializable]
public class account
{
  public byte[] LevelAv;
  public bool[] RewardAv;

  public account()
  {
  }
}
