using UnityEngine;
using System.Collections;

[System.Serializable]
public class Fruit : MonoBehaviour
{
	public bool slot;	//плод снят с грядки
	public GameObject parenttree;	//грядка, на которой он растет

	public virtual IEnumerator Grow()
	{
		Vector3 size = transform.localScale;
		for (int i = 1; i <= 10; i++)
		{
			transform.localScale = size * (i * 0.1f);
			yield return new WaitForSeconds(0.5f);
		}
		renderer.material.color = new Color(1f, 0.35f, 0);
		//созрел: его можно сорвать (клик — на конвейр) или собрать сборщиком
		ObjectStatus os = (ObjectStatus)GetComponent(typeof(ObjectStatus));
		LevelStatus level = ObjectStatus.level;
		os.isBlocked = false;
		gameObject.tag = "Resource";
		level.ResCount[os.ObjectID]++;
		level.account.fruits++;
		level.UpdateAwards();
		level.UpdateRes();
		level.UpdateGoals();
		while (!os.isFly) yield return null;
		//снят с грядки: грядка может растить следующий
		slot = true;
		if (parenttree) ((Gradka)parenttree.GetComponent(typeof(Gradka))).slot1 = null;
	}
}
