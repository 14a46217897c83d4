using UnityEngine;
using System.IO;
using System;

[System.Serializable]
public class LevelsInfo : MonoBehaviour {
	
	private System.Exception e;
	
	public byte LevelId;		//На случай если захотим выводить в каком-либо месте текущий уровень(хоть это можно и определить по имени файла). Устанавливается внутри пакетного файла и затем выводиться в окне статуса
	public string Folder= "Data/";	//Папка с файлами инфо.
	public LevelInfo[] levels;
	
	private UnityScript.Lang.Array temparr= new UnityScript.Lang.Array();

	public virtual void Awake() {
		UnityEngine.Object.DontDestroyOnLoad(this);
		LoadLevels("osx");

	}
	
	public virtual void LoadLevels(string name) {
		StreamReader sr = null;
		try
		{			
			sr = new StreamReader(Folder + name + ".dat");
		
			int i = System.Convert.ToInt32(sr.ReadLine()); //Получаем общее кол-во уровней в файле(его можно присвоить После вызова внутрь пакетного файла), при этом нужно действовать аккуратно, чтобы не извлечь пересечения уровней

			levels = new LevelInfo[i]; 
		
			for (int j = 0; j < levels.Length; j++) {
				levels[j] = new LevelInfo();
				//Далее Общие параметры
				levels[j].credits = System.Convert.ToInt32(sr.ReadLine());
				levels[j].tforminglv1max = (float)System.Convert.ToDouble(sr.ReadLine());
				levels[j].tformingstep = (float)System.Convert.ToDouble(sr.ReadLine());
				levels[j].goalsCount = System.Convert.ToInt32(sr.ReadLine());
				levels[j].goalsID = new int[levels[j].goalsCount]; 
				levels[j].goalsQuant = new int[levels[j].goalsCount]; 
				for (i = 0; i < levels[j].goalsCount; i++) { 
					levels[j].goalsID[i] = System.Convert.ToInt32(sr.ReadLine()); 		//ID ресурса/артефакта
					levels[j].goalsQuant[i] = System.Convert.ToInt32(sr.ReadLine());	//количество ресурсов/артефактов
				} 
				//ниже идут Параметры для получение бонусации соотвественно ответу первого игрока, при этом система является каскадной (если получил Золотую награду - получаешь кол-во кредитов за первый результат и второй плюс собственно бонус)
				levels[j].nobonus = System.Convert.ToInt32(sr.ReadLine());	//Кол-во кредитов для получения просто так
				levels[j].silverbonus = System.Convert.ToInt32(sr.ReadLine());	//Кол-во кредитов для получения за 2 й результат по времени
				levels[j].goldbonus = System.Convert.ToInt32(sr.ReadLine());	//Кол-во кредитов для получения за 2 й результат
				levels[j].silvertime[0] = System.Convert.ToByte(sr.ReadLine());	//минуты для второго результата
				levels[j].silvertime[1] = System.Convert.ToByte(sr.ReadLine());	//секунды для второго результата
				levels[j].goldtime[0] = System.Convert.ToByte(sr.ReadLine());	//минуты для второго результата
				levels[j].goldtime[1] = System.Convert.ToByte(sr.ReadLine());	//секунды для второго результата
				levels[j].isBGift = System.Convert.ToBoolean(sr.ReadLine());	//Флаг разрешения подарка за первый результат. Подарком является чтение последующих строк
				if (levels[j].isBGift) { 
					levels[j].BGift = new int[System.Convert.ToInt32(sr.ReadLine())]; 	//Кол-во подарков
					for (i = 0; i < levels[j].BGift.Length; i++) levels[j].BGift[i] = System.Convert.ToInt32(sr.ReadLine()); 	//ID покупок для подарка
				} 
				//Параметры для выделения ресурсов от Транслейтера для становления Ресурсов из воздуха в начале лвла
				for (i = 0; i < 5; i++) levels[j].BAvail[i] = System.Convert.ToInt32(sr.ReadLine());	//Доступные ресурсы для выделения 
				//Параметры для выделения ресурсов от Транслейтера и Селектора
				levels[j].isCreatAvail = System.Convert.ToBoolean(sr.ReadLine());	//Флаг, указывающий, нужно ли читать параметры для возможности выделения ресурсов в процессе игры
				if (levels[j].isCreatAvail) {
					levels[j].CreatAvail = new int[System.Convert.ToInt32(sr.ReadLine())]; 	//Кол-во доступных ресурсов для выделения в процессе лвла
					for (i = 0; i < levels[j].CreatAvail.Length; i++) levels[j].CreatAvail[i] = System.Convert.ToInt32(sr.ReadLine());	//ID доступных ресурсов
				}
				//Параметры для пиратских покушений
				levels[j].ispirates = System.Convert.ToBoolean(sr.ReadLine());	//Флаг, указывающий, нужно ли читать параметры для пиратских покушений
				if (levels[j].ispirates) {
					levels[j].piratprob = System.Convert.ToByte(sr.ReadLine());	//Вероятность покушения,in 100 % to 100 0 0 % 
					levels[j].piratesatime = (float)System.Convert.ToDouble(sr.ReadLine()); 	//Надо или нет задавать время атаки, если да, тогда в следующей строке будет указано время
					levels[j].pirateslimat = System.Convert.ToInt32(sr.ReadLine());	//Задержка нападения, после завершения отражения нападения
					levels[j].piratesintmax = (float)System.Convert.ToDouble(sr.ReadLine());	//Maximum Интервал Пиратских атак или надо также задавать режим только через команды
					levels[j].piratesintmin = (float)System.Convert.ToDouble(sr.ReadLine());	//Minimum Интервал Пиратских атак
				}
				//Параметры секретов
				levels[j].ismercants = System.Convert.ToBoolean(sr.ReadLine());	//Флаг, указывающий, нужно ли читать параметры секретов
				if (levels[j].ismercants) {
					levels[j].mercantintmin = (float)System.Convert.ToDouble(sr.ReadLine());	//Минимальный интервал посещений
					levels[j].mercantintmax = (float)System.Convert.ToDouble(sr.ReadLine());	//Максимальный интервал посещений
					levels[j].mercantdeltime = (float)System.Convert.ToDouble(sr.ReadLine());	//Время исчезновения при игнорировании
					levels[j].mercantwishes = new int[System.Convert.ToInt32(sr.ReadLine())];	//Кол-во ресурсов с которыми могут приходить секреты
					levels[j].mercantwishesprob = new int[levels[j].mercantwishes.Length];	//Вероятность материала выбранного для покупки секретом
					for (i = 0; i < levels[j].mercantwishes.Length; i++) {
						levels[j].mercantwishes[i] = System.Convert.ToInt32(sr.ReadLine());	//ID ресурсов с которыми могут приходить секреты
						levels[j].mercantwishesprob[i] = System.Convert.ToInt32(sr.ReadLine());	//Вероятность выбора материала
					}
				}
				//Параметры Селектора для продаж ресурсов
				levels[j].isSCreat = System.Convert.ToBoolean(sr.ReadLine());	//Флаг указывающий что нужно читать параметры Селектора
				if ( levels[j].isSCreat) {
					levels[j].SCreatCount = System.Convert.ToByte(sr.ReadLine());	//Кол-во доступных ресурсов для продажи(Заказов для покупки ресурсов от игрока)
					levels[j].SCreatAvail = new int[levels[j].SCreatCount];	//ID доступных ресурсов для продажи
					for (i = 0; i < levels[j].SCreatCount; i++) levels[j].SCreatAvail[i] = System.Convert.ToInt32(sr.ReadLine());
					levels[j].SCreatLevelCountMax = System.Convert.ToByte(sr.ReadLine());	//Макс. уровень доступных ячеек для изготовления ресурсов
				}
				//Параметры Микшера
				levels[j].ismixer = System.Convert.ToBoolean(sr.ReadLine());	//Флаг указывающий, что нужно читать параметры для доступности микшера
				if (levels[j].ismixer) for (i = 0; i < 10; i++) levels[j].MixAvail[i] = System.Convert.ToBoolean(sr.ReadLine());	//Доступность для смешивания, цвета приводятся ниже (по смешиванию)
				//Параметры для возможности доставания ресурса из хранилища
				levels[j].isStorage = System.Convert.ToBoolean(sr.ReadLine());	//Флаг указывающий, нужно ли читать параметры для Хранилища
				if (levels[j].isStorage) {
					levels[j].StorageId = new int[System.Convert.ToInt32(sr.ReadLine())];	//Кол-во доступных ресурсов в хранилище
					levels[j].StorageQuant = new int[levels[j].StorageId.Length];	//Начальное кол-во ресурсов
					for (i = 0; i < levels[j].StorageId.Length; i++) { 
						levels[j].StorageId[i] = System.Convert.ToInt32(sr.ReadLine()); 	//ID доступного для воздействия ресурса
						levels[j].StorageQuant[i] = System.Convert.ToInt32(sr.ReadLine()); 	//Количество доступного для воздействия ресурса
					} 
				}
				//Параметры для пиратских покушений, соответственно типам ресурсов, и их вероятности
				levels[j].ispiratestypes = System.Convert.ToBoolean(sr.ReadLine());	//Флаг указывающий, нужно ли читать параметры для пиратских покушений соответственно типам ресурсов
				if (levels[j].ispiratestypes) {
					levels[j].piratestypecount = System.Convert.ToInt32(sr.ReadLine());	//Кол-во типов ресурсов доступных для покушений
					levels[j].piratestypes = new int[levels[j].piratestypecount];	//ID типов ресурсов доступных для нападений
					levels[j].piratestypesprob = new int[levels[j].piratestypecount];	//Вероятность типа
					for (i = 0; i < levels[j].piratestypecount; i++) { 
						levels[j].piratestypes[i] = System.Convert.ToInt32(sr.ReadLine()); 	//ID типа ресурса доступного для покушения
						levels[j].piratestypesprob[i] = System.Convert.ToInt32(sr.ReadLine()); 	//Вероятность данного типа
					} 
				}
				//Параметры для размеров пиратских банд
				levels[j].ispiratespacks = System.Convert.ToBoolean(sr.ReadLine()); 	//Флаг указывающий, нужно ли читать параметры для настройки размера банды
				if (levels[j].ispiratespacks) {
					levels[j].piratpackmin = System.Convert.ToInt32(sr.ReadLine());	//Минимальный размер банды
					levels[j].piratpackmax = System.Convert.ToInt32(sr.ReadLine());	//Максимальный размер банды
				}
				//Параметры для доступности Твирла на Начало уровня
				levels[j].isbltwirl = System.Convert.ToBoolean(sr.ReadLine());	//Флаг указывающий, нужно ли читать параметры для доступности Твирла на Начало уровня.
				if (levels[j].isbltwirl) {
					for (i = 0; i < 5; i++) levels[j].bltwirl[i] = System.Convert.ToInt32(sr.ReadLine());
					//Параметры для доступности Твирла во время игры
					levels[j].isfltwirl = System.Convert.ToBoolean(sr.ReadLine());	//Флаг указывающий, нужно ли читать параметры для доступности Твирла во время игры
					if (levels[j].isfltwirl) levels[j].twirlcount = System.Convert.ToInt32(sr.ReadLine());	//кол-во твирлов для игры
					levels[j].twirlprice = System.Convert.ToInt32(sr.ReadLine());	//Цена для одного твирла. Если цена будет дешевле чем внутренняя цена, будет применяться внутренняя цена
				}
				//Также некоторые параметры идут простым путем
				levels[j].hintgrndtyp = System.Convert.ToByte(sr.ReadLine());	//Флаг режима подсказок. 0 - подсказки в игре отсутствуют, 1 - минимальные, указывают куда переносить лишнюю жизнь, 2 - все типа переноса и микшера
				//Параметры для клиента
				levels[j].iscustomer = System.Convert.ToBoolean(sr.ReadLine());	//Доступность клиента
				levels[j].iscustomerstd = System.Convert.ToBoolean(sr.ReadLine());	//Флаг указывающий, что желания клиентов ресурсы создаются Постоянно, соответтвует 0 - при Free Mode. 1 - при определенном количестве полезного ресурса для изготовления соответствующего материала.
				levels[j].customerint = (float)System.Convert.ToDouble(sr.ReadLine());	//Интервал создания материалов чтобы успевать выполнять заказы. Ставиться 3 - для выполнения уровней пользователем, 0.6, для демок соответственно FreeModeили Progressive Demo
				//Параметры для модели переносимого ресурса
				
				levels[j].isgrasplaz= System.Convert.ToBoolean(sr.ReadLine());	//Флаг указывающий есть ли в уровне modificator Grab Limit
				if (levels[j].isgrasplaz) levels[j].grasplaziertzahlen = System.Convert.ToInt32(sr.ReadLine());	//кол-во ресурсов для установки лимита на еду - если на момент попыткии уничтожения, она будет меньше этого числа, уничтожение не удастся
				levels[j].iskreatureplaz= System.Convert.ToBoolean(sr.ReadLine());	//Флаг указывающий есть ли в уровне modificator Creature Limit
				if (levels[j].iskreatureplaz) {
					levels[j].kreaturegs = System.Convert.ToInt32(sr.ReadLine());	//кол-во типов ресурсов для установки Лимита по созданию их - любое действие останавливается
					levels[j].kreaturetyp = new int[levels[j].kreaturegs];	//id ресурсов
					levels[j].kreaturezahlen = new int[levels[j].kreaturegs];	//верхние лимитные значения
					for (i = 0; i < levels[j].kreaturegs; i++) {
						levels[j].kreaturetyp[i] = System.Convert.ToInt32(sr.ReadLine());
						levels[j].kreaturezahlen[i] = System.Convert.ToInt32(sr.ReadLine());
					}
				}	
			}
		} catch (System.Exception) {			
			print("Error due Loading Levels" );
		} finally {
			if (sr != null) sr.Close() ;
		}


	}
}
