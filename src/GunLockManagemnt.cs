/*
 * On Awake, marks the weapon at the saved index as owned and every other entry as unowned, then
 * hands PlayerWeapons a first weapon set 3 above that index.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunLockManagemnt : MonoBehaviour
{
    /// <summary>
    /// 管理武器的解锁顺序
    /// </summary>
    public WeaponBehavior[] weaponObje;

    public PlayerWeapons firstWeapon;

    public int currentWeapon;

    #region Unity Methods
    private void Awake()
    {
        Debug.Log("GunLockManagemnt-----------------" + gameObject.name);

        firstWeapon = GameObject.FindObjectOfType<PlayerWeapons>();

        // A missing key reads as 0, so the first entry is owned by default; an index at or past
        // the array length leaves none owned.
        currentWeapon = PlayerPrefs.GetInt("currentWeapon");
        for (int i = 0; i < weaponObje.Length; ++i)
        {
            if (i == currentWeapon)
            {
                weaponObje[i].haveWeapon = true;
                //第一把
                continue;
            }
            else
            {

                weaponObje[i].haveWeapon = false;
            }
        }
        // Example: saved index 2 gives firstWeapon 5.
        firstWeapon.firstWeapon = currentWeapon + 3;
    }

    private void Update()
    {

    }
    #endregion
}
