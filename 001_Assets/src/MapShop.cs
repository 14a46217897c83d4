/*
 * Drives a shop building on the map screen. Hovering shows the MapScreen's shop label beside it,
 * and holding Fire1 swaps its texture and starts the MapScreen's fly-to-shop coroutine, all only
 * while the map is neither flying nor in the store. Awake also starts three endless coroutines
 * that chase lights along rend and that pulse and sway the sign.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MapShop : MonoBehaviour
{
    /// <summary>
    /// Found once in Awake; every mouse handler reads its flags and shows or hides its label
    /// objects.
    /// </summary>
    private MapScreen map;
    /// <summary>
    /// Tx[1] is applied on click, so the array needs at least two entries.
    /// </summary>
    public Texture2D[] Tx;

    public Renderer[] rend;
    public Transform sign;

    // Use this for initialization
    public virtual void Awake()
    {
        map = (MapScreen)Object.FindObjectOfType(typeof(MapScreen));
        StartCoroutine_Auto(LightsRun());
        StartCoroutine_Auto(SignBlink());
        StartCoroutine_Auto(SignMove());
    }

    public virtual void OnMouseEnter()
    {
        if (!map.isfly && !map.isstore && !map.shrdwnd.exwnd)
        {

            // The label moves to the shop's x and 33 units lower in z, and keeps its own height.
            map.ShopTable.position =
                new Vector3(transform.position.x, map.ShopTable.position.y,
                            transform.position.z - 33);
            map.ShopTable.renderer.enabled = true;
            map.ShopTableTxt.renderer.enabled = true;
        }
    }

    public virtual void OnMouseExit()
    {
        // Unlike entry and click, exit hides the label even while exwnd is set.
        if (!map.isfly && !map.isstore)
        {
            map.ShopTable.renderer.enabled = false;
            map.ShopTableTxt.renderer.enabled = false;
        }
    }

    public virtual void OnMouseOver()
    {
        // OnMouseOver runs on each frame the cursor is over the collider, and GetButton is true
        // while the button is held, so this block repeats every such frame.
        if (Input.GetButton("Fire1") && !map.isfly && !map.isstore && !map.shrdwnd.exwnd)
        {
            map.audio.PlayOneShot(map.shrdwnd.ClkSnd);
            map.ShopTable.renderer.enabled = false;
            map.ShopTableTxt.renderer.enabled = false;

            renderer.material.mainTexture = Tx[1];
            map.StartCoroutine_Auto(map.FlyToShop());
        }
    }

    /// <summary>
    /// Each renderer steps through three texture offsets over about 0.12 s and brightens from 1.05
    /// to 1.15, then hands off to LightFall, so the next light starts while earlier ones are still
    /// lit.
    /// </summary>
    public virtual IEnumerator ForwardSigns()
    {
        int i = 0;
        while (i < rend.Length)
        {
            rend[i].material.mainTextureOffset = new Vector2(0.5f, 0.5f);
            rend[i].material.color = new Color(1.05f, 1.05f, 1.05f, 1f);
            yield return new WaitForSeconds(0.04f);
            rend[i].material.mainTextureOffset = new Vector2(0, 0);
            rend[i].material.color = new Color(1.1f, 1.1f, 1.1f, 1f);
            yield return new WaitForSeconds(0.04f);
            rend[i].material.mainTextureOffset = new Vector2(0.5f, 0f);
            rend[i].material.color = new Color(1.15f, 1.15f, 1.15f, 1f);
            yield return new WaitForSeconds(0.04f);
            StartCoroutine_Auto(LightFall(rend[i]));
            i++;
        }
    }

    /// <summary>
    /// Waits 0.4 s, then steps the renderer back down through offsets and colors to plain white at
    /// offset (0, 0.5).
    /// </summary>
    public virtual IEnumerator LightFall(Renderer rd)
    {
        yield return new WaitForSeconds(0.4f);
        rd.material.mainTextureOffset = new Vector2(0, 0);
        rd.material.color = new Color(1.1f, 1.1f, 1.1f, 1f);
        yield return new WaitForSeconds(0.04f);
        rd.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
        rd.material.color = new Color(1.05f, 1.05f, 1.05f, 1f);
        yield return new WaitForSeconds(0.04f);
        rd.material.mainTextureOffset = new Vector2(0f, 0.5f);
        rd.material.color = new Color(1f, 1f, 1f, 1f);
        yield return new WaitForSeconds(0.04f);
    }

    public virtual IEnumerator LightsRun()
    {
        while (true)
        {
            yield return StartCoroutine_Auto(ForwardSigns());
            yield return null;
        }
    }

    public virtual IEnumerator SignBlink()
    {
        while (true)
        {
            // Each cycle raises every color channel by 0.02 twenty times (0.4 in all over about
            // 0.6 s), then lowers it by the same amount, bringing the color back near its start.
            int i = 0;
            while (i < 20)
            {
                var cs = sign.renderer.material.color;
                cs.r = sign.renderer.material.color.r + 0.02f;
                sign.renderer.material.color = cs;
                cs.g = sign.renderer.material.color.g + 0.02f;
                sign.renderer.material.color = cs;
                cs.b = sign.renderer.material.color.b + 0.02f;
                sign.renderer.material.color = cs;
                yield return new WaitForSeconds(0.03f);
                i++;
            }
            i = 0;
            while (i < 20)
            {
                var cs = sign.renderer.material.color;
                cs.r = sign.renderer.material.color.r - 0.02f;
                sign.renderer.material.color = cs;
                cs.g = sign.renderer.material.color.g - 0.02f;
                sign.renderer.material.color = cs;
                cs.b = sign.renderer.material.color.b - 0.02f;
                sign.renderer.material.color = cs;
                yield return new WaitForSeconds(0.03f);
                i++;
            }
            yield return null;
        }
    }

    public virtual IEnumerator SignMove()
    {
        while (true)
        {
            // Twenty steps of 0.2 move the sign 4 units along negative x and z, then the next loop
            // moves it back, about 2 s per cycle.
            int i = 0;
            while (i < 20)
            {
                sign.position += new Vector3(-0.2f, 0, -0.2f);
                yield return new WaitForSeconds(0.05f);
                i++;
            }
            i = 0;
            while (i < 20)
            {
                sign.position += new Vector3(0.2f, 0, 0.2f);
                yield return new WaitForSeconds(0.05f);
                i++;
            }
            yield return null;
        }
    }
}
