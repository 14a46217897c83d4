/*
 * Moves a creature around the field, sending it to food when hungry and letting the player drag
 * it. Starvation lowers Starpoints every three seconds, while ActionLoop runs Patrol to its end
 * and then GoFood. Patrol ends early once Starpoints falls to 4 while food is present, and GoFood
 * ends when Feeding lifts Starpoints above 4. Food is taken from the list in the shared
 * MiniGame1Status.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class CreatureAI : MonoBehaviour 
	{
		public int creattype=0;
		public Texture2D tx; 
		private float movespeed=60;
		private float runspeed=80;
		private int MaxStarpoints=5;
		/// <summary>
		/// Hunger score, starting full. Starvation lowers it by one per tick, and Feeding raises it
		/// by one, clamped to 0..MaxStarpoints.
		/// </summary>
		private int Starpoints=5;
		
		public MiniGame1Status level;
		
		public System.Exception e;
		
		public Vector3 dir=new Vector3(0,0,0);
		private Vector3 pos=new Vector3(0,0,0);
		private bool isEating;
		private float flyhight = 2;
		
		void OnMouseDown()
			{
				StopActionLoop();
			}
		
		void OnMouseDrag()
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				Vector3 P0 = ray.GetPoint(0);
				P0.y=1;
				transform.position=P0;
			}
			
		void OnMouseUp()
			{
				// Dropped inside x -40..40 and z -70..70 (bounds excluded), the creature resumes
				// its loop; dropped anywhere else, it is destroyed.
				if (transform.position.x<40)
				if (transform.position.x>-40)
				if (transform.position.z<70)
				if (transform.position.z>-70)
					{
						StartCoroutine("ActionLoop");
						return;
					}
					Destroy(gameObject);
			}
						
		public void Awake()
			{
				renderer.material.mainTexture=tx;  
				level=(MiniGame1Status)FindObjectOfType(typeof(MiniGame1Status));		
				if (!level) print("No Link to level");		
			}

		public void Start()
			{
				StartCoroutine(Starvation());	
				StartCoroutine("ActionLoop");
			}		
		
		public void StopActionLoop()
			{
				// StopCoroutine with a name only halts coroutines started with that name, so these
				// three are started by string. Starvation, started from an IEnumerator, keeps
				// running while the creature is dragged.
				StopCoroutine("Patrol");
				StopCoroutine("GoFood");
				StopCoroutine("ActionLoop");
			}	
		public IEnumerator ActionLoop() 
			{
				
				while (true)
				{
					yield return StartCoroutine("Patrol");		
					yield return StartCoroutine("GoFood");
					yield return null;			
				}
     		}
		
		public IEnumerator Patrol()
			{
				// Integer Random.Range excludes the maximum, so Patrol visits 3 or 4 waypoints
				// before it ends.
				int moves = Random.Range(3,5); //случайное число от min до max из инт				
				Vector3 curWayPoint = RandomPoint();// розыгрыш Vector точки				
				while (true)
					{
						 // Starpoints starts at 5, so the first Starvation tick brings it to 4.
						 // From then on Patrol stops as soon as the level lists any food.
						 if (Starpoints<=4)
							if (level.arr.length>0) break;
						
					
						// проверка на дистанцию						
						if (Vector3.Distance(transform.position, curWayPoint)<5)
							{
								moves--;							
								if (moves==0) break;
								curWayPoint = RandomPoint();										
							}	
						
						
						MoveToPoint(curWayPoint, movespeed);// перемещение
						yield return null;	
					}						
			}					
		
		public Vector3 RandomPoint() {
				return new Vector3(Random.Range(-60,60), flyhight , Random.Range(-60,60));
			}
	
		public void MoveToPoint(Vector3 dest, float spd) {
					dir = dest - transform.position;      		
					dir = dir.normalized;
					transform.position = this.transform.position + (dir * spd * Time.deltaTime);
		}	
		
		public IEnumerator GoFood()
			{
				if (level.arr.length <= 0) yield break;				
				var x = Random.Range(0,level.arr.length);
				var target=level.arr[x] as GameObject;
				// The food position is read once, so the creature heads for where the food was
				// when it was chosen.
				var Foodpos = target.transform.position;
				
				Foodpos.y=flyhight;
				
				while (true)
					{						
						if (!target) yield break;
						
						if (Starpoints>4) break;
						
						if (Vector3.Distance(transform.position, Foodpos)<10)
						if (target)							
							{
								Feeding(target);
								yield break;								
							}						
						MoveToPoint(Foodpos, runspeed);
						yield return null;	
					}
			}
		
		public void Feeding(GameObject go)
			{
				try
				{
					if (!go) return;
					
					// The tag changes before the level updates, and Destroy only takes effect at
					// the end of the frame.
					go.tag="Null";
					
					level.UpdateRes();
					level.UpdateCount();
					
					Destroy(go);
					isEating=true;
					
					Starpoints++;
					Starpoints = Mathf.Clamp(Starpoints, 0 , MaxStarpoints);

				}
				catch(System.Exception)
				{
					print("Error Feeding");	
				}
				finally{}				
			}
		
		public IEnumerator Starvation() 
			{
				while (true)
				{
					yield return new WaitForSeconds (3.0f);				
					Starpoints --;			
					yield return null;	
				}
     		}
		
	}
