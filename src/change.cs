/*
 * Runs a character customisation screen with five slots (head, weapon, body, arm and legs), each
 * selected by an index from 0 to 19 that forward and back buttons step with wrap-around. Every
 * step calls the slot's Change method. That method reads a per-item PlayerPrefs key ending in the
 * two-digit index and routes to a True or a False method; both assign the same sprites from the
 * slot's arrays, but False tints them black. Start marks item 00 of each slot as available, loads
 * the saved indices and draws all five slots. okbutton writes the indices back and loads the Play
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// All state for the screen lives in these public fields: the five slot indices, the last-shown
/// availability per slot, the attack type of the last available weapon, and the direction of the
/// last leg step. Object and renderer references are filled in the Inspector.
/// </summary>
public class change : MonoBehaviour
{
    /// <summary>
    /// Cached once in Awake from the wink object. HeadChangeTrue, HeadChangeFalse and
    /// initialization all set its noblink bool, so it must be non-null before any of them run.
    /// </summary>
    private Animator animator;
    /// <summary>
    /// Must carry an Animator component. Awake reads it once and nothing in this class reads it
    /// again, so replacing this object at runtime leaves the first Animator in use.
    /// </summary>
    public GameObject wink;
    /// <summary>
    /// Indexed directly by w. Like every Sprite array below, it needs an entry at each index 0
    /// through 19, because the selection methods index it with no bounds check and an
    /// IndexOutOfRangeException would stop the method partway.
    /// </summary>
    public Sprite[] weapon;
    /// <summary>
    /// hairR, hairL and head are always indexed together by h, so their entries at one index make
    /// up one head option; keep the three arrays the same length and in the same order.
    /// </summary>
    public Sprite[] hairR;
    public Sprite[] hairL;
    public Sprite[] head;
    public Sprite[] eye;
    public Sprite[] mouce;
    /// <summary>
    /// The four arm arrays share index s. Entry s of each belongs to the same arm option and is
    /// applied to the matching renderer in ArmChangeTrue, ArmChangeFalse and initialization.
    /// </summary>
    public Sprite[] armR1;
    public Sprite[] armL1;
    public Sprite[] armR2;
    public Sprite[] armL2;
    /// <summary>
    /// The four leg arrays and west share index g. They are assigned even when g is 15 to 19 and
    /// legL and legR are inactive, so they need entries at those indices too.
    /// </summary>
    public Sprite[] legR1;
    public Sprite[] legL1;
    public Sprite[] legR2;
    public Sprite[] legL2;
    public Sprite[] west;
    /// <summary>
    /// body, bodyarmR, bodyarmL and bodywest share index d, and all four renderers are updated
    /// together whenever d changes.
    /// </summary>
    public Sprite[] body;
    public Sprite[] bodyarmR;
    public Sprite[] bodyarmL;
    public Sprite[] bodywest;

    /// <summary>
    /// shadow is turned on for the ordinary legs (g 0 to 14) and for the bird (g 18). shadow2 is
    /// turned on for the horse, scylla, spider and snake (g 19, 17, 16 and 15). Every branch of the
    /// two leg methods sets both, one on and one off.
    /// </summary>
    public GameObject shadow;
    public GameObject shadow2;

    /// <summary>
    /// Each of these renderers receives both a sprite and a tint. White (255,255,255,255) leaves
    /// the sprite's own colours. Black (0,0,0,255) multiplies every pixel to black while keeping it
    /// opaque, which gives the silhouette used for items whose key reads 0.
    /// </summary>
    public SpriteRenderer WeaponSprite;
    public SpriteRenderer hairRSprite;
    public SpriteRenderer hairLSprite;
    public SpriteRenderer headSprite;
    public SpriteRenderer eyeSprite;
    public SpriteRenderer mouceSprite;
    public SpriteRenderer legR1Sprite;
    public SpriteRenderer legR2Sprite;
    public SpriteRenderer legL1Sprite;
    public SpriteRenderer legL2Sprite;
    public SpriteRenderer westSprite;
    public SpriteRenderer bodySprite;
    public SpriteRenderer bodyarmRSprite;
    public SpriteRenderer bodyarmLSprite;
    public SpriteRenderer bodywestSprite;
    public SpriteRenderer armR1Sprite;
    public SpriteRenderer armR2Sprite;
    public SpriteRenderer armL1Sprite;
    public SpriteRenderer armL2Sprite;

    /// <summary>
    /// Current slot indices: h for head, w for weapon, d for body, g for legs and s for arms. Start
    /// loads them from the PlayerPrefs keys hf, wf, df, gf and sf. The F and B methods keep them
    /// within 0 to 19 by wrapping, and okbutton writes them back under the same keys.
    /// </summary>
    public int h;
    public int w;
    public int d;
    public int g;
    public int s;

    /// <summary>
    /// legL and legR are the ordinary legs. Each of the five GameObjects after them is activated
    /// only for one g value: snake for 15, spider for 16, octpus for 17, bird for 18 and horse for
    /// 19.
    /// </summary>
    public GameObject legL;
    public GameObject legR;
    public GameObject snake;
    public GameObject spider;
    public GameObject octpus;
    public GameObject bird;
    public GameObject horse;
    /// <summary>
    /// Tinted together with westSprite when g is 19. These alternate-body renderers only ever get
    /// colours in this class, never sprites, so their artwork comes from the scene.
    /// </summary>
    public SpriteRenderer horse01Sprite;
    public SpriteRenderer horse02Sprite;
    public SpriteRenderer horse03Sprite;
    public SpriteRenderer horse04Sprite;
    public SpriteRenderer horse05Sprite;
    public SpriteRenderer horse06Sprite;
    public SpriteRenderer horse07Sprite;
    public SpriteRenderer horse08Sprite;
    public SpriteRenderer horse09Sprite;
    public SpriteRenderer horse10Sprite;

    /// <summary>
    /// Tinted white or black whenever g is 18, alongside westSprite.
    /// </summary>
    public SpriteRenderer bird01Sprite;
    public SpriteRenderer bird02Sprite;
    public SpriteRenderer bird03Sprite;
    public SpriteRenderer bird04Sprite;
    public SpriteRenderer bird05Sprite;
    public SpriteRenderer bird06Sprite;

    /// <summary>
    /// Tinted whenever g is 17, the index at which the octpus object is activated.
    /// </summary>
    public SpriteRenderer scylla01Sprite;
    public SpriteRenderer scylla02Sprite;
    public SpriteRenderer scylla03Sprite;
    public SpriteRenderer scylla04Sprite;
    public SpriteRenderer scylla05Sprite;
    public SpriteRenderer scylla06Sprite;
    public SpriteRenderer scylla07Sprite;

    /// <summary>
    /// Tinted whenever g is 16, alongside activating the spider object.
    /// </summary>
    public SpriteRenderer spider01Sprite;
    public SpriteRenderer spider02Sprite;
    public SpriteRenderer spider03Sprite;
    public SpriteRenderer spider04Sprite;
    public SpriteRenderer spider05Sprite;
    public SpriteRenderer spider06Sprite;
    public SpriteRenderer spider07Sprite;
    public SpriteRenderer spider08Sprite;
    public SpriteRenderer spider09Sprite;
    public SpriteRenderer spider10Sprite;

    /// <summary>
    /// Tinted whenever g is 15, alongside activating the snake object.
    /// </summary>
    public SpriteRenderer snake01Sprite;
    public SpriteRenderer snake02Sprite;
    public SpriteRenderer snake03Sprite;
    public SpriteRenderer snake04Sprite;

    /// <summary>
    /// Availability of the current selection in each slot. Each True method sets its flag true and
    /// each False method sets it false, so within this class the flag reflects the last Change call
    /// for that slot, not the saved indices.
    /// </summary>
    public bool head_flag;
    public bool body_flag;
    public bool arm_flag;
    public bool leg_flag;
    public bool weapon_flag;
    /// <summary>
    /// Direction of the last leg step: true after LegChangeF and false after LegChangeB. The leg
    /// methods read it to decide which neighbouring body to hide, so it must be set before
    /// LegChange runs. Unless the Inspector sets it, it is false at Start, so the first LegChange
    /// takes the backward branch.
    /// </summary>
    public bool leg_select_flag;

    /// <summary>
    /// Set only when an available weapon is chosen, to 0, 1 or 2 depending on w (for example, w 16
    /// gives 2, w 4 gives 1 and w 2 gives 0). A locked weapon leaves the previous value in place,
    /// and okbutton saves whatever value is current under the key at.
    /// </summary>
    public int attack_type;

    // Start is called before the first frame update
    void Start()
    {
        // Marks item 00 of every slot as available on each start. Index 0 is what
        // PlayerPrefs.GetInt returns for an absent key, so a first run shows every slot in full
        // colour.
        PlayerPrefs.SetInt("Leg_flag00", 1);
        PlayerPrefs.SetInt("Weapon_flag00", 1);
        PlayerPrefs.SetInt("Arm_flag00", 1);
        PlayerPrefs.SetInt("Body_flag00", 1);
        PlayerPrefs.SetInt("Head_flag00", 1);

        // GetInt returns 0 when a key is absent, so a first run starts every slot at index 0. A
        // stored value outside 0 to 19 matches no switch case in the Change methods, so that
        // slot's renderers stay as they were in the scene, and the F and B methods do not wrap
        // such a value.
        h = PlayerPrefs.GetInt("hf");
        w = PlayerPrefs.GetInt("wf");
        d = PlayerPrefs.GetInt("df");
        g = PlayerPrefs.GetInt("gf");
        s = PlayerPrefs.GetInt("sf");

        // Runs after Awake, so animator is already cached when HeadChange sets noblink. Each of
        // these five calls touches only its own slot's renderers, plus the lower-body GameObjects
        // in LegChange's case, so their order does not change the result.
        HeadChange();
        WeaponChange();
        ArmChange();
        BodyChange();
        LegChange();
    }


    /// <summary>
    /// Unity calls Awake before Start, so caching the Animator here means HeadChange in Start finds
    /// it ready.
    /// </summary>
    private void Awake()
    {
        animator = wink.GetComponent<Animator>();
    }


    /// <summary>
    /// Button handler that advances the head index by one and redraws. For example, h 4 becomes 5
    /// and h 19 wraps to 0.
    /// </summary>
    public void HeadChangeF()
    {
        if (h == 19)
        {
            h = 0;
        }
        else
        {
            h++;
        }

        HeadChange();
    }



    /// <summary>
    /// Steps the head index back and redraws. For example, h 5 becomes 4 and h 0 wraps to 19,
    /// mirroring HeadChangeF.
    /// </summary>
    public void HeadChangeB()
    {
        if (h == 0)
        {
            h = 19;
        }
        else
        {
            h--;
        }
        HeadChange();
    }




    /// <summary>
    /// Reads the availability key for the current head, which is Head_flag followed by h as two
    /// digits (h 7 reads Head_flag07). A value of 0, including an absent key because GetInt
    /// defaults to 0, routes to HeadChangeFalse. Any other value, negative ones included, routes to
    /// HeadChangeTrue.
    /// </summary>
    public void HeadChange()
    {
        // There is no default case, so an h outside 0 to 19 changes nothing on screen and leaves
        // head_flag as it was.
        switch (h)
        {
            case 0:
                // Start sets this key to 1, so case 0 takes the True branch unless something
                // rewrote the key to 0 afterwards.
                if (PlayerPrefs.GetInt("Head_flag00") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }

                break;
            case 1:
                // Every later case repeats this pattern with its own two-digit suffix. A new head
                // option needs a new case, a new key and entries in head, hairR and hairL, and the
                // 19 in HeadChangeF and HeadChangeB must change with it.
                if (PlayerPrefs.GetInt("Head_flag01") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("Head_flag02") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("Head_flag03") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("Head_flag04") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("Head_flag05") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;
            case 6:
                if (PlayerPrefs.GetInt("Head_flag06") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;
            case 7:
                if (PlayerPrefs.GetInt("Head_flag07") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;
            case 8:
                if (PlayerPrefs.GetInt("Head_flag08") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;
            case 9:
                if (PlayerPrefs.GetInt("Head_flag09") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;
            case 10:
                if (PlayerPrefs.GetInt("Head_flag10") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;
            case 11:
                if (PlayerPrefs.GetInt("Head_flag11") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;
            case 12:
                if (PlayerPrefs.GetInt("Head_flag12") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;
            case 13:
                if (PlayerPrefs.GetInt("Head_flag13") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;
            case 14:
                if (PlayerPrefs.GetInt("Head_flag14") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;
            case 15:
                if (PlayerPrefs.GetInt("Head_flag15") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;
            case 16:
                if (PlayerPrefs.GetInt("Head_flag16") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;
            case 17:
                if (PlayerPrefs.GetInt("Head_flag17") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;
            case 18:
                if (PlayerPrefs.GetInt("Head_flag18") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;
            case 19:
                if (PlayerPrefs.GetInt("Head_flag19") == 0)
                {
                    HeadChangeFalse();
                }
                else
                {
                    HeadChangeTrue();
                }
                break;

        }
    }


    /// <summary>
    /// Shows head option h in full colour. This method and HeadChangeFalse assign identical sprites
    /// and the same noblink value; only the tint and head_flag differ, so a locked option is still
    /// previewed as a black silhouette.
    /// </summary>
    public void HeadChangeTrue()
    {
        head_flag = true;

        // The tint is set on all three renderers so that the head and both hair pieces switch
        // between colour and silhouette together. A white tint here also undoes any black tint
        // left by an earlier HeadChangeFalse.
        headSprite.color = new Color32(255, 255, 255, 255);
        hairRSprite.color = new Color32(255, 255, 255, 255);
        hairLSprite.color = new Color32(255, 255, 255, 255);

        // Three parallel arrays are indexed by the same h. A missing entry at h in any of them
        // throws before the lines after it run, which would leave noblink unchanged.
        headSprite.sprite = head[h];
        hairRSprite.sprite = hairR[h];
        hairLSprite.sprite = hairL[h];
        // noblink is true for exactly eight head indices: 1, 6, 7, 8, 9, 11, 16 and 17. For
        // example, h 9 sets it true and h 10 sets it false. The same list appears in
        // HeadChangeFalse and initialization, so a change here must be copied to both.
        animator.SetBool("noblink", h == 1 || h == 6 || h == 7 || h == 8 || h == 9 || h == 11 || h == 16 || h == 17);

    }
    /// <summary>
    /// Same as HeadChangeTrue except for the black tint and head_flag false, so that a locked head
    /// keeps its shape and animator state but loses its colours.
    /// </summary>
    public void HeadChangeFalse()
    {
        head_flag = false;

        // Black with full alpha: the multiplied colour turns every visible pixel black but keeps
        // the sprite's outline.
        headSprite.color = new Color32(0, 0, 0, 255);
        hairRSprite.color = new Color32(0, 0, 0, 255);
        hairLSprite.color = new Color32(0, 0, 0, 255);

        headSprite.sprite = head[h];
        hairRSprite.sprite = hairR[h];
        hairLSprite.sprite = hairL[h];
        animator.SetBool("noblink", h == 1 || h == 6 || h == 7 || h == 8 || h == 9 || h == 11 || h == 16 || h == 17);

    }

    /// <summary>
    /// Same wrap-around stepping as the head buttons, applied to w. For example, w 19 becomes 0.
    /// </summary>
    public void WeaponChangeF()
    {
        if (w == 19)
        {
            w = 0;
        }
        else
        {
            w++;
        }
        WeaponChange();
    }


    /// <summary>
    /// Steps w back, so w 0 becomes 19, then redraws through WeaponChange.
    /// </summary>
    public void WeaponChangeB()
    {
        if (w == 0)
        {
            w = 19;
        }
        else
        {
            w--;
        }
        WeaponChange();
    }

    /// <summary>
    /// Like HeadChange, keyed by Weapon_flag plus w as two digits, but each available case also
    /// assigns attack_type before calling WeaponChangeTrue. The mapping is fixed per index: 1, 4,
    /// 5, 7, 10, 11, 14 and 17 give 1; 16 gives 2; the other eleven give 0.
    /// </summary>
    public void WeaponChange()
    {
        switch (w)
        {
            case 0:
                if (PlayerPrefs.GetInt("Weapon_flag00") == 0)
                {
                    // Locked weapons skip the attack_type update, so the value from the last
                    // available weapon remains, and okbutton would save that value.
                    WeaponChangeFalse();
                }
                else
                {
                    // Index 0 gives type 0. Because Start forces Weapon_flag00 to 1, a first run
                    // resolves here.
                    attack_type = 0;
                    WeaponChangeTrue();
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("Weapon_flag01") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    // The index-1 weapon gives type 1. Case 0 gives 0, so stepping forward from
                    // index 0 switches the saved type.
                    attack_type = 1;
                    WeaponChangeTrue();
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("Weapon_flag02") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    attack_type = 0;
                    WeaponChangeTrue();
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("Weapon_flag03") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    attack_type = 0;
                    WeaponChangeTrue();
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("Weapon_flag04") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    attack_type = 1;
                    WeaponChangeTrue();
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("Weapon_flag05") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    attack_type = 1;
                    WeaponChangeTrue();
                }
                break;
            case 6:
                if (PlayerPrefs.GetInt("Weapon_flag06") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    attack_type = 0;
                    WeaponChangeTrue();
                }
                break;
            case 7:
                if (PlayerPrefs.GetInt("Weapon_flag07") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    attack_type = 1;
                    WeaponChangeTrue();
                }
                break;
            case 8:
                if (PlayerPrefs.GetInt("Weapon_flag08") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    attack_type = 0;
                    WeaponChangeTrue();
                }
                break;
            case 9:
                if (PlayerPrefs.GetInt("Weapon_flag09") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    attack_type = 0;
                    WeaponChangeTrue();
                }
                break;
            case 10:
                if (PlayerPrefs.GetInt("Weapon_flag10") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    attack_type = 1;
                    WeaponChangeTrue();
                }
                break;
            case 11:
                if (PlayerPrefs.GetInt("Weapon_flag11") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    attack_type = 1;
                    WeaponChangeTrue();
                }
                break;
            case 12:
                if (PlayerPrefs.GetInt("Weapon_flag12") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    attack_type = 0;
                    WeaponChangeTrue();
                }
                break;
            case 13:
                if (PlayerPrefs.GetInt("Weapon_flag13") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    attack_type = 0;
                    WeaponChangeTrue();
                }
                break;
            case 14:
                if (PlayerPrefs.GetInt("Weapon_flag14") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    attack_type = 1;
                    WeaponChangeTrue();
                }
                break;
            case 15:
                if (PlayerPrefs.GetInt("Weapon_flag15") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    attack_type = 0;
                    WeaponChangeTrue();
                }
                break;
            case 16:
                if (PlayerPrefs.GetInt("Weapon_flag16") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    // The only index whose weapon yields type 2.
                    attack_type = 2;
                    WeaponChangeTrue();
                }
                break;
            case 17:
                if (PlayerPrefs.GetInt("Weapon_flag17") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    attack_type = 1;
                    WeaponChangeTrue();
                }
                break;
            case 18:
                if (PlayerPrefs.GetInt("Weapon_flag18") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    attack_type = 0;
                    WeaponChangeTrue();
                }
                break;
            case 19:
                if (PlayerPrefs.GetInt("Weapon_flag19") == 0)
                {
                    WeaponChangeFalse();
                }
                else
                {
                    attack_type = 0;
                    WeaponChangeTrue();
                }
                break;
        }
    }


    /// <summary>
    /// Shows weapon w in full colour. Only one renderer is involved, so this method and
    /// WeaponChangeFalse differ only in tint and weapon_flag.
    /// </summary>
    public void WeaponChangeTrue()
    {
        weapon_flag = true;
        WeaponSprite.color = new Color32(255, 255, 255, 255);


        // The sprite is assigned after the tint; both come from the same w, so the order within
        // the method does not matter.
        WeaponSprite.sprite = weapon[w];


    }


    /// <summary>
    /// Silhouette variant of the weapon. It leaves attack_type untouched, because WeaponChange
    /// skips that assignment for locked entries.
    /// </summary>
    public void WeaponChangeFalse()
    {
        weapon_flag = false;
        WeaponSprite.color = new Color32(0, 0, 0, 255);
        WeaponSprite.sprite = weapon[w];


    }



    /// <summary>
    /// Arm index s steps like the other slots, with 19 wrapping to 0.
    /// </summary>
    public void ArmChangeF()
    {
        if (s == 19)
        {
            s = 0;
        }
        else
        {
            s++;
        }
        ArmChange();
    }


    /// <summary>
    /// Steps s back, with 0 wrapping to 19, then redraws through ArmChange.
    /// </summary>
    public void ArmChangeB()
    {
        if (s == 0)
        {
            s = 19;
        }
        else
        {
            s--;
        }
        ArmChange();
    }


    /// <summary>
    /// Same pattern as the other slots, keyed by Arm_flag plus s as two digits. With no default
    /// case, an s outside 0 to 19 leaves the arm renderers and arm_flag untouched.
    /// </summary>
    public void ArmChange()
    {
        switch (s)
        {
            case 0:
                if (PlayerPrefs.GetInt("Arm_flag00") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("Arm_flag01") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("Arm_flag02") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("Arm_flag03") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("Arm_flag04") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("Arm_flag05") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 6:
                if (PlayerPrefs.GetInt("Arm_flag06") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 7:
                if (PlayerPrefs.GetInt("Arm_flag07") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 8:
                if (PlayerPrefs.GetInt("Arm_flag08") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 9:
                if (PlayerPrefs.GetInt("Arm_flag09") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 10:
                if (PlayerPrefs.GetInt("Arm_flag10") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 11:
                if (PlayerPrefs.GetInt("Arm_flag11") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 12:
                if (PlayerPrefs.GetInt("Arm_flag12") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 13:
                if (PlayerPrefs.GetInt("Arm_flag13") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 14:
                if (PlayerPrefs.GetInt("Arm_flag14") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 15:
                if (PlayerPrefs.GetInt("Arm_flag15") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 16:
                if (PlayerPrefs.GetInt("Arm_flag16") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 17:
                if (PlayerPrefs.GetInt("Arm_flag17") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 18:
                if (PlayerPrefs.GetInt("Arm_flag18") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
            case 19:
                if (PlayerPrefs.GetInt("Arm_flag19") == 0)
                {
                    ArmChangeFalse();
                }
                else
                {
                    ArmChangeTrue();
                }
                break;
        }
    }


    /// <summary>
    /// Four renderers (left and right, parts 1 and 2) each take entry s of their matching array and
    /// a white tint.
    /// </summary>
    public void ArmChangeTrue()
    {
        arm_flag = true;
        // All four tints are set before any sprite, so a throw from a short array leaves the
        // colours already updated but some sprites from the previous s.
        armL1Sprite.color = new Color32(255, 255, 255, 255);
        armL2Sprite.color = new Color32(255, 255, 255, 255);
        armR1Sprite.color = new Color32(255, 255, 255, 255);
        armR2Sprite.color = new Color32(255, 255, 255, 255);

        armL1Sprite.sprite = armL1[s];
        armL2Sprite.sprite = armL2[s];
        armR1Sprite.sprite = armR1[s];
        armR2Sprite.sprite = armR2[s];
    }


    /// <summary>
    /// Silhouette variant. It assigns the same four sprites as ArmChangeTrue, so a locked arm
    /// option is still shown in its shape.
    /// </summary>
    public void ArmChangeFalse()
    {
        arm_flag = false;
        armL1Sprite.color = new Color32(0, 0, 0, 255);
        armL2Sprite.color = new Color32(0, 0, 0, 255);
        armR1Sprite.color = new Color32(0, 0, 0, 255);
        armR2Sprite.color = new Color32(0, 0, 0, 255);

        armL1Sprite.sprite = armL1[s];
        armL2Sprite.sprite = armL2[s];
        armR1Sprite.sprite = armR1[s];
        armR2Sprite.sprite = armR2[s];
    }







    /// <summary>
    /// Steps g forward with wrap-around before redrawing, for example g 19 becomes 0.
    /// </summary>
    public void LegChangeF()
    {
        if (g == 19)
        {
            g = 0;
        }
        else
        {
            g++;
        }
        // Set before LegChange because LegChangeTrue and LegChangeFalse choose their forward
        // branch from it and hide the body shown at g minus 1.
        leg_select_flag = true;
        LegChange();
    }



    /// <summary>
    /// Steps g back with wrap-around, for example g 0 becomes 19.
    /// </summary>
    public void LegChangeB()
    {
        if (g == 0)
        {
            g = 19;
        }
        else
        {
            g--;
        }
        // false selects the backward branch, which hides whatever was shown at g plus 1.
        leg_select_flag = false;
        LegChange();
    }

    /// <summary>
    /// Keyed by Leg_flag plus g as two digits. It routes to LegChangeTrue or LegChangeFalse, which
    /// besides the sprites also switch between the ordinary legs and the alternate bodies at 15 to
    /// 19.
    /// </summary>
    public void LegChange()
    {
        switch (g)
        {
            case 0:
                if (PlayerPrefs.GetInt("Leg_flag00") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("Leg_flag01") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("Leg_flag02") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("Leg_flag03") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("Leg_flag04") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("Leg_flag05") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 6:
                if (PlayerPrefs.GetInt("Leg_flag06") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 7:
                if (PlayerPrefs.GetInt("Leg_flag07") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 8:
                if (PlayerPrefs.GetInt("Leg_flag08") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 9:
                if (PlayerPrefs.GetInt("Leg_flag09") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 10:
                if (PlayerPrefs.GetInt("Leg_flag10") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 11:
                if (PlayerPrefs.GetInt("Leg_flag11") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 12:
                if (PlayerPrefs.GetInt("Leg_flag12") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 13:
                if (PlayerPrefs.GetInt("Leg_flag13") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 14:
                if (PlayerPrefs.GetInt("Leg_flag14") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 15:
                if (PlayerPrefs.GetInt("Leg_flag15") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 16:
                if (PlayerPrefs.GetInt("Leg_flag16") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 17:
                if (PlayerPrefs.GetInt("Leg_flag17") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 18:
                if (PlayerPrefs.GetInt("Leg_flag18") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
            case 19:
                if (PlayerPrefs.GetInt("Leg_flag19") == 0)
                {
                    LegChangeFalse();
                }
                else
                {
                    LegChangeTrue();
                }
                break;
        }
    }



    /// <summary>
    /// Shows leg option g in white. Indices 15 to 19 each turn on one alternate body, and 0 to 14
    /// turn on the ordinary legs. Each branch hides only the body next to g in the stepping
    /// direction, not all of them, so this relies on g moving by one per call: going forward from
    /// 16 to 17 hides spider, and going back from 18 to 17 hides bird.
    /// </summary>
    public void LegChangeTrue()
    {
        leg_flag = true;

        // Backward branch, used after LegChangeB or before any leg step. Each case hides what
        // showed at g plus 1, and the step from 0 back to 19 turns off the ordinary legs.
        if (!leg_select_flag)
        {

            // Coming back from 0 to 19, the ordinary legs were the previous selection, so they are
            // turned off here.
            if (g == 19)
            {//馬
                legL.SetActive(false);
                legR.SetActive(false);
                shadow.SetActive(false);
                shadow2.SetActive(true);
                horse.SetActive(true);
                // westSprite is tinted in every branch, while the four leg renderers are tinted
                // only in the ordinary-leg branch. While an alternate body is shown, the leg
                // renderers keep whatever tint they last had.
                westSprite.color = new Color32(255, 255, 255, 255);
                horse01Sprite.color = new Color32(255, 255, 255, 255);
                horse02Sprite.color = new Color32(255, 255, 255, 255);
                horse03Sprite.color = new Color32(255, 255, 255, 255);
                horse04Sprite.color = new Color32(255, 255, 255, 255);
                horse05Sprite.color = new Color32(255, 255, 255, 255);
                horse06Sprite.color = new Color32(255, 255, 255, 255);
                horse07Sprite.color = new Color32(255, 255, 255, 255);
                horse08Sprite.color = new Color32(255, 255, 255, 255);
                horse09Sprite.color = new Color32(255, 255, 255, 255);
                horse10Sprite.color = new Color32(255, 255, 255, 255);
            }
            else if (g == 18)
            {//鳥
                // The bird uses shadow rather than shadow2, like the ordinary legs. The legs are
                // not toggled here because stepping back to 18 comes from 19, where they were
                // already off.
                bird.SetActive(true);
                shadow.SetActive(true);
                shadow2.SetActive(false);
                horse.SetActive(false);
                westSprite.color = new Color32(255, 255, 255, 255);
                bird01Sprite.color = new Color32(255, 255, 255, 255);
                bird02Sprite.color = new Color32(255, 255, 255, 255);
                bird03Sprite.color = new Color32(255, 255, 255, 255);
                bird04Sprite.color = new Color32(255, 255, 255, 255);
                bird05Sprite.color = new Color32(255, 255, 255, 255);
                bird06Sprite.color = new Color32(255, 255, 255, 255);
            }
            else if (g == 17)
            {//スキュラ
                // The octpus object is activated while the scylla renderers are tinted, and bird
                // is hidden because it was shown at 18.
                octpus.SetActive(true);
                shadow.SetActive(false);
                shadow2.SetActive(true);
                bird.SetActive(false);
                westSprite.color = new Color32(255, 255, 255, 255);
                scylla01Sprite.color = new Color32(255, 255, 255, 255);
                scylla02Sprite.color = new Color32(255, 255, 255, 255);
                scylla03Sprite.color = new Color32(255, 255, 255, 255);
                scylla04Sprite.color = new Color32(255, 255, 255, 255);
                scylla05Sprite.color = new Color32(255, 255, 255, 255);
                scylla06Sprite.color = new Color32(255, 255, 255, 255);
                scylla07Sprite.color = new Color32(255, 255, 255, 255);
            }
            else if (g == 16)
            {//クモ
                // Backward into 16 from 17, so octpus is the body to hide.
                spider.SetActive(true);
                shadow.SetActive(false);
                shadow2.SetActive(true);
                octpus.SetActive(false);
                westSprite.color = new Color32(255, 255, 255, 255);
                spider01Sprite.color = new Color32(255, 255, 255, 255);
                spider02Sprite.color = new Color32(255, 255, 255, 255);
                spider03Sprite.color = new Color32(255, 255, 255, 255);
                spider04Sprite.color = new Color32(255, 255, 255, 255);
                spider05Sprite.color = new Color32(255, 255, 255, 255);
                spider06Sprite.color = new Color32(255, 255, 255, 255);
                spider07Sprite.color = new Color32(255, 255, 255, 255);
                spider08Sprite.color = new Color32(255, 255, 255, 255);
                spider09Sprite.color = new Color32(255, 255, 255, 255);
                spider10Sprite.color = new Color32(255, 255, 255, 255);
            }
            else if (g == 15)
            {//ヘビ
                // Backward into 15 from 16 hides spider. legL and legR stay off from the earlier
                // step back to 19.
                snake.SetActive(true);
                shadow.SetActive(false);
                shadow2.SetActive(true);
                spider.SetActive(false);
                westSprite.color = new Color32(255, 255, 255, 255);
                snake01Sprite.color = new Color32(255, 255, 255, 255);
                snake02Sprite.color = new Color32(255, 255, 255, 255);
                snake03Sprite.color = new Color32(255, 255, 255, 255);
                snake04Sprite.color = new Color32(255, 255, 255, 255);
            }
            else
            {
                // Ordinary legs for 0 to 14. Hiding snake covers the step back from 15 to 14, and
                // stepping back within 0 to 13 reapplies the same settings that are already in
                // place.
                legL.SetActive(true);
                legR.SetActive(true);
                shadow.SetActive(true);
                shadow2.SetActive(false);
                snake.SetActive(false);
                legL1Sprite.color = new Color32(255, 255, 255, 255);
                legL2Sprite.color = new Color32(255, 255, 255, 255);
                legR1Sprite.color = new Color32(255, 255, 255, 255);
                legR2Sprite.color = new Color32(255, 255, 255, 255);
                westSprite.color = new Color32(255, 255, 255, 255);
            }





        }
        else if (leg_select_flag)
        {
            // Forward branch. Each case hides what showed at g minus 1, and the ordinary-leg case
            // hides horse, which covers the wrap from 19 to 0.
            if (g == 19)
            {//馬
                // Forward into 19 from 18: bird is hidden, and legL and legR stay off from the
                // step into 15.
                horse.SetActive(true);
                shadow.SetActive(false);
                shadow2.SetActive(true);
                bird.SetActive(false);
                westSprite.color = new Color32(255, 255, 255, 255);
                horse01Sprite.color = new Color32(255, 255, 255, 255);
                horse02Sprite.color = new Color32(255, 255, 255, 255);
                horse03Sprite.color = new Color32(255, 255, 255, 255);
                horse04Sprite.color = new Color32(255, 255, 255, 255);
                horse05Sprite.color = new Color32(255, 255, 255, 255);
                horse06Sprite.color = new Color32(255, 255, 255, 255);
                horse07Sprite.color = new Color32(255, 255, 255, 255);
                horse08Sprite.color = new Color32(255, 255, 255, 255);
                horse09Sprite.color = new Color32(255, 255, 255, 255);
                horse10Sprite.color = new Color32(255, 255, 255, 255);
            }
            else if (g == 18)
            {//鳥
                // Forward into 18 from 17 hides octpus and returns to shadow, the same shadow the
                // bird uses in the backward branch.
                bird.SetActive(true);
                shadow.SetActive(true);
                shadow2.SetActive(false);
                octpus.SetActive(false);
                westSprite.color = new Color32(255, 255, 255, 255);
                bird01Sprite.color = new Color32(255, 255, 255, 255);
                bird02Sprite.color = new Color32(255, 255, 255, 255);
                bird03Sprite.color = new Color32(255, 255, 255, 255);
                bird04Sprite.color = new Color32(255, 255, 255, 255);
                bird05Sprite.color = new Color32(255, 255, 255, 255);
                bird06Sprite.color = new Color32(255, 255, 255, 255);
            }
            else if (g == 17)
            {//スキュラ
                // Forward into 17 from 16 hides spider.
                octpus.SetActive(true);
                shadow.SetActive(false);
                shadow2.SetActive(true);
                spider.SetActive(false);
                westSprite.color = new Color32(255, 255, 255, 255);
                scylla01Sprite.color = new Color32(255, 255, 255, 255);
                scylla02Sprite.color = new Color32(255, 255, 255, 255);
                scylla03Sprite.color = new Color32(255, 255, 255, 255);
                scylla04Sprite.color = new Color32(255, 255, 255, 255);
                scylla05Sprite.color = new Color32(255, 255, 255, 255);
                scylla06Sprite.color = new Color32(255, 255, 255, 255);
                scylla07Sprite.color = new Color32(255, 255, 255, 255);
            }
            else if (g == 16)
            {//クモ
                // Forward into 16 from 15 hides snake.
                spider.SetActive(true);
                shadow.SetActive(false);
                shadow2.SetActive(true);
                snake.SetActive(false);
                westSprite.color = new Color32(255, 255, 255, 255);
                spider01Sprite.color = new Color32(255, 255, 255, 255);
                spider02Sprite.color = new Color32(255, 255, 255, 255);
                spider03Sprite.color = new Color32(255, 255, 255, 255);
                spider04Sprite.color = new Color32(255, 255, 255, 255);
                spider05Sprite.color = new Color32(255, 255, 255, 255);
                spider06Sprite.color = new Color32(255, 255, 255, 255);
                spider07Sprite.color = new Color32(255, 255, 255, 255);
                spider08Sprite.color = new Color32(255, 255, 255, 255);
                spider09Sprite.color = new Color32(255, 255, 255, 255);
                spider10Sprite.color = new Color32(255, 255, 255, 255);
            }
            else if (g == 15)
            {//ヘビ
                // Entering 15 from 14, the ordinary legs were the previous selection, so they are
                // turned off here rather than in the later cases.
                snake.SetActive(true);
                shadow.SetActive(false);
                shadow2.SetActive(true);
                legL.SetActive(false);
                legR.SetActive(false);
                westSprite.color = new Color32(255, 255, 255, 255);
                snake01Sprite.color = new Color32(255, 255, 255, 255);
                snake02Sprite.color = new Color32(255, 255, 255, 255);
                snake03Sprite.color = new Color32(255, 255, 255, 255);
                snake04Sprite.color = new Color32(255, 255, 255, 255);
            }
            else
            {
                // Hiding horse covers 19 to 0. Forward steps within 0 to 14 reapply settings that
                // are already current.
                legL.SetActive(true);
                legR.SetActive(true);
                shadow.SetActive(true);
                shadow2.SetActive(false);
                horse.SetActive(false);
                legL1Sprite.color = new Color32(255, 255, 255, 255);
                legL2Sprite.color = new Color32(255, 255, 255, 255);
                legR1Sprite.color = new Color32(255, 255, 255, 255);
                legR2Sprite.color = new Color32(255, 255, 255, 255);
                westSprite.color = new Color32(255, 255, 255, 255);
            }

        }

        // Sprites are assigned for every g after the visibility branch, including 15 to 19 while
        // legL and legR are inactive, so the arrays must cover those indices.
        legL1Sprite.sprite = legL1[g];
        legL2Sprite.sprite = legL2[g];
        legR1Sprite.sprite = legR1[g];
        legR2Sprite.sprite = legR2[g];
        westSprite.sprite = west[g];

    }




    /// <summary>
    /// Mirror of LegChangeTrue with identical GameObject and shadow toggling. Only the tint is
    /// black and leg_flag is false, so a locked lower body is previewed as a silhouette of the
    /// right shape.
    /// </summary>
    public void LegChangeFalse()
    {
        leg_flag = false;
        // Same backward rule as in LegChangeTrue: each case hides the body shown at g plus 1.
        if (!leg_select_flag)
        {
            if (g == 19)
            {//馬
                legL.SetActive(false);
                legR.SetActive(false);
                shadow.SetActive(false);
                shadow2.SetActive(true);
                horse.SetActive(true);
                // Black tints go to westSprite and the alternate body's renderers only. The
                // ordinary leg renderers keep their previous tint until an index from 0 to 14 is
                // reached.
                westSprite.color = new Color32(0, 0, 0, 255);
                horse01Sprite.color = new Color32(0, 0, 0, 255);
                horse02Sprite.color = new Color32(0, 0, 0, 255);
                horse03Sprite.color = new Color32(0, 0, 0, 255);
                horse04Sprite.color = new Color32(0, 0, 0, 255);
                horse05Sprite.color = new Color32(0, 0, 0, 255);
                horse06Sprite.color = new Color32(0, 0, 0, 255);
                horse07Sprite.color = new Color32(0, 0, 0, 255);
                horse08Sprite.color = new Color32(0, 0, 0, 255);
                horse09Sprite.color = new Color32(0, 0, 0, 255);
                horse10Sprite.color = new Color32(0, 0, 0, 255);
            }
            else if (g == 18)
            {//鳥
                bird.SetActive(true);
                shadow.SetActive(true);
                shadow2.SetActive(false);
                horse.SetActive(false);
                westSprite.color = new Color32(0, 0, 0, 255);
                bird01Sprite.color = new Color32(0, 0, 0, 255);
                bird02Sprite.color = new Color32(0, 0, 0, 255);
                bird03Sprite.color = new Color32(0, 0, 0, 255);
                bird04Sprite.color = new Color32(0, 0, 0, 255);
                bird05Sprite.color = new Color32(0, 0, 0, 255);
                bird06Sprite.color = new Color32(0, 0, 0, 255);
            }
            else if (g == 17)
            {//スキュラ
                octpus.SetActive(true);
                shadow.SetActive(false);
                shadow2.SetActive(true);
                bird.SetActive(false);
                westSprite.color = new Color32(0, 0, 0, 255);
                scylla01Sprite.color = new Color32(0, 0, 0, 255);
                scylla02Sprite.color = new Color32(0, 0, 0, 255);
                scylla03Sprite.color = new Color32(0, 0, 0, 255);
                scylla04Sprite.color = new Color32(0, 0, 0, 255);
                scylla05Sprite.color = new Color32(0, 0, 0, 255);
                scylla06Sprite.color = new Color32(0, 0, 0, 255);
                scylla07Sprite.color = new Color32(0, 0, 0, 255);
            }
            else if (g == 16)
            {//クモ
                spider.SetActive(true);
                shadow.SetActive(false);
                shadow2.SetActive(true);
                octpus.SetActive(false);
                westSprite.color = new Color32(0, 0, 0, 255);
                spider01Sprite.color = new Color32(0, 0, 0, 255);
                spider02Sprite.color = new Color32(0, 0, 0, 255);
                spider03Sprite.color = new Color32(0, 0, 0, 255);
                spider04Sprite.color = new Color32(0, 0, 0, 255);
                spider05Sprite.color = new Color32(0, 0, 0, 255);
                spider06Sprite.color = new Color32(0, 0, 0, 255);
                spider07Sprite.color = new Color32(0, 0, 0, 255);
                spider08Sprite.color = new Color32(0, 0, 0, 255);
                spider09Sprite.color = new Color32(0, 0, 0, 255);
                spider10Sprite.color = new Color32(0, 0, 0, 255);
            }
            else if (g == 15)
            {//ヘビ
                snake.SetActive(true);
                shadow.SetActive(false);
                shadow2.SetActive(true);
                spider.SetActive(false);
                westSprite.color = new Color32(0, 0, 0, 255);
                snake01Sprite.color = new Color32(0, 0, 0, 255);
                snake02Sprite.color = new Color32(0, 0, 0, 255);
                snake03Sprite.color = new Color32(0, 0, 0, 255);
                snake04Sprite.color = new Color32(0, 0, 0, 255);
            }



            else
            {
                // Ordinary legs again, with snake hidden for the step back from 15.
                legL.SetActive(true);
                legR.SetActive(true);
                shadow.SetActive(true);
                shadow2.SetActive(false);
                snake.SetActive(false);
                legL1Sprite.color = new Color32(0, 0, 0, 255);
                legL2Sprite.color = new Color32(0, 0, 0, 255);
                legR1Sprite.color = new Color32(0, 0, 0, 255);
                legR2Sprite.color = new Color32(0, 0, 0, 255);
                westSprite.color = new Color32(0, 0, 0, 255);
            }
        }
        else if (leg_select_flag)
        {
            // Same forward rule as in LegChangeTrue: each case hides the body shown at g minus 1.
            if (g == 19)
            {//馬
                horse.SetActive(true);
                shadow.SetActive(false);
                shadow2.SetActive(true);
                bird.SetActive(false);
                westSprite.color = new Color32(0, 0, 0, 255);
                horse01Sprite.color = new Color32(0, 0, 0, 255);
                horse02Sprite.color = new Color32(0, 0, 0, 255);
                horse03Sprite.color = new Color32(0, 0, 0, 255);
                horse04Sprite.color = new Color32(0, 0, 0, 255);
                horse05Sprite.color = new Color32(0, 0, 0, 255);
                horse06Sprite.color = new Color32(0, 0, 0, 255);
                horse07Sprite.color = new Color32(0, 0, 0, 255);
                horse08Sprite.color = new Color32(0, 0, 0, 255);
                horse09Sprite.color = new Color32(0, 0, 0, 255);
                horse10Sprite.color = new Color32(0, 0, 0, 255);
            }
            else if (g == 18)
            {//鳥
                bird.SetActive(true);
                shadow.SetActive(true);
                shadow2.SetActive(false);
                octpus.SetActive(false);
                westSprite.color = new Color32(0, 0, 0, 255);
                bird01Sprite.color = new Color32(0, 0, 0, 255);
                bird02Sprite.color = new Color32(0, 0, 0, 255);
                bird03Sprite.color = new Color32(0, 0, 0, 255);
                bird04Sprite.color = new Color32(0, 0, 0, 255);
                bird05Sprite.color = new Color32(0, 0, 0, 255);
                bird06Sprite.color = new Color32(0, 0, 0, 255);
            }
            else if (g == 17)
            {//スキュラ
                octpus.SetActive(true);
                shadow.SetActive(false);
                shadow2.SetActive(true);
                spider.SetActive(false);
                westSprite.color = new Color32(0, 0, 0, 255);
                scylla01Sprite.color = new Color32(0, 0, 0, 255);
                scylla02Sprite.color = new Color32(0, 0, 0, 255);
                scylla03Sprite.color = new Color32(0, 0, 0, 255);
                scylla04Sprite.color = new Color32(0, 0, 0, 255);
                scylla05Sprite.color = new Color32(0, 0, 0, 255);
                scylla06Sprite.color = new Color32(0, 0, 0, 255);
                scylla07Sprite.color = new Color32(0, 0, 0, 255);
            }
            else if (g == 16)
            {//クモ
                spider.SetActive(true);
                shadow.SetActive(false);
                shadow2.SetActive(true);
                snake.SetActive(false);
                westSprite.color = new Color32(0, 0, 0, 255);
                spider01Sprite.color = new Color32(0, 0, 0, 255);
                spider02Sprite.color = new Color32(0, 0, 0, 255);
                spider03Sprite.color = new Color32(0, 0, 0, 255);
                spider04Sprite.color = new Color32(0, 0, 0, 255);
                spider05Sprite.color = new Color32(0, 0, 0, 255);
                spider06Sprite.color = new Color32(0, 0, 0, 255);
                spider07Sprite.color = new Color32(0, 0, 0, 255);
                spider08Sprite.color = new Color32(0, 0, 0, 255);
                spider09Sprite.color = new Color32(0, 0, 0, 255);
                spider10Sprite.color = new Color32(0, 0, 0, 255);
            }
            else if (g == 15)
            {//ヘビ
                // Entering 15 going forward turns off the ordinary legs, matching the same case in
                // LegChangeTrue.
                snake.SetActive(true);
                shadow.SetActive(false);
                shadow2.SetActive(true);
                legL.SetActive(false);
                legR.SetActive(false);
                westSprite.color = new Color32(0, 0, 0, 255);
                snake01Sprite.color = new Color32(0, 0, 0, 255);
                snake02Sprite.color = new Color32(0, 0, 0, 255);
                snake03Sprite.color = new Color32(0, 0, 0, 255);
                snake04Sprite.color = new Color32(0, 0, 0, 255);
            }

            else
            {
                // Hiding horse covers the forward wrap from 19 to 0.
                legL.SetActive(true);
                legR.SetActive(true);
                shadow.SetActive(true);
                shadow2.SetActive(false);
                horse.SetActive(false);
                legL1Sprite.color = new Color32(0, 0, 0, 255);
                legL2Sprite.color = new Color32(0, 0, 0, 255);
                legR1Sprite.color = new Color32(0, 0, 0, 255);
                legR2Sprite.color = new Color32(0, 0, 0, 255);
                westSprite.color = new Color32(0, 0, 0, 255);
            }
        }
        // Identical sprite assignment to LegChangeTrue, so availability changes only colour and
        // leg_flag, never which artwork is shown.
        legL1Sprite.sprite = legL1[g];
        legL2Sprite.sprite = legL2[g];
        legR1Sprite.sprite = legR1[g];
        legR2Sprite.sprite = legR2[g];
        westSprite.sprite = west[g];

    }




    /// <summary>
    /// Body index d steps forward, with 19 wrapping to 0.
    /// </summary>
    public void BodyChangeF()
    {
        if (d == 19)
        {
            d = 0;
        }
        else
        {
            d++;
        }
        BodyChange();
    }

    /// <summary>
    /// Steps d back, with 0 wrapping to 19.
    /// </summary>
    public void BodyChangeB()
    {
        if (d == 0)
        {
            d = 19;
        }
        else
        {
            d--;
        }
        BodyChange();
    }

    /// <summary>
    /// Keyed by Body_flag plus d as two digits, with the same 0-means-locked rule as the other
    /// slots and no default case.
    /// </summary>
    public void BodyChange()
    {
        switch (d)
        {
            case 0:
                if (PlayerPrefs.GetInt("Body_flag00") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("Body_flag01") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("Body_flag02") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("Body_flag03") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("Body_flag04") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("Body_flag05") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 6:
                if (PlayerPrefs.GetInt("Body_flag06") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 7:
                if (PlayerPrefs.GetInt("Body_flag07") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 8:
                if (PlayerPrefs.GetInt("Body_flag08") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 9:
                if (PlayerPrefs.GetInt("Body_flag09") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 10:
                if (PlayerPrefs.GetInt("Body_flag10") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 11:
                if (PlayerPrefs.GetInt("Body_flag11") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 12:
                if (PlayerPrefs.GetInt("Body_flag12") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 13:
                if (PlayerPrefs.GetInt("Body_flag13") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 14:
                if (PlayerPrefs.GetInt("Body_flag14") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 15:
                if (PlayerPrefs.GetInt("Body_flag15") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 16:
                if (PlayerPrefs.GetInt("Body_flag16") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 17:
                if (PlayerPrefs.GetInt("Body_flag17") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 18:
                if (PlayerPrefs.GetInt("Body_flag18") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
            case 19:
                if (PlayerPrefs.GetInt("Body_flag19") == 0)
                {
                    BodyChangeFalse();
                }
                else
                {
                    BodyChangeTrue();
                }
                break;
        }
    }

    /// <summary>
    /// Tints and assigns all four body renderers from entry d, so the torso and its arm and west
    /// pieces always change together.
    /// </summary>
    public void BodyChangeTrue()
    {
        body_flag = true;
        // Setting white here clears any black tint left by an earlier BodyChangeFalse on a
        // different d.
        bodySprite.color = new Color32(255, 255, 255, 255);
        bodyarmRSprite.color = new Color32(255, 255, 255, 255);
        bodyarmLSprite.color = new Color32(255, 255, 255, 255);
        bodywestSprite.color = new Color32(255, 255, 255, 255);

        bodySprite.sprite = body[d];
        bodyarmRSprite.sprite = bodyarmR[d];
        bodyarmLSprite.sprite = bodyarmL[d];
        bodywestSprite.sprite = bodywest[d];
    }
    /// <summary>
    /// Silhouette variant with the same four sprites and body_flag false.
    /// </summary>
    public void BodyChangeFalse()
    {
        body_flag = false;

        bodySprite.color = new Color32(0, 0, 0, 255);
        bodyarmRSprite.color = new Color32(0, 0, 0, 255);
        bodyarmLSprite.color = new Color32(0, 0, 0, 255);
        bodywestSprite.color = new Color32(0, 0, 0, 255);

        bodySprite.sprite = body[d];
        bodyarmRSprite.sprite = bodyarmR[d];
        bodyarmLSprite.sprite = bodyarmL[d];
        bodywestSprite.sprite = bodywest[d];
    }


    /// <summary>
    /// Leaves without saving, so any indices changed on this screen are discarded. The next visit
    /// reloads hf, wf, df, gf and sf in Start.
    /// </summary>
    public void backbutton()
    {
        SceneManager.LoadScene("Play");
    }

    /// <summary>
    /// Saves the five indices whether or not the chosen items are available, then the attack type,
    /// and loads Play. SceneManager.LoadScene does not unload this scene until the frame ends, so
    /// the SetInt after it still runs in this call.
    /// </summary>
    public void okbutton()
    {
        // A locked selection is saved as it is. On the next visit the Change methods show it again
        // as a silhouette.
        PlayerPrefs.SetInt("hf", h);
        PlayerPrefs.SetInt("wf", w);
        PlayerPrefs.SetInt("df", d);
        PlayerPrefs.SetInt("gf", g);
        PlayerPrefs.SetInt("sf", s);
        SceneManager.LoadScene("Play");
        // The attack type saved here is the one from the last available weapon, which can differ
        // from weapon w when w is locked.
        PlayerPrefs.SetInt("at", attack_type);

    }

    /// <summary>
    /// Loads the Gacha scene without saving, like backbutton.
    /// </summary>
    public void gachabutton()
    {
        SceneManager.LoadScene("Gacha");
    }

    /// <summary>
    /// Reloads the saved indices and reapplies their sprites and lower-body GameObjects, discarding
    /// unsaved steps. Unlike the Change methods, it reads no availability keys and sets no tints,
    /// shadows, flag fields or attack_type, so the renderers keep their current colours.
    /// </summary>
    public void initialization()
    {
        h = PlayerPrefs.GetInt("hf");
        w = PlayerPrefs.GetInt("wf");
        d = PlayerPrefs.GetInt("df");
        g = PlayerPrefs.GetInt("gf");
        s = PlayerPrefs.GetInt("sf");

        // The arrays are indexed directly here with no switch, so every saved index must lie
        // within the arrays' bounds.
        headSprite.sprite = head[h];
        hairRSprite.sprite = hairR[h];
        hairLSprite.sprite = hairL[h];
        // The same eight-index noblink list as in HeadChangeTrue, recomputed because h may have
        // changed.
        animator.SetBool("noblink", h == 1 || h == 6 || h == 7 || h == 8 || h == 9 || h == 11 || h == 16 || h == 17);

        WeaponSprite.sprite = weapon[w];

        armL1Sprite.sprite = armL1[s];
        armL2Sprite.sprite = armL2[s];
        armR1Sprite.sprite = armR1[s];
        armR2Sprite.sprite = armR2[s];

        legL1Sprite.sprite = legL1[g];
        legL2Sprite.sprite = legL2[g];
        legR1Sprite.sprite = legR1[g];
        legR2Sprite.sprite = legR2[g];
        westSprite.sprite = west[g];


        // Resets to the ordinary legs with every alternate body hidden first, so the checks below
        // only need to turn one body on. This makes the result independent of what was showing,
        // unlike the one-step rules of the leg methods.
        legL.SetActive(true);
        legR.SetActive(true);
        horse.SetActive(false);
        bird.SetActive(false);
        octpus.SetActive(false);
        spider.SetActive(false);
        snake.SetActive(false);

        // At most one of these five checks matches, since g holds one value. For g 0 to 14 none
        // match and the reset above stands.
        if (g == 19)
        {//馬
            legL.SetActive(false);
            legR.SetActive(false);
            horse.SetActive(true);
        }
        if (g == 18)
        {//鳥
            legL.SetActive(false);
            legR.SetActive(false);
            bird.SetActive(true);
        }
        if (g == 17)
        {//スキュラ
            legL.SetActive(false);
            legR.SetActive(false);
            octpus.SetActive(true);
        }
        if (g == 16)
        {//クモ
            legL.SetActive(false);
            legR.SetActive(false);
            spider.SetActive(true);
        }
        if (g == 15)
        {//ヘビ
            legL.SetActive(false);
            legR.SetActive(false);
            snake.SetActive(true);
        }

        // The body renderers are updated last; like the others they keep their existing tint.
        bodySprite.sprite = body[d];
        bodyarmRSprite.sprite = bodyarmR[d];
        bodyarmLSprite.sprite = bodyarmL[d];
        bodywestSprite.sprite = bodywest[d];
    }
}
