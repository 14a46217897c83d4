/*
 * Plays a 4×4 sprite-sheet animation on this object's material by stepping the texture offset one
 * cell at a time from a coroutine. Awake reads the sibling AIEnemyPirates component and may swap
 * in the SC texture set. Each LateUpdate checks that component's statschanged flag, picks a
 * directional texture from the angle of its dir vector, and mirrors it horizontally for half of
 * the directions. A Death status stops the looping coroutine, plays the death sheet once and then
 * destroys this component.
 */
#pragma warning disable 109
[System.Serializable]
public class AnEnemyPirates : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture2D MoveN;
    public UnityEngine.Texture2D MoveNE;
    public UnityEngine.Texture2D MoveE;
    public UnityEngine.Texture2D MoveSE;
    public UnityEngine.Texture2D MoveS;
    public UnityEngine.Texture2D Death;
    public UnityEngine.Texture2D Idle;
    public UnityEngine.Texture2D SCMoveN;
    public UnityEngine.Texture2D SCMoveNE;
    public UnityEngine.Texture2D SCMoveE;
    public UnityEngine.Texture2D SCMoveSE;
    public UnityEngine.Texture2D SCMoveS;
    public UnityEngine.Texture2D SCDeath;
    public UnityEngine.Texture2D SCIdle;
    private int framecount = 4;
    private float frameoffset = 0.25F;
    private float moffset = 0;
    private float offsetX = 0;
    private float offsetY = 0;
    private int index = 0;
    /// <summary>
    /// A scale of 0.25 on both axes shows exactly one cell of the 4×4 sheet.
    /// </summary>
    private UnityEngine.Vector2 scale = new UnityEngine.Vector2(0.25F, 0.25F);
    /// <summary>
    /// A negative X scale flips the cell horizontally; it is paired with moffset = frameoffset so
    /// that the same cell stays in view.
    /// </summary>
    private UnityEngine.Vector2 Mscale = new UnityEngine.Vector2(-0.25F, 0.25F);
    private int i = 0;
    private int j = 0;
    private bool stop = false;
    /// <summary>
    /// Reference axis (+X) for anglex in SwitchLoop.
    /// </summary>
    private UnityEngine.Vector3 comps = new UnityEngine.Vector3(1, 0, 0);
    /// <summary>
    /// Reference axis (-Z) for angley in SwitchLoop; an angle under 90 means dir has a negative Z
    /// component.
    /// </summary>
    private UnityEngine.Vector3 compsy = new UnityEngine.Vector3(0, 0, -1);
    private float anglex = 0;
    private float angley = 0;
    public AIEnemyPirates caracterinfo;
    public virtual void Awake()
    {
        caracterinfo = (AIEnemyPirates) this.gameObject.GetComponent(typeof(AIEnemyPirates));
        if (!caracterinfo)
        {
            UnityEngine.MonoBehaviour.print("No AI Found");
        }

        // An id above 1 replaces every default texture with its SC counterpart before the first
        // texture is assigned below.
        if (caracterinfo.id > 1)
        {
            MoveN = SCMoveN;
            MoveNE = SCMoveNE;
            MoveE = SCMoveE;
            MoveSE = SCMoveSE;
            MoveS = SCMoveS;
            Death = SCDeath;
            Idle = SCIdle;
        }

        this.GetComponent<UnityEngine.Renderer>().material.mainTexture = MoveNE;
    }

    public virtual void Start()
    {
        // Started by string name so that SwitchLoop can stop it with
        // StopCoroutine("AnimationLoop").
        StartCoroutine("AnimationLoop");
    }

    public virtual void LateUpdate()
    {
        SwitchLoop();
    }

    public virtual System.Collections.IEnumerator AnimationLoop()
    {
        while (true)
        {
            // Rows are walked from 3 down to 0, giving offsetY values of 0.75, 0.5, 0.25 and 0,
            // with four columns per row: 16 frames at 0.05 s each, about 0.8 s per cycle.
            i = 3;
            while (i > -1)
            {
                offsetY = i * frameoffset;
                j = 0;
                while (j < 4)
                {
                    // The wait comes before each offset update, so the first frame appears 0.05 s
                    // after the row starts.
                    yield return new UnityEngine.WaitForSeconds(0.05F);
                    // moffset is 0 for normal frames, or 0.25 when mirrored: with scale -0.25,
                    // column 0 samples U from 0.25 back to 0, which is the same cell flipped.
                    offsetX = (j * frameoffset) + moffset;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = new UnityEngine.Vector2(offsetX, offsetY);
                    j = j + 1;
                }

                i = i - 1;
            }

            yield return null;
        }
    }

    /// <summary>
    /// Reuses the i and j fields shared with AnimationLoop, which is safe only because SwitchLoop
    /// stops that loop before starting this one.
    /// </summary>
    public virtual System.Collections.IEnumerator AnimationDeath()
    {
        i = 3;
        while (i > -1)
        {
            offsetY = i * frameoffset;
            j = 0;
            while (j < 4)
            {
                yield return new UnityEngine.WaitForSeconds(0.05F);
                offsetX = (j * frameoffset) + moffset;
                this.GetComponent<UnityEngine.Renderer>().material.mainTextureOffset = new UnityEngine.Vector2(offsetX, offsetY);
                j = j + 1;
            }

            i = i - 1;
        }

        // Removes only this animation component, leaving the GameObject in place and the last
        // death frame showing.
        UnityEngine.Object.Destroy(this);
    }

    public virtual void SwitchLoop()
    {
        // Work happens only when the AI raises statschanged, so textures are not reassigned every
        // frame.
        if (caracterinfo.statschanged)
        {
            switch (caracterinfo.status)
            {
                case Creatstatus.Moving :
                {
                    // Both angles fall in 0–180. For example, dir (0,0,1) gives anglex 90 and
                    // angley 180, which selects the mirrored MoveE; dir (0,0,-1) gives anglex 90
                    // and angley 0, which selects MoveE unmirrored.
                    anglex = UnityEngine.Vector3.Angle(caracterinfo.dir, comps);
                    angley = UnityEngine.Vector3.Angle(caracterinfo.dir, compsy);
                    // anglex chooses one of the 45-degree sectors, and angley decides which side
                    // of the X axis dir lies on; the angley >= 90 side uses Mscale for the sectors
                    // between N and S.
                    if (anglex >= 0 && anglex <= 22.5F && angley >= 90)
                    {
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureScale = scale;
                        moffset = 0;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTexture = MoveN;
                    }
                    else if (anglex > 0 && anglex <= 22.5F && angley < 90)
                    {
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureScale = scale;
                        moffset = 0;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTexture = MoveN;
                    }
                    else if (anglex > 157.5F && anglex <= 180 && angley < 90)
                    {
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureScale = scale;
                        moffset = 0;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTexture = MoveS;
                    }
                    else if (anglex >= 157.5F && anglex <= 180 && angley >= 90)
                    {
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureScale = scale;
                        moffset = 0;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTexture = MoveS;
                    }
                    else if (anglex > 22.5F && anglex <= 67.5F && angley < 90)
                    {
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureScale = scale;
                        moffset = 0;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTexture = MoveNE;
                    }
                    else if (anglex > 67.5F && anglex <= 112.5F && angley < 90)
                    {
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureScale = scale;
                        moffset = 0;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTexture = MoveE;
                    }
                    else if (anglex > 112.5F && anglex <= 157.5F && angley < 90)
                    {
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureScale = scale;
                        moffset = 0;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTexture = MoveSE;
                    }
                    else if (anglex > 112.5F && anglex < 157.5F && angley >= 90)
                    {
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureScale = Mscale;
                        moffset = frameoffset;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTexture = MoveSE;
                    }
                    else if (anglex > 67.5F && anglex <= 112.5F && angley >= 90)
                    {
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureScale = Mscale;
                        moffset = frameoffset;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTexture = MoveE;
                    }
                    else if (anglex > 22.5F && anglex <= 67.5F && angley >= 90)
                    {
                        this.GetComponent<UnityEngine.Renderer>().material.mainTextureScale = Mscale;
                        moffset = frameoffset;
                        this.GetComponent<UnityEngine.Renderer>().material.mainTexture = MoveNE;
                    }
                    break;
                }
                case Creatstatus.Death :
                {
                    // The loop must stop first, since both coroutines write the same offset and
                    // counters.
                    StopCoroutine("AnimationLoop");
                    this.GetComponent<UnityEngine.Renderer>().material.mainTextureScale = scale;
                    moffset = 0;
                    this.GetComponent<UnityEngine.Renderer>().material.mainTexture = Death;
                    StartCoroutine(AnimationDeath());
                    break;
                }
            }

            // Cleared after handling so each status change is applied once.
            caracterinfo.statschanged = false;
        }
    }
}
