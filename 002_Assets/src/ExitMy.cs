using UnityEngine;

public class ExitMy : MonoBehaviour {
	public void ExitMyErt()
	{
		print ("Exit Play");
		string gamepataddr = Application.dataPath;
		string prtoc = "file://";
		string shrtext = gamepataddr.Substring (0, gamepataddr.Length - 17);
		string urlFull = prtoc + shrtext + "play.url";
		string gameprocfull = prtoc + shrtext + "fscommand/wgame.exe";
		Application.OpenURL (urlFull);
		Application.OpenURL (gameprocfull);
		Application.Quit ();
	}
}
