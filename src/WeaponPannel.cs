/*
 * Drives one weapon's entry on the upgrade screen. Start decides from the WeaponsUnlocked
 * preference whether the weapon is usable and shows its saved damage, attack and special levels.
 * For an unlocked weapon, ShowUpgradePopu records it in UpgradePage.SelectedWeapon and reloads the
 * levels. It then shows one of the three Upgrader panels, links that panel to this weapon and asks
 * it to refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponPannel : MonoBehaviour
{

    public GameObject DamageUpgrade;
    public GameObject AttackUpgrade;
    public GameObject SpeciaUpgrade;

    public int WeaponNum = 0;
    public int DamageLevel = 0;
    public int AttackLevel = 0;
    public int SpecialLevel = 0;
    public Text DamageLevelText;
    public Text AttackLevelText;
    public Text SpecialLevelText;

    /// <summary>
    /// A weapon is open when the saved WeaponsUnlocked value is at least its WeaponNum; a missing
    /// preference reads as 0.
    /// </summary>
    public bool Locked = false;
    public GameObject Lock;

    /// <summary>
    /// One cost per upgrade step; five steps above the starting level 1 give a maximum shown as 6.
    /// </summary>
    public int[] DamageCosts = { 200, 300, 500, 800, 1000 };
    public int[] AttackCosts = { 200, 300, 500, 800, 1000 };
    public int[] SpecialCosts = { 200, 300, 500, 800, 1000 };

    // Use this for initialization
    void Start()
    {
        Locked = true;
        if(PlayerPrefs.GetInt("WeaponsUnlocked") >= WeaponNum)
        {
            Locked = false; 
        }
        UpDateAllSpecs();
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    /// <summary>
    /// Spec 0, 1 and 2 select the damage, attack and special panel; any other value only refreshes
    /// the levels.
    /// </summary>
    public void ShowUpgradePopu(int Spec)
    {
        if (!Locked) { 
            UpgradePage.SelectedWeapon = WeaponNum;
            UpDateAllSpecs();
            switch (Spec)
            {
                case 0:
                    HideAllUpgrades();
                    DamageUpgrade.SetActive(true);
                    SetDamageValues();
                    break;
                case 1:
                    HideAllUpgrades();
                    AttackUpgrade.SetActive(true);
                    SetAttackValues();
                    break;
                case 2:
                    HideAllUpgrades();
                    SpeciaUpgrade.SetActive(true);
                    SetSpecialValues();
                    break;
            }
        }
        
    }
    public void SetDamageValues()
    {
        Debug.Log("SetDamageValues" + DamageLevel);
        Upgrader damageUpgrade = DamageUpgrade.GetComponent<Upgrader>();
        // Links the panel to this weapon, then asks it to refresh.
        damageUpgrade.Weapon = this;
        damageUpgrade.UpdateValues();

    }
    public void SetAttackValues()
    {
        Debug.Log("SetAttackValues");
        Upgrader attackUpgrade = AttackUpgrade.GetComponent<Upgrader>();
        attackUpgrade.Weapon = this;
        attackUpgrade.UpdateValues();


    }
    public void SetSpecialValues()
    {
        Debug.Log("SetSpecialValues");
        Upgrader specialUpgrade = SpeciaUpgrade.GetComponent<Upgrader>();
        specialUpgrade.Weapon = this;
        specialUpgrade.UpdateValues();

    }
    public void HideAllUpgrades()
    {
        DamageUpgrade.SetActive(false);
        AttackUpgrade.SetActive(false);
        SpeciaUpgrade.SetActive(false);
    }

    public void UpDateAllSpecs()
    {
        // The lock overlay is only ever hidden here, never shown, so a locked weapon keeps its
        // scene default.
        if (!Locked) { 
            Lock.SetActive(false);
        }
        // Levels default to 1 when no upgrade was saved; each key carries the weapon number, e.g.
        // WeaponDamage2.
        DamageLevel = PlayerPrefs.GetInt("WeaponDamage" + WeaponNum, 1);
        AttackLevel = PlayerPrefs.GetInt("WeaponAttack" + WeaponNum, 1);
        SpecialLevel = PlayerPrefs.GetInt("WeaponSpecial" + WeaponNum, 1);

        // Shows, for example, 3/6: the current level over the cost count plus one.
        DamageLevelText.text = DamageLevel.ToString() + "/" + (DamageCosts.Length + 1).ToString();
        AttackLevelText.text = AttackLevel.ToString() + "/" + (AttackCosts.Length + 1).ToString();
        SpecialLevelText.text = SpecialLevel.ToString() + "/" + (SpecialCosts.Length + 1).ToString();

    }
}
