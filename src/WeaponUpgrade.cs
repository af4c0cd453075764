/*
 * Logs which upgrade type was requested and does nothing else.
 */
using UnityEngine;

public class WeaponUpgrade : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    /// <summary>
    /// 0, 1 and 2 stand for damage, attack and special; any other value logs only the spec number.
    /// </summary>
    public void UpgradeWeapon(int Spec)
    {
        Debug.Log("SPectype" + Spec);
        switch (Spec)
        {
            case 0:
                Debug.Log("Update Damage");
                break;
            case 1:
                Debug.Log("Update Attck");
                break;
            case 2:
                Debug.Log("Update Special power");
                break;
        }
    }
}
