using UnityEngine;
using System;
using System.IO;

[System.Serializable]
public class LocBstTime : MonoBehaviour
{
  public BestTime[] BstTime;//лучшее время каждого уровня
  public string Folder = "Data/";

  public virtual void Awake()
  {
    LoadBstTm("vdt");
  }

  public virtual void SaveBstTm(string name)
  {
    TextWriter writer = null;
    try
    {
      writer = new StreamWriter(Folder + name + ".dat");
      for (int i = 0; i < BstTime.Length; i++)
      {
        writer.WriteLine(BstTime[i].times[0]);
        writer.WriteLine(BstTime[i].times[1]);
        writer.WriteLine(BstTime[i].name);
      }
      SysInter.SetUpFileACL(Folder + name + ".dat");
    }
    catch (Exception)
    {
      print("Error due Saving Best Times");
    }
    finally
    {
      if (writer != null) writer.Close();
    }
  }

  public virtual void LoadBstTm(string name)
  {
    TextReader reader = null;
    try
    {
      reader = new StreamReader(Folder + name + ".dat");
      for (int i = 0; i < BstTime.Length && reader.Peek() >= 0; i++)
      {
        BstTime[i].times[0] = System.Convert.ToInt32(reader.ReadLine());
        BstTime[i].times[1] = System.Convert.ToInt32(reader.ReadLine());
        BstTime[i].name = reader.ReadLine();
      }
    }
    catch (Exception)
    {
      print("Error due Loading Best Times");
    }
    finally
    {
      if (reader != null) reader.Close();
    }
  }
}
