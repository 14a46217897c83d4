/*
 * Keeps one object alive across scene loads. Once shrdwnd.account is set, it checks the
 * SysInter.iswndmdtgl flag each frame. When the flag is raised, it flips the account's full-screen
 * setting, resets the resolution and clears the flag. Border keeps the cursor inside the current
 * resolution width in full screen.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class SysWrapper : MonoBehaviour 
	{
		public SharedWindows shrdwnd;
		public static bool issetup=false;
		public static int 	lvld=0;
		public static bool 	isact=true;
		public void Awake() 
			{	
				DontDestroyOnLoad(this);		
				StartCoroutine(Cycle());
			}
		public IEnumerator Cycle()
			{				
				while (true) 
					{
						if (shrdwnd.account)
							{
								break;
							}
						yield return null;
					}
				while (true) 													
					{
								if (SysInter.iswndmdtgl==true)
									 if (!issetup)
									{							
										issetup=true;
										shrdwnd.account.tglfullscr=!shrdwnd.account.tglfullscr;
										shrdwnd.ResetResolution();		
										SysInter.iswndmdtgl=false;		
										issetup=false;						
									}
						yield return null;
					}
			}				
		public IEnumerator Border()
			{				
				while (true) 
					{
						if (shrdwnd.account)
							{
								break;
							}
						yield return null;
					}
 				while (true) 
					{
						//#region LostMouse
								if (Screen.fullScreen)					
									if (shrdwnd.account.tglfullscr)
										if (Input.mousePosition.x >= shrdwnd.account.curres.width)
											if (isact) SysInter.SetCursorPos(shrdwnd.account.curres.width-1,(int)Input.mousePosition.y);
						//#endregion
						yield return null;
					}
			}	
	}	
