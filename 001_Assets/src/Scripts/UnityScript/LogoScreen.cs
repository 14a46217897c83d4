using UnityEngine;
using System.Collections;
using System.IO; 
using System;
using System.Diagnostics;
using System.Threading;

[System.Serializable]
public partial class LogoScreen : MonoBehaviour {

	private System.Exception ex;		//Переменная для Исключений
	private Process[] procs;		//массив для хранения процессов
	private Mutex m_mutex;		//Тоже для хранения процессов
	
	public Texture2D blktx;	//Текстура Затемнения экрана при Прелоадере
	public Texture2D bkgtx;	//Текстура для текущего Фона
	public Texture2D logotx;	//Текстура содержит логотип игры
	
	/// <summary>
	/// Starting at 1 means the first frame is fully covered by the overlay.
	/// </summary>
	private float fadeclr = 1;			//Переменная для степени непрозрачности Текстуры Затемнения, при парвоначальной загрузке игры (игрок видит как постепенно появляется Лого Игры)
	public string[] fnames;			//содержит имя файла для загрузки для каждого видео фона
	private UnityScript.Lang.Array txes= new UnityScript.Lang.Array();	//массив для корректной аллокации массива объектов Текстур
	private byte[] bytesarr;	//содержит массив бит, полученный из CFile
	private UnityScript.Lang.Array strarr= new UnityScript.Lang.Array();		//Содержит слова, которые находятся внутри файлов строк. Использовался до введения файлов запуска
	private bool isexit;	//Флаг 2–Выхода из приложения. Устанавливается в Кнопке выхода
	private bool exitdel;	//Флаг 1 – Выхода из приложения. Устанавливается в Событии Выхода. Иначе циклится.
	public Resolution res;	//Переменная для текущего разрешения экрана, получается из системы.
	public TTrdg account;	//Переменная состояния профиля.
	public Transform LL;		//Переменная для сохранения ссылки на Трансформер. Не забудьте установить ссылку на трансформер в объекте, к которому привязан скрипт LogoScreen
	public LocLang tmpscr;		//Графа для ссылки на локализующю среду. Не забудьте установить ссылку на локализующую среду в объекте, к которому привязан скрипт LogoScreen
	
	
	
	public virtual void SeekSplashNew () {
		bool iserr = false;
		byte[] headerarr= null;
		int count;
		BinaryReader CFile = null;
		
		for (int i = 0; i < fnames.Length; i++) {	//ищем файлы, содержащие картинки для видео фона
			String fname = fnames[i];
			try {
				CFile = new BinaryReader( File.Open("fsdata/"+fname+".jpg", FileMode.Open));
				headerarr = new byte[3];
				count = CFile.Read(headerarr,0,3);
				// An empty file counts as an error. Only the first three bytes are read to test
				// this, so the stream is rewound before the whole file is read.
				if (count != 0) {
					CFile.BaseStream.Seek(0, SeekOrigin.Begin);
					bytesarr = CFile.ReadBytes((int)CFile.BaseStream.Length);
				} else iserr = true;
			} catch (System.Exception e) {
				print(String.Format( "{0} caught and ignored. " + "Using default values." , e.GetType().Name));
				iserr = true;
			} finally {
				if (CFile != null) CFile.Close(); //Не забудьте закрыть файл, иначе будет ошибка загрузки картинки
			}
			if (!(iserr)) {
				// LoadImage replaces the 32x32 size with the image's own size.
				Texture2D T = new Texture2D(32,32);
				bool Tbool = T.LoadImage(bytesarr);
				if (!(Tbool)) print("ErrorLoading"); else txes.Add(T);
			} else iserr = false;
		}
	}
	

	
	/// <summary>
	/// Each background takes about 4 s: a 1 s fade-in, a 2 s hold and a 1 s fade-out. Three images
	/// come to about 12 s before the logo.
	/// </summary>
	public virtual IEnumerator ChangeLogo () {
		if (txes.length > 0) {
					
			int i = 0;
			while (i < txes.length) {
				bkgtx = (Texture2D) Boo.Lang.Runtime.RuntimeServices.Coerce(txes[i], typeof(Texture2D));
				// Берем цвет HTML Файлов на основании первого попиксельного значения
				UnityEngine.Camera.main.backgroundColor = bkgtx.GetPixel(0,0);
				yield return StartCoroutine(FadeOut(false));
				yield return new WaitForSeconds(2);
				yield return StartCoroutine(FadeOut(true));
				i++;
			}
		}
		// The logo is shown last and only faded in, which leaves fadeclr at 0.
		bkgtx = logotx;
		UnityEngine.Camera.main.backgroundColor = new Color(0f,0f,0f,1f);
		yield return StartCoroutine(FadeOut(false));
	}
	
	public virtual IEnumerator FadeOut (bool @is) {
		if (@is) while (true) { //прорисовка Затемнения, при новой смене фона
						if (!(fadeclr < 1)) {
								fadeclr = 1;
								break;
						}
						// The overlay alpha changes by the frame time, so a full fade between 0
						// and 1 takes about one second. It is then clamped to the end value.
						fadeclr += Time.deltaTime;
						yield return null;
				} else while (true) { //прорисовка осветления
						if (!(fadeclr > 0)) {
								fadeclr = 0;
								break;
						}
						fadeclr -= Time.deltaTime;
						yield return null;
				}
	}
	
	public virtual void CheckOut (bool @is) { //Проверка, запущен ли уже процесс. Если запущен, будет выход
		int procnumber = 0;	//число процессов с именем игры
		
		if (!(@is)) {
			this.procs = Process.GetProcesses();
			for (int i = 0; i < procs.Length; i++) {
				procs[i].Refresh();				//Обновляем данные о процессе
				if (procs[i].ProcessName == "Terrafarmers") {
					procnumber ++;
					// The current process is one of the matches, so a count above one means
					// another copy is running.
					if (procnumber > 1) Application.Quit();
				}
			}
		}
	}
	
	public virtual void CheckFolder () { //Создаем папку профилей, если ее нет
		Directory.CreateDirectory(account.Folder);
	}
	
	public virtual void OnApplicationQuit() {
		
		// Without this flag, the Quit inside ExitDelay would call back into this handler over and
		// over.
		if (!(exitdel)) {
			exitdel = true;
			ExitDelay();
		}
		// Quitting is refused until isexit is set. The first quit request sets exitdel and calls
		// ExitDelay, which sets isexit and quits again. On that second pass the quit goes through,
		// and exitdel keeps ExitDelay from being re-entered.
		if (!(isexit)) Application.CancelQuit();
	}
	
	public virtual void ExitDelay() {
		isexit = true;
		Application.Quit();
	}
	
	public virtual IEnumerator Start () {
		SysInter.HookAll();
		//Скрипт начала
		Application.runInBackground = true;
		Screen.showCursor = false;
		CheckFolder();
		account.SvLd();	//Загружаем Профиль
		if (SysInter.ChkCycle()) {
			SysInter.GetWHandle();
			while (!(SysInter.found)) yield return null;
			account.hwnd = SysInter.hwnd;	//получаем хэндл окна. При этом если игра запущена уже процесс будет завершен. если все ок, мы получаем хэндл
		} else { //если существует цикл, окно уже запущено
			SysInter.ShowWindow(account.hwnd,SysInter.SW_RESTORE);	//таким образом, активируем существующее окно
			SysInter.BringWindowToTop(account.hwnd);
			SysInter.SetForegroundWindow(account.hwnd);
			Process.GetCurrentProcess().Kill();	//и завершаем текущий процесс
		}
		res = UnityEngine.Screen.currentResolution;	//Устанавливаем разрешение
		account.curres = res;	//заменяем данные в профиле
		account.SvSt();	//сохраняем профиль после ожидания хэндла. В нем должен быть код.
		if (account.tglfullscr) Screen.SetResolution(res.width, res.height, true, res.refreshRate); else Screen.SetResolution(800, 600, false, res.refreshRate);	//уст-ем разрешение
		SeekSplashNew(); //Ищем Картинки для видео фона
		yield return StartCoroutine(ChangeLogo()); //вставляем пересменку видеофонов + обработка Прелоадера.
		
		Application.LoadLevel("LoadScreen"); //Далее - Загрузка объектов проекта.

	}
	
	public virtual void OnGUI() {
		Color tmpclr = GUI.color;
		tmpclr.a = 1.0f;
		GUI.color = tmpclr;
		GUI.DrawTexture(new Rect(Screen.width*0.5f-bkgtx.width*0.5f,Screen.height*0.5f-bkgtx.height*0.5f,bkgtx.width,bkgtx.height), bkgtx, ScaleMode.StretchToFill, true , 0);
		tmpclr = GUI.color;
		tmpclr.a = fadeclr;
		GUI.color = tmpclr;
		// The overlay is drawn after the background so that its alpha controls the fade.
		GUI.DrawTexture(new Rect(0f,0f,Screen.width,Screen.height), blktx, ScaleMode.StretchToFill, true , 0);
	}
}
