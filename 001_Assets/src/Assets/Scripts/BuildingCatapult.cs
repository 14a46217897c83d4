/*
 * Runs a mouse-aimed catapult that fires whatever `cargoobject` holds, either a dragged game
 * object or spawned bullets, at pirate enemies. `Update` only acts while `isLoaded` is true: it
 * picks a sprite frame from the aim angle, launches on Fire1 and hands the cargo back on Fire2. A
 * launch goes `Shoot` → `FlyUp`, and `FlyUp` calls `TestHit` every frame until the projectile hits
 * a pirate or leaves the bounds. `isBulletCargo`, `ShotsCount`, `isTrippleShot` and `tritimes`
 * decide whether bullets keep coming or `SpawnBullet` must make a new one after the last shot.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class BuildingCatapult : MonoBehaviour
{
	public AudioClip FlySound;
	public AudioClip ShotSnd;
	
	public AudioClip CrSnd;
	
	public Transform BulletT;
	
	public bool isBullet;
	public bool isBulletCargo;
	
	/// <summary>
	/// No code here reads this byte; the shot budget is kept in `ShotsCount`.
	/// </summary>
	public byte BulletShotTimes = 3;

	public bool isUnlimShots;

	/// <summary>
	/// Remaining bullet shots, decremented before each non-unlimited bullet launch; when it reaches
	/// zero or less the current launch is the last.
	/// </summary>
	public int ShotsCount;

	public Texture2D[] Restx;

	public GameObject Trail;
	
	public GameObject TrailClone;
	public Transform CatapultShot;
	
	Transform TrailTemp;
	
	public Transform TrailRd;
	
	public bool rc;
	public bool isLoaded;
	/// <summary>
	/// Set true when cargo is released and false again when a projectile hits or leaves the play
	/// area.
	/// </summary>
	public bool isShoot;
	
	Vector3 dir = new Vector3(0,0,0);
	/// <summary>
	/// Aim point shared by `Update` and `FlyUp`; `FlyUp` reads it as soon as it starts, so each
	/// projectile keeps the value current at its own launch.
	/// </summary>
	Vector3 dpoint;
	
	public byte loopcount;
	
	float flyspeed = 70;
	
	public float shothight = 75;
	
	/// <summary>
	/// Reference axis (+X) used to measure the aim angle.
	/// </summary>
	Vector3 comps = new Vector3(1,0,0);
	float angleA;
	
	Ray ray;
	
	UnityScript.Lang.Array enmarr = new UnityScript.Lang.Array();
	
	public GameObject cargoobject;
	
	public Transform dsmoke;
	
	public bool isTrippleShot;
	/// <summary>
	/// Counts the three bullets of the final triple volley still in flight; bullet spawning resumes
	/// only when it reaches zero.
	/// </summary>
	public int tritimes;
	
	int damage = 1;
	
	GameObject tmpobj;
	
	GUIGroup gui;
	
	LevelStatus level;
	
	
	public virtual void Awake ()
	{
		dsmoke = transform.Find("Particle Building Smoke");
		gui =((GUIGroup)(global::UnityEngine.Object.FindObjectOfType(typeof(GUIGroup))));
		level = ((LevelStatus)(global::UnityEngine.Object.FindObjectOfType(typeof(LevelStatus))));
		if (!level)
		{
			Debug.Log("No link to levelInfo state .");
		}
		
		// Started by name, so it can also be stopped by name.
		StartCoroutine("BlinkingLoop");
		audio.volume = level.account.sndvol;
    }
	
	public virtual void Start ()
	{
	  if (level.account.GadjetsAv[3]) isBullet = true; 
	  StartCoroutine(SpawnBullet());
	}

	public virtual IEnumerator SpawnBullet ()
	{

				// The 3.5 second wait happens only when a bullet is actually due.
				if (isBullet)
				{
				Transform tmp = null;
				yield return new WaitForSeconds(3.5f);

				// Enables `shd` on the prefab before cloning, so the new bullet starts with it on;
				// bullets launched from `Update` clear it again.
				RuntimeServices.SetProperty(UnityRuntimeServices.GetProperty(BulletT.GetComponent(typeof(Bullet)), "shd"), "enabled", true);
			    tmp = ((Transform)(global::UnityEngine.Object.Instantiate(BulletT, new Vector3(- 113.2f, 41, 190), BulletT.rotation)));
			    UnityRuntimeServices.Invoke(tmp.GetComponent(typeof(Bullet)), "Appear", new object[]{}, typeof(MonoBehaviour));
			    UnityRuntimeServices.Invoke(tmp.GetComponent(typeof(Bullet)), "Growth", new object[]{}, typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(tmp.GetComponent(typeof(Bullet)), "StartCoroutine", new object[]{"Swim"}, typeof(MonoBehaviour));
				}
				yield break;
	}

	public virtual void  Update ()
	{
		if (isLoaded == true)
		{
		
		// Held false while the catapult is loaded and set back to true after a launch or a cancel.
		level.isFoodPlace = false;
			
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			dpoint = ray.GetPoint(0);

			// `GetPoint(0)` is the ray origin, made relative to a fixed point and flattened to the
			// ground plane. `Vector3.Angle` gives 0–180 degrees against +X.
			dpoint = dpoint - new Vector3(- 93.8f, shothight, 217.6f);
		
			dpoint.y = 0;

			angleA = Vector3.Angle(dpoint, comps);

			// Each 10-degree band picks a frame, e.g. 47° → `Restx[4]`. At 100° or more the
			// texture is left as it was.
			if ((angleA < 10) && (angleA >= 0))
			{
				renderer.material.mainTexture = (Restx[0]);
			}
			else
			{
				if ((angleA < 20) && (angleA >= 10))
				{
					renderer.material.mainTexture = (Restx[1]);
				}
				else
					if ((angleA < 30) && (angleA >= 20))
				{
					renderer.material.mainTexture = (Restx[2]);
				}
					else
						if ((angleA < 40) && (angleA >= 30))
				{
					renderer.material.mainTexture = (Restx[3]);
				}
						else
							if ((angleA < 50) && (angleA >= 40))
				{
					renderer.material.mainTexture = (Restx[4]);
				}
							else
								if ((angleA < 60) && (angleA >= 50))
				{
					renderer.material.mainTexture = (Restx[5]);
				}
								else
									if ((angleA < 70) && (angleA >= 60))
				{
					renderer.material.mainTexture = (Restx[6]);
				}
									else
										if ((angleA < 80) && (angleA >= 70))
				{
					renderer.material.mainTexture = (Restx[7]);
				}
										else
											if ((angleA < 90) && (angleA >= 80))
				{
					renderer.material.mainTexture = (Restx[8]);
				}
											else
												if ((angleA < 100) && (angleA >= 90))
				{
					renderer.material.mainTexture = (Restx[9]);
				}
			}
		
			// Normal mode needs a fresh press, but unlimited mode fires on every frame the button
			// is held.
			if ((Input.GetButtonDown("Fire1") && !(isUnlimShots)) || (Input.GetButton("Fire1") && isUnlimShots))
			{
				tmpobj = cargoobject;
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				dpoint = ray.GetPoint(0);
		
				dpoint.y = shothight;
			
				// Clicks in this corner region are ignored entirely, so nothing is launched.
				if ((dpoint.x < - 47) && (dpoint.z > 168))
				{
					return;
				}
				if (!(isBulletCargo))
				{
				
				gui.cursortx = gui.cursor1tx;
				level.cursor.StopRotation();
				
					isShoot = true;
					StartCoroutine(ReleaseDelay());
					isLoaded = false;

					UnityRuntimeServices.Invoke(tmpobj.GetComponent(typeof(ObjectStatus)), "Fired", new object[]{}, typeof(MonoBehaviour));
				
					// IDs 0–29 carry an `AI5` that is switched to its flying state.
					if ((RuntimeServices.ToBool((RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", UnityRuntimeServices.GetProperty(tmpobj.GetComponent(typeof(ObjectStatus)), "ObjectID"), 29))) && (RuntimeServices.ToBool((RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", UnityRuntimeServices.GetProperty(tmpobj.GetComponent(typeof(ObjectStatus)), "ObjectID"), 0))))))
					{
						RuntimeServices.SetProperty(tmpobj.GetComponent(typeof(AI5)), "status", Creatstatus.Fly);
						RuntimeServices.SetProperty(tmpobj.GetComponent(typeof(AI5)), "statschanged", true);
					}
				}
				else
				{
					if (!(isUnlimShots))
					ShotsCount--;
					// While shots remain, a replacement bullet is spawned as the new
					// `cargoobject`. In single mode `tmpobj` still holds the old bullet, which is
					// fired below.
					if (ShotsCount > 0)
					{
					Transform tmp = null;
					if (!(isTrippleShot))
					{
						RuntimeServices.SetProperty(UnityRuntimeServices.GetProperty(BulletT.GetComponent(typeof(Bullet)), "shd"), "enabled", false);

						tmp = ((Transform)(global::UnityEngine.Object.Instantiate(BulletT, new Vector3(- 93.8f, shothight, 217.6f), BulletT.rotation)));
						cargoobject = tmp.gameObject;
					}
					else
					{
						// At two shots left the triple volley starts, and the waiting single
						// bullet is destroyed.
						if (ShotsCount == 2)
						{
							tritimes = 3;
							
							global::UnityEngine.Object.Destroy(cargoobject);
						}

						for (int i = 0; i < 3; i++)
						{
						
							RuntimeServices.SetProperty(UnityRuntimeServices.GetProperty(BulletT.GetComponent(typeof(Bullet)), "shd"), "enabled", false);
							tmp = ((Transform)(global::UnityEngine.Object.Instantiate(BulletT, new Vector3(- 93.8f, shothight, 217.6f), BulletT.rotation)));
							cargoobject = tmp.gameObject;
				
							tmpobj = cargoobject;
							
							// `dpoint` is shared and shifted before each `Shoot`. x and z move by
							// +20, then -10, then -10, so the three targets sit at +20, +10 and 0
							// from the click.
							if (i == 0)
							{
								dpoint.x += 20;
								dpoint.z += 20;
							}
							else
							{
								dpoint.x -= 10;
								dpoint.z -= 10;
							}
							StartCoroutine(Shoot(tmpobj));
						}
					}
					}
					else
					{
				
					gui.cursortx = gui.cursor1tx;
					level.cursor.StopRotation();
						isShoot = true;
						StartCoroutine(ReleaseDelay());
				
						isLoaded = false;
				
						if (isTrippleShot)
						{
						Transform tmp = null;
						for (int i = 0; i < 3; i++)
						{
						

							tmp = ((Transform)(global::UnityEngine.Object.Instantiate(BulletT, new Vector3(- 93.8f, shothight, 217.6f), BulletT.rotation)));
				
							cargoobject = tmp.gameObject;
						
							tmpobj = cargoobject;
				
								dpoint.x -= 10;
						
							StartCoroutine(Shoot(tmpobj));
						}
						}
					}
				}

				// In triple mode `tmpobj` is the last bullet spawned, so the launch effect appears
				// there.
				Vector3 shootpos = tmpobj.transform.position;
				Transform shot = null;
				if (angleA < 50)
				{
					shot = ((Transform)(global::UnityEngine.Object.Instantiate(CatapultShot, shootpos + new Vector3(0, 10, 0), CatapultShot.rotation)));
				}
				else
				{
					shot = ((Transform)(global::UnityEngine.Object.Instantiate(CatapultShot, shootpos + new Vector3(0, 10, - 20), CatapultShot.rotation)));
				}				
				
				Vector3 shotAngles = shot.eulerAngles;
				// Turns the effect to face the same yaw as the aim angle.
				shotAngles.y = angleA;
				shot.eulerAngles = shotAngles;
			
				audio.PlayOneShot(ShotSnd);


				// Triple bullets were already launched inside the loop, so only single launches
				// start here.
				if (!isTrippleShot) StartCoroutine(Shoot(tmpobj));

				level.isFoodPlace = true;
			}
			else
				if ((Input.GetButtonDown("Fire2") && !(isBulletCargo)) || (Input.GetButtonDown("Fire2") && isUnlimShots))
			{
				
				gui.cursortx = gui.cursor1tx;
				level.cursor.StopRotation();
				
				level.isCtpld = false;
				isLoaded = false;
				level.isFoodPlace = true;
				if (!(isBulletCargo))
				{

					// The returned object goes back into the resource count under its ID and is
					// moved to a fixed drop point.
					level.ResCount[RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(cargoobject.GetComponent(typeof(ObjectStatus)), "ObjectID"))]++;
					RuntimeServices.SetProperty(cargoobject.GetComponent(typeof(ObjectStatus)), "isBlocked", false);

					cargoobject.transform.position = new Vector3(- 16.7f, 1, 121);
					
					// Below 30 the `AI5` is unstunned. IDs 30–59 and above 78 become timed
					// resources. IDs 60–78 get no further handling.
					if ((RuntimeServices.ToBool((RuntimeServices.InvokeBinaryOperator("op_LessThan", UnityRuntimeServices.GetProperty(cargoobject.GetComponent(typeof(ObjectStatus)), "ObjectID"), 30)))))
					{
						RuntimeServices.SetProperty(cargoobject.GetComponent(typeof(AI5)), "isStuned", false);
						UnityRuntimeServices.Invoke(cargoobject.GetComponent(typeof(AI5)), "Switch", new object[]{}, typeof(MonoBehaviour));

					}
					else
						if (((RuntimeServices.ToBool((RuntimeServices.InvokeBinaryOperator("op_LessThan", UnityRuntimeServices.GetProperty(cargoobject.GetComponent(typeof(ObjectStatus)), "ObjectID"), 60)))) && (RuntimeServices.ToBool((RuntimeServices.InvokeBinaryOperator("op_GreaterThan", UnityRuntimeServices.GetProperty(cargoobject.GetComponent(typeof(ObjectStatus)), "ObjectID"), 29))))) || (RuntimeServices.ToBool((RuntimeServices.InvokeBinaryOperator("op_GreaterThan", UnityRuntimeServices.GetProperty(cargoobject.GetComponent(typeof(ObjectStatus)), "ObjectID"), 78)))))
					{

						cargoobject.tag = "Resource";
						level.UpdateRes();
						UnityRuntimeServices.Invoke(cargoobject.GetComponent(typeof(Resource)), "TimedDeath2", new object[]{}, typeof(MonoBehaviour));
						RuntimeServices.SetProperty(cargoobject.GetComponent(typeof(ObjectStatus)), "isDrag", false);

					}
					else
					{
					return;
					}
				}
				else
				{
					// Cancelling bullet cargo throws the bullet away and restarts spawning in
					// normal mode.
					if (cargoobject)
					global::UnityEngine.Object.Destroy(cargoobject);
				
					isBulletCargo = false;
					StartCoroutine(SpawnBullet());
				}
			}
		}
	}

	/// <summary>
	/// `GetButtonUp` is true only on the release frame, so this polls every frame until then before
	/// clearing `level.isCtpld`.
	/// </summary>
	public virtual IEnumerator ReleaseDelay ()
	{

		while (!(Input.GetButtonUp("Fire1")))
		{
			yield return null;
		}
		
		level.isCtpld = false;
	}

	public virtual IEnumerator Shoot ( GameObject go  )
	{

		rc = false;

		go.audio.Stop();


		go.audio.loop = true;
		go.audio.clip = FlySound;
		go.audio.Play();
		
		// The `TrailClone` and `TrailTemp` fields are overwritten on each launch. Both effects are
		// parented to the projectile, so they are destroyed with it.
		TrailClone = ((GameObject)(global::UnityEngine.Object.Instantiate(Trail, go.transform.position, Trail.transform.rotation)));
		TrailClone.transform.parent = go.transform;
		TrailClone.particleEmitter.emit = true;

		TrailTemp = ((Transform)(global::UnityEngine.Object.Instantiate(TrailRd, go.transform.position, TrailRd.rotation)));
		TrailTemp.parent = go.transform;
				

		if (!(isBulletCargo))
		{

			go.transform.Find("ShadowC").renderer.enabled = false;
			// Objects with ID above 29 spin in flight. Lower IDs play the launch cry instead.
			if (RuntimeServices.ToBool((RuntimeServices.InvokeBinaryOperator("op_GreaterThan", UnityRuntimeServices.GetProperty(go.GetComponent(typeof(ObjectStatus)), "ObjectID"), 29))))
				rc = true;
			else
				audio.PlayOneShot(CrSnd);
				

		}
		// Waits until the projectile hits or leaves the bounds.
		yield return StartCoroutine(FlyUp(go));
		
		// After the last shot, each bullet of a triple volley decrements `tritimes`, so a new
		// bullet spawns only once all three have finished.
		if (isBulletCargo && ShotsCount <= 0)
		{
			if (!(isTrippleShot))
			{
				isBulletCargo = false;
				StartCoroutine(SpawnBullet());
			}
			else
			{
				tritimes--;
				if (tritimes <= 0)
				{
					isBulletCargo = false;
					isTrippleShot = false;
					StartCoroutine(SpawnBullet());
				}
			}
		}
	}

	public virtual IEnumerator FlyUp ( GameObject go  )
	{


		Vector3 shootp = go.transform.position;

		// The target is shifted 100 along +X. `coeff` scales the curve to the launch distance,
		// e.g. a length of 200 gives 100/40000 = 0.0025.
		Vector3 gpoint = dpoint + new Vector3(100, 0, 0);
		float length = Vector3.Distance(shootp,gpoint);		
		float coeff = 100/(length * length);
		Vector3 lowv = new Vector3();
		float highv= 0;
		
		Vector3 dir = gpoint - shootp;

		lowv = go.transform.position;
		while (true)
		{
			dir.Normalize();


			// The hit test runs before each move, so a projectile that starts within range of a
			// pirate is removed before it moves.
			if(TestHit(go))
			{
				yield break;
			}
		
			// Moves in a straight line at 70 × 5 = 350 units per second along `dir`.
			lowv += dir * flyspeed * Time.deltaTime * 5f;
		
			go.transform.position = lowv; 

			// With d as the distance travelled, the bend is -d² + 2d, applied on x and never
			// accumulated. At d = 100 with coeff 0.0025 this is -9800 × 0.0025 = -24.5 on x.
			highv = -(Vector3.Distance(shootp, lowv)*Vector3.Distance(shootp, lowv)) + Vector3.Distance(shootp, lowv)*2;


		
			go.transform.position = go.transform.position + new Vector3( highv * coeff, 0, 0);

		if (rc)
				go.transform.Rotate(0, Time.deltaTime*700, 0);
			if ((go.transform.position.x >= 300) || (go.transform.position.x <= - 200) || (lowv.z < - 350)) 
			{
				// An object with ID 7 leaving the area takes back one resource count for each of
				// its first `cellcount` `ResArr` entries, then goals are recomputed.
				if (RuntimeServices.ToBool(go.GetComponent(typeof(ObjectStatus))) && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(go.GetComponent(typeof(ObjectStatus)), "ObjectID"), 7))
				{
					for (int i = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", i, UnityRuntimeServices.GetProperty(go.GetComponent(typeof(AI5)), "cellcount"))); i++)
					{
					
						level.ResCount[RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(go.GetComponent(typeof(AI5)), "ResArr", new object[]{i}))]--;
					}
					level.UpdateGoals();
				}
							
				global::UnityEngine.Object.Destroy(go);
				isShoot = false;
				yield break;
			}
		yield return null;
		}
	}

	public virtual IEnumerator BlinkingLoop ()
	{

		// Counts how many times the blink loop has started.
		loopcount = (byte)(loopcount + 1);
	
		while (true)
		{
			// Brightens by 0.01 per channel over ten 0.1 s steps, then darkens by the same amount,
			// giving a pulse of about 2 seconds with no net change.
			for (int i = 0; i < 10; i++)
			{
				Color color = renderer.material.color;
				color.r = color.r + 0.01f;
				color.g = color.g + 0.01f;
				color.b = color.b + 0.01f;
				renderer.material.color = color;
				yield return new WaitForSeconds(0.1f);
			}
			for (int i = 0; i < 10; i++)
			{
				Color color = renderer.material.color;
				color.r = color.r - 0.01f;
				color.g = color.g - 0.01f;
				color.b = color.b - 0.01f;
				renderer.material.color = color;
				yield return new WaitForSeconds(0.1f);
			}
			yield return null;
		}
	}

	public virtual bool TestHit ( GameObject go  )
	{
		
		// The pirate list is rebuilt on every call, once per flight frame per projectile.
		enmarr = ((UnityScript.Lang.Array)(GameObject.FindGameObjectsWithTag("Pirates")));
		
		if ((enmarr.length > 0))
		{
			for (int ncnt = 0; ncnt < enmarr.length; ncnt++)
			{
				// Only the first pirate within 25 units takes `damage`, and the projectile is
				// destroyed so its flight coroutine ends.
				if ((Vector3.Distance(go.transform.position, (Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(enmarr[ncnt], "transform"), "position"))) < 25)
				{
					isShoot = false;

					UnityRuntimeServices.Invoke(((AIEnemyPirates)(RuntimeServices.Invoke(enmarr[ncnt], "GetComponent", new object[]{typeof(AIEnemyPirates)}))), "Death", new object[]{damage}, typeof(MonoBehaviour));


					global::UnityEngine.Object.Destroy(go);
				
					return true;
				}
			}
		}
		
		return false;
	}

}
