/*
 * Spawns and animates short-lived visual effects in the game scene: icon clones that fly between
 * world points and UI counters, flames, gem showers, hit flashes and stat-transfer animations.
 * Most members are coroutines that the caller must start with StartCoroutine. The icon routines
 * Instantiate a prefab under this object's transform and set its start position. They then give
 * the clone's Effect_Plus component a target in `where` and start that component's coroutine on
 * this manager, so disabling or destroying this manager also halts those animations. UI targets
 * are looked up by name or tag at call time, so those objects must exist and be active then; the
 * magnet and swap routines move their icons directly in three timed phases and destroy them at the
 * end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SFX_Manager : MonoBehaviour
{
    /// <summary>
    /// Scratch reference shared by both flash routines. Each routine re-reads it from its own
    /// target right before every SetPropertyBlock, with no yield in between, so overlapping flashes
    /// on different characters still write to their own renderers.
    /// </summary>
    private MeshRenderer meshRenderer;
    public GameObject paralyzedSignal;
    public GameObject detected;
    public GameObject spellBubbles;
    public GameObject dagger;
    public GameObject hand;
    public GameObject bigHeart;
    public GameObject beam;
    public GameObject flames01;
    public GameObject fireball01;
    public GameObject dragonfire01;
    public GameObject freezeCardEffect;
    public GameObject ash01;
    public GameObject dust01;
    public GameObject vampireBite;
    public GameObject heartUp;
    public GameObject bubbleBoom;
    public GameObject sorcSkillButton;
    public GameObject zzzIco;
    /// <summary>
    /// The icon prefabs used by the flying-icon routines must carry an Effect_Plus component,
    /// because every clone is passed to GetComponent&lt;Effect_Plus&gt;() with no null check.
    /// attackIco and deffenseIco also need a SpriteRenderer for the magnet and swap fades.
    /// </summary>
    public GameObject healthIco;
    public GameObject attackIco;
    public GameObject deffenseIco;
    public GameObject redTPIco;
    public GameObject greenTPIco;
    public GameObject blueTPIco;
    public GameObject yellowTPIco;
    public GameObject coinIco;
    public GameObject gemIco;

    /// <summary>
    /// Places the burst at the world position of `where` without parenting it, so it stays put if
    /// `where` later moves or is destroyed. It then plays the named clip through the SoundsFX
    /// singleton.
    /// </summary>
    public void BubleBoom(Transform where) {
		GameObject bubbles = Instantiate(bubbleBoom);
        bubbles.transform.position = where.position;
        
        SoundsFX.Instance.Play("plesk01");
    }

    public void FreezeCardEffect(GameObject gObject)
    {
        // Parenting the clone to the card makes the effect follow the card and, as a child, be
        // destroyed along with it; its local placement comes from the prefab.
        Instantiate(freezeCardEffect, gObject.transform);
    }

    /// <summary>
    /// Launches one flying icon per stat letter in `what`: H for health, A for attack, D for
    /// defense. The check is a case-sensitive Contains, so "HD" spawns two icons and "hd" spawns
    /// none. Every icon starts at `from` in the same frame and heads for where's position as read
    /// now.
    /// </summary>
    public IEnumerator HADeffects(string what, GameObject where, int howmuch, Vector3 from)
    {
        if (what.Contains("H"))
        {
            GameObject signalH = Instantiate(healthIco, transform);
            signalH.transform.position = from;
            // The target is copied as a Vector3 value, so later movement of `where` is not
            // followed by the icon.
            signalH.GetComponent<Effect_Plus>().where = where.transform.position;
            StartCoroutine(signalH.GetComponent<Effect_Plus>().EffectPlus(howmuch));
        }
        if (what.Contains("A"))
        {
            GameObject signalA = Instantiate(attackIco, transform);
            signalA.transform.position = from;
            signalA.GetComponent<Effect_Plus>().where = where.transform.position;
            StartCoroutine(signalA.GetComponent<Effect_Plus>().EffectPlus(howmuch));
        }
        if (what.Contains("D"))
        {
            GameObject signalD = Instantiate(deffenseIco, transform);
            signalD.transform.position = from;
            signalD.GetComponent<Effect_Plus>().where = where.transform.position;
            StartCoroutine(signalD.GetComponent<Effect_Plus>().EffectPlus(howmuch));
        }
        // The body runs only when started with StartCoroutine; calling the method directly just
        // creates an iterator and spawns nothing. The coroutine ends after one frame, while the
        // spawned Effect_Plus routines keep running on this manager.
        yield return null;
    }

    /// <summary>
    /// Same pattern as HADeffects for the four TP colours R, G, B and Y, but each destination is
    /// the matching UI icon found by name. For example, "GR" sends one icon to RedTPIco and one to
    /// GreenTPIco, both from `from`.
    /// </summary>
    public IEnumerator TPupEffects(string what, int howmuch, Vector3 from)
    {
        // Default lookup only; each branch replaces it with its own icon before use. If a named
        // object is missing or inactive, Find returns null and reading its transform throws.
        GameObject where = GameObject.Find("RedTPIco");
        if (what.Contains("R"))
        {
            where = GameObject.Find("RedTPIco");
            GameObject signal = Instantiate(redTPIco, transform);
            signal.transform.position = from;
            signal.GetComponent<Effect_Plus>().where = where.transform.position;
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectPlus(howmuch));
        }
        if (what.Contains("G"))
        {
            where = GameObject.Find("GreenTPIco");
            GameObject signal = Instantiate(greenTPIco, transform);
            signal.transform.position = from;
            signal.GetComponent<Effect_Plus>().where = where.transform.position;
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectPlus(howmuch));
        }
        if (what.Contains("B"))
        {
            where = GameObject.Find("BlueTPIco");
            GameObject signal = Instantiate(blueTPIco, transform);
            signal.transform.position = from;
            signal.GetComponent<Effect_Plus>().where = where.transform.position;
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectPlus(howmuch));
        }
        if (what.Contains("Y"))
        {
            where = GameObject.Find("YellowTPIco");
            GameObject signal = Instantiate(yellowTPIco, transform);
            signal.transform.position = from;
            signal.GetComponent<Effect_Plus>().where = where.transform.position;
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectPlus(howmuch));
        }
        
        yield return null;
    }

    /// <summary>
    /// Reverse of TPupEffects: each selected colour's icon starts on its named UI icon and travels
    /// to the world point `where`. Movement is driven by EffectMinus instead of EffectPlus.
    /// </summary>
    public IEnumerator TPdownEffects(string what, int howmuch, Vector3 where)
    {
        GameObject from = GameObject.Find("RedTPIco");
        if (what.Contains("R"))
        {
            from = GameObject.Find("RedTPIco");
            GameObject signal = Instantiate(redTPIco, transform);
            signal.transform.position = from.transform.position;
            signal.GetComponent<Effect_Plus>().where = where;
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectMinus(howmuch));
        }
        if (what.Contains("G"))
        {
            from = GameObject.Find("GreenTPIco");
            GameObject signal = Instantiate(greenTPIco, transform);
            signal.transform.position = from.transform.position;
            signal.GetComponent<Effect_Plus>().where = where;
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectMinus(howmuch));
        }
        if (what.Contains("B"))
        {
            from = GameObject.Find("BlueTPIco");
            GameObject signal = Instantiate(blueTPIco, transform);
            signal.transform.position = from.transform.position;
            signal.GetComponent<Effect_Plus>().where = where;
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectMinus(howmuch));
        }
        if (what.Contains("Y"))
        {
            from = GameObject.Find("YellowTPIco");
            GameObject signal = Instantiate(yellowTPIco, transform);
            signal.transform.position = from.transform.position;
            signal.GetComponent<Effect_Plus>().where = where;
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectMinus(howmuch));
        }

        yield return null;
    }

    /// <summary>
    /// Coins use the letter C and gems the letter E here, while CGdownEffects uses G for gems. "CE"
    /// sends one coin icon to CoinIco and one gem icon to GemsIco.
    /// </summary>
    public IEnumerator CGupEffects(string what, int howmuch, Vector3 from)
    {
        GameObject where = GameObject.Find("CoinIco");
        if (what.Contains("C"))
        {
            where = GameObject.Find("CoinIco");
            GameObject signal = Instantiate(coinIco, transform);
            signal.transform.position = from;
            signal.GetComponent<Effect_Plus>().where = where.transform.position;
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectPlus(howmuch));
        }
        if (what.Contains("E"))
        {
            where = GameObject.Find("GemsIco");
            GameObject signal = Instantiate(gemIco, transform);
            signal.transform.position = from;
            signal.GetComponent<Effect_Plus>().where = where.transform.position;
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectPlus(howmuch));
        }
        yield return null;
    }

    /// <summary>
    /// Sends a single gem icon to the object named "GemsIco Graves" after a 0.15 s delay. The
    /// target is looked up after the wait, so it only has to exist by then.
    /// </summary>
    public IEnumerator GupEffectsMenu(int howmuch, Vector3 from)
    {
        GameObject where = GameObject.Find("CoinIco");

        yield return new WaitForSeconds(0.15f);
        where = GameObject.Find("GemsIco Graves");
            GameObject signal = Instantiate(gemIco, transform);
            signal.transform.position = from;
            signal.GetComponent<Effect_Plus>().where = where.transform.position;
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectPlus(howmuch));
        
        yield return null;
    }

    /// <summary>
    /// Coin and gem icons leave their UI counters for the world point `where`, staggered: the coin
    /// at 0.15 s and the gem at 0.4 s after start. The 0.25 s pause runs even when `what` has no C,
    /// so "G" alone still starts its gem after 0.4 s.
    /// </summary>
    public IEnumerator CGdownEffects(string what, int howmuch, Vector3 where)
    {
        GameObject from = GameObject.Find("CoinIco");

        yield return new WaitForSeconds(0.15f);

        if (what.Contains("C"))
        {
            from = GameObject.Find("CoinIco");
            GameObject signal = Instantiate(coinIco, transform);
            signal.transform.position = from.transform.position;
            signal.GetComponent<Effect_Plus>().where = where;
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectMinus(howmuch));
        }

        yield return new WaitForSeconds(0.25f);

        if (what.Contains("G"))
        {
            from = GameObject.Find("GemsIco");
            GameObject signal = Instantiate(gemIco, transform);
            signal.transform.position = from.transform.position;
            signal.GetComponent<Effect_Plus>().where = where;
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectMinus(howmuch));
        }

        yield return null;
    }

    /// <summary>
    /// Only the letter Z is handled: three sleep icons fly from `from` to half a unit above
    /// `where`. The first leaves at once and the other two leave together 0.25 s later.
    /// </summary>
    public IEnumerator OtherEffects(string what, GameObject where, int howmuch, Vector3 from)
    {
        if (what.Contains("Z"))
        {
            GameObject signal = Instantiate(zzzIco, transform);
            signal.transform.position = from;
            Vector3 wherePos = where.transform.position;
            wherePos.y += 0.5f;
            signal.GetComponent<Effect_Plus>().where = wherePos;
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectPlus(howmuch));
            yield return new WaitForSeconds(0.25f);
            GameObject signal2 = Instantiate(zzzIco, transform);
            signal2.transform.position = from;
            // The target is re-read after the wait, so the later icons follow `where` if it moved
            // in the meantime.
            wherePos = where.transform.position;
            wherePos.y += 0.5f;
            signal2.GetComponent<Effect_Plus>().where = wherePos;
            StartCoroutine(signal2.GetComponent<Effect_Plus>().EffectPlus(howmuch));
            GameObject signal3 = Instantiate(zzzIco, transform);
            signal3.transform.position = from;
            wherePos = where.transform.position;
            wherePos.y += 0.5f;
            signal3.GetComponent<Effect_Plus>().where = wherePos;
            StartCoroutine(signal3.GetComponent<Effect_Plus>().EffectPlus(howmuch));
        }
        yield return null;
    }

    /// <summary>
    /// Spawns three flame clones parented to `where`. The second appears 0 to 0.2 s after the
    /// first, and the third a frame plus 0.1 to 0.2 s after that. Each is placed at a random offset
    /// from where's current position, with z forced to 0, and scaled to a random 2 to 3 times its
    /// own scale.
    /// </summary>
    public IEnumerator Flames(Transform where)
    {
        Vector3 whereRnd = where.transform.position;
        Quaternion rotationRnd = where.transform.rotation;

        GameObject flame1 = Instantiate(flames01, where);

        // Float Random.Range includes both ends. x shifts by up to 0.3 either side; y shifts by up
        // to 0.6 down but only 0.3 up, so flames sit lower on average.
        whereRnd.x += Random.Range(-0.3f, 0.3f);
        whereRnd.y += Random.Range(-0.6f, 0.3f);
        whereRnd.z = 0;
        // Integer Random.Range excludes the maximum, so it returns 0, 1 or 2 and this branch fires
        // about one time in three.
        if (Random.Range(0, 3) == 1) rotationRnd.y = 180;

        rotationRnd.z += Random.Range(-0.25f, 0.25f);

        flame1.transform.position = whereRnd;
        flame1.transform.rotation = rotationRnd;
        // Multiplies the clone's current local scale, e.g. a local scale of 1 becomes somewhere
        // between 2 and 3.
        flame1.transform.localScale = flame1.transform.localScale * Random.Range(2f, 3f);

        yield return new WaitForSeconds(Random.Range(0f, 0.2f));

        // Re-reading the anchor keeps each flame's jitter independent instead of stacking on the
        // previous flame's offset.
        whereRnd = where.transform.position;
        rotationRnd = where.transform.rotation;

        GameObject flame2 = Instantiate(flames01, where);

        whereRnd.x += Random.Range(-0.3f, 0.3f);
        whereRnd.y += Random.Range(-0.6f, 0.3f);
        whereRnd.z = 0;
        if (Random.Range(0, 3) == 1) rotationRnd.y = 180;

        rotationRnd.z += Random.Range(-0.25f, 0.25f);

        flame2.transform.position = whereRnd;
        flame2.transform.rotation = rotationRnd;
        flame2.transform.localScale = flame2.transform.localScale * Random.Range(2f, 3f);
        yield return null;

        yield return new WaitForSeconds(Random.Range(0.1f, 0.2f));

        whereRnd = where.transform.position;
        rotationRnd = where.transform.rotation;

        GameObject flame3 = Instantiate(flames01, where);

        whereRnd.x += Random.Range(-0.3f, 0.3f);
        whereRnd.y += Random.Range(-0.6f, 0.3f);
        whereRnd.z = 0;
        if (Random.Range(0, 3) == 1) rotationRnd.y = 180;

        rotationRnd.z += Random.Range(-0.25f, 0.25f);

        flame3.transform.position = whereRnd;
        flame3.transform.rotation = rotationRnd;
        flame3.transform.localScale = flame3.transform.localScale * Random.Range(2f, 3f);
        yield return null;
    }

    /// <summary>
    /// Showers gem icons from the first active object tagged "boss" toward the GemsIco counter, one
    /// every 0 to 0.2 s, each driven by EffectGemsFromEnemy. The count is capped at 20, so a
    /// request of 35 spawns 20 gems in at most about 4 s. Zero or a negative count spawns none.
    /// </summary>
    public IEnumerator BossGemsBonus(int initialAmount, int howmuch)
    {
        Vector3 from = GameObject.FindGameObjectWithTag("boss").transform.position;
        Vector3 where = GameObject.Find("GemsIco").transform.position;
        // The boss's original x is kept so that each gem's jitter of up to 1 unit either side is
        // measured from it, not accumulated across iterations. y and z stay at the boss's values.
        float xFrom = from.x;
        if (howmuch > 20) howmuch = 20;
        
        for (int i = 0; i < howmuch; i++)
        {
            
            float randomx = xFrom;
            randomx += Random.Range(-1f, 1f);
            from.x = randomx;

            GameObject signal = Instantiate(gemIco, transform);
            signal.transform.position = from;
            signal.GetComponent<Effect_Plus>().where = where;
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectGemsFromEnemy());
            yield return new WaitForSeconds(Random.Range(0f, 0.2f));
        }

        yield return null;
    }

    /// <summary>
    /// Same shower from the first active object tagged "minion", but with no cap, so the number of
    /// gems and the total time grow with howmuch.
    /// </summary>
    public IEnumerator MinionGemsBonus(int initialAmount, int howmuch)
    {
        Vector3 from = GameObject.FindGameObjectWithTag("minion").transform.position;
        Vector3 where = GameObject.Find("GemsIco").transform.position;
        float xFrom = from.x;

        for (int i = 0; i < howmuch; i++)
        {

            float randomx = xFrom;
            randomx += Random.Range(-1f, 1f);
            from.x = randomx;

            GameObject signal = Instantiate(gemIco, transform);
            signal.transform.position = from;
            signal.GetComponent<Effect_Plus>().where = where;
            StartCoroutine(signal.GetComponent<Effect_Plus>().EffectGemsFromEnemy());
            yield return new WaitForSeconds(Random.Range(0f, 0.2f));
        }

        yield return null;
    }

    /// <summary>
    /// Flashes the first active object tagged `tag` through the shader properties _FillAlpha and
    /// _FillColor, set on a MaterialPropertyBlock. This changes only this renderer and creates no
    /// material instance. The steps are fill 0.7 in flashColor for 0.2 s, then fill 0.35 in dark
    /// red for 0.15 s, then fill 0.
    /// </summary>
    public IEnumerator FlashRoutine(string tag, Color flashColor)
    {
        // Throws if no active object carries the tag or the object has no MeshRenderer.
        GameObject character = GameObject.FindGameObjectWithTag(tag);
        // One block is reused across all steps, so values set earlier persist unless overwritten.
        // The last step leaves the colour dark red, but it is hidden by the zero fill.
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        meshRenderer = character.GetComponent<MeshRenderer>();

        // PropertyToID turns the property names into the integer IDs that the block setters take.
        var fillAlpha = Shader.PropertyToID("_FillAlpha");
        var fillColor = Shader.PropertyToID("_FillColor");

        block.SetFloat(fillAlpha, 0.7f);
        block.SetColor(fillColor, flashColor);
        meshRenderer.SetPropertyBlock(block);
        yield return new WaitForSeconds(0.2f);
        meshRenderer = character.GetComponent<MeshRenderer>();
        block.SetFloat(fillAlpha, 0.35f);
        block.SetColor(fillColor, new Color(0.8f, 0, 0));
        meshRenderer.SetPropertyBlock(block);
        yield return new WaitForSeconds(0.15f);
        meshRenderer = character.GetComponent<MeshRenderer>();
        block.SetFloat(fillAlpha, 0f);
        meshRenderer.SetPropertyBlock(block);

        yield return null;
    }

    /// <summary>
    /// Same three-step flash as FlashRoutine on a given object. It always starts in white and holds
    /// the dark red step for 0.1 s instead of 0.15 s.
    /// </summary>
    public IEnumerator FlashRoutineGO(GameObject gObject)
    {
        GameObject character = gObject;
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        meshRenderer = character.GetComponent<MeshRenderer>();

        var fillAlpha = Shader.PropertyToID("_FillAlpha");
        var fillColor = Shader.PropertyToID("_FillColor");

        block.SetFloat(fillAlpha, 0.7f);
        block.SetColor(fillColor, Color.white);
        meshRenderer.SetPropertyBlock(block);
        yield return new WaitForSeconds(0.2f);
        meshRenderer = character.GetComponent<MeshRenderer>();
        block.SetFloat(fillAlpha, 0.35f);
        block.SetColor(fillColor, new Color(0.8f, 0, 0));
        meshRenderer.SetPropertyBlock(block);
        yield return new WaitForSeconds(0.1f);
        meshRenderer = character.GetComponent<MeshRenderer>();
        block.SetFloat(fillAlpha, 0f);
        meshRenderer.SetPropertyBlock(block);

        yield return null;
    }

    /// <summary>
    /// Animates attack and defense icons being pulled to the boss. Nothing is spawned unless winner
    /// is "boss", and only icons whose flag is set are created. Each icon starts on the Attack or
    /// Deffense object, gathers near magnetPosition, then flies to the boss's stat objects unless
    /// the monster is hidden. Finally it fades and is destroyed, roughly 2.1 s in all, or 1.6 s
    /// when hidden.
    /// </summary>
    public IEnumerator MagnetVisual(bool shield, bool sword, string winner, Vector3 magnetPosition)
    {
        Game_Controller gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();
        // Each icon gets its own random offset of up to 0.3 on x and y around the magnet point, so
        // the two icons don't land exactly on top of each other.
        Vector3 magnetSwordPosition = magnetPosition + new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(-0.3f, 0.3f), 0);
        Vector3 magnetShieldPosition = magnetPosition + new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(-0.3f, 0.3f), 0);

        Vector3 swordFrom = GameObject.Find("Attack").transform.position;
        Vector3 swordWhere = GameObject.Find("Attack Boss").transform.position;
        Vector3 shieldFrom = GameObject.Find("Deffense").transform.position;
        Vector3 shieldWhere = GameObject.Find("Deffense Boss").transform.position;

        // These stay null when their flag is false; every later use is guarded by the same flag.
        GameObject signalShield = null;
        GameObject signalSword = null;
        Vector2 shieldSizeMore = new Vector2(0, 0);
        Vector2 swordSizeMore = new Vector2(0, 0);
        if (winner == "boss")
        {
            if (sword)
            {
                signalSword = Instantiate(attackIco, GameObject.Find("Game UI").transform);
                // Setting a tag throws unless that tag is defined in the project's tag list.
                signalSword.tag = "preview";
                signalSword.transform.position = swordFrom;
                // Records the clone's starting scale; the gather phase lerps toward it and the
                // flight phase toward half of it.
                swordSizeMore = signalSword.transform.localScale;
            }
            if (shield)
            {
                signalShield = Instantiate(deffenseIco, GameObject.Find("Game UI").transform);
                signalShield.tag = "preview";
                signalShield.transform.position = shieldFrom;
                shieldSizeMore = signalShield.transform.localScale;
            }
            SoundsFX.Instance.Play("shield01");
            gControl.GetComponent<CameraShake>().Shake(0.02f, 0.2f, 2);
            yield return new WaitForSeconds(0.3f);

            float t = 0f;
            while (t < 1f)
            {
                // Dividing by 0.5 makes t reach 1 after about 0.5 s of frame time, e.g. at 60 fps
                // roughly 30 frames adding about 0.033 each.
                t += Time.deltaTime / 0.5f;

                if (sword)
                {
                    // MoveTowards uses t as the largest allowed step, so the step grows every
                    // frame (0.033, 0.067, ...) and the icon speeds up until it arrives. Assigning
                    // a Vector2 to position sets z to 0.
                    signalSword.transform.position = Vector2.MoveTowards(signalSword.transform.position, magnetSwordPosition, t);
                    signalSword.transform.localScale = Vector2.Lerp(signalSword.transform.localScale, swordSizeMore, t);
                }
                if (shield)
                {
                    signalShield.transform.position = Vector2.MoveTowards(signalShield.transform.position, magnetShieldPosition, t);
                    signalShield.transform.localScale = Vector2.Lerp(signalShield.transform.localScale, shieldSizeMore, t);
                }

                yield return null;
            }
            yield return new WaitForSeconds(0.3f);
            // When the monster is hidden, the icons skip the flight and fade out where they
            // gathered.
            if (!gControl.monsterHidden)
            {
                t = 0f;

                while (t < 1f)
                {
                    t += Time.deltaTime / 0.5f;

                    if (sword)
                    {
                        // Lerping from the current position each frame gives an ease-out. Once t
                        // reaches 1, Lerp clamps, so the icon lands exactly on the target at half
                        // scale.
                        signalSword.transform.position = Vector2.Lerp(signalSword.transform.position, swordWhere, t);
                        signalSword.transform.localScale = Vector2.Lerp(signalSword.transform.localScale, swordSizeMore / 2, t);
                    }
                    if (shield)
                    {
                        signalShield.transform.position = Vector2.Lerp(signalShield.transform.position, shieldWhere, t);
                        signalShield.transform.localScale = Vector2.Lerp(signalShield.transform.localScale, shieldSizeMore / 2, t);
                    }

                    yield return null;
                }
            }
            t = 0f;
            Color barvaShield = new Color(0, 0, 0);
            Color barvaSword = new Color(0, 0, 0);
            if (shield)
            {
                barvaShield = signalShield.GetComponent<SpriteRenderer>().color;
            }
            if (sword)
            {
                barvaSword = signalSword.GetComponent<SpriteRenderer>().color;
            }
            // Alpha is forced to 1 before the fade, even if the sprite colour was translucent; the
            // colour of an icon that wasn't created is never applied.
            barvaShield.a = 1f;
            barvaSword.a = 1f;
            if (shield)
            {
                signalShield.GetComponent<SpriteRenderer>().color = barvaShield;
            }
            if (sword)
            {
                signalSword.GetComponent<SpriteRenderer>().color = barvaSword;
            }
            // Alpha drops a fixed 0.01 per frame while t takes about 0.5 s to reach 1, so the fade
            // depth follows the frame rate. At 60 fps, about 30 frames leave alpha near 0.7 when
            // Destroy removes the icon.
            do
            {
                if (sword)
                {
                    barvaSword.a -= 0.01f;
                    signalSword.GetComponent<SpriteRenderer>().color = barvaSword;
                }
                if (shield)
                {
                    barvaShield.a -= 0.01f;
                    signalShield.GetComponent<SpriteRenderer>().color = barvaShield;
                }

                t += Time.deltaTime / 0.5f;

                yield return null;
            } while (t < 1f);
            if (shield)
            {
                Destroy(signalShield);
            }
            if (sword)
            {
                Destroy(signalSword);
            }

        }
        yield return null;
    }

    /// <summary>
    /// Same three-phase icon animation as MagnetVisual, but it always runs, flies to the player's
    /// pAttack and pDeff objects, and uses smaller camera shake values. donor picks boss or minion
    /// start points; any other value leaves both start points at the world origin.
    /// </summary>
    public IEnumerator MagnetCardVisual(bool shield, bool sword, string donor, Vector3 magnetPosition)
    {
        Game_Controller gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();
        Vector3 magnetSwordPosition = magnetPosition + new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(-0.3f, 0.3f), 0);
        Vector3 magnetShieldPosition = magnetPosition + new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(-0.3f, 0.3f), 0);

        // All six positions are read from Game_Controller fields up front, so each of those
        // objects must be assigned even when the chosen donor doesn't use it.
        Vector3 swordFromBoss = gControl.bAttack.transform.position;
        Vector3 shieldFromBoss = gControl.bDeff.transform.position;
        Vector3 swordFromMinion = gControl.minionAttack.transform.position;
        Vector3 shieldFromMinion = gControl.minionDeff.transform.position;
        Vector3 swordWhere = gControl.pAttack.transform.position;
        Vector3 shieldWhere = gControl.pDeff.transform.position;

        GameObject signalShield = null;
        GameObject signalSword = null;
        Vector2 shieldSizeMore = new Vector2(0, 0);
        Vector2 swordSizeMore = new Vector2(0, 0);
        Vector3 swordFrom = new Vector3(0,0,0);
        Vector3 shieldFrom = new Vector3(0, 0, 0);
        if (donor == "boss")
        {
            swordFrom = swordFromBoss;
            shieldFrom = shieldFromBoss;
        } else if (donor == "minion")
        {
            swordFrom = swordFromMinion;
            shieldFrom = shieldFromMinion;
        }


            if (sword)
            {
                signalSword = Instantiate(attackIco, GameObject.Find("Game UI").transform);
                signalSword.tag = "preview";
                signalSword.transform.position = swordFrom;
                swordSizeMore = signalSword.transform.localScale;
            }
            if (shield)
            {
                signalShield = Instantiate(deffenseIco, GameObject.Find("Game UI").transform);
                signalShield.tag = "preview";
                signalShield.transform.position = shieldFrom;
                shieldSizeMore = signalShield.transform.localScale;
            }
            SoundsFX.Instance.Play("shield01");
            // Half the shake values used by MagnetVisual and SwapValuesVisual.
            gControl.GetComponent<CameraShake>().Shake(0.01f, 0.1f, 1);
            yield return new WaitForSeconds(0.3f);

            float t = 0f;
            while (t < 1f)
            {
                t += Time.deltaTime / 0.5f;

                if (sword)
                {
                    signalSword.transform.position = Vector2.MoveTowards(signalSword.transform.position, magnetSwordPosition, t);
                    signalSword.transform.localScale = Vector2.Lerp(signalSword.transform.localScale, swordSizeMore, t);
                }
                if (shield)
                {
                    signalShield.transform.position = Vector2.MoveTowards(signalShield.transform.position, magnetShieldPosition, t);
                    signalShield.transform.localScale = Vector2.Lerp(signalShield.transform.localScale, shieldSizeMore, t);
                }

                yield return null;
            }
            yield return new WaitForSeconds(0.3f);
            // As in MagnetVisual, a hidden monster skips the flight to the player's stats and the
            // icons fade at the gather point.
            if (!gControl.monsterHidden)
            {
                t = 0f;

                while (t < 1f)
                {
                    t += Time.deltaTime / 0.5f;

                    if (sword)
                    {
                        signalSword.transform.position = Vector2.Lerp(signalSword.transform.position, swordWhere, t);
                        signalSword.transform.localScale = Vector2.Lerp(signalSword.transform.localScale, swordSizeMore / 2, t);
                    }
                    if (shield)
                    {
                        signalShield.transform.position = Vector2.Lerp(signalShield.transform.position, shieldWhere, t);
                        signalShield.transform.localScale = Vector2.Lerp(signalShield.transform.localScale, shieldSizeMore / 2, t);
                    }

                    yield return null;
                }
            }
            t = 0f;
            Color barvaShield = new Color(0, 0, 0);
            Color barvaSword = new Color(0, 0, 0);
            if (shield)
            {
                barvaShield = signalShield.GetComponent<SpriteRenderer>().color;
            }
            if (sword)
            {
                barvaSword = signalSword.GetComponent<SpriteRenderer>().color;
            }
            barvaShield.a = 1f;
            barvaSword.a = 1f;
            if (shield)
            {
                signalShield.GetComponent<SpriteRenderer>().color = barvaShield;
            }
            if (sword)
            {
                signalSword.GetComponent<SpriteRenderer>().color = barvaSword;
            }
            do
            {
                if (sword)
                {
                    barvaSword.a -= 0.01f;
                    signalSword.GetComponent<SpriteRenderer>().color = barvaSword;
                }
                if (shield)
                {
                    barvaShield.a -= 0.01f;
                    signalShield.GetComponent<SpriteRenderer>().color = barvaShield;
                }

                t += Time.deltaTime / 0.5f;

                yield return null;
            } while (t < 1f);
            if (shield)
            {
                Destroy(signalShield);
            }
            if (sword)
            {
                Destroy(signalSword);
            }

        

        yield return null;
    }

    /// <summary>
    /// Animates two values trading places: an attack icon goes from `sword` to `shield` and a
    /// defense icon the reverse, both meeting near magnetPosition on the way. Both icons are always
    /// created and there is no hidden-monster check, so the full run always takes about 2.1 s plus
    /// frame time.
    /// </summary>
    public IEnumerator SwapValuesVisual(Vector3 shield, Vector3 sword, Vector3 magnetPosition)
    {
        Game_Controller gControl = GameObject.Find("Game Controller").GetComponent<Game_Controller>();
        Vector3 magnetSwordPosition = magnetPosition + new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(-0.3f, 0.3f), 0);
        Vector3 magnetShieldPosition = magnetPosition + new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(-0.3f, 0.3f), 0);

        Vector3 swordFrom = sword;
        Vector3 swordWhere = shield;
        Vector3 shieldFrom = shield;
        Vector3 shieldWhere = sword;

        GameObject signalShield = null;
        GameObject signalSword = null;
        Vector2 shieldSizeMore = new Vector2(0, 0);
        Vector2 swordSizeMore = new Vector2(0, 0);

        signalSword = Instantiate(attackIco, GameObject.Find("Game UI").transform);
        signalSword.tag = "preview";
        signalSword.transform.position = swordFrom;
        swordSizeMore = signalSword.transform.localScale;
        // Icons start at half their prefab scale, grow back to full scale while gathering, and
        // shrink to half again on the way to their destination.
        signalSword.transform.localScale = signalSword.transform.localScale / 2;

        signalShield = Instantiate(deffenseIco, GameObject.Find("Game UI").transform);
        signalShield.tag = "preview";
        signalShield.transform.position = shieldFrom;
        shieldSizeMore = signalShield.transform.localScale;
        signalShield.transform.localScale = signalShield.transform.localScale / 2;

        SoundsFX.Instance.Play("shield01");
        gControl.GetComponent<CameraShake>().Shake(0.02f, 0.2f, 2);
        yield return new WaitForSeconds(0.3f);
        
        float t = 0f;
        while (t < 1f)
        {
            t += Time.deltaTime / 0.5f;

            signalSword.transform.position = Vector2.MoveTowards(signalSword.transform.position, magnetSwordPosition, t);
            signalSword.transform.localScale = Vector2.Lerp(signalSword.transform.localScale, swordSizeMore, t);
            signalShield.transform.position = Vector2.MoveTowards(signalShield.transform.position, magnetShieldPosition, t);
            signalShield.transform.localScale = Vector2.Lerp(signalShield.transform.localScale, shieldSizeMore, t);

            yield return null;
        }
        yield return new WaitForSeconds(0.3f);

            t = 0f;

            while (t < 1f)
            {
                t += Time.deltaTime / 0.5f;

                // Each icon ends on the other's starting point, e.g. the attack icon starts at
                // `sword` and lands on `shield`.
                signalSword.transform.position = Vector2.Lerp(signalSword.transform.position, swordWhere, t);
                signalSword.transform.localScale = Vector2.Lerp(signalSword.transform.localScale, swordSizeMore / 2, t);
                signalShield.transform.position = Vector2.Lerp(signalShield.transform.position, shieldWhere, t);
                signalShield.transform.localScale = Vector2.Lerp(signalShield.transform.localScale, shieldSizeMore / 2, t);

                yield return null;
            }

            t = 0f;
            Color barvaShield = new Color(0, 0, 0);
            Color barvaSword = new Color(0, 0, 0);

            barvaShield = signalShield.GetComponent<SpriteRenderer>().color;
            barvaSword = signalSword.GetComponent<SpriteRenderer>().color;
            barvaShield.a = 1f;
            barvaSword.a = 1f;
            signalShield.GetComponent<SpriteRenderer>().color = barvaShield;
            signalSword.GetComponent<SpriteRenderer>().color = barvaSword;

            // Same frame-counted fade as the magnet routines; both clones are destroyed once t
            // reaches 1.
            do
            {
                barvaSword.a -= 0.01f;
                signalSword.GetComponent<SpriteRenderer>().color = barvaSword;
                barvaShield.a -= 0.01f;
                signalShield.GetComponent<SpriteRenderer>().color = barvaShield;

                t += Time.deltaTime / 0.5f;

                yield return null;
            } while (t < 1f);

            Destroy(signalShield);
            Destroy(signalSword);

        yield return null;
    }
}
