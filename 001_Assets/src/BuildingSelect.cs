/*
 * Handles mouse hover and drag-over feedback for a scene object, with `id` choosing the behaviour.
 * On hover it brightens the object and fades in a shared hint table and text placed above a per-id
 * position. While something is dragged over it, `MouseEnterZone` brightens the object and may turn
 * on a cloud icon, which `OnGUI` draws each frame until `MouseExitZone` clears it. The static
 * `level`, `res`, `txid` and `ishint` are shared by all instances, and `ishint` lets only one hint
 * be shown or fading in at a time.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BuildingSelect : MonoBehaviour {
/// <summary>
/// Every method branches on id: 0 and 2 get the hover highlight (2 only when its Customer has
/// landed), and 1 and 3 to 7 react in MouseEnterZone.
/// </summary>
public int id;//比如可执行操作建筑物或者shop，贩卖机，等菜单打开关闭等
public static Vector2 guipos;
/// <summary>
/// World anchor points for the cloud: posev is used by id 6, posmx by id 4 and posck by id 3.
/// </summary>
public static Vector3 posev = new Vector3(45, -0.3f, 194.8f);
public static Vector3 posmx = new Vector3(-15, -0.3f, -174.5f);
public static Vector3 posck = new Vector3(100, -0.3f, -184.9f);
/// <summary>
/// Index into res.Resourcetx for the cloud icon; being static, the zone entered last sets it for
/// every instance.
/// </summary>
public static byte txid;
/// <summary>
/// True from the moment a hint claims the table until its fade-out finishes, so other instances
/// wait at the loop in HintTablePlace.
/// </summary>
public static bool ishint;
private bool isEnter = false;
private bool isCloud = false;
/// <summary>
/// World Y height at which the hint table is placed.
/// </summary>
private float ystep = 100;
 public static LevelStatus level; //都是关卡控制原件
 public static ResourceRes res; //都是资源控制原件
/// <summary>
/// Only the first instance searches the scene; later ones skip the search because the static fields
/// are already set.
/// </summary>
public void Awake(){
	if(!level) level = (LevelStatus)FindObjectOfType(typeof(LevelStatus));
	if(!res) res = (ResourceRes)FindObjectOfType(typeof(ResourceRes));
}
/// <summary>
/// With true, this waits a second, then waits for any other hint to finish, claims the table and
/// places it over HintTablePositions[id], whose Vector2 y becomes world z, and starts the fade-in.
/// With false, it replaces any fade in progress with a fade-out.
/// </summary>
public IEnumerator HintTablePlace(bool @is){
	Vector3 pos;
	if(@is){
		if(id != 9) yield return new WaitForSeconds(1);
		else yield return new WaitForSeconds(1);
		if(ishint) while(true){ if(!ishint) break; yield return null; }
		ishint = true;
		StopCoroutine("Dissapear");	
		// Alpha is zeroed before the renderer is enabled, so the table does not flash fully opaque
		// before the fade-in starts.
		Color hintColor = level.HintTable.renderer.material.color; hintColor.a = 0; level.HintTable.renderer.material.color = hintColor;
		level.HintTable.renderer.enabled = true;
		level.HintTable.position = new Vector3(level.HintTablePositions[id].x, ystep, level.HintTablePositions[id].y);
		pos = Camera.main.WorldToScreenPoint(level.HintTable.position);
		// The text is placed in fractions of the screen, e.g. a screen point at (960,540) on a
		// 1920x1080 screen gives (0.5,0.5).
		pos.x = pos.x/Screen.width; pos.y = pos.y/Screen.height;
		Color textColor = level.HintTableText.material.color; textColor.a = 0; level.HintTableText.material.color = textColor;
		Vector3 textPosX = level.HintTableText.transform.position; textPosX.x = pos.x; level.HintTableText.transform.position = textPosX;
		Vector3 textPosY = level.HintTableText.transform.position; textPosY.y = pos.y; level.HintTableText.transform.position = textPosY;
		level.HintTableText.enabled = true;
		level.HintTableText.text = level.HintTabletxt[id];
		StartCoroutine("Dissapear", true);
	}else{
		StopCoroutine("Dissapear");
      	StartCoroutine("Dissapear", false);
	}
}
/// <summary>
/// Each frame alpha moves by deltaTime*10 on both table and text, so a full fade takes about 0.1 s
/// (about 6 frames at 60 fps), then it is snapped exactly to 1 or 0.
/// </summary>
public IEnumerator Dissapear(bool @is){
	if(@is){
		while(true){
			if(!(level.HintTable.renderer.material.color.a < 1.0f)){
				Color hintColor = level.HintTable.renderer.material.color; hintColor.a = 1.0f; level.HintTable.renderer.material.color = hintColor;
				Color textColor = level.HintTableText.material.color; textColor.a = 1.0f; level.HintTableText.material.color = textColor;
				break;
			}
		    Color newHintColor = level.HintTable.renderer.material.color; newHintColor.a = level.HintTable.renderer.material.color.a + Time.deltaTime * 10; level.HintTable.renderer.material.color = newHintColor;
		    Color newTextColor = level.HintTableText.material.color; newTextColor.a = level.HintTableText.material.color.a + Time.deltaTime * 10; level.HintTableText.material.color = newTextColor;
		    yield return null; 
		}
	}else{
		while(true){
			if(!(level.HintTable.renderer.material.color.a > 0)){
				Color hintColor = level.HintTable.renderer.material.color; hintColor.a = 0; level.HintTable.renderer.material.color = hintColor;
				Color textColor = level.HintTableText.material.color; textColor.a = 0; level.HintTableText.material.color = textColor;
				// Only the finished fade-out hides both objects and releases ishint for waiting
				// instances.
				level.HintTable.renderer.enabled = false;
				level.HintTableText.enabled = false;
				ishint = false;
				break;
			}
		    Color newHintColor = level.HintTable.renderer.material.color; newHintColor.a = level.HintTable.renderer.material.color.a - Time.deltaTime * 10; level.HintTable.renderer.material.color = newHintColor;
		    Color newTextColor = level.HintTableText.material.color; newTextColor.a = level.HintTableText.material.color.a - Time.deltaTime * 10; level.HintTableText.material.color = newTextColor;
		    yield return null; 
		}
	}
}
/// <summary>
/// Nothing happens while the renderer is hidden, and no hint is started during a drag, while
/// isCtpld is set, while help is shown or while a GUI is open.
/// </summary>
public void OnMouseEnter(){
		if(GetComponent<Renderer>().enabled){
			if(!level.isDragObj && !level.isCtpld && id != 2 && !level.ishelp && !level.gui.isGUI) StartCoroutine("HintTablePlace", true);
			else if(id == 2 && !level.isDragObj && !level.isCtpld && !level.ishelp && !level.gui.isGUI && GetComponent<Customer>().isLanded) StartCoroutine("HintTablePlace", true);
			if(!isEnter){
				isEnter = true;//光线碰撞后的发光效果#且在隐藏菜单下有效
				if(id == 0){
					// Components above 1 make the tint brighter than the unlit white that is
					// restored on exit.
					if(!level.isDragObj && !level.isCtpld) GetComponent<Renderer>().material.color = new Color(1.2f,1.2f,1.2f,1);
				}else if(id == 2 && !level.isDragObj && !level.isCtpld && GetComponent<Customer>().isLanded){
					GetComponent<Renderer>().material.color = new Color(1.2f,1.2f,1.2f,1);//光线碰撞后的发光效果#且在隐藏菜单下有效
				}
			}
		}
}
public void OnMouseExit(){
	if(id == 2 || id == 0){
		isEnter = false;//光线碰撞后的发光效果#且在隐藏菜单下有效
		GetComponent<Renderer>().material.color = new Color(1,1,1,1);
	}
	// This also stops a HintTablePlace that is still in its one-second wait, so a brief hover
	// shows no hint.
	StopCoroutine("HintTablePlace"); 
	StartCoroutine_Auto(HintTablePlace(false));
}
/// <summary>
/// The isEnter guard makes repeated calls while inside do nothing; each case accepts only its own
/// range of level.dragobj.
/// </summary>
public void MouseEnterZone(){
	if(!isEnter){
		switch(id){
			case 1 :
				if(level.isDragObj && level.dragobj >= 0 && level.dragobj <= 29){  //垃圾箱清理物品
					GetComponent<Renderer>().material.color = new Color(1.2f,1.2f,1.2f,1);
					isEnter = true;
				}
			break;
			case 3 :
				if(level.isDragObj && level.dragobj >= 30 && level.dragobj <= 36){ //餐车meals
					isEnter = true;
					GetComponent<Renderer>().material.color = new Color(1.2f,1.2f,1.2f,1);
					// For example, dragobj 30 gives txid 37 and dragobj 36 gives txid 43.
					txid = checked((byte)(level.dragobj + 7));
					isCloud = true;
				}
			break;
			case 4 :
				if(level.isDragObj && level.dragobj >= 30 && level.dragobj <= 61){  //梅西炸弹，炸31号小怪物
					isEnter = true;
					GetComponent<Renderer>().material.color = new Color(1.2f,1.2f,1.2f,1);
					if(level.dragobj == 61 || level.dragobj == 31){
						txid = 83;
						isCloud = true;
					}else if(level.dragobj == 42 || level.dragobj == 45){
						txid = 85;
						isCloud = true;
					}else if(level.dragobj == 37 || level.dragobj == 40){
						txid = 84;
						isCloud = true;
					}else if(level.dragobj == 34 || level.dragobj == 35){ //SODA饮料炸喷桶，大石头
						txid = 81;
						isCloud = true;
					}else if(level.dragobj == 39 || level.dragobj == 44){
						txid = 80;
						isCloud = true;
					}else if(level.dragobj == 30 || level.dragobj == 43){ //美式锅
						txid = 82;
						isCloud = true;
					}
				}
			break;
			case 5 :
				if(level.isDragObj){
					isEnter = true;  //火炬化解敌人
					GetComponent<BuildingCatapult>().StopCoroutine("BlinkingLoop");
			    	// MouseExitZone restarts BlinkingLoop only when loopcount reads 0 after this
			    	// decrement.
			    	GetComponent<BuildingCatapult>().loopcount--;
					GetComponent<Renderer>().material.color = new Color(1.2f,1.2f,1.2f,1);
				}
			break;
			case 6 :
				if(level.isDragObj && level.dragobj >= 1 && level.dragobj <= 4){  //large medium mini 小资源包
					isEnter = true;
					GetComponent<Renderer>().material.color = new Color(1.2f,1.2f,1.2f,1);
					if(level.dragobj == 1) txid = 0;
					else if(level.dragobj == 2) txid = 5;
					else if(level.dragobj == 3) txid = 6;
					else if(level.dragobj == 4) txid = 8;
					isCloud = true;
				}
			break;
			case 7 :
				if(level.isDragObj){
					isEnter = true;
					GetComponent<Renderer>().material.color = new Color(1.2f,1.2f,1.2f,1);
				}
			break;
			default ://无操作抽烟室
			break;
		}
    }
}
/// <summary>
/// This resets the flags and tint for any id, which also stops the cloud from being drawn.
/// </summary>
public void MouseExitZone(){
	isEnter = false;
	isCloud = false;
	if(id == 5 && GetComponent<BuildingCatapult>().loopcount == 0) GetComponent<BuildingCatapult>().StartCoroutine("BlinkingLoop");
	GetComponent<Renderer>().material.color = new Color(1,1,1,1); 
}
public void OnGUI(){
	if(isCloud){
		switch(id){
			case 3 :
				guipos = Camera.main.WorldToScreenPoint(posck);
				// GUI y runs downward, so Screen.height - guipos.y flips the camera's screen y;
				// the 50px icon is inset inside the 64px cloud.
				GUI.DrawTexture (new Rect(guipos.x-64, Screen.height - guipos.y - 5, 64, 64), res.helpcloudres);  
				GUI.DrawTexture (new Rect(guipos.x-58, Screen.height - guipos.y, 50, 50), res.Resourcetx[txid]);  
			break;
			case 4 :    //炸弹
				guipos = Camera.main.WorldToScreenPoint(posmx);
				GUI.DrawTexture (new Rect(guipos.x-64, Screen.height - guipos.y - 5, 64, 64), res.helpcloudres);  
				GUI.DrawTexture (new Rect(guipos.x-58, Screen.height - guipos.y, 50, 50), res.Resourcetx[txid]);  
			break;
			case 6 :    //小药包图标
				guipos = Camera.main.WorldToScreenPoint(posev);
				// For id 6 the cloud sits to the right of its anchor, while for ids 3 and 4 it
				// sits to the left.
				GUI.DrawTexture (new Rect(guipos.x-5, Screen.height - guipos.y - 5, 64, 64), res.helpcloudres);  
				GUI.DrawTexture (new Rect(guipos.x, Screen.height - guipos.y, 50, 50), res.Resourcetx[txid]);  
			break;
		}
	}
}
}
