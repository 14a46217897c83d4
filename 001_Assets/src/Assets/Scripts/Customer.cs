/*
 * Runs a trading ship that lands at a fixed point, opens an IMGUI trade window where the player
 * moves goods between the level's stock and the ship's hold, then flies off, comes back and pays
 * out. Resources, Cargo and CrArr hold two-element [id, count] arrays. Clicking the landed ship
 * runs Gathering, which rebuilds Resources from level.StrArr and from creatures tagged "Cret". The
 * Pressed handlers then move units between Resources and Cargo and keep tempprice as the running
 * value. On confirm with a positive total, LoadCargo commits the hold to the level, and then
 * FlyAway2, ReturnDelay, FlyBy and Sold run in that order, handing the total over through
 * stempprice.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class Customer : MonoBehaviour
{
	/// <summary>
	/// Looped as the ship departs in FlyAway2.
	/// </summary>
	public AudioClip OutSnd;

	/// <summary>
	/// Looped during the FlyDown and FlyBy approaches.
	/// </summary>
	public AudioClip InSnd;

	/// <summary>
	/// Played while the trade window slides; OnGUI stops the source at the end of a slide only when
	/// this is the current clip.
	/// </summary>
	public AudioClip RollSnd;

	/// <summary>
	/// One-shot for PressedL and PressedAL.
	/// </summary>
	public AudioClip CargoSnd;

	/// <summary>
	/// One-shot for PressedR and PressedAR.
	/// </summary>
	public AudioClip SellSnd;

	public AudioClip ClkSnd;

	public AudioClip LandSnd;

	/// <summary>
	/// Parking spot: Awake puts the ship here, FlyDown and FlyBy finish here, and Sold projects it
	/// to the screen.
	/// </summary>
	private Vector3 landp = new Vector3(144f, 1f, -200f);

	/// <summary>
	/// Target of the departure arc, and where the hidden ship waits before FlyBy starts from it.
	/// </summary>
	private Vector3 flyp = new Vector3(200f, 1f, -50f);

	private Vector3 halfdest;

	/// <summary>
	/// Arc offset recomputed every frame in FlyAway2 and FlyBy; it is divided by 550 before being
	/// added to x.
	/// </summary>
	private float highv;

	private float land;

	/// <summary>
	/// Departure speed; FlyAway2 multiplies it by 5 and by deltaTime.
	/// </summary>
	private float flyspeed = 40f;

	/// <summary>
	/// Return speed; FlyBy multiplies it by 5 and by deltaTime.
	/// </summary>
	private float landspeed = 20f;

	/// <summary>
	/// Scale saved in Awake. FlyAway2 shrinks toward 1% of it and FlyBy grows back and then snaps
	/// to it.
	/// </summary>
	private Vector3 landscale;

	/// <summary>
	/// The ship can be clicked open only while this is true; it is cleared for the whole flight
	/// cycle.
	/// </summary>
	public bool isLanded = true;

	/// <summary>
	/// Set when a positive sale is confirmed and cleared when FlyAway2 reaches the end of its arc.
	/// </summary>
	public bool isFlyToSell;

	public bool isPressed;

	/// <summary>
	/// The trade window is open; OnGUI draws nothing while it is false.
	/// </summary>
	public bool ismenu;

	/// <summary>
	/// The window has finished sliding to its resting height.
	/// </summary>
	private bool isDeployed;

	/// <summary>
	/// The window has finished fading in to full alpha.
	/// </summary>
	private bool isAppear;

	/// <summary>
	/// A close was requested; OnGUI then slides the window out and fades it.
	/// </summary>
	public bool isHide;

	/// <summary>
	/// When set, OnGUI closes the window at once, without the slide-out.
	/// </summary>
	public bool isDead;

	/// <summary>
	/// Set by OnButtonOver; while true, OnGUI draws the price hint next to buttons[curHintID].
	/// </summary>
	public bool isHint;

	/// <summary>
	/// Index into Resources and into the matching button whose hint is shown.
	/// </summary>
	private byte curHintID;

	private int hintprice;

	public Texture2D HintWnd;

	public Texture2D arrowTx;

	/// <summary>
	/// Tutorial mode: blinking arrows are drawn, both cancel buttons ignore clicks, and PressedR
	/// and PressedAR do nothing.
	/// </summary>
	public bool ishelp;

	/// <summary>
	/// The first arrow points at a resource button; the first load press hands over to the second
	/// arrow, which points at the confirm button.
	/// </summary>
	private bool isarr1 = true;

	private bool isarr2;

	/// <summary>
	/// Tint for the tutorial arrows; BlinkArrow swings its alpha between 0.5 and 1.
	/// </summary>
	private Color hintclr;

	/// <summary>
	/// Texture offsets for the current sprite-sheet frame, written by AnimationLoop.
	/// </summary>
	private float offsetY;

	private float offsetX;

	/// <summary>
	/// Text of the sale amount shown by Sold.
	/// </summary>
	private string str;

	/// <summary>
	/// Top y of the 600-pixel-high window; -600 places it fully above the screen.
	/// </summary>
	private float strpoint;

	/// <summary>
	/// Tint applied to the whole window; OnGUI fades its alpha in and out.
	/// </summary>
	private Color Xcolor;

	/// <summary>
	/// Stacks in the hold. PressedL and PressedAL add at most 6 entries and cap each count at 99.
	/// </summary>
	public Array Cargo;

	/// <summary>
	/// Scratch pair; a new Array is assigned before each fill, so the stored entries are distinct
	/// objects.
	/// </summary>
	private Array Elem;

	/// <summary>
	/// Stacks offered to load: storage entries first, then creature groups. Gathering and
	/// PressedR/PressedAR add no more once it holds 19 entries.
	/// </summary>
	public Array Resources;

	/// <summary>
	/// Creatures found by Gathering; LoadCargo destroys the sold ones and nulls their slots.
	/// </summary>
	private GameObject[] Creatures;

	/// <summary>
	/// [ObjectID, count] per creature type, built by Gathering.
	/// </summary>
	private Array CrArr;

	/// <summary>
	/// Running value of the hold at level.SellPrice, adjusted on every transfer.
	/// </summary>
	private int tempprice;

	/// <summary>
	/// The confirmed sale value, held from the end of FlyAway2 until Sold pays it out.
	/// </summary>
	private int stempprice;

	/// <summary>
	/// Object whose children supply the shadow and the landing smoke.
	/// </summary>
	public GameObject LandZ;

	private Transform Shadow;

	private Vector3 shadowscale;

	/// <summary>
	/// Shadow alpha during FlyUp, lowered by 0.025 per frame.
	/// </summary>
	private float opacoeff = 1f;

	/// <summary>
	/// Seconds per animation frame: 0.02 while parked and 0.01 in flight.
	/// </summary>
	private float rotspeed = 0.02f;

	public ParticleEmitter PartEngine;

	public ParticleEmitter StarFlyes;

	private Transform SmokeP;

	/// <summary>
	/// Sold switches on the first two emitters, so the array needs at least two.
	/// </summary>
	public ParticleEmitter[] BParticles;

	/// <summary>
	/// Child GUIText that shows the sale amount.
	/// </summary>
	private Transform txt;

	public GUISkin CutomerSkin;

	/// <summary>
	/// Button styles; OnGUI reads indices 0 and 1.
	/// </summary>
	public GUIStyle[] styles;

	private ResourceRes res;

	private LevelStatus level;

	private SharedWindows shrwnd;

	/// <summary>
	/// Sets the remaining defaults: an opaque hint tint, the window parked at -600, a fully
	/// transparent window tint, and empty lists.
	/// </summary>
	public Customer()
	{
		hintclr = new Color(1f, 1f, 1f, 1f);
		strpoint = -600f;
		Xcolor = new Color(1f, 1f, 1f, 0f);
		Cargo = new Array();
		Elem = new Array(2);
		Resources = new Array();
		CrArr = new Array();
	}

	/// <summary>
	/// Caches the scene's LevelStatus, SharedWindows and ResourceRes and the child transforms. The
	/// shadow and ship scales are captured here so later flights can restore them. Every Find here
	/// must succeed, because the results are dereferenced straight away.
	/// </summary>
	public virtual void Awake()
	{
		level = (LevelStatus)FindObjectOfType(typeof(LevelStatus));
		shrwnd = (SharedWindows)FindObjectOfType(typeof(SharedWindows));
		res = (ResourceRes)FindObjectOfType(typeof(ResourceRes));
		Shadow = LandZ.transform.Find("ShadowC");
		SmokeP = LandZ.transform.Find("Particle Customer Smoke");
		txt = transform.Find("GUI Text");
		shadowscale = Shadow.localScale;
		landscale = transform.localScale;
		transform.position = landp;
		txt.guiText.material.color = level.gui.ZahlFrb;
	}

	/// <summary>
	/// When level.iscustomer is false nothing happens. When level.iscustomerstd is also true, the
	/// ship starts parked and registers itself with the level. Otherwise it waits level.customerint
	/// seconds and then flies in with FlyDown.
	/// </summary>
	public virtual System.Collections.IEnumerator Start()
	{
		audio.volume = level.account.sndvol;
		if (level.iscustomer)
		{
			if (level.iscustomerstd)
			{
				isLanded = true;
				renderer.enabled = true;
				Shadow.renderer.enabled = true;
				if (!level.customer)
				{
					level.customer = this;
				}
				// Sets the same isBld slot that FlyDown sets on landing.
				level.isBld[9] = true;
				rotspeed = 0.02f;
				// Started by name so that later flights can stop it with
				// StopCoroutine("AnimationLoop").
				StartCoroutine("AnimationLoop", rotspeed);
				yield break;
			}
			yield return new WaitForSeconds(level.customerint);
			StartCoroutine_Auto(FlyDown());
		}
	}

	/// <summary>
	/// Moves the alpha from its current value down to 0.5 and back up to 1, in steps of 0.01 per
	/// frame, and repeats until stopped. The rate depends on frames, not time: about 50 frames each
	/// way. OnMouseOver restarts it from alpha 1.
	/// </summary>
	public virtual System.Collections.IEnumerator BlinkArrow()
	{
		while (true)
		{
			while (true)
			{
				if (!(hintclr.a > 0.5f))
				{
					hintclr.a = 0.5f;
					break;
				}
				hintclr.a -= 0.01f;
				yield return null;
			}
			while (true)
			{
				if (!(hintclr.a < 1f))
				{
					hintclr.a = 1f;
					break;
				}
				hintclr.a += 0.01f;
				yield return null;
			}
		}
	}

	/// <summary>
	/// Walks a 4x4 sprite sheet, rows 3 down to 0 and columns 0 to 3, waiting framespeed seconds
	/// before each frame. The first frame shown is offset (0, 0.75) and the last is (0.75, 0). The
	/// framespeed argument is fixed when the coroutine starts, so changing speed means stopping it
	/// and starting it again.
	/// </summary>
	public virtual System.Collections.IEnumerator AnimationLoop(float framespeed)
	{
		while (true)
		{
			for (int i = 3; i > -1; i = checked(i - 1))
			{
				offsetY = (float)i * 0.25f;
				for (int j = 0; j < 4; j = checked(j + 1))
				{
					yield return new WaitForSeconds(framespeed);
					offsetX = (float)j * 0.25f;
					renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
				}
			}
			// One extra frame passes before the sheet starts over.
			yield return null;
		}
	}

	/// <summary>
	/// Rebuilds the offer list each time the window opens. It also resets Cargo and tempprice, so a
	/// trade that was cancelled earlier leaves nothing behind. Storage entries are copied first,
	/// without any limit. Then creatures are grouped by ObjectID and appended.
	/// </summary>
	public virtual void Gathering()
	{
		bool found = false;
		Resources = new Array(0);
		Cargo = new Array(0);
		Creatures = new GameObject[0];
		CrArr = new Array(0);
		tempprice = 0;
		for (int i = 0; i < level.StrArr.length; i = checked(i + 1))
		{
			Elem = new Array(2);
			// Each storage entry becomes a new [id, count] pair.
			Elem[0] = RuntimeServices.GetSlice(level.StrArr[i], string.Empty, new object[1] { 0 });
			Elem[1] = RuntimeServices.GetSlice(level.StrArr[i], string.Empty, new object[1] { 1 });
			Resources.Add(Elem);
		}
		Creatures = GameObject.FindGameObjectsWithTag("Cret");
		// With no creatures, Resources holds only the storage entries and CrArr stays empty.
		if (Creatures.Length == 0)
		{
			return;
		}
		// The first creature seeds CrArr, so the loop below starts at index 1. Example: ObjectIDs
		// 3, 5, 3 give [[3,2],[5,1]].
		Elem = new Array(2);
		Elem[0] = UnityScript.Lang.UnityRuntimeServices.GetProperty(Creatures[0].GetComponent(typeof(ObjectStatus)), "ObjectID");
		Elem[1] = 1;
		CrArr.Add(Elem);
		int k = 1;
		while (k < Creatures.Length)
		{
			found = false;
			for (int j = 0; j < CrArr.length; j = checked(j + 1))
			{
				// Linear search for a group with the same ObjectID; a match adds 1 to its count.
				if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(CrArr[j], string.Empty, new object[1] { 0 }), UnityScript.Lang.UnityRuntimeServices.GetProperty(Creatures[k].GetComponent(typeof(ObjectStatus)), "ObjectID")))
				{
					found = true;
					RuntimeServices.SetSlice(CrArr[j], string.Empty, new object[2]
					{
						1,
						RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetSlice(CrArr[j], string.Empty, new object[1] { 1 }), 1)
					});
					break;
				}
			}
			if (!found)
			{
				Elem = new Array(2);
				Elem[0] = UnityScript.Lang.UnityRuntimeServices.GetProperty(Creatures[k].GetComponent(typeof(ObjectStatus)), "ObjectID");
				Elem[1] = 1;
				CrArr.Add(Elem);
			}
			k = checked(k + 1);
		}
		k = 0;
		// Creature groups are appended only until Resources reaches 19 entries; the remaining
		// groups are not offered.
		while (k < CrArr.length)
		{
			if (Resources.length >= 19)
			{
				break;
			}
			Resources.Add(CrArr[k]);
			k = checked(k + 1);
		}
	}

	/// <summary>
	/// Commits the hold. For every cargo stack it subtracts the count from level.ResCount[id]. Ids
	/// 0 to 29 are then handled as creatures: that many objects with a matching ObjectID are
	/// destroyed from the Creatures array captured when the window opened. Any other id is
	/// subtracted from the first level.StrArr entry with the same id.
	/// </summary>
	public virtual void LoadCargo()
	{
		int count = 0;
		for (int i = 0; i < Cargo.length; i = checked(i + 1))
		{
			level.ResCount[RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(Cargo[i], string.Empty, new object[1] { 0 }))] = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", level.ResCount[RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(Cargo[i], string.Empty, new object[1] { 0 }))], RuntimeServices.GetSlice(Cargo[i], string.Empty, new object[1] { 1 })));
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", RuntimeServices.GetSlice(Cargo[i], string.Empty, new object[1] { 0 }), 29)) && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetSlice(Cargo[i], string.Empty, new object[1] { 0 }), 0)))
			{
				// Example: a cargo stack [4, 2] destroys the first two non-null creatures whose
				// ObjectID is 4, and then stops.
				count = RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(Cargo[i], string.Empty, new object[1] { 1 }));
				for (int j = 0; j < Creatures.Length; j = checked(j + 1))
				{
					if (!(Creatures[j] == null) && RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(Creatures[j].GetComponent(typeof(ObjectStatus)), "ObjectID"), RuntimeServices.GetSlice(Cargo[i], string.Empty, new object[1] { 0 })))
					{
						UnityEngine.Object.Destroy(Creatures[j]);
						// Nulling the slot makes later cargo stacks skip an object that is already
						// destroyed, because Destroy takes effect only at the end of the frame.
						Creatures[j] = null;
						count = checked(count - 1);
						if (count == 0)
						{
							break;
						}
					}
				}
				// Creature ids never reach the storage update below.
				continue;
			}
			for (int k = 0; k < level.StrArr.length; k = checked(k + 1))
			{
				if (!RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(level.StrArr[k], string.Empty, new object[1] { 0 }), RuntimeServices.GetSlice(Cargo[i], string.Empty, new object[1] { 0 })))
				{
					continue;
				}
				RuntimeServices.SetSlice(level.StrArr[k], string.Empty, new object[2]
				{
					1,
					RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetSlice(level.StrArr[k], string.Empty, new object[1] { 1 }), RuntimeServices.GetSlice(Cargo[i], string.Empty, new object[1] { 1 }))
				});
				// Updates the label that sits at the same index as the storage entry.
				level.StrTxt[k].text = RuntimeServices.GetSlice(level.StrArr[k], string.Empty, new object[1] { 1 }).ToString();
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", RuntimeServices.GetSlice(level.StrArr[k], string.Empty, new object[1] { 1 }), 0)))
				{
					// StrArr and StrIns are removed at the same index so they stay parallel. All
					// labels are then hidden and re-enabled only for the remaining entries, which
					// turns off the now-unused last label, and each instance's inStore is
					// renumbered to its new index.
					level.StrArr.RemoveAt(k);
					UnityEngine.Object.Destroy((UnityEngine.Object)RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(level.StrIns[k], "gameObject"), typeof(UnityEngine.Object)));
					level.StrIns.RemoveAt(k);
					for (int l = 0; l < level.StrTxt.Length; l = checked(l + 1))
					{
						level.StrTxt[l].enabled = false;
					}
					for (int m = 0; m < level.StrArr.length; m = checked(m + 1))
					{
						RuntimeServices.SetProperty(RuntimeServices.Invoke(level.StrIns[m], "GetComponent", new object[1] { typeof(ObjectStatus) }), "inStore", m);
						level.StrTxt[m].enabled = true;
						level.StrTxt[m].text = RuntimeServices.GetSlice(level.StrArr[m], string.Empty, new object[1] { 1 }).ToString();
					}
					// When the last storage entry is gone, the StrUnder element is hidden instead
					// of re-sorting.
					if (level.StrArr.length > 0)
					{
						level.SortStorage();
					}
					else
					{
						level.StrUnder.enabled = false;
					}
				}
				// Only the first matching storage entry is adjusted.
				break;
			}
		}
	}

	/// <summary>
	/// With tp true the hint shows the unit price. Otherwise it shows the whole stack's value: for
	/// example, SellPrice 12 with count 5 shows 60.
	/// </summary>
	public virtual void OnButtonOver(bool tp, byte id)
	{
		curHintID = id;
		isHint = true;
		if (tp)
		{
			hintprice = level.SellPrice[RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 0 }))];
		}
		else
		{
			hintprice = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Multiply", level.SellPrice[RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 0 }))], RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 1 })));
		}
	}

	/// <summary>
	/// Moves one unit of Resources[id] into the hold and adds its unit price to tempprice. A stack
	/// of the same id takes the unit only while it is below 99. If no such stack exists, a new
	/// stack is made only while the hold has fewer than 6 stacks. An id beyond Resources is
	/// ignored, but the sound still plays.
	/// </summary>
	public virtual void PressedL(byte id)
	{
		audio.PlayOneShot(CargoSnd);
		if (Resources.length > id)
		{
			bool found = false;
			if (Cargo.length != 0)
			{
				for (int i = 0; i < Cargo.length; i = checked(i + 1))
				{
					if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 0 }), RuntimeServices.GetSlice(Cargo[i], string.Empty, new object[1] { 0 })))
					{
						// A full stack of 99 still counts as found, so the unit is neither moved
						// nor put into a second stack.
						if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", RuntimeServices.GetSlice(Cargo[i], string.Empty, new object[1] { 1 }), 99)))
						{
							tempprice = checked(tempprice + level.SellPrice[RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 0 }))]);
							RuntimeServices.SetSlice(Cargo[i], string.Empty, new object[2]
							{
								1,
								RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetSlice(Cargo[i], string.Empty, new object[1] { 1 }), 1)
							});
							RuntimeServices.SetSlice(Resources[id], string.Empty, new object[2]
							{
								1,
								RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 1 }), 1)
							});
							if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 1 }), 0)))
							{
								// Removing an emptied entry shifts every later index in Resources
								// down by one, and the buttons follow by position.
								Resources.RemoveAt(id);
							}
							found = true;
							break;
						}
						found = true;
						break;
					}
				}
			}
			if (!found && Cargo.length < 6)
			{
				tempprice = checked(tempprice + level.SellPrice[RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 0 }))]);
				Elem = new Array(2);
				Elem[0] = RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 0 });
				Elem[1] = 1;
				RuntimeServices.SetSlice(Resources[id], string.Empty, new object[2]
				{
					1,
					RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 1 }), 1)
				});
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 1 }), 0)))
				{
					Resources.RemoveAt(id);
				}
				Cargo.Add(Elem);
			}
		}
		// In tutorial mode, the first load moves the guiding arrow from the resource buttons to
		// the confirm button.
		if (ishelp && isarr1)
		{
			isarr1 = false;
			isarr2 = true;
		}
	}

	/// <summary>
	/// Moves the whole Resources[id] stack into the hold, up to the 99 cap, and charges tempprice
	/// for every unit that actually moves. A new stack copies the full count and removes the entry,
	/// under the same 6-stack limit as PressedL.
	/// </summary>
	public virtual void PressedAL(byte id)
	{
		audio.PlayOneShot(CargoSnd);
		if (Resources.length > id)
		{
			bool found = false;
			if (Cargo.length != 0)
			{
				for (int i = 0; i < Cargo.length; i = checked(i + 1))
				{
					if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 0 }), RuntimeServices.GetSlice(Cargo[i], string.Empty, new object[1] { 0 })))
					{
						if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", RuntimeServices.GetSlice(Cargo[i], string.Empty, new object[1] { 1 }), 99)))
						{
							if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 1 }), RuntimeServices.GetSlice(Cargo[i], string.Empty, new object[1] { 1 })), 99)))
							{
								// If the merged total would exceed 99, the remainder stays behind.
								// Example: 30 offered onto 80 in cargo gives left = 30 - (99 - 80)
								// = 11, so the cargo reaches 99, 19 units are charged, and 11 stay
								// in Resources.
								int left = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 1 }), RuntimeServices.InvokeBinaryOperator("op_Subtraction", 99, RuntimeServices.GetSlice(Cargo[i], string.Empty, new object[1] { 1 }))));
								RuntimeServices.SetSlice(Cargo[i], string.Empty, new object[2]
								{
									1,
									RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetSlice(Cargo[i], string.Empty, new object[1] { 1 }), RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 1 }), left))
								});
								tempprice = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", tempprice, RuntimeServices.InvokeBinaryOperator("op_Multiply", level.SellPrice[RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 0 }))], RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 1 }), left))));
								RuntimeServices.SetSlice(Resources[id], string.Empty, new object[2] { 1, left });
								found = true;
								break;
							}
							// The whole stack fits, so it merges and the Resources entry is
							// removed.
							RuntimeServices.SetSlice(Cargo[i], string.Empty, new object[2]
							{
								1,
								RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetSlice(Cargo[i], string.Empty, new object[1] { 1 }), RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 1 }))
							});
							tempprice = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", tempprice, RuntimeServices.InvokeBinaryOperator("op_Multiply", level.SellPrice[RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 0 }))], RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 1 }))));
							Resources.RemoveAt(id);
							found = true;
							break;
						}
						found = true;
						break;
					}
				}
			}
			if (!found && Cargo.length < 6)
			{
				Elem = new Array(2);
				Elem[0] = RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 0 });
				Elem[1] = RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 1 });
				tempprice = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", tempprice, RuntimeServices.InvokeBinaryOperator("op_Multiply", level.SellPrice[RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 0 }))], RuntimeServices.GetSlice(Resources[id], string.Empty, new object[1] { 1 }))));
				Resources.RemoveAt(id);
				Cargo.Add(Elem);
			}
		}
		if (ishelp && isarr1)
		{
			isarr1 = false;
			isarr2 = true;
		}
	}

	/// <summary>
	/// Moves one unit from Cargo[id] back to the offer list and subtracts its unit price. A
	/// matching Resources stack takes it while below 99. Otherwise a new entry is added only if
	/// Resources has fewer than 19 entries. In tutorial mode, or with an id beyond Cargo, nothing
	/// changes.
	/// </summary>
	public virtual void PressedR(byte id)
	{
		audio.PlayOneShot(SellSnd);
		if (ishelp || !(Cargo.length > id))
		{
			return;
		}
		bool found = false;
		if (Resources.length != 0)
		{
			for (int i = 0; i < Resources.length; i = checked(i + 1))
			{
				if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(Resources[i], string.Empty, new object[1] { 0 }), RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 0 })))
				{
					if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", RuntimeServices.GetSlice(Resources[i], string.Empty, new object[1] { 1 }), 99)))
					{
						RuntimeServices.SetSlice(Resources[i], string.Empty, new object[2]
						{
							1,
							RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetSlice(Resources[i], string.Empty, new object[1] { 1 }), 1)
						});
						tempprice = checked(tempprice - level.SellPrice[RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 0 }))]);
						RuntimeServices.SetSlice(Cargo[id], string.Empty, new object[2]
						{
							1,
							RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 1 }), 1)
						});
						if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 1 }), 0)))
						{
							Cargo.RemoveAt(id);
						}
						found = true;
						break;
					}
					found = true;
					break;
				}
			}
		}
		// When the matching stack is full or the list already has 19 entries, the unit stays in
		// the hold.
		if (found || Resources.length >= 19)
		{
			return;
		}
		Elem = new Array(2);
		Elem[0] = RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 0 });
		Elem[1] = 1;
		RuntimeServices.SetSlice(Cargo[id], string.Empty, new object[2]
		{
			1,
			RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 1 }), 1)
		});
		tempprice = checked(tempprice - level.SellPrice[RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 0 }))]);
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 1 }), 0)))
		{
			Cargo.RemoveAt(id);
		}
		Resources.Add(Elem);
	}

	/// <summary>
	/// Moves the whole Cargo[id] stack back, subtracting the value of the units that move. Example:
	/// 50 in cargo onto 70 offered gives left = 50 - (99 - 70) = 21, so Resources reaches 99, 29
	/// units are refunded, and 21 stay in cargo.
	/// </summary>
	public virtual void PressedAR(byte id)
	{
		audio.PlayOneShot(SellSnd);
		if (ishelp || !(Cargo.length > id))
		{
			return;
		}
		bool found = false;
		if (Resources.length != 0)
		{
			for (int i = 0; i < Resources.length; i = checked(i + 1))
			{
				if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(Resources[i], string.Empty, new object[1] { 0 }), RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 0 })))
				{
					if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", RuntimeServices.GetSlice(Resources[i], string.Empty, new object[1] { 1 }), 99)))
					{
						if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetSlice(Resources[i], string.Empty, new object[1] { 1 }), RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 1 })), 99)))
						{
							int left = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 1 }), RuntimeServices.InvokeBinaryOperator("op_Subtraction", 99, RuntimeServices.GetSlice(Resources[i], string.Empty, new object[1] { 1 }))));
							RuntimeServices.SetSlice(Resources[i], string.Empty, new object[2]
							{
								1,
								RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetSlice(Resources[i], string.Empty, new object[1] { 1 }), RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 1 }), left))
							});
							tempprice = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", tempprice, RuntimeServices.InvokeBinaryOperator("op_Multiply", level.SellPrice[RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 0 }))], RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 1 }), left))));
							RuntimeServices.SetSlice(Cargo[id], string.Empty, new object[2] { 1, left });
							found = true;
							break;
						}
						RuntimeServices.SetSlice(Resources[i], string.Empty, new object[2]
						{
							1,
							RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetSlice(Resources[i], string.Empty, new object[1] { 1 }), RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 1 }))
						});
						tempprice = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", tempprice, RuntimeServices.InvokeBinaryOperator("op_Multiply", level.SellPrice[RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 0 }))], RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 1 }))));
						Cargo.RemoveAt(id);
						found = true;
						break;
					}
					found = true;
					break;
				}
			}
		}
		if (found || Resources.length >= 19)
		{
			return;
		}
		Elem = new Array(2);
		Elem[0] = RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 0 });
		Elem[1] = RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 1 });
		tempprice = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", tempprice, RuntimeServices.InvokeBinaryOperator("op_Multiply", level.SellPrice[RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 0 }))], RuntimeServices.GetSlice(Cargo[id], string.Empty, new object[1] { 1 }))));
		Cargo.RemoveAt(id);
		Resources.Add(Elem);
	}

	/// <summary>
	/// Opens the trade window only on the frame Fire1 is pressed, and only while the ship is
	/// parked, its window is closed, level.isCtpld is false and no other level GUI is open. It
	/// rebuilds the lists with Gathering and resets the slide and fade state so OnGUI starts again
	/// from -600 and alpha 0. level.gui.isGUI is set to block other windows while this one is open.
	/// </summary>
	public virtual void OnMouseOver()
	{
		if (!Input.GetButtonDown("Fire1") || !isLanded || ismenu || level.isCtpld || level.gui.isGUI)
		{
			return;
		}
		audio.PlayOneShot(ClkSnd);
		if (ishelp)
		{
			StopCoroutine("BlinkArrow");
			hintclr = new Color(1f, 1f, 1f, 1f);
			StartCoroutine("BlinkArrow");
		}
		// Any award object left on the level is removed before trading.
		if ((bool)level.TmpAward)
		{
			UnityEngine.Object.Destroy(level.TmpAward.gameObject);
		}
		Gathering();
		isHide = false;
		isDead = false;
		ismenu = true;
		level.gui.isGUI = true;
		isDeployed = false;
		isAppear = false;
		strpoint = -600f;
		Xcolor.a = 0f;
		audio.loop = true;
		audio.clip = RollSnd;
		audio.Play();
	}

	/// <summary>
	/// Keeps the ship out of sight for 2 seconds before it flies back in.
	/// </summary>
	public virtual System.Collections.IEnumerator ReturnDelay()
	{
		yield return new WaitForSeconds(2f);
		StartCoroutine_Auto(FlyBy());
	}

	/// <summary>
	/// Departure sequence: faster spin, 1 second of smoke, the lift-off in FlyUp, then an arc
	/// toward flyp. The smoke emitter stays on until FlyUp has finished.
	/// </summary>
	public virtual System.Collections.IEnumerator FlyAway2()
	{
		StopCoroutine("AnimationLoop");
		rotspeed = 0.01f;
		StartCoroutine("AnimationLoop", rotspeed);
		audio.loop = true;
		audio.clip = OutSnd;
		audio.Play();
		yield return StartCoroutine_Auto(SmokeStart(1f));
		yield return StartCoroutine_Auto(FlyUp());
		SmokeP.particleEmitter.emit = false;
		StarFlyes.emit = true;
		Vector3 startp = transform.position;
		Vector3 dir = flyp - startp;
		float roty = transform.rotation.y;
		Vector3 lowv = transform.position;
		dir.Normalize();
		// The arc continues while lowv is at least 3 units from flyp, x is at most 350, and z has
		// not passed flyp.z. Any one of these ends the flight.
		while (true)
		{
			if (!(Vector3.Distance(lowv, flyp) < 3f) && !(transform.position.x > 350f) && transform.position.z <= flyp.z)
			{
				lowv += dir * flyspeed * Time.deltaTime * 5f;
				transform.position = lowv;
				// With d as the distance from the start, highv = -d^2/2 + 300d, which peaks at d =
				// 300. Example: d = 100 gives 25000, so x moves by about 45.5. The offset goes
				// onto the transform and not onto lowv, so it does not build up from frame to
				// frame.
				highv = (0f - Vector3.Distance(startp, lowv) * Vector3.Distance(startp, lowv)) * 0.5f + Vector3.Distance(startp, lowv) * 300f;
				Vector3 position = transform.position;
				position.x = transform.position.x + highv / 550f;
				transform.position = position;
				roty = (0f - Time.deltaTime) * 40f;
				transform.Rotate(0f, roty, 0f);
				// Shrinks x and z by 60 units per second until they reach 1% of the landed scale.
				if (!(transform.localScale.x <= landscale.x * 0.01f))
				{
					transform.localScale = transform.localScale - new Vector3(Time.deltaTime * 60f, 0f, Time.deltaTime * 60f);
				}
				yield return null;
				continue;
			}
			StarFlyes.emit = false;
			renderer.enabled = false;
			transform.position = flyp;
			transform.rotation = new Quaternion(0f, 270, 0f, -270);
			// Hands the sale value to Sold by way of stempprice and clears tempprice for the next
			// trade.
			stempprice = tempprice;
			tempprice = 0;
			isFlyToSell = false;
			StartCoroutine_Auto(ReturnDelay());
			audio.Stop();
			break;
		}
	}

	/// <summary>
	/// Moves the ship along +x at 50 units per second until x reaches 170, then clamps it there.
	/// Each frame the shadow shrinks by a factor of 1.05 and loses 0.025 alpha; when the climb ends
	/// the shadow is made fully transparent.
	/// </summary>
	public virtual System.Collections.IEnumerator FlyUp()
	{
		Vector3 dir = new Vector3(1f, 0f, 0f);
		opacoeff = 1f;
		PartEngine.emit = true;
		while (true)
		{
			if (!(transform.position.x < 170f))
			{
				Vector3 position = transform.position;
				position.x = 170f;
				transform.position = position;
				Shadow.renderer.material.color = new Color(1f, 1f, 1f, 0f);
				PartEngine.emit = false;
				break;
			}
			Shadow.localScale = Shadow.localScale / 1.05f;
			opacoeff -= 0.025f;
			Shadow.renderer.material.color = new Color(1f, 1f, 1f, opacoeff);
			transform.position += dir * 50f * Time.deltaTime;
			yield return null;
		}
	}

	/// <summary>
	/// Entry flight: jumps 200 units along +x from the current position, then moves along -x at 150
	/// units per second until x reaches landp.x. On arrival it snaps to landp, restores the shadow,
	/// plays 2.5 seconds of smoke, switches to the slower parked animation, and registers with the
	/// level as its customer.
	/// </summary>
	public virtual System.Collections.IEnumerator FlyDown()
	{
		Vector3 dir = new Vector3(-1f, 0f, 0f);
		StarFlyes.emit = true;
		Vector3 position = transform.position;
		position.x = transform.position.x + 200f;
		transform.position = position;
		renderer.enabled = true;
		isLanded = false;
		rotspeed = 0.01f;
		StartCoroutine("AnimationLoop", rotspeed);
		audio.loop = true;
		audio.clip = InSnd;
		audio.Play();
		while (true)
		{
			if (!(transform.position.x > landp.x))
			{
				transform.position = landp;
				Shadow.localScale = shadowscale;
				Shadow.renderer.material.color = new Color(1f, 1f, 1f, 1f);
				StarFlyes.emit = false;
				StartCoroutine_Auto(Smoke(2.5f));
				transform.position = landp;
				isLanded = true;
				StopCoroutine("AnimationLoop");
				rotspeed = 0.02f;
				StartCoroutine("AnimationLoop", rotspeed);
				level.customer = this;
				level.isBld[9] = true;
				Shadow.renderer.enabled = true;
				audio.Stop();
				audio.PlayOneShot(LandSnd);
				break;
			}
			transform.position += dir * 150f * Time.deltaTime;
			yield return null;
		}
	}

	/// <summary>
	/// Return flight from flyp to landp. It uses the same arc formula as FlyAway2, but measures
	/// distance from landp, so the offset falls toward zero as the ship nears the landing spot.
	/// Scale grows by 28 units per second until it reaches landscale.
	/// </summary>
	public virtual System.Collections.IEnumerator FlyBy()
	{
		Vector3 dir = landp - flyp;
		Vector3 lowv = transform.position;
		dir.Normalize();
		renderer.enabled = true;
		StarFlyes.emit = true;
		audio.loop = true;
		audio.clip = InSnd;
		audio.Play();
		while (true)
		{
			// Ends within 1 unit of landp, or as soon as z drops below landp.z.
			if (!(Vector3.Distance(lowv, landp) < 1f) && transform.position.z >= landp.z)
			{
				lowv += dir * landspeed * Time.deltaTime * 5f;
				transform.position = lowv;
				highv = (0f - Vector3.Distance(landp, lowv) * Vector3.Distance(landp, lowv)) * 0.5f + Vector3.Distance(landp, lowv) * 300f;
				Vector3 position = transform.position;
				position.x = transform.position.x + highv / 550f;
				transform.position = position;
				if (!(transform.localScale.x >= landscale.x))
				{
					transform.localScale = transform.localScale + new Vector3(Time.deltaTime * 28f, 0f, Time.deltaTime * 28f);
				}
				yield return null;
				continue;
			}
			StartCoroutine_Auto(Smoke(0.5f));
			StarFlyes.emit = false;
			Shadow.localScale = shadowscale;
			Shadow.renderer.material.color = new Color(1f, 1f, 1f, 1f);
			// Snaps position and scale exactly to the landed values before parking and paying out
			// in Sold.
			transform.position = landp;
			transform.localScale = landscale;
			isLanded = true;
			StopCoroutine("AnimationLoop");
			rotspeed = 0.02f;
			StartCoroutine("AnimationLoop", rotspeed);
			StartCoroutine_Auto(Sold());
			audio.Stop();
			audio.PlayOneShot(LandSnd);
			break;
		}
	}

	/// <summary>
	/// Draws the trade window while ismenu is set, unless a level menu is open. The opening path
	/// fades the tint in at 1 per second and slides the window down at 800 pixels per second. Once
	/// both have finished, it stops the roll sound and sets Time.timeScale to 0. Every close button
	/// sets timeScale back to 1 before isHide, because deltaTime is 0 while frozen and the
	/// slide-out could not advance.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.depth = 1;
		if (!ismenu || level.gui.ismenu)
		{
			return;
		}
		GUI.color = Xcolor;
		if (isDead)
		{
			ismenu = false;
			shrwnd.guicust.StopLoop();
		}
		if (isHide)
		{
			shrwnd.guicust.StopLoop();
			level.gui.isGUI = false;
			if (isAppear)
			{
				Xcolor.a -= 1f * Time.deltaTime;
				if (!(Xcolor.a > 0f))
				{
					if (audio.clip == RollSnd)
					{
						audio.Stop();
					}
					isAppear = false;
					Xcolor.a = 0f;
				}
			}
			if (isDeployed)
			{
				// The slide-out ends at -600, which clears every window flag.
				strpoint -= 800f * Time.deltaTime;
				if (!(strpoint > -600f))
				{
					if (audio.clip == RollSnd)
					{
						audio.Stop();
					}
					strpoint = -600f;
					isDeployed = false;
					ismenu = false;
					isHide = false;
				}
			}
		}
		else
		{
			if (!isAppear)
			{
				Xcolor.a += 1f * Time.deltaTime;
				if (!(Xcolor.a < 1f))
				{
					isAppear = true;
					Xcolor.a = 1f;
					if (isDeployed)
					{
						audio.Stop();
						Time.timeScale = 0f;
					}
				}
			}
			if (!isDeployed)
			{
				strpoint += 800f * Time.deltaTime;
				// The resting height centres the 600-pixel window. Example: a screen 1080 high
				// gives 240.
				if (!(strpoint < checked(Screen.height / 2 - 300)))
				{
					strpoint = checked(Screen.height / 2 - 300);
					isDeployed = true;
					if (isAppear)
					{
						audio.Stop();
						Time.timeScale = 0f;
					}
					shrwnd.guicust.StartLoop();
				}
			}
		}
		GUI.skin = CutomerSkin;
		GUI.Box(new Rect(Screen.width / 2 - 400, strpoint, 800f, 600f), string.Empty);
		GUI.skin.button = styles[0];
		// The top-left cancel button closes without calling LoadCargo, so nothing is committed.
		// Gathering rebuilds the lists the next time the ship is clicked.
		if (GUI.Button(new Rect(Screen.width / 2 - 390, strpoint, 180f, 180f), string.Empty) && !ishelp)
		{
			audio.PlayOneShot(ClkSnd);
			audio.clip = RollSnd;
			audio.Play();
			isHide = true;
			Time.timeScale = 1f;
			tempprice = 0;
		}
		GUI.skin.button = styles[1];
		// The confirm button commits and departs only when tempprice is above 0; otherwise it just
		// closes.
		if (GUI.Button(new Rect(Screen.width / 2 + 210, strpoint, 180f, 180f), string.Empty))
		{
			if (ishelp)
			{
				ishelp = false;
				StopCoroutine("BlinkArrow");
			}
			audio.PlayOneShot(ClkSnd);
			if (tempprice > 0)
			{
				isFlyToSell = true;
				LoadCargo();
				isLanded = false;
				StartCoroutine_Auto(FlyAway2());
				audio.PlayOneShot(RollSnd);
			}
			else
			{
				audio.clip = RollSnd;
				audio.Play();
			}
			isHide = true;
			Time.timeScale = 1f;
		}
		// Buttons are matched to Resources entries by position, so buttons and buttons2 need room
		// for up to 19 entries, and buttons3 and buttons4 for up to 6 cargo stacks.
		for (int i = 0; i < Resources.length; i = checked(i + 1))
		{
			shrwnd.guicust.buttons[i].BtDraw(0f, strpoint);
			shrwnd.guicust.buttons2[i].BtDraw(0f, strpoint);
		}
		for (int j = 0; j < Resources.length; j = checked(j + 1))
		{
			GUI.DrawTexture(new Rect(shrwnd.guicust.buttons[j].pos.x, strpoint + shrwnd.guicust.buttons[j].pos.y, 64f, 64f), res.Resourcetx[RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(Resources[j], string.Empty, new object[1] { 0 }))], ScaleMode.StretchToFill);
			// Each count is drawn below its icon with level.gui.Zeichnungsnummer in the level's
			// number colour.
			level.gui.Zeichnungsnummer(new Rect(shrwnd.guicust.buttons[j].pos.x - 20f, strpoint + shrwnd.guicust.buttons[j].pos.y + 55f, 100f, 30f), (string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", string.Empty, RuntimeServices.GetSlice(Resources[j], string.Empty, new object[1] { 1 })), typeof(string)), new Vector2(14f, 28f), level.gui.ZahlFrb);
		}
		for (int k = 0; k < Cargo.length; k = checked(k + 1))
		{
			shrwnd.guicust.buttons3[k].BtDraw(0f, strpoint);
			shrwnd.guicust.buttons4[k].BtDraw(0f, strpoint);
		}
		for (int l = 0; l < Cargo.length; l = checked(l + 1))
		{
			GUI.DrawTexture(new Rect(shrwnd.guicust.buttons3[l].pos.x + 60f, strpoint + shrwnd.guicust.buttons3[l].pos.y, 64f, 64f), res.Resourcetx[RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(Cargo[l], string.Empty, new object[1] { 0 }))], ScaleMode.StretchToFill);
			level.gui.Zeichnungsnummer(new Rect(shrwnd.guicust.buttons3[l].pos.x + 55f, strpoint + shrwnd.guicust.buttons3[l].pos.y + 38f, 100f, 30f), (string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("op_Addition", string.Empty, RuntimeServices.GetSlice(Cargo[l], string.Empty, new object[1] { 1 })), typeof(string)), new Vector2(14f, 28f), level.gui.ZahlFrb);
		}
		if (isHint)
		{
			GUI.DrawTexture(new Rect(shrwnd.guicust.buttons[curHintID].pos.x + 20f, strpoint + shrwnd.guicust.buttons[curHintID].pos.y, 80f, 35f), HintWnd, ScaleMode.StretchToFill);
			level.gui.Zeichnungsnummer(new Rect(shrwnd.guicust.buttons[curHintID].pos.x + 20f, strpoint + shrwnd.guicust.buttons[curHintID].pos.y, 80f, 30f), RuntimeServices.op_Addition(string.Empty, hintprice), new Vector2(14f, 28f), level.gui.ZahlFrb);
		}
		// The running value of the hold, drawn near the top of the window.
		level.gui.Zeichnungsnummer(new Rect(Screen.width / 2 - 50, strpoint + 30f, 100f, 35f), RuntimeServices.op_Addition(string.Empty, tempprice), new Vector2(16f, 32f), level.gui.ZahlFrb);
		GUI.skin = level.gui.BrefingSkin;
		// The bottom confirm button repeats the top-right one, with a texture from
		// level.account.makedTx drawn over it.
		if (GUI.Button(new Rect((float)Screen.width * 0.5f - 285f, strpoint + 540f, 150f, 60f), string.Empty))
		{
			if (ishelp)
			{
				ishelp = false;
				StopCoroutine("BlinkArrow");
			}
			audio.PlayOneShot(ClkSnd);
			if (tempprice > 0)
			{
				isFlyToSell = true;
				LoadCargo();
				isLanded = false;
				StartCoroutine_Auto(FlyAway2());
				audio.PlayOneShot(RollSnd);
			}
			else
			{
				audio.clip = RollSnd;
				audio.Play();
			}
			isHide = true;
			Time.timeScale = 1f;
		}
		GUI.DrawTexture(new Rect((float)Screen.width * 0.5f - 285f, strpoint + 540f, 150f, 60f), level.account.makedTx[9], ScaleMode.StretchToFill);
		// The bottom cancel button repeats the top-left one, with its texture drawn over it.
		if (GUI.Button(new Rect((float)Screen.width * 0.5f, strpoint + 540f, 150f, 60f), string.Empty) && !ishelp)
		{
			audio.PlayOneShot(ClkSnd);
			audio.clip = RollSnd;
			audio.Play();
			isHide = true;
			Time.timeScale = 1f;
			tempprice = 0;
		}
		GUI.DrawTexture(new Rect((float)Screen.width * 0.5f, strpoint + 540f, 150f, 60f), level.account.makedTx[3], ScaleMode.StretchToFill);
		if (!ishelp)
		{
			return;
		}
		GUI.color = hintclr;
		if (isarr1)
		{
			// The first arrow sits at the resource button whose index equals the number of cargo
			// stacks.
			GUI.DrawTexture(new Rect(shrwnd.guicust.buttons[Cargo.length].pos.x - 30f, strpoint + shrwnd.guicust.buttons[Cargo.length].pos.y - 35f, 64f, 64f), arrowTx, ScaleMode.StretchToFill);
		}
		if (isarr2)
		{
			GUI.DrawTexture(new Rect((float)Screen.width * 0.5f - 285f, strpoint + 500f, 64f, 64f), arrowTx, ScaleMode.StretchToFill);
		}
		// Resets the tint so GUI drawn afterwards is not faded by the blinking alpha.
		GUI.color = new Color(1f, 1f, 1f, 1f);
	}

	/// <summary>
	/// Raises the label alpha from 0.5 at 1.25 per second until it reaches 1.2, then lowers it
	/// until it reaches 0. The rise takes about 0.56 seconds and the fall about 0.96 seconds. Sold
	/// stops it by name.
	/// </summary>
	public virtual System.Collections.IEnumerator AppDis()
	{
		Color color = txt.guiText.material.color;
		color.a = 0.5f;
		txt.guiText.material.color = color;
		while (true)
		{
			if (!(txt.guiText.material.color.a < 1.2f))
			{
				break;
			}
			color = txt.guiText.material.color;
			color.a = txt.guiText.material.color.a + 1.25f * Time.deltaTime;
			txt.guiText.material.color = color;
			yield return null;
		}
		while (true)
		{
			if (!(txt.guiText.material.color.a > 0f))
			{
				yield break;
			}
			color = txt.guiText.material.color;
			color.a = txt.guiText.material.color.a - 1.25f * Time.deltaTime;
			txt.guiText.material.color = color;
			yield return null;
		}
	}

	/// <summary>
	/// Emits smoke for t seconds and then stops it.
	/// </summary>
	public virtual System.Collections.IEnumerator Smoke(float t)
	{
		SmokeP.particleEmitter.emit = true;
		yield return new WaitForSeconds(t);
		SmokeP.particleEmitter.emit = false;
	}

	/// <summary>
	/// Turns the smoke on and waits, but leaves it running; the caller must switch it off.
	/// </summary>
	public virtual System.Collections.IEnumerator SmokeStart(float t)
	{
		SmokeP.particleEmitter.emit = true;
		yield return new WaitForSeconds(t);
	}

	/// <summary>
	/// Pays out the sale: adds stempprice to level.credits, updates the goals, and clears
	/// stempprice. After 1 second it plays the money sound and floats the amount up from the ship's
	/// screen position with particles. The screen position is divided by the screen size because a
	/// GUIText is placed in 0 to 1 viewport coordinates.
	/// </summary>
	public virtual System.Collections.IEnumerator Sold()
	{
		level.gui.StartCoroutine_Auto(level.gui.CreditsBlink(true));
		level.credits = checked(level.credits + stempprice);
		level.UpdateGoals();
		str = stempprice.ToString();
		stempprice = 0;
		Vector3 guipos = Camera.main.WorldToScreenPoint(landp);
		guipos.y += 70f;
		yield return new WaitForSeconds(1f);
		audio.PlayOneShot(level.mnyspnd);
		Vector3 pos = default(Vector3);
		txt.guiText.enabled = true;
		txt.guiText.text = str;
		pos = Camera.main.WorldToScreenPoint(transform.position);
		pos.x /= Screen.width;
		pos.y /= Screen.height;
		Vector3 txtpos = txt.position;
		txtpos.x = pos.x;
		txt.position = txtpos;
		txtpos = txt.position;
		txtpos.y = pos.y;
		txt.position = txtpos;
		float oldposy = pos.y;
		StartCoroutine("AppDis");
		BParticles[0].emit = true;
		BParticles[1].emit = true;
		// The label rises 0.09 per second until it is 0.13 above its start, which takes about 1.44
		// seconds; the particles and the label then turn off.
		while (true)
		{
			if (!(txt.position.y < oldposy + 0.13f))
			{
				break;
			}
			txtpos = txt.position;
			txtpos.y = txt.position.y + 0.09f * Time.deltaTime;
			txt.position = txtpos;
			yield return null;
		}
		BParticles[0].emit = false;
		BParticles[1].emit = false;
		txt.guiText.enabled = false;
		StopCoroutine("AppDis");
	}

	public virtual void Main()
	{
	}
}
