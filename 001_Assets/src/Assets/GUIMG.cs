/*
 * Draws the minigame HUD: the wanted resources with their counts, a minutes:seconds timer, a menu
 * button and, once the level is complete, a results box. OnGUI derives the timer from Time.time
 * every frame. When fifteen minutes have passed, it marks the shared MiniGame1Status complete and
 * calls ResultsCalc, which turns the elapsed time into the medal text shown in the results box.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GUIMG : MonoBehaviour 
	{		
		public Texture2D[] ResTx;
		public GUISkin gSkin;
		private MiniGame1Status level;
		private string timestr;
		private int minutes;
		private int seconds;
		private bool isCount;
		private string tempstr;
		public Array times;
		
		
		public GUIMG()		
			{			
				// Medal thresholds stored as {minutes, seconds}: 1:30 for gold, 2:30 for silver
				// and 5:00 for bronze.
				times = new Array(3);
				times[0] = new int[]{1, 30};
				times[1] = new int[]{2, 30};
				times[2] = new int[]{5, 0};
			}
		
		public void  Awake()
			{
				level=(MiniGame1Status)FindObjectOfType(typeof(MiniGame1Status));		
				if (!level) print("No Link to level");	
				
				minutes=0;
			}
				
		public void ResultsCalc()
			{
				var x=0;
				// x counts the thresholds the time has passed. For 2:10, the loop passes 1:30,
				// then meets 2:30 with 30>=10 and breaks, so x is 1 and the result is Silver.
				for(var i=0; i < 3; i++)
					{
						print ("times " + i + " 0 " + ((int[])times[i])[0]);
						print ("times " + i + " 1 " + ((int[])times[i])[1]);
						if ((((int[])times[i])[0]==minutes)&&(((int[])times[i])[1]>=seconds))								
							{
								print ("break");  
								break;
							}
						if (((int[])times[i])[0]>minutes)
							{
								print ("break");
								break;
							}
						x++;
					}
				print("Min " +minutes);
				print("Sec " +seconds);
				print("K " +x);
				switch (x)
					{
						case 0:
							tempstr="Gold";
							break;	
						case 1:
							tempstr="Silver";
							break;	
						case 2:
							tempstr="Bronze";
							break;
						case 3:
							tempstr="Nothing";
							break;
					}
			}
				
		public void OnGUI()
			{	
				GUI.skin=gSkin;
				if (level.isWant)
					{
						GUI.Box(new Rect(80,20,240,70),"");			
						if (level.isWant1)
							{
								// ResTx is indexed by the wanted resource id, so it needs one
								// texture for each id.
								GUI.Label (new Rect(100,30,50,50), ResTx[level.want1] );
								GUI.Label(new Rect(150,30,50,50), "X"+level.exist1.ToString() );		
							}
						if (level.isWant2)
							{
								GUI.Label (new Rect(200,30,50,50), ResTx[level.want2] );			
								GUI.Label(new Rect(250,30,50,50), "X"+level.exist2.ToString() );			
							}	
					}
				
				float time = Time.time;
				
				if (!level.isComplete)
					{
						// seconds wraps back to 0 every minute. isCount lets minutes grow only
						// once per wrap, even though second 0 lasts several frames.
						seconds = (int)Mathf.Floor(time%60);
						
						if (seconds==0 && isCount)
							{
								minutes++;
								isCount=false;
							}
						else if (seconds!=0 && !isCount)
							isCount=true;
							
						if (minutes<10) timestr = "0"+minutes.ToString();
						else if (minutes>=60) timestr = "60";
						else if(minutes>=15)
							{
								timestr = minutes.ToString();
								level.isComplete=true;
								ResultsCalc();
								
							}
						else timestr = minutes.ToString();
						
						// Pads seconds to two digits, so 7 becomes " : 07".
						if (seconds <10) timestr = timestr + " : 0" + seconds.ToString();
							else timestr = timestr + " : " + seconds.ToString();
					}
				
				GUI.Box(new Rect(Screen.width/2-70,Screen.height-80,140,60),"");					
				GUI.Label(new Rect(Screen.width/2-60,Screen.height-70,120,50), timestr );
				
				
				if (GUI.Button(new Rect(Screen.width*2/30, Screen.height-50 ,100,30), "Menu")) Application.LoadLevel ("StartScreen");
				if (level.isComplete)	
					{
						GUI.Box(new Rect(Screen.width/2-100,Screen.height/2-100,200,200),"Results");	
						GUI.Label(new Rect(Screen.width/2-50,Screen.height/2-30,100,30), tempstr);
						
						if (GUI.Button(new Rect(Screen.width/2-50, Screen.height/2+50 ,100,30), "Exit")) Application.LoadLevel ("StartScreen");
					}
			}
	}
