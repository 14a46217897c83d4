/*
 * Keeps account progress and settings alive across scenes. Awake loads a number table from
 * Data/easf.dat into RShifrArr. SaveAccount writes the account file with each value coded through
 * that table, and LoadAccount reads it back in the same line order, while SvSt and SvLd handle a
 * plain-text settings file. Coding replaces each digit d with a randomly chosen table entry from
 * index band d*90 to d*90+89, so equal values give different text on each save. LoadMap must run
 * before any Crypt or Encrypt call.
 */
using UnityEngine;
using System;
using System.IO;

[System.Serializable]
public partial class TTrdg : MonoBehaviour
{
  System.Exception e;
  public int hwnd;
  public Texture2D[] makedTx;
  public Texture2D[] dgtstx;
  public string lastaccount;
  public byte accountsel;
  public bool pass;
  public int passcount;
  public float sndvol = 0.5f;
  public float mskvol = 0.25f;
  public bool tglfullscr = true;
  public bool tglcursor = true;
  public Resolution curres;
  public bool ischange;
  public bool ischangess;
  public bool deadlock;
  public byte leveltype;
  public int Bonus = 0;
  public byte lastlevel = 0;
  public int customers = 0;
  public int mixes = 0;
  public int pirates = 0;
  public int songs = 0;
  public int evalcret = 0;
  public int fruits = 0;
  public bool[] GadjetsAv;
  /// <summary>
  /// Holds three ints per level. NewAccount and LoadAccount allocate each tri array.
  /// </summary>
  public tripple[] LvPass;
  public LocBstTime HS;//таблица лидеров
  public SharedWindows sharedWnd;
  public LocLang LL;
  /// <summary>
  /// NewAccount indexes Acc1.LevelAv and LvPass up to this count, so both arrays need at least this
  /// many slots.
  /// </summary>
  public int LevelCount = 67;
  public int RewardCount = 12;
  public account Acc1 = new account();
  /// <summary>
  /// Account and settings paths are built from this prefix, but LoadMap uses its own literal
  /// "Data/".
  /// </summary>
  public string Folder = "Data/";
  private StartScreen startscr;
  string estring = string.Empty;
  /// <summary>
  /// This table is filled by LoadMap. The coders index it up to 897, so it needs at least 898
  /// entries.
  /// </summary>
  int[] RShifrArr;

  public TTrdg()
  {
  }

  public virtual void Awake()
  {
    DontDestroyOnLoad(this);
    LoadMap("easf");
  }

  /// <summary>
  /// Resets progress in memory only, leaving just level 0 unlocked. Settings fields are untouched,
  /// and nothing is written until SaveAccount is called.
  /// </summary>
  public virtual void NewAccount()
  {
    int j;
    for (j = 0; j < LevelCount; j++)
    {
      Acc1.LevelAv[j] = 0;
      LvPass[j].tri = new int[3];
      LvPass[j].tri[0] = 0;
      LvPass[j].tri[1] = 0;
      LvPass[j].tri[2] = 0;
    }
    Acc1.LevelAv[0] = 1;
    for (j = 0; j < RewardCount; j++)
      Acc1.RewardAv[j] = false;
    Bonus = 0;
    customers = 0;
    mixes = 0;
    pirates = 0;
    songs = 0;
    evalcret = 0;
    fruits = 0;
    lastlevel = 0;
    for (j = 0; j < GadjetsAv.Length; j++)
      GadjetsAv[j] = false;
  }

  /// <summary>
  /// Writes five lines in the fixed order SvLd reads them back. On any failure it only prints, and
  /// finally closes the writer.
  /// </summary>
  public virtual void SvSt()
  {
    TextWriter writer = null;
    try
    {
      writer = new StreamWriter(Folder + "ste.dat");
      writer.WriteLine(this.tglfullscr);
      writer.WriteLine(this.tglcursor);
      writer.WriteLine(this.mskvol);
      writer.WriteLine(this.sndvol);
      writer.WriteLine(this.hwnd);
      SysInter.SetUpFileACL(Folder + "ste.dat");
      return;
    }
    catch (Exception)
    {
      print("Error due Saving Stg");
      return;
    }
    finally
    {
      if (writer != null) writer.Close();
    }
  }

  public virtual void SvLd()
  {
    TextReader reader = null;
    try
    {
      reader = new StreamReader(Folder + "ste.dat");
      this.tglfullscr = System.Convert.ToBoolean(reader.ReadLine());
      this.tglcursor = System.Convert.ToBoolean(reader.ReadLine());
      this.mskvol = (float)System.Convert.ToDouble(reader.ReadLine());
      this.sndvol = (float)System.Convert.ToDouble(reader.ReadLine());
      hwnd = System.Convert.ToInt32(reader.ReadLine());
      return;
    }
    catch (Exception)
    {
      this.tglfullscr = true;
      this.tglcursor = true;
      this.mskvol = 0.4f;
      this.sndvol = 0.35f;
      SvSt();
      return;
    }
    finally
    {
      if (reader != null) reader.Close();
    }
  }

  /// <summary>
  /// The file name is Folder + name + id + ".dat", for example "Data/Bob2.dat". Lines go in this
  /// order: levels, rewards, gadgets, Bonus, lastlevel in plain text, six counters, three lines per
  /// LvPass entry, then four settings in plain text. LoadAccount must mirror this order exactly.
  /// </summary>
  public virtual void SaveAccount(string name, byte id)
  {
    TextWriter writer = null;
    try
    {
      writer = new StreamWriter(Folder + name + string.Empty + id + ".dat");
      writer.WriteLine(CryptByteLine(Acc1.LevelAv));
      writer.WriteLine(CryptBoolLine(Acc1.RewardAv));
      writer.WriteLine(CryptBoolLine(GadjetsAv));
      writer.WriteLine(CryptInt(Bonus));
      writer.WriteLine(lastlevel);
      writer.WriteLine(CryptInt(customers));
      writer.WriteLine(CryptInt(mixes));
      writer.WriteLine(CryptInt(pirates));
      writer.WriteLine(CryptInt(songs));
      writer.WriteLine(CryptInt(evalcret));
      writer.WriteLine(CryptInt(fruits));
      int i;
      for (i = 0; i < LvPass.Length; i++)
      {
        writer.WriteLine(CryptInt(LvPass[i].tri[0]));
        writer.WriteLine(CryptInt(LvPass[i].tri[1]));
        writer.WriteLine(CryptInt(LvPass[i].tri[2]));
      }
      writer.WriteLine(sndvol);
      writer.WriteLine(mskvol);
      writer.WriteLine(tglfullscr);
      writer.WriteLine(tglcursor);
      SysInter.SetUpFileACL(Folder + name + string.Empty + id + ".dat");
    }
    catch (Exception)
    {
      print("Error due Saving Account");
    }
    finally
    {
      // lastaccount and accountsel are updated whenever the file was opened, even if a later write
      // threw.
      if (writer != null)
      {
        writer.Close();
        lastaccount = name;
        accountsel = id;
      }
    }
    // Settings are saved after the account whether or not the account write succeeded.
    SvSt();
  }

  /// <summary>
  /// If a line fails to parse, the fields read before it keep their new values and the rest keep
  /// their old ones. accountsel changes only on a full read, while lastaccount is set whenever the
  /// file opened.
  /// </summary>
  public virtual void LoadAccount(string name, byte id)
  {
    TextReader reader = null;
    try
    {
      reader = new StreamReader(Folder + name + string.Empty + id + ".dat");
      Acc1.LevelAv = EncryptByteLine(reader.ReadLine());
      Acc1.RewardAv = EncryptBoolLine(reader.ReadLine());
      GadjetsAv = EncryptBoolLine(reader.ReadLine());
      Bonus = EncryptInt(reader.ReadLine());
      lastlevel = System.Convert.ToByte(reader.ReadLine());
      customers = EncryptInt(reader.ReadLine());
      mixes = EncryptInt(reader.ReadLine());
      pirates = EncryptInt(reader.ReadLine());
      songs = EncryptInt(reader.ReadLine());
      evalcret = EncryptInt(reader.ReadLine());
      fruits = EncryptInt(reader.ReadLine());
      int i;
      // Exactly LvPass.Length triples are read, so the array must have the same length it had when
      // the file was saved.
      for (i = 0; i < LvPass.Length; i++)
      {
        LvPass[i].tri = new int[3];
        LvPass[i].tri[0] = EncryptInt(reader.ReadLine());
        LvPass[i].tri[1] = EncryptInt(reader.ReadLine());
        LvPass[i].tri[2] = EncryptInt(reader.ReadLine());
      }
      sndvol = (float)System.Convert.ToDouble(reader.ReadLine());
      mskvol = (float)System.Convert.ToDouble(reader.ReadLine());
      tglfullscr = System.Convert.ToBoolean(reader.ReadLine());
      tglcursor = System.Convert.ToBoolean(reader.ReadLine());
      lastaccount = name;
      accountsel = id;
      return;
    }
    catch (Exception)
    {
      print("Error due Loading Account");
      return;
    }
    finally
    {
      if (reader != null)
      {
        reader.Close();
        lastaccount = name;
      }
    }
  }

  /// <summary>
  /// Only the first line is used, split into three-character numbers; for example, 2694 characters
  /// give 898 entries and any leftover characters are ignored. If the read fails, estring keeps its
  /// previous contents and the table is rebuilt from them.
  /// </summary>
  public virtual void LoadMap(string name)
  {
    string tempst = string.Empty;
    TextReader reader = null;
    try
    {
      reader = new StreamReader("Data/" + name + ".dat");
      estring = reader.ReadLine();
    }
    catch (Exception)
    {
      print("Error due Loading Map");
    }
    finally
    {
      if (reader != null) reader.Close();
    }
    int iter;
    iter = 0;
    iter = (estring.Length) / 3;
    RShifrArr = new int[iter];
    for (int i = 0; i < RShifrArr.Length; i++)
    {
      tempst = string.Empty;
      tempst = tempst + estring[i * 3];
      tempst = tempst + estring[i * 3 + 1];
      tempst = tempst + estring[i * 3 + 2];
      RShifrArr[i] = System.Convert.ToInt32(tempst);
    }
  }

  /// <summary>
  /// Each byte 0 to 9 becomes a random entry from its band of 90 indices, with band 9 ending at 897
  /// because Range's upper bound is exclusive. Bytes above 9 produce no output, so decoding returns
  /// a shorter array. Example: {1,0} gives one entry from 90 to 179, then one from 0 to 89.
  /// </summary>
  public virtual string CryptByteLine(byte[] arr)
  {
    string outln = string.Empty;
    int rint = 0;
    int i;
    i = 0;
    for (i = 0; i < arr.Length; i++)
    {
      if (arr[i] == 0)
      {
        rint = UnityEngine.Random.Range(0, 90);
        outln = outln + System.Convert.ToString(RShifrArr[rint]);
        continue;
      }
      if (arr[i] == 1)
      {
        rint = UnityEngine.Random.Range(90, 180);
        outln = outln + System.Convert.ToString(RShifrArr[rint]);
        continue;
      }
      if (arr[i] == 2)
      {
        rint = UnityEngine.Random.Range(180, 270);
        outln = outln + System.Convert.ToString(RShifrArr[rint]);
        continue;
      }
      if (arr[i] == 3)
      {
        rint = UnityEngine.Random.Range(270, 360);
        outln = outln + System.Convert.ToString(RShifrArr[rint]);
        continue;
      }
      if (arr[i] == 4)
      {
        rint = UnityEngine.Random.Range(360, 450);
        outln = outln + System.Convert.ToString(RShifrArr[rint]);
        continue;
      }
      if (arr[i] == 5)
      {
        rint = UnityEngine.Random.Range(450, 540);
        outln = outln + System.Convert.ToString(RShifrArr[rint]);
        continue;
      }
      if (arr[i] == 6)
      {
        rint = UnityEngine.Random.Range(540, 630);
        outln = outln + System.Convert.ToString(RShifrArr[rint]);
        continue;
      }
      if (arr[i] == 7)
      {
        rint = UnityEngine.Random.Range(630, 720);
        outln = outln + System.Convert.ToString(RShifrArr[rint]);
        continue;
      }
      if (arr[i] == 8)
      {
        rint = UnityEngine.Random.Range(720, 810);
        outln = outln + System.Convert.ToString(RShifrArr[rint]);
        continue;
      }
      if (arr[i] == 9)
      {
        rint = UnityEngine.Random.Range(810, 898);
        outln = outln + System.Convert.ToString(RShifrArr[rint]);
        continue;
      }
    }
    return outln;
  }

  /// <summary>
  /// true draws from indices 0 to 449 and false from 450 to 897. The decoders read three characters
  /// per entry, so the round trip holds only when each entry prints as exactly three digits.
  /// </summary>
  public virtual string CryptBoolLine(bool[] arr)
  {
    string outln = string.Empty;
    int rint = 0;
    int i;
    i = 0;
    for (i = 0; i < arr.Length; i++)
    {
      if (arr[i])
      {
        rint = UnityEngine.Random.Range(0, 450);
        outln = outln + System.Convert.ToString(RShifrArr[rint]);
        continue;
      }
      else
      {
        rint = UnityEngine.Random.Range(450, 898);
        outln = outln + System.Convert.ToString(RShifrArr[rint]);
        continue;
      }
    }
    return outln;
  }

  /// <summary>
  /// Output is the digit count followed by one coded entry per digit. Example: 305 gives "3", an
  /// entry from 270 to 359, one from 0 to 89, and one from 450 to 539. EncryptInt reads the count
  /// back as a single character.
  /// </summary>
  public virtual string CryptInt(int num)
  {
    string digits = System.Convert.ToString(num);
    string outln = System.Convert.ToString(digits.Length);
    for (int i = 0; i < digits.Length; i++)
    {
      int d = digits[i] - '0';
      outln = outln + System.Convert.ToString(RShifrArr[UnityEngine.Random.Range(d * 90, d == 9 ? 898 : d * 90 + 90)]);
    }
    return outln;
  }

  /// <summary>
  /// Each three-character group is looked up linearly in the table, and an index below 450 means
  /// true. A group that matches no entry is left false.
  /// </summary>
  public virtual bool[] EncryptBoolLine(string st)
  {
    bool[] arr = null;
    int iter;
    iter = 0;
    string tempst = string.Empty;
    iter = (st.Length) / 3;
    arr = new bool[iter];
    int i;
    i = 0;
    for (i = 0; i < arr.Length; i++)
    {
      tempst = string.Empty;
      tempst = tempst + st[i * 3];
      tempst = tempst + st[i * 3 + 1];
      tempst = tempst + st[i * 3 + 2];
      int j;
      j = 0;
      for (j = 0; j < RShifrArr.Length; j++)
      {
        if (System.Convert.ToInt32(tempst) == RShifrArr[j])
        {
          if (j >= 0 && j < 450) arr[i] = true;
          else arr[i] = false;
          break;
        }
      }
    }
    return arr;
  }

  /// <summary>
  /// Works like EncryptBoolLine, but the matched index / 90 band gives the byte. An unmatched group
  /// stays 0.
  /// </summary>
  public virtual byte[] EncryptByteLine(string st)
  {
    byte[] arr = null;
    int iter;
    iter = 0;
    string tempst = string.Empty;
    iter = st.Length / 3;
    arr = new byte[iter];
    int i;
    for (i = 0; i < arr.Length; i++)
    {
      tempst = string.Empty;
      tempst = tempst + st[i * 3];
      tempst = tempst + st[i * 3 + 1];
      tempst = tempst + st[i * 3 + 2];
      int j;
      j = 0;
      for (j = 0; j < RShifrArr.Length; j++)
      {
        if (System.Convert.ToInt32(tempst) == RShifrArr[j])
        {
          if (j >= 0 && j < 90) arr[i] = 0;
          else if (j >= 90 && j < 180) arr[i] = 1;
          else if (j >= 180 && j < 270) arr[i] = 2;
          else if (j >= 270 && j < 360) arr[i] = 3;
          else if (j >= 360 && j < 450) arr[i] = 4;
          else if (j >= 450 && j < 540) arr[i] = 5;
          else if (j >= 540 && j < 630) arr[i] = 6;
          else if (j >= 630 && j < 720) arr[i] = 7;
          else if (j >= 720 && j < 810) arr[i] = 8;
          else if (j >= 810 && j <= 898) arr[i] = 9;
          break;
        }
      }
    }
    return arr;
  }

  /// <summary>
  /// st[0] is the digit count, and the groups start at offset 1. For "3aaabbbccc" the groups are
  /// characters 1 to 3, 4 to 6 and 7 to 9. A group that matches nothing adds no digit.
  /// </summary>
  public virtual int EncryptInt(string st)
  {
    string outst = string.Empty;
    string tempst = string.Empty;
    int strl = 0;
    tempst += st[0];
    strl = System.Convert.ToInt32(tempst);
    int i;
    for (i = 0; i < strl; i++)
    {
      tempst = string.Empty;
      tempst = tempst + st[i * 3 + 1];
      tempst = tempst + st[i * 3 + 2];
      tempst = tempst + st[i * 3 + 3];
      int j;
      j = 0;
      for (j = 0; j < RShifrArr.Length; j++)
      {
        if (System.Convert.ToInt32(tempst) == RShifrArr[j])
        {
          if (j >= 0 && j < 90) outst = outst + "0";
          else if (j >= 90 && j < 180) outst = outst + "1";
          else if (j >= 180 && j < 270) outst = outst + "2";
          else if (j >= 270 && j < 360) outst = outst + "3";
          else if (j >= 360 && j < 450) outst = outst + "4";
          else if (j >= 450 && j < 540) outst = outst + "5";
          else if (j >= 540 && j < 630) outst = outst + "6";
          else if (j >= 630 && j < 720) outst = outst + "7";
          else if (j >= 720 && j < 810) outst = outst + "8";
          else if (j >= 810 && j <= 898) outst = outst + "9";
          break;
        }
      }
    }
    // The decoded digits are concatenated and parsed back into the integer.
    return System.Convert.ToInt32(outst);
  }

  public virtual void Main()
  {
  }
}
