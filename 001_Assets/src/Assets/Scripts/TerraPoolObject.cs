/*
 * Plays a one-shot sprite animation on a 4x4 sheet, where each cell is a quarter of the texture,
 * then fades to transparent and destroys itself. Start may mirror the sheet at random, and
 * SetGrass spawns a grass prefab shortly after. Awake sends LevelStatus an "UpdateTerra" message.
 * UpdateTerra either shows the cell numbered ammount or removes the object once ammount reaches
 * zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TerraPoolObject : MonoBehaviour
{
	public GameObject
		Fishprefab;
	public GameObject
		Rippleprefab;
	
	public GameObject
		Grassprefab;
	
	public int
		ammount = 16;
	
	private float
		coloroffset = 1f;
	
	private int 
		grasscount=1;
	
	private float
		frameoffset = 0.25f,
		offsetX,offsetY,
		moffset;
	
	private int
		counter;
	
	private bool
		isGrowth = true;
	
	private TerraPoolRes
		res;
	private LevelStatus
		level;
	
	private float
		growthspeed = 0.03f;
	
	private int
		x;
	
	private int
		i,j;
		
	
	public void Awake (){
		
		res = (TerraPoolRes)FindObjectOfType(typeof(TerraPoolRes));
		if( !res ) print ("No Link To TerraPoolRes");
		level = (LevelStatus)FindObjectOfType(typeof(LevelStatus));
		if( !level ) print ("No Link To Level");
		
		level.SendMessage( "UpdateTerra" , SendMessageOptions.DontRequireReceiver );
		print ("pos"+transform.position);
	}
	
	public void Start (){
		
		x = Random.Range(0,2);
		// A negative X scale flips the sheet, so moffset adds 0.25 to each X offset to keep
		// sampling the same cell.
		if (x==1) {renderer.material.mainTextureScale = new Vector2(-frameoffset,frameoffset);moffset=frameoffset;}
		else {renderer.material.mainTextureScale = new Vector2(frameoffset,frameoffset);moffset=0;}
		
		StartCoroutine(Grow());
		if (isGrowth) StartCoroutine(SetGrass());
	}
	
	public void UpdateTerra (){
		// Acts only when isGrowth is false; the else pairs with the ammount check.
		if (!isGrowth) if (ammount <= 0){
			gameObject.tag = "Null";
			level.SendMessage( "UpdateTerra" , SendMessageOptions.DontRequireReceiver );
			Destroy (gameObject);
		}else {
			counter=0;
			// Counts cells from the top row down, left to right; for ammount 6 it stops at row
			// i=2, column j=1, giving offset (0.25+moffset, 0.5).
			for (i=3; i>-1; i--){
				offsetY=i*frameoffset;
				for (j=0; j<4; j++){
					counter+=1;
					offsetX=j*frameoffset+moffset;
		
					if (counter == ammount) break;
				}
		if (counter == ammount) break;
			}
		renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);}
	}
	
	public IEnumerator Grow (){
		
		// Sixteen frames, 0.02 s apart; i and j are fields shared with UpdateTerra.
		for (i=3; i>-1; i--){
			offsetY=i*frameoffset;
			for (j=0; j<4; j++){
				yield return new WaitForSeconds(0.02f);
				offsetX=j*frameoffset+moffset;
		
				renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
			}
		}
		
		// Alpha drops by 0.1 per step and reaches zero after ten steps, with growthspeed seconds
		// between steps.
		for (i=0; i<11; i++){
			coloroffset -= 0.1f;
			renderer.material.color = new Color(1,1,1,coloroffset);
			yield return new WaitForSeconds(growthspeed);
		}
		Destroy (gameObject);
		
	}
	
	public IEnumerator SetGrass (){
		yield return new WaitForSeconds(0.2f);
		Vector3 pos = transform.position;
		pos.y+=1.5f;
		pos.x+=15;
		Instantiate(Grassprefab, pos, Grassprefab.transform.rotation);
	}
}
