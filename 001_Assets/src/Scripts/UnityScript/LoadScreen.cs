/*
 * Builds a random starfield for the start screen, keeps it alive across scene changes and then
 * loads the "StartScreen" scene. Awake runs CreateStars, which clones StaticStar under the five
 * StartScreenStars groups and then calls Nail. Start then merges each group through its
 * CombineChildren, shows groups 0 and 4, hides groups 1 to 3, and loads the next scene. OnGUI
 * draws the logo in the centre, and two flags steer quitting.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class LoadScreen : MonoBehaviour {

		public Texture2D bkgtx;
		public Texture2D logotx; 
		public Transform StaticStar;			//Ссылка на которой создаются точки - Москитам и тд.
		public GameObject[] StartScreenStars;		//Доступные Фоны
		public Material[] Mat;				//Материалы для звезд

		private Transform StStarClone;			//переменная для хранения Прототипа для отработки CombineMesh
		private bool isexit;	//Флаг 2–Выхода из приложения. Устанавливается в Кнопке выхода
		private bool exitdel;	//Флаг 1 – Выхода из приложения. Устанавливается в Событии Выхода. Иначе циклится.

	public LoadScreen() {
	}
	
	public virtual void Awake () { 
		// The coroutine runs up to its only yield at once, so all stars exist and are kept from
		// destruction before Start runs.
		StartCoroutine(CreateStars());
		
	}
	
	public virtual void Start() {
		CombineChildren PCombChild = null;
		// Every group is combined before any visibility is set; Start reads indices 0 to 4, so
		// StartScreenStars needs at least five entries.
		for (int i = 0; i < StartScreenStars.Length; i++) {
			PCombChild = (CombineChildren) StartScreenStars[i].GetComponent(typeof(CombineChildren));
			PCombChild.StartCombine();
		}
		
		PCombChild = (CombineChildren) StartScreenStars[0].GetComponent(typeof(CombineChildren));
		PCombChild.Visibility(true);
		PCombChild = (CombineChildren) StartScreenStars[4].GetComponent(typeof(CombineChildren));
		PCombChild.Visibility(true);
		
		PCombChild = (CombineChildren) StartScreenStars[1].GetComponent(typeof(CombineChildren));
		PCombChild.Visibility(false);
		PCombChild = (CombineChildren) StartScreenStars[2].GetComponent(typeof(CombineChildren));
		PCombChild.Visibility(false);
		PCombChild = (CombineChildren) StartScreenStars[3].GetComponent(typeof(CombineChildren));
		PCombChild.Visibility(false);
		
		Application.LoadLevel("StartScreen");	
	}
	
	public virtual IEnumerator CreateStars () {
		float ss;
		byte mm;
		
		for (int i= 0; i <110; i++) {
			// Groups 0 and 4 sit at heights 10 and 9 with smaller scales (0.2 to 0.9). Groups 1 to
			// 3 sit at heights 1, 2 and 3, reach wider x ranges in turn and use scales 0.6 to 1.2.
			StStarClone = (Transform) Instantiate(StaticStar,new Vector3(UnityEngine.Random.Range(-100,100),10,UnityEngine.Random.Range(-40,65)),StaticStar.rotation);
			ss= UnityEngine.Random.Range(0.2f,0.9f); //По отношению к оригиналу
			StStarClone.localScale = new Vector3(ss,1,ss); 
			// The integer Random.Range excludes its upper bound, so mm is always a valid index
			// into Mat.
			mm = (byte) UnityEngine.Random.Range(0,Mat.Length);
			StStarClone.renderer.material = Mat[mm];
			StStarClone.parent = StartScreenStars[0].transform;
		}
		for (int i = 0; i < 110; i++) {
			StStarClone = (Transform) Instantiate(StaticStar,new Vector3(UnityEngine.Random.Range(-100,100),9,UnityEngine.Random.Range(-40,65)),StaticStar.rotation);
			ss= UnityEngine.Random.Range(0.2f,0.9f); //По отношению к оригиналу
			StStarClone.localScale = new Vector3(ss,1,ss); 
			mm = (byte) UnityEngine.Random.Range(0,Mat.Length);
			StStarClone.renderer.material = Mat[mm];
			StStarClone.parent = StartScreenStars[4].transform;

		}
		for (int i = 0; i <100; i++) {
			StStarClone = (Transform) Instantiate(StaticStar,new Vector3(UnityEngine.Random.Range(-160,137),1,UnityEngine.Random.Range(-86,76)),StaticStar.rotation);
			ss= UnityEngine.Random.Range(0.6f,1.2f); //По отношению к оригиналу
			StStarClone.localScale = new Vector3(ss,1,ss); 
			mm = (byte) UnityEngine.Random.Range(0,Mat.Length);
			StStarClone.renderer.material = Mat[mm];
			StStarClone.parent = StartScreenStars[1].transform;
		}
		for (int i = 0; i < 120; i++) {
			StStarClone = (Transform) Instantiate(StaticStar,new Vector3(UnityEngine.Random.Range(-160,268),2,UnityEngine.Random.Range(-86,76)),StaticStar.rotation);
			ss= UnityEngine.Random.Range(0.6f,1.2f); //По отношению к оригиналу
			StStarClone.localScale = new Vector3(ss,1,ss); 
			mm = (byte) UnityEngine.Random.Range(0,Mat.Length);
			StStarClone.renderer.material = Mat[mm];
			StStarClone.parent = StartScreenStars[2].transform;
		}
		for (int i = 0; i <150; i++) {
			StStarClone = (Transform) Instantiate(StaticStar,new Vector3(UnityEngine.Random.Range(-160,380),3,UnityEngine.Random.Range(-86,76)),StaticStar.rotation);
			ss= UnityEngine.Random.Range(0.6f,1.2f); //По отношению к оригиналу
			StStarClone.localScale = new Vector3(ss,1,ss); 
			mm = (byte) UnityEngine.Random.Range(0,Mat.Length);
			StStarClone.renderer.material = Mat[mm];
			StStarClone.parent = StartScreenStars[3].transform;
		}
		// Nail must follow the cloning, because the clones are parented to the groups it keeps
		// across scene loads.
		Nail();
		yield return null;
	}

	public virtual void OnApplicationQuit() {
		// The first quit sets exitdel and calls ExitDelay, which sets isexit and calls Quit again.
		// Because isexit is then true, CancelQuit is skipped, and exitdel stops a repeated
		// callback from calling ExitDelay again.
		if (!(exitdel)) {
			exitdel = true;
			ExitDelay();
		}
		if (!(isexit)) Application.CancelQuit();
	}
	
	public virtual void ExitDelay() {
		isexit = true;
		Application.Quit();
	}
	
	public virtual void OnGUI() {
		// The logo is centred at its native size. For a 1024 by 768 screen and a 256 by 128 logo,
		// the rect starts at x 384, y 320.
		GUI.DrawTexture(new Rect(Screen.width*0.5f-logotx.width*0.5f,Screen.height*0.5f-logotx.height*0.5f,logotx.width,logotx.height), logotx, ScaleMode.StretchToFill, true , 0);
							
	}

	public virtual void Nail () {
		for (int i= 0; i < StartScreenStars.Length; i++) UnityEngine.Object.DontDestroyOnLoad(StartScreenStars[i]);
	}
}
