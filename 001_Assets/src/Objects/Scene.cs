/*
 * Runs a singing performance. Sing loops the song of the object in Singer, blocks it, and starts
 * the disco light, reverb spawns and smoke. It then waits on Process, whose progress bar sets how
 * long the song lasts. Afterwards it stops the effects, parks the singer, frees the stage and may
 * notify the first Mercant. Byed, with AppDis, shows a floating cost label.
 */
using System.Collections;
using ExtensionMethods;
using UnityEngine;

public class Scene : MonoBehaviour
{
		public bool isOccupied;
		public Transform Singer;
		private GameObject mercant;
		public Transform reverb;
		public Transform dsmoke;
		private Transform smoke;
		private Transform status;
		private Transform ramka;
		private Transform dlight;
		private Transform txt;
		private LevelStatus level;
	
		public void Awake()
		{
				dsmoke = transform.Find("Particle Building Smoke");
				smoke = transform.Find("Particle Sing");
				status = transform.Find("ProgressBar/PBStatus");
				ramka = transform.Find("ProgressBar/PBRamka");
				dlight = transform.Find("Discolight2");
				txt = transform.Find("GUI Text");
				ramka.renderer.enabled = false;
				status.renderer.enabled = false;
				dlight.light.enabled = false;
				level = (LevelStatus)Object.FindObjectOfType(typeof(LevelStatus));
				txt.guiText.material.color = level.gui.ZahlFrb;
		}
	
		/// <summary>
		/// The caller must assign Singer before this starts. Singer is cleared at the end, and
		/// isOccupied marks the stage busy in the meantime.
		/// </summary>
		public IEnumerator Sing()
		{
				// The id is kept locally because Singer is set to null before the final Entertain
				// call needs it.
				int id = ((ObjectStatus)Singer.GetComponent(typeof(ObjectStatus))).ObjectID;
				isOccupied = true;
				Singer.audio.Stop();
				Singer.audio.loop = true;
				Singer.audio.clip = AI5.alres.SongSnd[id];
				Singer.audio.Play();
				((ObjectStatus)Singer.GetComponent(typeof(ObjectStatus))).isBlocked = true;
				((AI5)Singer.GetComponent(typeof(AI5))).status = Creatstatus.Singing;
				((AI5)Singer.GetComponent(typeof(AI5))).statschanged = true;
				((AI5)Singer.GetComponent(typeof(AI5))).isSinging = true;
				dlight.light.enabled = true;
				dlight.GetComponent(typeof(SceneLighting)).Call("StartCoroutine",
		        new object[] {"Disco"}, typeof(MonoBehaviour));
				// Started by name so the string StopCoroutine below can end it, since Unity stops
				// only string-started coroutines that way.
				StartCoroutine("SoundReverb");
				StartCoroutine(Smokie());
				mercant = GameObject.FindWithTag("Mercant1");
				// When the Mercant wants wish 29, its two timers are halted while the song plays,
				// and Entertain is called with the song id afterwards.
				if (mercant && ((Mercant)mercant.GetComponent(typeof(Mercant))).isWish && ((Mercant)mercant.GetComponent(typeof(Mercant))).wish == 29)
				{
						mercant.GetComponent(typeof(Mercant)).Call("StopCoroutine",
			            new object[] {"ReturnDelay"}, typeof(MonoBehaviour));
						mercant.GetComponent(typeof(Mercant)).Call("StopCoroutine",
			            new object[] {"PhaseChange"}, typeof(MonoBehaviour));
				}
				// Sing resumes only when the progress bar finishes, about 5.5 seconds later.
				yield return StartCoroutine(Process());
				Singer.audio.Stop();
				dlight.GetComponent(typeof(SceneLighting)).Call("StopDisc",
		        new object[] {}, typeof(MonoBehaviour));
				dlight.light.enabled = false;
				StopCoroutine("SoundReverb");
				((ObjectStatus)Singer.GetComponent(typeof(ObjectStatus))).isBlocked = false;
				Vector3 singerPos = Singer.position;
				singerPos.x = 64;
				singerPos.z = -133;
				singerPos.y = ((AI5)Singer.GetComponent(typeof(AI5))).flyhight;
				Singer.position = singerPos;
				((AI5)Singer.GetComponent(typeof(AI5))).isSinging = false;
				if (((AI5)Singer.GetComponent(typeof(AI5))).CountLoop == 0)
						Singer.GetComponent(typeof(AI5)).Call("Switch",
			            new object[] {}, typeof(MonoBehaviour));
				Singer = null;
				isOccupied = false;
				if (mercant && ((Mercant)mercant.GetComponent(typeof(Mercant))).isWish && ((Mercant)mercant.GetComponent(typeof(Mercant))).wish == 29)
						mercant.GetComponent(typeof(Mercant)).Call("Entertain",
			            new object[] {id}, typeof(MonoBehaviour));
						
		}
	
		public IEnumerator Smokie()
		{
				ramka.renderer.enabled = true;
				status.renderer.enabled = true;
				smoke.particleEmitter.emit = true;
				yield return new WaitForSeconds(4.5f);
				smoke.particleEmitter.emit = false;
		}

		public IEnumerator SoundReverb()
		{
				while (true)
				{
						// About every 0.3 s plus one frame, spawns a copy of the reverb prefab at
						// the prefab's own pose, until Sing stops this loop.
						Instantiate(reverb, reverb.position, reverb.rotation);
						yield return new WaitForSeconds(.3f);
						yield return null;
				}
		}
	
		public IEnumerator Process()
		{
				Vector3 scale = status.localScale;
				scale.x = 0;
				status.localScale = scale;
				// The bar grows at step*20 = 4.49 units per second until it reaches step*100 =
				// 22.45, so it fills in about 5 seconds after the 0.5 s delay.
				float step = .2245f;
				yield return new WaitForSeconds(.5f);
				while (true)
				{
						if (status.localScale.x >= step * 100)
						{
								scale = status.localScale;
								scale.x = step * 100;
								status.localScale = scale;
								break;
						}
						scale = status.localScale;
						scale.x += step * 20 * Time.deltaTime;
						status.localScale = scale;
						yield return null;
				}
				ramka.renderer.enabled = false;
				status.renderer.enabled = false;
		}
	
		/// <summary>
		/// Plays a sound and floats the text "-" plus BldCost[3] upward from the object's screen
		/// position, which is converted to fractions of the screen width and height.
		/// </summary>
		public IEnumerator Byed()
		{
				var pos = new Vector3();
				audio.PlayOneShot(level.mnyspnd);
				txt.guiText.enabled = true;
				txt.guiText.text = "-" + level.BldCost[3];
				pos = Camera.main.WorldToScreenPoint(transform.position);
				pos.x = pos.x / Screen.width;
				pos.y = pos.y / Screen.height;
				Vector3 txtPos = txt.position;
				txtPos.x = pos.x;
				txt.position = txtPos;
				txtPos = txt.position;
				txtPos.y = pos.y;
				txt.position = txtPos;
				float oldposy = pos.y;
				StartCoroutine("AppDis");
				while (true)
				{
						// Rising 0.09 per second, the label travels 0.13 in about 1.44 s.
						if (txt.position.y >= oldposy + .13f)
								break;
						txtPos = txt.position;
						txtPos.y += .09f * Time.deltaTime;
						txt.position = txtPos;
						yield return null;
				}
				txt.guiText.enabled = false;
				// AppDis would take about 1.52 s, so it is cut off here shortly before its fade
				// reaches zero.
				StopCoroutine("AppDis");
		}
	
		public IEnumerator AppDis()
		{
				// Alpha goes from 0.5 up to 1.2 at 1.25 per second (about 0.56 s), then down to 0
				// at the same rate (about 0.96 s).
				Color col = txt.guiText.material.color;
				col.a = .5f;
				txt.guiText.material.color = col;
				while (true)
				{
						if (txt.guiText.material.color.a >= 1.2f)
								break;
						col = txt.guiText.material.color;
						col.a += 1.25f * Time.deltaTime;
						txt.guiText.material.color = col;
						yield return null;
				}
				while (true)
				{
						if (txt.guiText.material.color.a <= 0)
								yield break;
						col = txt.guiText.material.color;
						col.a -= 1.25f * Time.deltaTime;
						txt.guiText.material.color = col;
						yield return null;
				}
		}
}
