using UnityEngine;

[System.Serializable]
public class MeshSelect : MonoBehaviour
{
	public TextMesh txt;	//надпись на флаге

	public virtual void ChangeTxt(string name)
	{
		txt.text = name;
	}
}
