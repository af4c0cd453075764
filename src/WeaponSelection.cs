/*
 * Runs the pre-level loadout screen where the player picks three spells, a weapon and a castle.
 * Start restores the last spell choice by clicking the saved spells. gotoLevel checks the
 * selection and writes it to PlayerPrefs before loading the Loading scene aimed at Theme1. The
 * deSelectAll helpers clear selection markers and show locks on locked items. SelectedWeapon and
 * SelectedCastle are static, so they keep their values across scene loads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WeaponSelection : MonoBehaviour
{
    public SelectableWeapon[] AllWeapons;
    public SelectableSpell[] AllSpells;
    public SelectableCastle[] AllCastles;


    public GameObject msg;

    /// <summary>
    /// While true, the Escape shortcut in Update is ignored; Start resets it.
    /// </summary>
    public static bool PopupActive = false; 

    /// <summary>
    /// A value of 0 means nothing is selected, and gotoLevel refuses to continue on 0.
    /// </summary>
    public static int SelectedWeapon = 1;
    public static int SelectedCastle = 1;

    public List<GameObject> SelectedSpells = new List<GameObject>();

    // Use this for initialization
    void Start()
    {
        PopupActive = false;
        SelectedSpells = new List<GameObject>();
        // With exactly four spells unlocked, the saved choice is reset to spells 0, 1 and 2.
        if (PlayerPrefs.GetInt("SpellsUnlocked") == 4)
        {
            for (int i = 1; i < 4; i++)
            {
                PlayerPrefs.SetInt("Spell" + i.ToString(), (i-1));
            }
        }

        // Each saved spell value is used as an index into AllSpells; a missing key reads as 0.
        for (int i=1; i < 4; i ++)
        {
            AllSpells[PlayerPrefs.GetInt("Spell" + i.ToString())].onClick();
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !PopupActive)
        {
            Application.LoadLevel("UpgradePage");
        }
    }
    public void gotoLevel()
    {
        // The checks run in order, so only the first problem is shown.
        if(SelectedSpells.Count < 3)
        {
            ShowMsg("Must select three spells to continue");
        }else if (SelectedWeapon == 0)
        {
            ShowMsg("Must select one Weapon to continue");
        }else if(SelectedCastle == 0)
        {
            ShowMsg("Must select one Castle to continue");
        }
        else
        {
            // Saves the spells in the order they were selected, then the weapon and castle.
            PlayerPrefs.SetInt("Spell1", (int)SelectedSpells[0].GetComponent<SelectableSpell>().Type);
            PlayerPrefs.SetInt("Spell2", (int)SelectedSpells[1].GetComponent<SelectableSpell>().Type);
            PlayerPrefs.SetInt("Spell3", (int)SelectedSpells[2].GetComponent<SelectableSpell>().Type);
            PlayerPrefs.SetInt("SelectedWeapon", SelectedWeapon);
            PlayerPrefs.SetInt("SelectedCastle", SelectedCastle);
            // Every start goes to the Theme1 scene by way of the Loading scene.
            Loading.LevelToGo = "Theme1";
            Application.LoadLevel("Loading");
        }

    }

    public void ShowMsg(String msgtext)
    {
        msg.SetActive(true);
        // msg needs a child named Text that holds a Text component.
        msg.transform.FindChild("Text").GetComponent<Text>().text = msgtext; 
    }

    public void CloseMsg()
    {
        msg.SetActive(false);
    }
    public void GotoUpgarde()
    {
        Application.LoadLevel("UpgradePage");
    }
    public void deSelectAllWeapons()
    {
        for(int i=0; i < AllWeapons.Length; i++)
        {
            // Locked items get their lock shown instead of being cleared.
            if (!AllWeapons[i].Locked) {
                AllWeapons[i].Selected = false;
                AllWeapons[i].SelectedEffect.SetActive(false);
            }
            else
            {
                AllWeapons[i].Lock.SetActive(true);

            }
        }
    }
    public void deSelectAllCastle()
    {
        for (int i = 0; i < AllCastles.Length; i++)
        {
            if (!AllCastles[i].Locked) { 
                AllCastles[i].Selected = false;
                AllCastles[i].SelectedEffect.SetActive(false);
            }else
            {
                AllCastles[i].Lock.SetActive(true);

            }
        }
    }
    public void deSelectAllSpells()
    {
        for (int i = 0; i < AllSpells.Length; i++)
        {
            if (!AllSpells[i].Locked) { 
                AllSpells[i].Selected = false;
                AllSpells[i].SelectedEffect.SetActive(false);
            }
            else
            {
                AllSpells[i].Lock.SetActive(true);

            }
        }
    }
}
