using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SorterPckUp : MonoBehaviour
{
    public int ID;
    public bool isPicked;
    public bool isBlocked;
    public static SorterMgLevel level;
    public void Awake()
    {
        if (!level) level = (SorterMgLevel)UnityEngine.Object.FindObjectOfType(typeof(SorterMgLevel));
    }
    public void SetUP()
    {
        renderer.material.mainTexture = level.ObjTx[ID];
    }
    public void OnMouseDown() // берем предмет с конвейера
    {
        if (isBlocked) return;
        isPicked = true;
        this.audio.PlayOneShot(level.PckSnd);
    }
    public void OnMouseDrag()
    {
        if (!isPicked) return;
        Vector3 pos = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(0);
        pos.y = 30;
        transform.position = pos;
    }
    public void OnMouseUp() // бросаем: на конвейер или мимо
    {
        if (isPicked) level.ObjectMouseUp(gameObject);
    }
    public IEnumerator Dissapear()
    {
        while (true)
        {
            Color c = renderer.material.color;
            if (c.a <= 0)
            {
                Destroy(gameObject);
                yield break;
            }
            c.a = c.a - Time.deltaTime * 0.7f;
            renderer.material.color = c;
            yield return null;
        }
    }
    public IEnumerator SMelt()
    {
        Vector3 ss = transform.localScale / 10;
        if (Time.timeScale < 20)
        {
            while (true)
            {
                if (transform.localScale.x >= ss.x * 12)
                {
                    transform.localScale = ss * 12;
                    break;
                }
                transform.localScale = transform.localScale + ss * 40 * Time.deltaTime;
                yield return null;
            }
            while (true)
            {
                if (transform.localScale.x <= ss.x * 10)
                {
                    transform.localScale = ss * 10;
                    yield break;
                }
                transform.localScale = transform.localScale - ss * 40 * Time.deltaTime;
                yield return null;
            }
        }
    }
}
