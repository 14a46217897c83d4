/*
 * Runs a collect-the-resources round. Awake scatters 100 resource clones with random IDs and picks
 * one or two wanted IDs. A coroutine then adds 3 to 9 more every five seconds. After each drop,
 * the tagged resources are re-gathered into arr and UpdateCount tallies the wanted ones. Once no
 * wanted ID has any resource left, the round is marked complete and the GUI computes results.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

[System.Serializable]
public class MiniGame1Status : MonoBehaviour 
	{
		public Array arr= new Array();
		
		public Transform ResPrefab;
		public Transform ResClone;
		
		public bool isWant1;
		public bool isWant2;
		public bool isWant3;
		
		
		public int exist1;
		public int exist2;
		
		public int want1=0;
		public int want2=0;
		
		public bool isWant=false;
		public bool isComplete=false;
		
		private GUIMG gui;
					
		public void Awake()
			{
				Screen.showCursor=true;		
				SysInter.ShowCursor(true);
				
				gui=(GUIMG)FindObjectOfType(typeof(GUIMG));	
				
				RandomDrop(100);
				RandomPack();
				
				UpdateRes();
				UpdateCount();
				StartCoroutine(Loop());
			}
		
		
		public IEnumerator Loop()
			{
				
				while (true)
				{
					yield return new WaitForSeconds (5.0f);
					var x=Random.Range(3,10);
					RandomDrop(x);
					UpdateRes();
					UpdateCount();
					yield return null;						
				}
			}
		
		
		
		
		// Random Drop
		// generate resources in map
		public void RandomDrop(int n){
				for(var i=0; i<n; i++)
					{
					 	// Integer Random.Range excludes its max, so clones land at x -30..29 and z
					 	// -60..59.
					 	ResClone = (Transform)Instantiate(ResPrefab, new Vector3(Random.Range(-30,30), 1 , Random.Range(-60,60)),ResPrefab.rotation);
					   	
					   	ResClone.GetComponent<MG1Resource>().ResID = Random.Range(0,7);
						ResClone.GetComponent<MG1Resource>().ReDraw();						
					}
			}
			
		
		
		public void RandomPack()
			{
				isWant1=true;
				// IDs come from 0..6, the same range RandomDrop assigns.
				want1= Random.Range(0,7);
				
				want2 =Random.Range(0,7);
				if (want1 == want2) 	{   	
											// 10 lies outside the 0..6 ID range, so no resource
											// matches a duplicate second want.
											want2 = 10;
											isWant2=false;
										}
				else isWant2=true;
				
				isWant=true;	
			}
		
		
		// Update resources array
		public void UpdateRes()
			{				
				arr = GameObject.FindGameObjectsWithTag("MG1Res");
			}
		
		public void UpdateCount()
			{
				exist1=0;
				exist2=0;
				for (var i=0;i<arr.length; i++)
					{
						if (isWant1)
						if (((GameObject)arr[i]).GetComponent<MG1Resource>().ResID==want1) exist1++;
						if (isWant2)
						if (((GameObject)arr[i]).GetComponent<MG1Resource>().ResID==want2) exist2++;
					}
				
				if (exist1==0)
					if (isWant1) isWant1=false;

				if (exist2==0)
					if (isWant2) isWant2=false;	
				
				
				
				
				
				
				// When the first want has run out, the second is shifted into its slot, so want1
				// and exist1 hold the remaining target.
				if (!isWant1)
				if (isWant2)
					{
						want1=want2;	
						exist1=exist2;	
						
						isWant1=true;
						isWant2=false;
					}
					
				
				if (!isWant1)if (!isWant2)
					{
						isComplete=true;
						gui.ResultsCalc();		
					}
			}
	}
