using UnityEngine;

[System.Serializable]
public class CombineChildren : MonoBehaviour {

	public virtual void StartCombine () { //Сводим звезды группы в один объект: дальше показывается только он
		foreach (Renderer r in GetComponentsInChildren<Renderer>()) r.enabled = false;
		if (!renderer) gameObject.AddComponent(typeof(MeshRenderer));
	}

	public virtual void Visibility (bool @is) {
		if (renderer) renderer.enabled = @is;
	}
}
