/*
 * Animates a resource that drifts toward random points while swaying along x, and lets the player
 * drag it. Swim starts Patrol, and each frame it sets x to oldx plus a sine sway. Dragging updates
 * oldx, so the sway follows the drop point. A grab tells MiniGame1Status through UpdateRes, while
 * a drop or a removal calls both UpdateRes and UpdateCount.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

[System.Serializable]
public class MG1Resource : MonoBehaviour 
	{
		public int ResID;	
		public Texture2D[] Tx;
		public MiniGame1Status level;
		private float swimspeed=1;
		private float movespeed=1;
		
		/// <summary>
		/// Never assigned here, so RandomPoint always targets height 0.
		/// </summary>
		private float flyhight;
		
		private Vector3 dir;
		
		private Vector3 positionA;
		private Vector3 positionB;
		
		private float oldx=0;
		
		
		public void Awake()
			{
				level=(MiniGame1Status)FindObjectOfType(typeof(MiniGame1Status));		
				if (!level) print("No Link to level");	
				
				
				oldx= transform.position.x;
				StartCoroutine("Swim");
			}

		
		public IEnumerator Swim()
			{
				// A random phase keeps resources from swaying in step. The sway spans oldx plus or
				// minus 1.
				var coeff= Random.Range(0,90);
				
				StartCoroutine("Patrol");
				while (true)
					{
					
						var newx = oldx+Mathf.Sin(Time.time*4+coeff)*1; // колебание по оси х	
					
						var pos = transform.position;
						pos.x =  newx;		
						transform.position = pos;
						
						yield return null;			
					}				
			}					
		
		public IEnumerator Patrol()	// Вояж по карте
			{								
				Vector3 curWayPoint = RandomPoint();// розыгрыш Vector точки				
				while (true)
					{
						// проверка на дистанцию
						if (Vector3.Distance(transform.position, curWayPoint)<1)					
							curWayPoint = RandomPoint();
						MoveToPoint(curWayPoint, movespeed);// перемещение
						yield return null;	
					}						
			}		
		
		public Vector3 RandomPoint() 
			{
				return new Vector3(Random.Range(-40,40), flyhight , Random.Range(-70,70));				
			}
		
		public void MoveToPoint(Vector3 dest, float spd) 
			{	
					dir = dest - transform.position;      		
					dir = dir.normalized;
					transform.position = this.transform.position + (dir * spd * Time.deltaTime);
			}		
		
		public void ReDraw()
			{
				renderer.material.mainTexture = Tx[ResID];	
			}
		
		void OnMouseDown()
			{				
				gameObject.tag="Null"; 
				// Patrol was started separately inside Swim, so stopping Swim alone would leave
				// Patrol running.
				StopCoroutine("Swim");
				StopCoroutine("Patrol");
				
				level.UpdateRes();
			}
		
		
		void OnMouseDrag()
			{
				var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				var P0 = ray.GetPoint(0);
				P0.y=2;
				transform.position=P0;
				
				oldx=P0.x;
			}
			
		void OnMouseUp()
			{				
				if (transform.position.x<40)
				if (transform.position.x>-40)
				if (transform.position.z<70)
				if (transform.position.z>-70)
					{
						// Dropped inside the field, the resource is retagged MG1Res, lowered to y
						// 1 and restarts Swim, which starts Patrol again. Dropped outside, it is
						// destroyed.
						gameObject.tag="MG1Res";
						var currentPos = transform.position;
						currentPos.y = 1;
						transform.position = currentPos;
						
						StartCoroutine("Swim");
						
						level.UpdateRes();
						level.UpdateCount();
						return ;
					}
					
		level.UpdateRes();
		level.UpdateCount();
					
		Destroy(gameObject);// уничтожение объекта
			}
	}
