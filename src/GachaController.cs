/*
 * Runs a single-draw prize screen. When the scene starts, it reads the coin balance and one
 * ownership flag per item from PlayerPrefs, then shows either the ready or the not-ready draw
 * button. Gacha starts a draw: it hides the buttons, takes 30 coins, stores the new balance, tells
 * the coin display to refresh and then calls Gacha2. Gacha2 picks a category and an item number at
 * random, stores 1 under that item's key and shows its sprite and name. It also shows the new
 * marker if the item's flag was 0 when the scene loaded, then fires the coffin animator's open
 * trigger. The remaining public methods switch or reload scenes, or show the close message.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps Inspector-assigned scene objects, one int field per item in each of five categories
/// mirroring a PlayerPrefs key, and the coin balance. Awake, Start, the draw methods and the button
/// handlers all work on this one instance's state.
/// </summary>
public class GachaController : MonoBehaviour
{
    /// <summary>
    /// Animator on the coffin object. Awake caches it once, and Gacha2 uses it at the end of every
    /// draw to play the opening.
    /// </summary>
    private Animator animator;
    /// <summary>
    /// Sprites laid out in blocks of 20 per category: head from index 0, body from 20, arm from 40,
    /// leg from 60 and weapon from 80. Gacha2 reads indices up to 99, so the array must hold at
    /// least 100 entries or that lookup throws.
    /// </summary>
    public Sprite[] item;
    /// <summary>
    /// Renderer whose sprite Gacha2 replaces with the drawn item's picture.
    /// </summary>
    public SpriteRenderer itemSprite;
    /// <summary>
    /// Label whose text Gacha2 sets to the drawn item's display name.
    /// </summary>
    public Text gacha_text;
    /// <summary>
    /// Coin display object. Gacha sends it the Coin_reload message after saving the balance. With
    /// the default SendMessage options, Unity reports an error if no component on it has a method
    /// of that name.
    /// </summary>
    public GameObject coin_text;
    /// <summary>
    /// Marker for an item that was not owned at scene load. Start hides it, Gacha2 only ever turns
    /// it on, and nothing in this class turns it off again within the same scene.
    /// </summary>
    public GameObject new_text;
    /// <summary>
    /// Button for leaving the screen. Perform hides it as soon as a draw begins.
    /// </summary>
    public GameObject back_btn;
    /// <summary>
    /// Object whose Animator Awake fetches, so it must be assigned in the Inspector before the
    /// scene starts.
    /// </summary>
    public GameObject coffin;
    /// <summary>
    /// Message object that Close makes visible.
    /// </summary>
    public GameObject close_text;
    public GameObject reload_btn;

    /// <summary>
    /// Head ownership flags 01 to 19. Start fills each from the PlayerPrefs key with the same name;
    /// 0 means the key was never stored and 1 means the item was saved as owned. Gacha2 only reads
    /// these fields and writes to PlayerPrefs instead, so they keep their Start values until the
    /// scene loads again.
    /// </summary>
    public int Head_flag01;
    public int Head_flag02;
    public int Head_flag03;
    public int Head_flag04;
    public int Head_flag05;
    public int Head_flag06;
    public int Head_flag07;
    public int Head_flag08;
    public int Head_flag09;
    public int Head_flag10;
    public int Head_flag11;
    public int Head_flag12;
    public int Head_flag13;
    public int Head_flag14;
    public int Head_flag15;
    public int Head_flag16;
    public int Head_flag17;
    public int Head_flag18;
    public int Head_flag19;

    /// <summary>
    /// Body ownership flags, loaded the same way as the head flags. Body items use sprites 21 to
    /// 39.
    /// </summary>
    public int Body_flag01;
    public int Body_flag02;
    public int Body_flag03;
    public int Body_flag04;
    public int Body_flag05;
    public int Body_flag06;
    public int Body_flag07;
    public int Body_flag08;
    public int Body_flag09;
    public int Body_flag10;
    public int Body_flag11;
    public int Body_flag12;
    public int Body_flag13;
    public int Body_flag14;
    public int Body_flag15;
    public int Body_flag16;
    public int Body_flag17;
    public int Body_flag18;
    public int Body_flag19;

    /// <summary>
    /// Arm ownership flags, loaded the same way. Arm items use sprites 41 to 59.
    /// </summary>
    public int Arm_flag01;
    public int Arm_flag02;
    public int Arm_flag03;
    public int Arm_flag04;
    public int Arm_flag05;
    public int Arm_flag06;
    public int Arm_flag07;
    public int Arm_flag08;
    public int Arm_flag09;
    public int Arm_flag10;
    public int Arm_flag11;
    public int Arm_flag12;
    public int Arm_flag13;
    public int Arm_flag14;
    public int Arm_flag15;
    public int Arm_flag16;
    public int Arm_flag17;
    public int Arm_flag18;
    public int Arm_flag19;

    /// <summary>
    /// Leg ownership flags, loaded the same way. Leg items use sprites 61 to 79.
    /// </summary>
    public int Leg_flag01;
    public int Leg_flag02;
    public int Leg_flag03;
    public int Leg_flag04;
    public int Leg_flag05;
    public int Leg_flag06;
    public int Leg_flag07;
    public int Leg_flag08;
    public int Leg_flag09;
    public int Leg_flag10;
    public int Leg_flag11;
    public int Leg_flag12;
    public int Leg_flag13;
    public int Leg_flag14;
    public int Leg_flag15;
    public int Leg_flag16;
    public int Leg_flag17;
    public int Leg_flag18;
    public int Leg_flag19;

    /// <summary>
    /// Weapon ownership flags, loaded the same way. Weapon items use sprites 81 to 99.
    /// </summary>
    public int Weapon_flag01;
    public int Weapon_flag02;
    public int Weapon_flag03;
    public int Weapon_flag04;
    public int Weapon_flag05;
    public int Weapon_flag06;
    public int Weapon_flag07;
    public int Weapon_flag08;
    public int Weapon_flag09;
    public int Weapon_flag10;
    public int Weapon_flag11;
    public int Weapon_flag12;
    public int Weapon_flag13;
    public int Weapon_flag14;
    public int Weapon_flag15;
    public int Weapon_flag16;
    public int Weapon_flag17;
    public int Weapon_flag18;
    public int Weapon_flag19;

    /// <summary>
    /// Slot 00 of each category. Start overwrites these initial values with whatever is stored
    /// under the matching keys. Gacha2 never reads them, because its item numbers start at 1.
    /// </summary>
    public int Head_flag00 = 1;
    public int Body_flag00 = 1;
    public int Arm_flag00 = 1;
    public int Leg_flag00 = 1;
    public int Weapon_flag00 = 1;

    /// <summary>
    /// Balance in coins. Start loads it, and Gacha lowers it by 30 per draw and writes it back
    /// under CoinKey, so the field and the stored value agree after each draw.
    /// </summary>
    public int coin;
    /// <summary>
    /// Draw button, and its alternative shown when the balance is below one draw's cost. ReadyOK
    /// and ReadyNG each leave exactly one of the two active; Perform hides both.
    /// </summary>
    public GameObject GachaOK_btn;
    public GameObject GachaNG_btn;
    
    /// <summary>
    /// PlayerPrefs key for the balance. Start reads the balance from it and Gacha writes the
    /// balance back to it, so both use the same stored slot.
    /// </summary>
    private string CoinKey = "coin";

    /// <summary>
    /// Unity calls Awake before Start and before any button can be pressed, so the animator is
    /// cached by the time Gacha2 sets its trigger.
    /// </summary>
    private void Awake()
    {
        animator = coffin.GetComponent<Animator>();
    }

    /// <summary>
    /// Returns the animator cached in Awake; Gacha2 goes through this accessor to fire the open
    /// trigger.
    /// </summary>
    public Animator GetAnimator()
    {
        return animator;
    }

    /// <summary>
    /// Prepares the screen each time the scene loads. It hides the marker, copies every ownership
    /// flag from PlayerPrefs into the fields, loads the balance and then chooses which draw button
    /// to show.
    /// </summary>
    void Start()
    {
        // The marker starts hidden and only a draw that finds a flag of 0 shows it.
        new_text.SetActive(false);

        // GetInt without a default returns 0 for a key that was never set. An item that has never
        // been drawn therefore reads as 0, and Gacha2 treats it as new.
        Head_flag00 = PlayerPrefs.GetInt("Head_flag00");
        Head_flag01 = PlayerPrefs.GetInt("Head_flag01");
        Head_flag02 = PlayerPrefs.GetInt("Head_flag02");
        Head_flag03 = PlayerPrefs.GetInt("Head_flag03");
        Head_flag04 = PlayerPrefs.GetInt("Head_flag04");
        Head_flag05 = PlayerPrefs.GetInt("Head_flag05");
        Head_flag06 = PlayerPrefs.GetInt("Head_flag06");
        Head_flag07 = PlayerPrefs.GetInt("Head_flag07");
        Head_flag08 = PlayerPrefs.GetInt("Head_flag08");
        Head_flag09 = PlayerPrefs.GetInt("Head_flag09");
        Head_flag10 = PlayerPrefs.GetInt("Head_flag10");
        Head_flag11 = PlayerPrefs.GetInt("Head_flag11");
        Head_flag12 = PlayerPrefs.GetInt("Head_flag12");
        Head_flag13 = PlayerPrefs.GetInt("Head_flag13");
        Head_flag14 = PlayerPrefs.GetInt("Head_flag14");
        Head_flag15 = PlayerPrefs.GetInt("Head_flag15");
        Head_flag16 = PlayerPrefs.GetInt("Head_flag16");
        Head_flag17 = PlayerPrefs.GetInt("Head_flag17");
        Head_flag18 = PlayerPrefs.GetInt("Head_flag18");
        Head_flag19 = PlayerPrefs.GetInt("Head_flag19");

        // The key strings match the field names. Renaming an item's key means changing the same
        // string both here and in its Gacha2 branch, or the stored flag will no longer be found.
        Body_flag00 = PlayerPrefs.GetInt("Body_flag00");
        Body_flag01 = PlayerPrefs.GetInt("Body_flag01");
        Body_flag02 = PlayerPrefs.GetInt("Body_flag02");
        Body_flag03 = PlayerPrefs.GetInt("Body_flag03");
        Body_flag04 = PlayerPrefs.GetInt("Body_flag04");
        Body_flag05 = PlayerPrefs.GetInt("Body_flag05");
        Body_flag06 = PlayerPrefs.GetInt("Body_flag06");
        Body_flag07 = PlayerPrefs.GetInt("Body_flag07");
        Body_flag08 = PlayerPrefs.GetInt("Body_flag08");
        Body_flag09 = PlayerPrefs.GetInt("Body_flag09");
        Body_flag10 = PlayerPrefs.GetInt("Body_flag10");
        Body_flag11 = PlayerPrefs.GetInt("Body_flag11");
        Body_flag12 = PlayerPrefs.GetInt("Body_flag12");
        Body_flag13 = PlayerPrefs.GetInt("Body_flag13");
        Body_flag14 = PlayerPrefs.GetInt("Body_flag14");
        Body_flag15 = PlayerPrefs.GetInt("Body_flag15");
        Body_flag16 = PlayerPrefs.GetInt("Body_flag16");
        Body_flag17 = PlayerPrefs.GetInt("Body_flag17");
        Body_flag18 = PlayerPrefs.GetInt("Body_flag18");
        Body_flag19 = PlayerPrefs.GetInt("Body_flag19");

        // Arm keys are read in the same order and naming pattern as the head and body keys above.
        Arm_flag00 = PlayerPrefs.GetInt("Arm_flag00");
        Arm_flag01 = PlayerPrefs.GetInt("Arm_flag01");
        Arm_flag02 = PlayerPrefs.GetInt("Arm_flag02");
        Arm_flag03 = PlayerPrefs.GetInt("Arm_flag03");
        Arm_flag04 = PlayerPrefs.GetInt("Arm_flag04");
        Arm_flag05 = PlayerPrefs.GetInt("Arm_flag05");
        Arm_flag06 = PlayerPrefs.GetInt("Arm_flag06");
        Arm_flag07 = PlayerPrefs.GetInt("Arm_flag07");
        Arm_flag08 = PlayerPrefs.GetInt("Arm_flag08");
        Arm_flag09 = PlayerPrefs.GetInt("Arm_flag09");
        Arm_flag10 = PlayerPrefs.GetInt("Arm_flag10");
        Arm_flag11 = PlayerPrefs.GetInt("Arm_flag11");
        Arm_flag12 = PlayerPrefs.GetInt("Arm_flag12");
        Arm_flag13 = PlayerPrefs.GetInt("Arm_flag13");
        Arm_flag14 = PlayerPrefs.GetInt("Arm_flag14");
        Arm_flag15 = PlayerPrefs.GetInt("Arm_flag15");
        Arm_flag16 = PlayerPrefs.GetInt("Arm_flag16");
        Arm_flag17 = PlayerPrefs.GetInt("Arm_flag17");
        Arm_flag18 = PlayerPrefs.GetInt("Arm_flag18");
        Arm_flag19 = PlayerPrefs.GetInt("Arm_flag19");

        // Leg keys follow the same pattern. Gacha2 reads these values only to decide whether to
        // show the marker.
        Leg_flag00 = PlayerPrefs.GetInt("Leg_flag00");
        Leg_flag01 = PlayerPrefs.GetInt("Leg_flag01");
        Leg_flag02 = PlayerPrefs.GetInt("Leg_flag02");
        Leg_flag03 = PlayerPrefs.GetInt("Leg_flag03");
        Leg_flag04 = PlayerPrefs.GetInt("Leg_flag04");
        Leg_flag05 = PlayerPrefs.GetInt("Leg_flag05");
        Leg_flag06 = PlayerPrefs.GetInt("Leg_flag06");
        Leg_flag07 = PlayerPrefs.GetInt("Leg_flag07");
        Leg_flag08 = PlayerPrefs.GetInt("Leg_flag08");
        Leg_flag09 = PlayerPrefs.GetInt("Leg_flag09");
        Leg_flag10 = PlayerPrefs.GetInt("Leg_flag10");
        Leg_flag11 = PlayerPrefs.GetInt("Leg_flag11");
        Leg_flag12 = PlayerPrefs.GetInt("Leg_flag12");
        Leg_flag13 = PlayerPrefs.GetInt("Leg_flag13");
        Leg_flag14 = PlayerPrefs.GetInt("Leg_flag14");
        Leg_flag15 = PlayerPrefs.GetInt("Leg_flag15");
        Leg_flag16 = PlayerPrefs.GetInt("Leg_flag16");
        Leg_flag17 = PlayerPrefs.GetInt("Leg_flag17");
        Leg_flag18 = PlayerPrefs.GetInt("Leg_flag18");
        Leg_flag19 = PlayerPrefs.GetInt("Leg_flag19");

        // Weapon keys follow the same pattern. These are the last flags loaded before the balance.
        Weapon_flag00 = PlayerPrefs.GetInt("Weapon_flag00");
        Weapon_flag01 = PlayerPrefs.GetInt("Weapon_flag01");
        Weapon_flag02 = PlayerPrefs.GetInt("Weapon_flag02");
        Weapon_flag03 = PlayerPrefs.GetInt("Weapon_flag03");
        Weapon_flag04 = PlayerPrefs.GetInt("Weapon_flag04");
        Weapon_flag05 = PlayerPrefs.GetInt("Weapon_flag05");
        Weapon_flag06 = PlayerPrefs.GetInt("Weapon_flag06");
        Weapon_flag07 = PlayerPrefs.GetInt("Weapon_flag07");
        Weapon_flag08 = PlayerPrefs.GetInt("Weapon_flag08");
        Weapon_flag09 = PlayerPrefs.GetInt("Weapon_flag09");
        Weapon_flag10 = PlayerPrefs.GetInt("Weapon_flag10");
        Weapon_flag11 = PlayerPrefs.GetInt("Weapon_flag11");
        Weapon_flag12 = PlayerPrefs.GetInt("Weapon_flag12");
        Weapon_flag13 = PlayerPrefs.GetInt("Weapon_flag13");
        Weapon_flag14 = PlayerPrefs.GetInt("Weapon_flag14");
        Weapon_flag15 = PlayerPrefs.GetInt("Weapon_flag15");
        Weapon_flag16 = PlayerPrefs.GetInt("Weapon_flag16");
        Weapon_flag17 = PlayerPrefs.GetInt("Weapon_flag17");
        Weapon_flag18 = PlayerPrefs.GetInt("Weapon_flag18");
        Weapon_flag19 = PlayerPrefs.GetInt("Weapon_flag19");

        // Falls back to 0 when no balance has been stored yet. For example, a stored 45 gives coin
        // = 45.
        coin = PlayerPrefs.GetInt(CoinKey, 0);
        // The two tests split at 30, the cost of one draw: 29 or less calls ReadyNG and 30 or more
        // calls ReadyOK. For example, 29 shows the NG button and 30 shows the OK button. Together
        // they cover every int, including negatives, so exactly one button is active after Start.
        if (coin <= 29)
        {
            ReadyNG();
        }
        if(coin >= 30)
        {
            ReadyOK();
        }
    }


    /// <summary>
    /// Handler for the draw button. It does not check the balance itself; it relies on the OK
    /// button being shown only at 30 or more. Perform runs first, so the buttons are gone before
    /// anything else changes. The spend is then recorded before Gacha2 shows the result.
    /// </summary>
    public void Gacha()
    {
        Perform();
        // Subtracts the cost of one draw, for example 45 coins becoming 15. The value is written
        // under CoinKey straight away, so the stored balance matches the field before the result
        // is shown.
        coin = coin - 30;
        PlayerPrefs.SetInt(CoinKey, coin);
        // Sent after SetInt, so the stored balance already holds the new value when the display's
        // Coin_reload runs.
        coin_text.SendMessage("Coin_reload");

        // Picks and shows the prize only after the spend has been recorded.
        Gacha2();
    }

    /// <summary>
    /// Draws one prize. Random.Range with int arguments excludes its upper bound, so category is 0
    /// to 4, each with a 1 in 5 chance. Every branch follows the same four steps: show the marker
    /// if the flag loaded in Start is 0, store 1 under the item's key, set the sprite and set the
    /// name. The balance is never touched here.
    /// </summary>
    public void Gacha2()
    {
        // 0 is head, 1 body, 2 arm, 3 leg and 4 weapon, matching the else-if chain below and the
        // sprite blocks of 20.
        int category = Random.Range(0, 5);
        if (category == 0)
        {
            // Gives 1 to 19 inclusive, each with a 1 in 19 chance. No value of 0 can come up,
            // which matches slot 00 never being drawn.
            int item_no = Random.Range(1, 20);
            // These are separate ifs rather than an else chain, but item_no holds a single value,
            // so exactly one head branch runs for any number from 1 to 19.
            if (item_no == 1)
            {
                // Tests the field as it was loaded in Start, not the stored key. A second draw of
                // the same item in the same scene therefore still shows the marker if the item was
                // unowned at load.
                if (Head_flag03 == 0)
                {
                    new_text.SetActive(true);
                }
                // Writing 1 for an item that is already owned leaves the stored flag unchanged, so
                // repeat draws need no special case.
                PlayerPrefs.SetInt("Head_flag03", 1);
                // Head sprites start at index 0, so the sprite index equals the flag number:
                // Head_flag03 goes with item[3].
                itemSprite.sprite = item[3];
                // The display name is plain text. Several categories reuse names such as Mummy or
                // Bunny Girl, so the sprite is what tells the categories apart.
                gacha_text.text = "Mummy";
            }
            if (item_no == 2)
            {
                if (Head_flag17 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Head_flag17", 1);
                itemSprite.sprite = item[17];
                gacha_text.text = "Helmet";
            }
            if (item_no == 3)
            {
                if (Head_flag03 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Head_flag03", 1);
                itemSprite.sprite = item[3];
                gacha_text.text = "Mummy";
            }
            if (item_no == 4)
            {
                if (Head_flag04 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Head_flag04", 1);
                itemSprite.sprite = item[4];
                gacha_text.text = "Maid";
            }
            if (item_no == 5)
            {
                if (Head_flag05 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Head_flag05", 1);
                itemSprite.sprite = item[5];
                gacha_text.text = "Bunny Girl";
            }
            if (item_no == 6)
            {
                if (Head_flag06 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Head_flag06", 1);
                itemSprite.sprite = item[6];
                gacha_text.text = "Witch";
            }
            if (item_no == 7)
            {
                if (Head_flag07 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Head_flag07", 1);
                itemSprite.sprite = item[7];
                gacha_text.text = "Goat Scull";
            }
            if (item_no == 8)
            {
                if (Head_flag08 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Head_flag08", 1);
                itemSprite.sprite = item[8];
                gacha_text.text = "Fox Face";
            }
            if (item_no == 9)
            {
                if (Head_flag09 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Head_flag09", 1);
                itemSprite.sprite = item[9];
                gacha_text.text = "Jack-o-Lantern";
            }
            if (item_no == 10)
            {
                if (Head_flag10 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Head_flag10", 1);
                itemSprite.sprite = item[10];
                gacha_text.text = "Little Red Hood";
            }
            if (item_no == 11)
            {
                if (Head_flag11 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Head_flag11", 1);
                itemSprite.sprite = item[11];
                gacha_text.text = "Medusa";
            }
            if (item_no == 12)
            {
                if (Head_flag12 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Head_flag12", 1);
                itemSprite.sprite = item[12];
                gacha_text.text = "Dumplings";
            }
            if (item_no == 13)
            {
                if (Head_flag13 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Head_flag13", 1);
                itemSprite.sprite = item[13];
                gacha_text.text = "Alice";
            }
            if (item_no == 14)
            {
                if (Head_flag14 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Head_flag14", 1);
                itemSprite.sprite = item[14];
                gacha_text.text = "Nurse";
            }
            if (item_no == 15)
            {
                if (Head_flag15 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Head_flag15", 1);
                itemSprite.sprite = item[15];
                gacha_text.text = "Dancer";
            }
            if (item_no == 16)
            {
                if (Head_flag16 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Head_flag16", 1);
                itemSprite.sprite = item[16];
                gacha_text.text = "Cait Sith";
            }
            if (item_no == 17)
            {
                if (Head_flag17 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Head_flag17", 1);
                itemSprite.sprite = item[17];
                gacha_text.text = "Helmet";
            }
            if (item_no == 18)
            {
                if (Head_flag19 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Head_flag19", 1);
                itemSprite.sprite = item[19];
                gacha_text.text = "Sister";
            }
            if (item_no == 19)
            {
                if (Head_flag19 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Head_flag19", 1);
                itemSprite.sprite = item[19];
                gacha_text.text = "Sister";
            }
        }

        else if (category == 1)
        {
            // Same 1 to 19 range as the head draw, evaluated separately for this category.
            int item_no = Random.Range(1, 20);
            if (item_no == 1)
            {
                if (Body_flag01 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag01", 1);
                // Body sprites sit 20 above their flag number. For example, item_no 1 uses
                // Body_flag01 and item[21], and item_no 19 uses Body_flag19 and item[39].
                itemSprite.sprite = item[21];
                gacha_text.text = "China Dress";
            }
            if (item_no == 2)
            {
                if (Body_flag02 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag02", 1);
                itemSprite.sprite = item[22];
                gacha_text.text = "Police";
            }
            if (item_no == 3)
            {
                if (Body_flag03 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag03", 1);
                itemSprite.sprite = item[23];
                gacha_text.text = "Cheer Leader";
            }
            if (item_no == 4)
            {
                if (Body_flag03 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag03", 1);
                itemSprite.sprite = item[23];
                gacha_text.text = "Cheer Leader";
            }
            if (item_no == 5)
            {
                if (Body_flag05 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag05", 1);
                itemSprite.sprite = item[25];
                gacha_text.text = "Wedding Dress";
            }
            if (item_no == 6)
            {
                if (Body_flag06 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag06", 1);
                itemSprite.sprite = item[26];
                gacha_text.text = "Bunny Girl";
            }
            if (item_no == 7)
            {
                if (Body_flag07 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag07", 1);
                itemSprite.sprite = item[27];
                gacha_text.text = "Bikini";
            }
            if (item_no == 8)
            {
                if (Body_flag08 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag08", 1);
                itemSprite.sprite = item[28];
                gacha_text.text = "Mummy";
            }
            if (item_no == 9)
            {
                if (Body_flag09 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag09", 1);
                itemSprite.sprite = item[29];
                gacha_text.text = "Sailor";
            }
            if (item_no == 10)
            {
                if (Body_flag10 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag10", 1);
                itemSprite.sprite = item[30];
                gacha_text.text = "Kimono";
            }
            if (item_no == 11)
            {
                if (Body_flag11 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag11", 1);
                itemSprite.sprite = item[31];
                gacha_text.text = "French Maid";
            }
            if (item_no == 12)
            {
                if (Body_flag12 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag12", 1);
                itemSprite.sprite = item[32];
                gacha_text.text = "Alice";
            }
            if (item_no == 13)
            {
                if (Body_flag13 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag13", 1);
                itemSprite.sprite = item[33];
                gacha_text.text = "Nurs";
            }
            if (item_no == 14)
            {
                if (Body_flag14 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag14", 1);
                itemSprite.sprite = item[34];
                gacha_text.text = "Doll";
            }
            if (item_no == 15)
            {
                if (Body_flag15 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag15", 1);
                itemSprite.sprite = item[35];
                gacha_text.text = "Sister";
            }
            if (item_no == 16)
            {
                if (Body_flag16 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag16", 1);
                itemSprite.sprite = item[36];
                gacha_text.text = "Harpy";
            }
            if (item_no == 17)
            {
                if (Body_flag17 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag17", 1);
                itemSprite.sprite = item[37];
                gacha_text.text = "Dancer";
            }
            if (item_no == 18)
            {
                if (Body_flag18 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag18", 1);
                itemSprite.sprite = item[38];
                gacha_text.text = "Bikini Armor";
            }
            if (item_no == 19)
            {
                if (Body_flag19 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Body_flag19", 1);
                itemSprite.sprite = item[39];
                gacha_text.text = "Gothic Lolita";
            }
        }

        else if (category == 2)
        {
            // Same 1 to 19 range as the head and body draws.
            int item_no = Random.Range(1, 20);
            if (item_no == 1)
            {
                if (Arm_flag01 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag01", 1);
                // The arm block starts at 40, so Arm_flag01 goes with item[41] and Arm_flag05 with
                // item[45].
                itemSprite.sprite = item[41];
                gacha_text.text = "China Dress";
            }
            if (item_no == 2)
            {
                if (Arm_flag02 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag02", 1);
                itemSprite.sprite = item[42];
                gacha_text.text = "Mummy";
            }
            if (item_no == 3)
            {
                if (Arm_flag03 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag03", 1);
                itemSprite.sprite = item[43];
                gacha_text.text = "Bone";
            }
            if (item_no == 4)
            {
                if (Arm_flag04 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag04", 1);
                itemSprite.sprite = item[44];
                gacha_text.text = "Bear";
            }
            if (item_no == 5)
            {
                if (Arm_flag05 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag05", 1);
                itemSprite.sprite = item[45];
                gacha_text.text = "Crab";
            }
            if (item_no == 6)
            {
                if (Arm_flag06 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag06", 1);
                itemSprite.sprite = item[46];
                gacha_text.text = "Dragon";
            }
            if (item_no == 7)
            {
                if (Arm_flag07 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag07", 1);
                itemSprite.sprite = item[47];
                gacha_text.text = "Chou-Chou";
            }
            if (item_no == 8)
            {
                if (Arm_flag08 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag08", 1);
                itemSprite.sprite = item[48];
                gacha_text.text = "Wedding Dress";
            }
            if (item_no == 9)
            {
                if (Arm_flag09 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag09", 1);
                itemSprite.sprite = item[49];
                gacha_text.text = "Muscle";
            }
            if (item_no == 10)
            {
                if (Arm_flag10 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag10", 1);
                itemSprite.sprite = item[50];
                gacha_text.text = "Doll";
            }
            if (item_no == 11)
            {
                if (Arm_flag10 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag10", 1);
                itemSprite.sprite = item[50];
                gacha_text.text = "Doll";
            }
            if (item_no == 12)
            {
                if (Arm_flag12 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag12", 1);
                itemSprite.sprite = item[52];
                gacha_text.text = "Mantis";
            }
            if (item_no == 13)
            {
                if (Arm_flag13 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag13", 1);
                itemSprite.sprite = item[53];
                gacha_text.text = "Harpy";
            }
            if (item_no == 14)
            {
                if (Arm_flag14 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag14", 1);
                itemSprite.sprite = item[54];
                gacha_text.text = "Monkey's Paw";
            }
            if (item_no == 15)
            {
                if (Arm_flag15 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag15", 1);
                itemSprite.sprite = item[55];
                gacha_text.text = "Mermaid";
            }
            if (item_no == 16)
            {
                if (Arm_flag16 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag16", 1);
                itemSprite.sprite = item[56];
                gacha_text.text = "Gloves";
            }
            if (item_no == 17)
            {
                if (Arm_flag17 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag17", 1);
                itemSprite.sprite = item[57];
                gacha_text.text = "J.Gauntlet";
            }
            if (item_no == 18)
            {
                if (Arm_flag18 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag18", 1);
                itemSprite.sprite = item[58];
                gacha_text.text = "Gothic Lolita";
            }
            if (item_no == 19)
            {
                if (Arm_flag19 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Arm_flag19", 1);
                itemSprite.sprite = item[59];
                gacha_text.text = "Cat's Paw";
            }
        }

        else if (category == 3)
        {
            // The upper bound here is 15, so item_no is 1 to 14, each with a 1 in 14 chance.
            int item_no = Random.Range(1, 15);
            if (item_no == 1)
            {
                if (Leg_flag01 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag01", 1);
                // The leg block starts at 60. For example, item_no 4 stores Leg_flag04 and shows
                // item[64].
                itemSprite.sprite = item[61];
                gacha_text.text = "French Maid";
            }
            if (item_no == 2)
            {
                if (Leg_flag02 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag02", 1);
                itemSprite.sprite = item[62];
                gacha_text.text = "Nurs";
            }
            if (item_no == 3)
            {
                if (Leg_flag03 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag03", 1);
                itemSprite.sprite = item[63];
                gacha_text.text = "Drawers";
            }
            if (item_no == 4)
            {
                if (Leg_flag04 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag04", 1);
                itemSprite.sprite = item[64];
                gacha_text.text = "Fishnet Tights";
            }
            if (item_no == 5)
            {
                if (Leg_flag05 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag05", 1);
                itemSprite.sprite = item[65];
                gacha_text.text = "China";
            }
            if (item_no == 6)
            {
                if (Leg_flag06 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag06", 1);
                itemSprite.sprite = item[66];
                gacha_text.text = "Mummy";
            }
            if (item_no == 7)
            {
                if (Leg_flag07 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag07", 1);
                itemSprite.sprite = item[67];
                gacha_text.text = "Frill";
            }
            if (item_no == 8)
            {
                if (Leg_flag08 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag08", 1);
                itemSprite.sprite = item[68];
                gacha_text.text = "Tights";
            }
            if (item_no == 9)
            {
                if (Leg_flag09 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag09", 1);
                itemSprite.sprite = item[69];
                gacha_text.text = "Shorts";
            }
            if (item_no == 10)
            {
                if (Leg_flag10 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag10", 1);
                itemSprite.sprite = item[70];
                gacha_text.text = "Doll";
            }
            if (item_no == 11)
            {
                if (Leg_flag11 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag11", 1);
                itemSprite.sprite = item[71];
                gacha_text.text = "Wedding Dress";
            }
            if (item_no == 12)
            {
                if (Leg_flag18 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag18", 1);
                itemSprite.sprite = item[78];
                gacha_text.text = "Harpy";
            }
            if (item_no == 13)
            {
                if (Leg_flag13 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag13", 1);
                itemSprite.sprite = item[73];
                gacha_text.text = "Rider Suit";
            }
            if (item_no == 14)
            {
                if (Leg_flag14 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag14", 1);
                itemSprite.sprite = item[74];
                gacha_text.text = "Dancer";
            }
            if (item_no == 15)
            {
                if (Leg_flag15 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag15", 1);
                itemSprite.sprite = item[75];
                gacha_text.text = "Lamia";
            }
            if (item_no == 16)
            {
                if (Leg_flag16 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag16", 1);
                itemSprite.sprite = item[76];
                gacha_text.text = "Spider";
            }
            if (item_no == 17)
            {
                if (Leg_flag17 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag17", 1);
                itemSprite.sprite = item[77];
                gacha_text.text = "Scylla";
            }
            if (item_no == 18)
            {
                if (Leg_flag18 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag18", 1);
                itemSprite.sprite = item[78];
                gacha_text.text = "Harpy";
            }
            if (item_no == 19)
            {
                if (Leg_flag19 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Leg_flag19", 1);
                itemSprite.sprite = item[79];
                gacha_text.text = "Centaur";
            }
        }

        else if (category == 4)
        {
            // Same 1 to 19 range as the head, body and arm draws.
            int item_no = Random.Range(1, 20);
            if (item_no == 1)
            {
                if (Weapon_flag01 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag01", 1);
                // The weapon block starts at 80, so item_no 1 uses item[81], and item_no 19
                // reaches item[99], the highest index Gacha2 reads.
                itemSprite.sprite = item[81];
                gacha_text.text = "Knife";
            }
            if (item_no == 2)
            {
                if (Weapon_flag02 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag02", 1);
                itemSprite.sprite = item[82];
                gacha_text.text = "Iron Pipe";
            }
            if (item_no == 3)
            {
                if (Weapon_flag03 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag03", 1);
                itemSprite.sprite = item[83];
                gacha_text.text = "Hammer Ax";
            }
            if (item_no == 4)
            {
                if (Weapon_flag04 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag04", 1);
                itemSprite.sprite = item[84];
                gacha_text.text = "Sickle";
            }
            if (item_no == 5)
            {
                if (Weapon_flag05 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag05", 1);
                itemSprite.sprite = item[85];
                gacha_text.text = "Katana";
            }
            if (item_no == 6)
            {
                if (Weapon_flag06 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag06", 1);
                itemSprite.sprite = item[86];
                gacha_text.text = "Nail Bat";
            }
            if (item_no == 7)
            {
                if (Weapon_flag07 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag07", 1);
                itemSprite.sprite = item[87];
                gacha_text.text = "Chainsaw";
            }
            if (item_no == 8)
            {
                if (Weapon_flag08 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag08", 1);
                itemSprite.sprite = item[88];
                gacha_text.text = "Electric Guitar";
            }
            if (item_no == 9)
            {
                if (Weapon_flag09 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag09", 1);
                itemSprite.sprite = item[89];
                gacha_text.text = "Broom";
            }
            if (item_no == 10)
            {
                if (Weapon_flag10 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag10", 1);
                itemSprite.sprite = item[90];
                gacha_text.text = "Scissors";
            }
            if (item_no == 11)
            {
                if (Weapon_flag11 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag11", 1);
                itemSprite.sprite = item[91];
                gacha_text.text = "Scalpel";
            }
            if (item_no == 12)
            {
                if (Weapon_flag12 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag12", 1);
                itemSprite.sprite = item[92];
                gacha_text.text = "Scoop";
            }
            if (item_no == 13)
            {
                if (Weapon_flag13 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag13", 1);
                itemSprite.sprite = item[93];
                gacha_text.text = "Mop";
            }
            if (item_no == 14)
            {
                if (Weapon_flag14 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag14", 1);
                itemSprite.sprite = item[94];
                gacha_text.text = "G.D.C Blade";
            }
            if (item_no == 15)
            {
                if (Weapon_flag15 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag15", 1);
                itemSprite.sprite = item[95];
                gacha_text.text = "Umbrella";
            }
            if (item_no == 16)
            {
                if (Weapon_flag15 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag15", 1);
                itemSprite.sprite = item[95];
                gacha_text.text = "Umbrella";
            }
            if (item_no == 17)
            {
                if (Weapon_flag17 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag17", 1);
                itemSprite.sprite = item[97];
                gacha_text.text = "Kukri";
            }
            if (item_no == 18)
            {
                if (Weapon_flag18 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag18", 1);
                itemSprite.sprite = item[98];
                gacha_text.text = "Magic Stick";
            }
            if (item_no == 19)
            {
                if (Weapon_flag19 == 0)
                {
                    new_text.SetActive(true);
                }
                PlayerPrefs.SetInt("Weapon_flag19", 1);
                itemSprite.sprite = item[99];
                // The last weapon branch. After the chain finishes, every category has set the
                // sprite and text for its drawn number.
                gacha_text.text = "Do-do";
            }
        }

        // Runs after whichever branch matched, so the coffin opens on every draw, and only once
        // the sprite and name are already in place. It relies on the animator cached in Awake.
        GetAnimator().SetTrigger("open");
    }

    /// <summary>
    /// Shows the draw button and hides its alternative; Start calls this at 30 coins or more.
    /// </summary>
    private void ReadyOK()
    {
        GachaOK_btn.SetActive(true);
        GachaNG_btn.SetActive(false);
    }

    /// <summary>
    /// The mirror of ReadyOK, used by Start when the balance is 29 or less.
    /// </summary>
    private void ReadyNG()
    {
        GachaNG_btn.SetActive(true);
        GachaOK_btn.SetActive(false);
    }

    /// <summary>
    /// Hides the back button and both draw buttons while the result plays. This class never shows
    /// them again, so they stay hidden until the scene is reloaded or left.
    /// </summary>
    private void Perform()
    {
        back_btn.SetActive(false);
        GachaOK_btn.SetActive(false);
        GachaNG_btn.SetActive(false);
    }

    /// <summary>
    /// Leaves for the scene named Play. SceneManager.LoadScene needs that name to match a scene
    /// included in the build settings.
    /// </summary>
    public void Back_dresser()
    {
        SceneManager.LoadScene("Play");
    }

    /// <summary>
    /// Reloads the current scene by its build index, which runs Awake and Start again. The marker
    /// is hidden again, the flags and balance are read back from PlayerPrefs, and the correct draw
    /// button reappears for another draw.
    /// </summary>
    public void Reload()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Makes the close message visible. Nothing in this class hides it again.
    /// </summary>
    public void Close()
    {
        close_text.SetActive(true);
    }
}
