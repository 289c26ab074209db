/*
 * Refreshes five slot labels from the shared change component every frame. For each of head,
 * weapon, body, leg and arm it checks that slot's flag: when unset the label shows ????, and when
 * set the slot's index picks one of twenty display names. Each slot has its own list, so the same
 * index names different items in different slots, such as 0 giving Princess for head but Garter
 * Belt for leg.
 */
using UnityEngine;
using UnityEngine.UI;

public class DresserText : MonoBehaviour
{

    /// <summary>
    /// This script only reads change; it never writes its flags or indices.
    /// </summary>
    public change change;

    /// <summary>
    /// Update writes to all five labels every frame, so each one must be assigned.
    /// </summary>
    public Text HeadText;
    public Text BodyText;
    public Text ArmText;
    public Text LegText;
    public Text WeaponText;

    void Start()
    {
    }

    /// <summary>
    /// All five labels are rewritten on every frame, so a label follows a change to its flag or
    /// index within one frame.
    /// </summary>
    void Update()
    {
        // An unset head flag hides the name behind ????, whatever value h holds.
        if(change.head_flag == false){HeadText.text = "????";}else{
            // h selects one of twenty head names, 0 to 19; for example, h of 9 shows
            // Jack-o-Lantern. There is no default case, so any other value leaves the label's
            // previous text in place.
            switch(change.h){
                case 0:HeadText.text = "Princess";break;
                case 1:HeadText.text = "Zombie";break;
                case 2:HeadText.text = "Queen";break;
                case 3:HeadText.text = "Mummy";break;
                case 4:HeadText.text = "Maid";break;
                case 5:HeadText.text = "Bunny Girl";break;
                case 6:HeadText.text = "Witch";break;
                case 7:HeadText.text = "Goat Scull";break;
                case 8:HeadText.text = "Fox Face";break;
                case 9:HeadText.text = "Jack-o-Lantern";break;
                case 10:HeadText.text = "Little Red Hood";break;
                case 11:HeadText.text = "Medusa";break;
                case 12:HeadText.text = "Dumplings";break;
                case 13:HeadText.text = "Alice";break;
                case 14:HeadText.text = "Nurse";break;
                case 15:HeadText.text = "Dancer";break;
                case 16:HeadText.text = "Cait Sith";break;
                case 17:HeadText.text = "Helmet";break;
                case 18:HeadText.text = "Succubus";break;
                case 19:HeadText.text = "Sister";break;
            }
        }
        // Weapon is handled the same way but reads w; for example, w of 7 shows Chainsaw, and
        // values outside 0 to 19 change nothing.
        if(change.weapon_flag == false){WeaponText.text = "????";}else{
            switch(change.w){
                case 0:WeaponText.text = "Princess Rod";break;
                case 1:WeaponText.text = "Knife";break;
                case 2:WeaponText.text = "Iron Pipe";break;
                case 3:WeaponText.text = "Hammer Ax";break;
                case 4:WeaponText.text = "Sickle";break;
                case 5:WeaponText.text = "Katana";break;
                case 6:WeaponText.text = "Nail Bat";break;
                case 7:WeaponText.text = "Chainsaw";break;
                case 8:WeaponText.text = "Electric Guitar";break;
                case 9:WeaponText.text = "Broom";break;
                case 10:WeaponText.text = "Scissors";break;
                case 11:WeaponText.text = "Scalpel";break;
                case 12:WeaponText.text = "Scoop";break;
                case 13:WeaponText.text = "Mop";break;
                case 14:WeaponText.text = "G.D.C Blade";break;
                case 15:WeaponText.text = "Umbrella";break;
                case 16:WeaponText.text = "Queen Rod";break;
                case 17:WeaponText.text = "Kukri";break;
                case 18:WeaponText.text = "Magic Stick";break;
                case 19:WeaponText.text = "Do-do";break;
            }
        }
        // Body reads d; for example, d of 10 shows Kimono.
        if(change.body_flag == false){BodyText.text = "????";}else{
            switch(change.d){
                case 0:BodyText.text = "Princess";break;
                case 1:BodyText.text = "China Dress";break;
                case 2:BodyText.text = "Police";break;
                case 3:BodyText.text = "Cheer Leader";break;
                case 4:BodyText.text = "Queen";break;
                case 5:BodyText.text = "Wedding Dress";break;
                case 6:BodyText.text = "Bunny Girl";break;
                case 7:BodyText.text = "Bikini";break;
                case 8:BodyText.text = "Mummy";break;
                case 9:BodyText.text = "Sailor";break;
                case 10:BodyText.text = "Kimono";break;
                case 11:BodyText.text = "French Maid";break;
                case 12:BodyText.text = "Alice";break;
                case 13:BodyText.text = "Nurs";break;
                case 14:BodyText.text = "Doll";break;
                case 15:BodyText.text = "Sister";break;
                case 16:BodyText.text = "Harpy";break;
                case 17:BodyText.text = "Dancer";break;
                case 18:BodyText.text = "Bikini Armor";break;
                case 19:BodyText.text = "Gothic Lolita";break;
            }
        }
        // Leg reads g; for example, g of 15 shows Lamia.
        if(change.leg_flag == false){LegText.text = "????";}else{
            switch(change.g){
                case 0:LegText.text = "Garter Belt";break;
                case 1:LegText.text = "French Maid";break;
                case 2:LegText.text = "Nurs";break;
                case 3:LegText.text = "Drawers";break;
                case 4:LegText.text = "Fishnet Tights";break;
                case 5:LegText.text = "China";break;
                case 6:LegText.text = "Mummy";break;
                case 7:LegText.text = "Frill";break;
                case 8:LegText.text = "Tights";break;
                case 9:LegText.text = "Shorts";break;
                case 10:LegText.text = "Doll";break;
                case 11:LegText.text = "Wedding Dress";break;
                case 12:LegText.text = "Queen";break;
                case 13:LegText.text = "Rider Suit";break;
                case 14:LegText.text = "Dancer";break;
                case 15:LegText.text = "Lamia";break;
                case 16:LegText.text = "Spider";break;
                case 17:LegText.text = "Scylla";break;
                case 18:LegText.text = "Harpy";break;
                case 19:LegText.text = "Centaur";break;
            }
        }
        // Arm reads s; for example, s of 4 shows Bear.
        if(change.arm_flag == false){ArmText.text = "????";}else{
            switch(change.s){
                case 0:ArmText.text = "Gauntlet";break;
                case 1:ArmText.text = "China Dress";break;
                case 2:ArmText.text = "Mummy";break;
                case 3:ArmText.text = "Bone";break;
                case 4:ArmText.text = "Bear";break;
                case 5:ArmText.text = "Crab";break;
                case 6:ArmText.text = "Dragon";break;
                case 7:ArmText.text = "Chou-Chou";break;
                case 8:ArmText.text = "Wedding Dress";break;
                case 9:ArmText.text = "Muscle";break;
                case 10:ArmText.text = "Doll";break;
                case 11:ArmText.text = "Queen";break;
                case 12:ArmText.text = "Mantis";break;
                case 13:ArmText.text = "Harpy";break;
                case 14:ArmText.text = "Monkey's Paw";break;
                case 15:ArmText.text = "Mermaid";break;
                case 16:ArmText.text = "Gloves";break;
                case 17:ArmText.text = "J.Gauntlet";break;
                case 18:ArmText.text = "Gothic Lolita";break;
                case 19:ArmText.text = "Cat's Paw";break;
            }
        }
    }
}
