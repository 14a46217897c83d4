/*
 * Drives one draggable game item. Awake links it to its sibling ObjectStatus and to the scene-wide
 * LevelStatus, ResourceRes and GUIGroup objects, which are cached in static fields shared by every
 * instance. Start then picks a sprite-sheet animation or a grow-in effect by ObjectID, and only
 * after that clears the block flag. While the mouse drags the item, OnMouseDrag detaches it from
 * banks, mixers, cooks and shop slots once, then keeps it under the cursor at a fixed height.
 * OnMouseUp asks the level which zone it landed in and turns that code into counter updates,
 * spawned objects, credits or destruction. BackFly, TimedDeath, TimedDeath2 and Crap are
 * coroutines, several started or stopped by name, that are coordinated through flags on the
 * ObjectStatus.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


[Serializable]
public class Resource : MonoBehaviour
{
    /// <summary>
    /// Set as soon as Crap starts, before any visible change, so that a pickup part-way through can
    /// stop Crap and restore the colour and oldscale.
    /// </summary>
    public bool isCrap = false;                 //Обозначение элемента как гнилого
    /// <summary>
    /// UV offset step per sprite frame: frame column x sits at x * frameoffsetx, so 0.25 fits the
    /// four columns of xcycle. Start changes both steps to 0.25 for its animated variants, which
    /// gives a 4 x 4 grid.
    /// </summary>
    private float frameoffsetx = 0.25f;         //настройка размера кадра спрайта по горизонтали
    private float frameoffsety = 0.5f;          //настройка размера кадра спрайта по вертикали
    private int ycycle = 1;                     //Количество строк спрайтов на картинке
    private int xcycle = 4;                     //Количество спрайтов по горизонтали
    /// <summary>
    /// The animation loops run rows from ycycle down to ystop + 1. With ycycle 3 and ystop -1 that
    /// is rows 3, 2, 1, 0, or 16 frames. With ystop 0, as set for ID 79, rows 3, 2, 1 give 12
    /// frames and the bottom row is never shown.
    /// </summary>
    private int ystop = -1;  //спрайт на котором цыкл начинает последнюю строку
    private float offsetX;                      //Смещение начального кадра спрайта по горизонтали
    private float offsetY;                      //Смещение начального кадра спрайта по вертикали
    /// <summary>
    /// Captured in Awake, before Growth shrinks the item, and restored when rot is cancelled and
    /// when BackFly ends.
    /// </summary>
    public Vector3 oldscale;
    private Transform Shadow;
    //*********
    public static LevelStatus level;			//Ссылка на параметры уровня
    public static ResourceRes res;				//Ссылка на ресурсы
    public static GUIGroup gui;                 //Ссылка на графический интерфейс

    /// <summary>
    /// ray/pos and ray2/pos2 are scratch values reused by the drag, drop and spawn code rather than
    /// state that must survive between calls.
    /// </summary>
    private Ray ray;
    private Vector3 pos;
    private Ray ray2;
    private Vector3 pos2;
    private float oldx;
    private float coeff;
    /// <summary>
    /// Becomes true once the one-time pickup block in OnMouseDrag has run. It gates following the
    /// cursor, the zone lookup and the drop handling in OnMouseUp, which clears it again.
    /// </summary>
    private bool isMouseUp;

    /// <summary>
    /// Holds the short-lived effect object spawned on a drop into the bank, which is destroyed
    /// after one second.
    /// </summary>
    private Transform TmpTrash;

    //*********
    private ObjectStatus os;

    /// <summary>
    /// Runs before Start, so the item stays blocked from dragging until Start's intro or growth has
    /// finished.
    /// </summary>
    public virtual void Awake()
    {
       os = (ObjectStatus)GetComponent(typeof(ObjectStatus));
       os.isBlocked = true; //изначально не даём возможность перетянуть объект
       if (!level) level = (LevelStatus)FindObjectOfType(typeof(LevelStatus));
       if (!res) res = (ResourceRes)FindObjectOfType(typeof(ResourceRes));
       if (!gui) gui = (GUIGroup)FindObjectOfType(typeof(GUIGroup));
       if (!level)
       {
          // Removes only this component. The GameObject and its ObjectStatus stay, and Start's
          // level check keeps it idle.
          Destroy(this);
       }
       else
       {       
          //Задаём начальную текстуру
          renderer.material.mainTexture = res.Resourcetx[os.ObjectID];
          oldscale = transform.localScale;

          // A child named "ShadowC" must exist. Its scale and local position are stored on os so
          // that OnMouseDrag can reset the shadow from them on every pickup.
          Shadow = transform.Find("ShadowC");
          Shadow.renderer.material.color = new Color(1, 1, 1, 1);
          os.shadowscale = Shadow.localScale;
          os.shadowpos = Shadow.localPosition;

          // For ID 61 the shadow stays hidden until Start's one-shot intro animation has played.
          if (os.ObjectID == 61) Shadow.renderer.enabled = false;
       }
    }

    /// <summary>
    /// A coroutine, so each branch can wait for its intro animation or growth before clearing
    /// os.isBlocked. Nothing here runs when level was not found.
    /// </summary>
    public virtual IEnumerator Start()
    {
        if (level)
        {
            audio.volume = level.account.sndvol;
            //если ресурс Монстр
            if (os.ObjectID == 61)
            {  //тут проигрываем анимацию появления и показываем тень
                // The integer Range excludes its upper bound, giving 0, 1 or 2. Value 0 lowers
                // blue to 0.8, value 1 lowers red to 0.8, and value 2 keeps the colour. Reading
                // renderer.material gives this renderer its own material instance, so the tint
                // stays on this item.
                byte rand = (byte)UnityEngine.Random.Range(0, 3);
                renderer.material = res.AMat;

                if (rand == 0)
                {
                    Color _c = renderer.material.color;
                    _c.b = 0.8f;
                    renderer.material.color = _c;
                }
                else if (rand == 1)
                {
                    Color _c = renderer.material.color;
                    _c.r = 0.8f;
                    renderer.material.color = _c;
                }

                frameoffsetx = 0.25f;
                frameoffsety = 0.25f;
                ycycle = 3;
                xcycle = 4;

                // Plays sheet 60 once on the 4 x 4 grid: 16 frames with a 0.03 s wait before each,
                // about 0.48 s. Only after that do the shadow fade-in and the idle texture appear.
                renderer.material.mainTexture = res.Resourcetx[60];
                yield return StartCoroutine(AnimationOnce(0.03f));

                Shadow.renderer.enabled = true;
                Color cl = Shadow.renderer.material.color;
                cl.a = 0.6f;
                Shadow.renderer.material.color = cl;
                renderer.material.mainTexture = res.Bankidle;

                // Started by name so that OnMouseUp can halt the loop with
                // StopCoroutine("AnimationLoop") and OnMouseDrag can halt Swim. StopCoroutine with
                // a string only stops coroutines that were started by string.
                StartCoroutine("AnimationLoop", 0.05f);
                StartCoroutine("Swim");
                // Dragging is enabled only after the intro has finished.
                os.isBlocked = false;
                os.isDrag = true;
            }
            //Если яйцо
            else if (os.ObjectID >= 65 && os.ObjectID <= 69)
            {
                renderer.material = res.AMat;
                // IDs 65 to 69 map to EggsTx indices 0 to 4.
                renderer.material.mainTexture = res.EggsTx[os.ObjectID - 65];

                frameoffsetx = 0.25f;
                frameoffsety = 0.25f;
                ycycle = 3;
                xcycle = 4;

                StartCoroutine("AnimationLoop", 0.05f);
                os.isBlocked = false;
                os.isDrag = true;
            }
            //Если Мусорка
            else if (os.ObjectID == 79)
            {
                // Unlike the ID 61 and egg branches, this one does not set os.isDrag. Setting
                // ystop to 0 trims the bottom row, so one cycle is 12 frames of 0.09 s, about 1.08
                // s.
                renderer.material = res.Trash;
                frameoffsetx = 0.25f;
                frameoffsety = 0.25f;
                ycycle = 3;
                xcycle = 4;
                ystop = 0;

                StartCoroutine("AnimationLoop", 0.09f);
                os.isBlocked = false;
            }
            else
            {
                // IDs 44 and 45 leave Start here and keep the isBlocked flag that Awake set. Every
                // other ID waits for Growth to complete before it is unblocked.
                if (os.ObjectID == 45 || os.ObjectID == 44) yield break; //трава, плоды не растут
                yield return StartCoroutine(Growth());
                os.isBlocked = false; //даём возможность перетянуть объект
            }
        }
    }

    //Гниение
    public virtual IEnumerator Crap()
    {
        // 100 steps of 0.085 s take about 8.5 s. At the last step, i = 99, the colour is (1,
        // 0.802, 0.505, 0.901). Scale x and z shrink by 7.5 in total and y is left alone.
        isCrap = true;
        for (int i = 0; i < 100; i++) //время обращения в гнилушку
        {
            yield return new WaitForSeconds(0.085f);
            renderer.material.color = new Color(1, 1 - (i * 0.002f), 1 - (i * 0.005f), 1 - (i * 0.001f));
            transform.localScale = new Vector3(transform.localScale.x - 0.075f, transform.localScale.y, transform.localScale.z - 0.075f);
        }
        // Order matters: the tag changes before UpdateRes, then the ResCount entry for this
        // ObjectID drops by one, and Destroy removes the object at the end of the frame.
        gameObject.tag = "Null"; //изменяем тег для уменьшения других проверок
        level.UpdateRes();
        level.ResCount[os.ObjectID]--; //Уменьшаем ресурсы в зависимости от гниющего ресурса

        Destroy(gameObject); //Уничтожаем объект
    }

    //Отвечает за рост объекта
    public virtual IEnumerator Growth()
    {
       // ss is a tenth of the current scale. The item grows from ss to 12 * ss at 25 * ss per
       // second, about 0.44 s, then shrinks back to 10 * ss in about 0.08 s, which equals the
       // scale it started with. Only x is compared, so uniform scaling is assumed.
       Vector3 ss = transform.localScale / 10;//маленкий размер
       transform.localScale = ss;
       while (1 == 1)
       {
          if (transform.localScale.x < ss.x * 12)
          {
             transform.localScale = transform.localScale + ss * 25 * Time.deltaTime;
             yield return (null);
          }
          else
          {
             // Snaps to the exact target because the last frame's step usually overshoots it.
             transform.localScale = ss * 12; //Большой размер
             break;
          }
       }
       while (1 == 1)
       {
          if (transform.localScale.x > ss.x * 10)
          {
             transform.localScale = transform.localScale - ss * 25 * Time.deltaTime;
             yield return (null);
          }
          else
          {
             transform.localScale = ss * 10; //Средний размер
             break;
          }
       }
       yield break;
    }

    //Покачивание объекта по горизонтали
    public virtual IEnumerator Swim()
    {
        // oldx is the centre of the sway. X becomes oldx + 1.3 * sin(time + coeff), a 1.3-unit
        // swing with a period of about 6.28 s. The random phase of 0 to 90 radians keeps items out
        // of step with each other. X is overwritten every frame, so the item cannot be moved
        // sideways until OnMouseDrag stops Swim by name.
        oldx = transform.position.x;
        coeff = UnityEngine.Random.Range(0f, 90f);
        while (1 == 1)
        {
            Vector3 _p = transform.position;
            _p.x = oldx + Mathf.Sin(Time.time + coeff) * 1.3f;
            transform.position = _p;
            yield return null;
        }
    }

    //Отвечает на зацикленную анимацию объекта
    public virtual IEnumerator AnimationLoop(float speed)
    {
        // Loops forever until it is stopped by name. Each frame waits `speed` before it is shown,
        // and rows run from top offset to bottom. With the Awake defaults (ycycle 1, step 0.5, 4
        // columns) the Y offsets are 0.5 then 0, 8 frames per cycle.
        while (1 == 1)
        {
            for (int y = ycycle; y > ystop; y--)
            {
                offsetY = (float)y * frameoffsety;
                for (int x = 0; x < xcycle; x++)
                {
                    yield return new WaitForSeconds(speed);
                    offsetX = (float)x * frameoffsetx;
                    renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
                }
            }
            // Adds one extra frame between cycles.
            yield return null;
        }
    }

    //Воспроизведение анимации один раз
    public virtual IEnumerator AnimationOnce(float speed)
    {
       // Shows the first frame at once, so a texture just swapped in does not appear at whatever
       // offset the previous animation left. The loop then shows that same offset again after the
       // first wait.
       offsetY = (float)ycycle * frameoffsety;
        offsetX = 0;
        renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
       for (int y = ycycle; y > ystop; y--)
       {
          offsetY = (float)y * frameoffsety;
          for (int x = 0; x < xcycle; x++)
          {
             // The caller may or may not wait for this. OnMouseUp starts it without waiting and
             // uses its own timers instead, so ID 60 runs it with the defaults: 8 frames at 0.01
             // s.
             yield return new WaitForSeconds(speed);
             offsetX = (float)x * frameoffsetx;
             renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
          }
       }
       yield break;
    }

    //если объект востребован, даём возмодность переместить его на другой объект
    public virtual void OnMouseDrag()
    {
        // Unity calls this every frame while the mouse, pressed on this collider, is held. _oz
        // stays 0 until pickup has set isMouseUp, so the first frame takes the zone 0 cursor.
        int _oz = 0;
        if (!level.isCtpld && os.isDrag && Input.GetButton("Fire1") && !os.isBlocked && !gui.isGUI && !os.isRiding)
        {
            //указатель работает как перетаскивание
            level.cstatus = CursorStatus.drag;

            //Изменяем указатель курсора в зависимости от зоны
            if (isMouseUp) _oz = level.ObjectMouseOver(gameObject);
            // level.lstzone remembers the last zone, so the cursor texture changes only when the
            // zone changes. OnMouseUp resets it to 255 so the next drag always refreshes. Zone
            // codes not listed, such as 7, leave the cursor as it is.
            if (level.lstzone != _oz)
            {
                level.lstzone = (byte)_oz;
                switch (_oz)
                {
                    case 2: // SellZone:
                    case 6: //KillCreatZone:
                    case 3: //EggZone:
                    case 12: // trashlocker:
                        gui.cursortx = gui.cursor3tx;
                        break;
                    case 0: // FarmZone:
                    case 11: // shop2loc:
                    case 4: // eatzone:
                        gui.cursortx = gui.cursor4tx;
                        break;
                    case 1: // Bank:
                        gui.cursortx = gui.cursor2tx;
                        break;
                    case 5: // creatzone:
                        // For zones 5, 8, 9 and 10 the cursor depends on the item's ID range. For
                        // example, in zone 9 any ID from 30 to 61 gets cursor3tx.
                        if (os.ObjectID >= 0 && os.ObjectID <= 29) gui.cursortx = gui.cursor3tx;
                        else gui.cursortx = gui.cursor4tx;
                        break;
                    case 8: // incomzone: 
                        if (os.ObjectID >= 30 && os.ObjectID <= 36) gui.cursortx = gui.cursor3tx;
                        else gui.cursortx = gui.cursor4tx;
                        break;
                    case 9: // OutcomZone: 
                        if (os.ObjectID >= 30 && os.ObjectID <= 61) gui.cursortx = gui.cursor3tx;
                        else gui.cursortx = gui.cursor4tx;
                        break;
                    case 10: // krs_locb:  
                        if (os.ObjectID >= 1 && os.ObjectID <= 4) gui.cursortx = gui.cursor3tx;
                        else gui.cursortx = gui.cursor4tx;
                        break;
                }
            }

            level.isFoodPlace = false;
            // One-time detach on the first drag frame. Setting isPicked at the end keeps it from
            // running again until something clears the flag.
            if (!os.isPicked)
            {
                // An inStore below 10 is passed to UpdateBank, and then 10 is stored. OnMouseUp
                // handles a drop only when inStore is 10 or more.
                if (os.inStore < 10) //если объект был в банке, то удаляем счётчик банка
                {
                    level.UpdateBank(os.inStore);
                    os.inStore = 10;
                    os.hint = false;
                }

                if (os.isMixProduct) //обновляем счётчики
                {
                    os.isMixProduct = false;
                    level.mixer.DeCounter(false);
                }
                if (os.isCookProduct)
                {
                    os.isCookProduct = false;
                    level.cook.DeCounter(false);
                }

                os.PlaySound(res.rsPckUp); //звук

                // Stops SMelt on the ObjectStatus component, plus the sway and both rot timers on
                // this one. They are stopped by name, so they have effect only if they were
                // started by name.
                os.StopCoroutine("SMelt");
                StopCoroutine("Swim");
                StopCoroutine("TimedDeath");
                StopCoroutine("TimedDeath2");
                level.StartCoroutine("HintPoupup"); //стартуем подсказку
                //если был гнилой то скидываем всё на свои места
                if (isCrap)
                {
                    StopCoroutine("Crap");
                    isCrap = false;
                    renderer.material.color = new Color(1, 1, 1, 1);
                    transform.localScale = oldscale;
                }
                // обновляем счётчики торговцев и снимаем позиции
                if (os.isTrade1) { ((Shop1)level.shop1.GetComponent(typeof(Shop1))).slot = null; os.isTrade1 = false; }
                else
                    if (os.isTrade2) { ((Shop1)level.shop1.GetComponent(typeof(Shop1))).slot2 = null; os.isTrade2 = false; }
                    else
                        if (os.isTrade3) { ((Shop1)level.shop1.GetComponent(typeof(Shop1))).slot3 = null; os.isTrade3 = false; }
                        else
                            if (os.isMix1) { ((Mixer)level.mixer.GetComponent(typeof(Mixer))).slot1 = null; os.isMix1 = false; }
                            else
                                if (os.isMix2) { ((Mixer)level.mixer.GetComponent(typeof(Mixer))).slot2 = null; os.isMix2 = false; }

                os.isConvair = false;
                Shadow.localPosition = os.shadowpos;
                // While held, the item is os.localscale * scalemult and the shadow is its stored
                // scale / (scalemult + 1). With scalemult 1.5, the item is 1.5 times larger and
                // the shadow is divided by 2.5.
                transform.localScale = os.localscale;
                Shadow.localScale = os.shadowscale;
                transform.localScale = transform.localScale * os.scalemult;
                Shadow.localScale = Shadow.localScale / (os.scalemult + 1);

                Vector3 _sp = Shadow.position;
                // Moves the shadow 20 units along X and makes it 30 % opaque.
                _sp.x -= 20; //перемещаем за пределы камеры
                Shadow.position = _sp;
                Shadow.renderer.material.color = new Color(1, 1, 1, 0.3f); //делаем полупрозрачной
                os.isStored = false;
                os.isPicked = true;
                // Changes the tag before UpdateRes, as Crap does.
                gameObject.tag = "Null"; //изменяем тег для уменьшения других проверок
                level.UpdateRes();

                // Tells the level that an item with this ObjectID is being carried.
                level.isDragObj = true; //переносим передвигаемый элемент
                level.dragobj = os.ObjectID;

                isMouseUp = true;
            }

            // ray.GetPoint(0) is the ray origin, the cursor point on the camera's near plane. Its
            // Y is replaced with pickupheight, so the item hovers at one fixed height.
            if (isMouseUp)
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                pos = ray.GetPoint(0);
                pos.y = os.pickupheight;
                transform.position = pos;
            }
        }
    }

    //Событие срабатывает, когда объект отжат
    public virtual IEnumerator OnMouseUp()
    {
        // Unity runs an IEnumerator OnMouseUp as a coroutine, which lets the bank branches wait.
        // Items still in the bank or in mixer slot 1 or 2 are ignored.
        if (!level.isCtpld && os.inStore>=10 && !os.isMix1 && !os.isMix2)
        {
            //Если элемент предназначен для Конвейра, но не попадает на него, его сбраcывает по направлению указателя
            if (!os.isConvair)
            {
                //если элемент стоит на месте и его перетаскивают, он переносится к указателю
                if (os.isDrag && !os.isPicked && !os.isFly && !os.isBFly && !os.isRiding)
                {
                    // Forces an item that was not yet picked up into the carried state, so the
                    // drop code below can still run for it.
                    os.isRiding = false;
                    os.isDrag = true;
                    os.isBlocked = false;
                    os.isPicked = true;
                    os.isBFly = false;
                    if (os.FollowObj) Destroy(os.FollowObj.gameObject);
                    isMouseUp = true;
                    print("Bug MouseUp " + os.ObjectID);
                }
                //В случае если в полёте по прямой отпускают курсор и элемент должен вернуться назад, возвращаем его в обратный цыкл передвижения
                if (os.isRiding) //если не был вызван Fly(), то пропускаем выполнение
                {
                    StopCoroutine("BackFly");
                    os.isRiding = false;
                    //Если возвращаемся в FlyBack()
                    if (os.isBFly)
                    {
                        os.isRiding = false;
                        os.isDrag = true;
                        os.isBlocked = false;
                        os.isPicked = true;
                        os.isBFly = false;
                        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                        pos = ray.GetPoint(0);
                        pos.y = os.pickupheight;
                        transform.position = pos;
                        if (os.FollowObj) Destroy(os.FollowObj.gameObject);
                        isMouseUp = true;
                    }
                }
            }
            else { //отменяем возвращение в FlyBack()
                // The conveyor case also cancels BackFly but clears isMouseUp, so the drop block
                // below is skipped.
                StopCoroutine("BackFly");
                os.isRiding = false;
                os.isDrag = true;
                os.isBlocked = false;
                isMouseUp = false;
                os.isBFly = false;
            }

            if (isMouseUp && os.isDrag)
            {
                // Cleared first so a second call cannot handle the same drop twice.
                isMouseUp = false;
                int sw = 0;
                level.isDragObj = false; //выключаем перенос элемента на передний план
                level.isFoodPlace = true;

                // OnMouseUp runs in the release frame, and this check comes before any yield, so
                // GetButtonUp is still true when a real release is processed.
                if (Input.GetButtonUp("Fire1") && os.isPicked && !os.isBlocked)
                {
                    // 255 is outside the zone codes used above, so the next drag's first zone
                    // comparison always updates the cursor.
                    level.lstzone = 255;
                    level.cstatus = CursorStatus.free; //для указателя курсору присваиваем статус свободен
                    gui.cursortx = gui.cursor1tx;

                    // The level decides which zone was hit and returns a code. Codes 0 to 5 are
                    // handled here; any other code leads only to UpdateRes.
                    sw = level.ObjectMouseUp(gameObject);
                    switch (sw)
                    {
                        case 0: //в случае возвращения, просто перемещаем элемент обратно в банк
                            //Если ресурс КОРОБКА, ПЕРЕВОЗБУДИТЕЛЬ склада, АНТИМОНСТР, МОНСТР, Яйцо, Яйцо морское, Яйцо лесное, Яйцо пустынное, Яйцо вулканическое  то корректируем банк
                            if (os.ObjectID >= 60) level.bank.bankacount--;
                            // The 0.18 s delay leaves time for effects before the item disappears.
                            // IDs of 60 and above also lower bankacount.
                            Destroy(gameObject, 0.18f);
                            break;
                        case 1: //достижение банка
                            //Если эдемент Коробка, то прорамываем из неё фарм
                            if (os.ObjectID == 60)
                            {
                                // The spawn point is the drop point moved 15 units along X and set
                                // to y 0.5. The 0.18 s wait, the break animation (not waited for)
                                // and a further 0.3 s give about 0.48 s before grass appears.
                                pos2 = os.MouseUpPoint; pos2.x -= 15; pos2.y = 0.5f;
                                level.bank.bankacount--;
                                yield return new WaitForSeconds(0.18f);
                                renderer.material.mainTexture = res.Bankbreak;
                                StartCoroutine(AnimationOnce(0.01f)); //Показываем эффект одного кадра
                                yield return new WaitForSeconds(0.3f);
                                Instantiate(res.grass, pos2, res.grass.transform.rotation);
                                Destroy(gameObject);
                            }
                            else //eсли ресурс Монстр
                                if (os.ObjectID == 61)
                                {
                                    os.isBlocked = true; //блокируем объект
                                    // Unlike eggs, this branch lowers both bankacount and
                                    // ResCount[61].
                                    pos2 = os.MouseUpPoint; pos2.x -= 30; pos2.y = -0.5f;
                                    level.bank.bankacount--;
                                    level.ResCount[61]--;
                                    yield return new WaitForSeconds(0.18f);
                                    StopCoroutine("AnimationLoop"); //Останавливаем анимацию моргания
                                    renderer.material.mainTexture = res.Bankbreak;
                                    audio.PlayOneShot(level.BankBreak);
                                    StartCoroutine(AnimationOnce(0.03f)); //Показываем эффект одного кадра
                                    yield return new WaitForSeconds(0.4f);
                                    Instantiate(res.terra, pos2, res.terra.transform.rotation);
                                    //Останавливаем рендер у Монстра и тени                            
                                    Shadow.renderer.enabled = false;
                                    renderer.enabled = false;
                                    // Delayed by the clip length because the sound plays on this
                                    // object's AudioSource, and destroying the object sooner would
                                    // cut it off. Hiding both renderers makes the item vanish at
                                    // once.
                                    Destroy(gameObject, level.BankBreak.length); //Уничтожаем объект                       
                                }
                                else if (os.ObjectID == 65) //Если мельчайшее яйцо то создаём яйцевиков
                                {
                                    // The four egg branches differ only in ID and prefab:
                                    // CreatPrefab index = ObjectID - 61, so 65 gives 4, 66 gives
                                    // 5, 67 gives 6 and 68 gives 7. ID 69 matches none of the
                                    // branches and is left in place.
                                    pos2 = os.MouseUpPoint; pos2.x -= 15; pos2.y = 1;
                                    TmpTrash = (Transform)Instantiate(level.EggArt, pos2 + new Vector3(0, 2, 0), level.EggArt.rotation);
                                    Destroy(TmpTrash.gameObject, 1);
                                    StopCoroutine("AnimationLoop");
                                    os.isBlocked = true;
                                    audio.PlayOneShot(level.EggBreak);
                                    renderer.material.mainTexture = res.Eggbreak;
                                    level.ResCount[65]--;
                                    StartCoroutine(AnimationOnce(0.03f)); //Показываем эффект одного кадра
                                    yield return new WaitForSeconds(0.3f);
                                    // The creature appears 0.3 s after the 16-frame break
                                    // animation starts. The egg is then hidden and lasts until the
                                    // birth sound ends.
                                    Instantiate(level.CreatPrefab[4], pos2, level.CreatPrefab[4].transform.rotation);                            
                                    renderer.enabled = false;
                                    Shadow.renderer.enabled = false;
                                    audio.PlayOneShot(level.BornCreatSnd);
                                    Destroy(gameObject, level.BornCreatSnd.length); //Уничтожаем объект                       
                                }
                                else if (os.ObjectID == 66) //Если лесное яйцо создаём Псилума
                                {
                                    pos2 = os.MouseUpPoint; pos2.x -= 15; pos2.y = 1;
                                    TmpTrash = (Transform)Instantiate(level.EggArt, pos2 + new Vector3(0, 2, 0), level.EggArt.rotation);
                                    Destroy(TmpTrash.gameObject, 1);
                                    StopCoroutine("AnimationLoop");
                                    os.isBlocked = true;
                                    audio.PlayOneShot(level.EggBreak);
                                    renderer.material.mainTexture = res.Eggbreak;
                                    level.ResCount[66]--;
                                    StartCoroutine(AnimationOnce(0.03f)); //Показываем эффект одного кадра
                                    yield return new WaitForSeconds(0.3f);

                                    Instantiate(level.CreatPrefab[5], pos2, level.CreatPrefab[5].transform.rotation);                            
                                    renderer.enabled = false;
                                    Shadow.renderer.enabled = false;
                                    audio.PlayOneShot(level.BornCreatSnd);
                                    Destroy(gameObject, level.BornCreatSnd.length); //Уничтожаем объект                       
                                }
                                else if (os.ObjectID == 67) //Если морское то водники
                                {
                                    pos2 = os.MouseUpPoint; pos2.x -= 15; pos2.y = 1;
                                    TmpTrash = (Transform)Instantiate(level.EggArt, pos2 + new Vector3(0, 2, 0), level.EggArt.rotation);
                                    Destroy(TmpTrash.gameObject, 1);
                                    StopCoroutine("AnimationLoop");
                                    os.isBlocked = true;
                                    audio.PlayOneShot(level.EggBreak);
                                    renderer.material.mainTexture = res.Eggbreak;
                                    level.ResCount[67]--;
                                    StartCoroutine(AnimationOnce(0.03f)); //Показываем эффект одного кадра
                                    yield return new WaitForSeconds(0.3f);

                                    Instantiate(level.CreatPrefab[6], pos2, level.CreatPrefab[6].transform.rotation);                            
                                    renderer.enabled = false;
                                    Shadow.renderer.enabled = false;
                                    audio.PlayOneShot(level.BornCreatSnd);
                                    Destroy(gameObject, level.BornCreatSnd.length); //Уничтожаем объект                       
                                }
                                else if (os.ObjectID == 68)  //Если пустынное то Дьяволиц
                                {
                                    pos2 = os.MouseUpPoint; pos2.x -= 15; pos2.y = 1;
                                    TmpTrash = (Transform)Instantiate(level.EggArt, pos2 + new Vector3(0, 2, 0), level.EggArt.rotation);
                                    Destroy(TmpTrash.gameObject, 1);
                                    StopCoroutine("AnimationLoop");
                                    os.isBlocked = true;
                                    audio.PlayOneShot(level.EggBreak);
                                    renderer.material.mainTexture = res.Eggbreak;
                                    level.ResCount[68]--;
                                    StartCoroutine(AnimationOnce(0.03f)); //Показываем эффект одного кадра
                                    yield return new WaitForSeconds(0.3f);

                                    Instantiate(level.CreatPrefab[7], pos2, level.CreatPrefab[7].transform.rotation);                            
                                    renderer.enabled = false;
                                    Shadow.renderer.enabled = false;
                                    audio.PlayOneShot(level.BornCreatSnd);
                                    Destroy(gameObject, level.BornCreatSnd.length); //Уничтожаем объект                       
                                }
                                else
                                    if (os.ObjectID == 50)
                                    {
                                        // IDs 50 and 51 spawn at 30 units back along X with their
                                        // own heights (3.5 and -3). The effect above is offset 2
                                        // more in Y, and the item is destroyed at once with no
                                        // wait.
                                        pos2 = os.MouseUpPoint; pos2.x -= 30; pos2.y = 3.5f;
                                        TmpTrash = (Transform)Instantiate(level.GrainArt, pos2 + new Vector3(0, 2, 0), level.GrainArt.rotation);
                                        Destroy(TmpTrash.gameObject, 1);                            
                                        level.ResCount[50]--;
                                        os.isBlocked = true; //блокируем объект
                                        Instantiate(res.tree01, pos2, res.tree01.transform.rotation);                                
                                        Destroy(gameObject); //Уничтожаем объект                       
                                    }
                                    else
                                        if (os.ObjectID == 51)
                                        {
                                            pos2 = os.MouseUpPoint; pos2.x -= 30; pos2.y = -3;
                                            TmpTrash = (Transform)Instantiate(level.GrainArt, pos2 + new Vector3(0, 2, 0), level.GrainArt.rotation);
                                            Destroy(TmpTrash.gameObject, 1);                                
                                            level.ResCount[51]--;
                                            os.isBlocked = true; //блокируем объект
                                            Instantiate(res.grada, pos2, res.grada.transform.rotation);                                
                                            Destroy(gameObject); //Уничтожаем объект                       
                                        }
                                        else
                                            if (os.ObjectID >= 30 && os.ObjectID <= 59 || os.ObjectID >= 79)
                                            {                                                               
                                                os.isBlocked = true; //блокируем объект
                                                yield return new WaitForSeconds(0.2f);
                                                transform.position = new Vector3(transform.position.x, 1, transform.position.z); //Изменяем высоту так как при добавлении скрипт SMelt перестаётся срабатывать объект может провалиться
                                                gameObject.tag = "Resource";
                                                // The item stays in the scene as a "Resource".
                                                // TimedDeath2 lets it rot 4 s later unless it is
                                                // picked, stored or blocked by then. Because isDrag
                                                // is cleared, OnMouseDrag ignores it until something
                                                // else sets the flag.
                                                StartCoroutine("TimedDeath2");
                                                os.isBlocked = false; //разблокируем объект
                                                os.isDrag = false; //блокируем перетаскивание
                                            }

                            break;
                        case 2: //магазин продажи ресурсов
                            //Если ресурс Коробка то корректируем счётчик
                            if (os.ObjectID >= 60) level.bank.bankacount--; //корректируем счётчик банка
                            break;
                        case 3: //достижение яйцевой корзины
                            os.isBlocked = true;
                            if (os.ObjectID >= 60) level.bank.bankacount--; //корректируем счётчик банка
                            break;
                        case 4: //достижение еды
                            os.isBlocked = true; //блокируем объект
                            // Credits go up by the SellPrice entry for this ObjectID, which
                            // SellPrice must therefore contain.
                            level.credits += level.SellPrice[os.ObjectID];
                            if (os.ObjectID >= 60) level.bank.bankacount--; //корректируем счётчик банка
                            Destroy(gameObject, 0.18f); //Уничтожаем объект
                            break;
                        case 5: //Уничтожение ресурса
                            Destroy(gameObject, 0.18f); //Уничтожаем объект
                            break;
                    }
                    // Runs after whichever case was taken. In the bank branches that wait, it runs
                    // only after their waits have finished.
                    level.UpdateRes();
                }
            }
        }
    }


    //Летаем обратно. если переотпустили элемент или это займёт долгое время
    public virtual IEnumerator BackFly()
    {
        // lastdir and dir hold the unit direction to the cursor on the previous and current frame.
        // Both start at zero, so the stop test cannot fire on the first pass.
        Vector3 lastdir = new Vector3(0, 0, 0);
        Vector3 dir = new Vector3(0, 0, 0);
        //если элемент двигался на конвейр, то он возвращается в начало, иначе просто остаётся на месте
        yield return new WaitForSeconds(0.4f);
        // After a 0.4 s grace wait, the conveyor movement on the ObjectStatus is stopped by name
        // and the item is blocked while it flies back.
        os.StopCoroutine("FlytoPoint");//прекращаем конвейрную ленту
        os.isConvair = false;
        os.isFly = false; //разрываем цикл перемещения     
        os.isBFly = true; //включаем перемещение обратно
        os.isBlocked = true;

        while (1 == 1)
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            pos = ray.GetPoint(0);
            pos.y = os.pickupheight;

            // Ends once the direction flips, or once its x or z component changes by more than 1
            // between frames. For example, heading (1,0,0) and then overshooting to (-1,0,0) gives
            // a difference of 2. A sharp cursor turn can trigger it the same way.
            if (Mathf.Abs(lastdir.x - dir.x) > 1f || Mathf.Abs(lastdir.z - dir.z) > 1f) //если объект дошёл до указателя, то заканчиваем полет, иначе продолжаем
            {
                transform.localScale = oldscale;
                if (os.FollowObj) Destroy(os.FollowObj.gameObject);
                os.isRiding = false;
                os.isBlocked = false; //Объект снова активен
                os.isDrag = true;     //разрешаем перетаскивание
                os.isBFly = false;//останавливаем полет обратно
                isMouseUp = true;
                transform.position = pos;
                yield break;
            }
            lastdir = dir;
            dir = pos - transform.position;
            dir = dir.normalized;
            // Moves 630 units per second toward the cursor, so at 60 fps a step is about 10.5
            // units. That is why the overshoot test above is used instead of an exact arrival
            // check.
            transform.position += dir * 630 * Time.deltaTime; //перемещем в сторону мыши

            yield return null;
        }
    }


    //ДЕСТРУКТОР
    //Устанавливает время до уничтожения объекта с тега Ресурс
    public virtual IEnumerator TimedDeath()
    {
        // The state is checked only once, when the 12 s wait ends. If the item is picked, stored
        // or blocked at that moment, it never rots from this timer. OnMouseDrag stops the timer by
        // name.
        yield return new WaitForSeconds(12);
        //перед тем как уничтожить объект проверяем его состояние
        if (os.isPicked || os.isStored || os.isBlocked) yield break;
        //Объект уничтожить невозможно, объект должен обратиться в гниль
        StartCoroutine("Crap");
    }

    /// <summary>
    /// Same as TimedDeath but with a 4 s wait. OnMouseUp starts it by name for items left in the
    /// bank zone, and OnMouseDrag stops it on pickup.
    /// </summary>
    public virtual IEnumerator TimedDeath2()
    {
        yield return new WaitForSeconds(4);
        //перед тем как уничтожить объект проверяем его состояние
        if (os.isPicked || os.isStored || os.isBlocked) yield break;
        //Объект уничтожить невозможно, объект должен обратиться в гниль
        StartCoroutine("Crap");
    }
}
