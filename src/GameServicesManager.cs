/*
 * Reports weapon achievements to Google Play. Start publishes the component as the static
 * Instance. UnlockAchievement reads one saved flag per weapon and asks the GooglePlayManager
 * singleton to unlock the matching achievement id for each flag equal to 1. The method keeps no
 * state of its own, so each call sends an unlock again for every flag that is still set.
 */
using UnityEngine;


public class GameServicesManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake, so it stays null until this component's first frame; code that
    /// reads it from another Awake sees null.
    /// </summary>
    public static GameServicesManager Instance { get; private set; }

    void Start()
    {
        Instance = this;
    }

    /// <summary>
    /// Each check stands alone and none depends on another. A missing key reads as 0 from
    /// PlayerPrefs.GetInt, so that weapon is skipped, as is any value other than 1. Example: with
    /// currentWeapon3 = 1 and every other key unset, only the GUN3 id is sent.
    /// </summary>
    public void UnlockAchievement()
    {
        if(PlayerPrefs.GetInt("currentWeapon1") == 1)
        {
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievement("ACHIEVEMENT_ID_GUN1");

        }
        if(PlayerPrefs.GetInt("currentWeapon2") == 1)
        {
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievement("ACHIEVEMENT_ID_GUN2");
        }
        if(PlayerPrefs.GetInt("currentWeapon3") == 1)
        {
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievement("ACHIEVEMENT_ID_GUN3");
        }
        if(PlayerPrefs.GetInt("currentWeapon4") == 1)
        {
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievement("ACHIEVEMENT_ID_GUN4");
        }
        if(PlayerPrefs.GetInt("currentWeapon5") == 1)
        {
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievement("ACHIEVEMENT_ID_GUN5");
        }
        if(PlayerPrefs.GetInt("currentWeapon6") == 1)
        {
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievement("ACHIEVEMENT_ID_GUN6");
        }
        if(PlayerPrefs.GetInt("currentWeapon7") == 1)
        {
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievement("ACHIEVEMENT_ID_GUN7");
        }
        if(PlayerPrefs.GetInt("currentWeapon8") == 1)
        {
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievement("ACHIEVEMENT_ID_GUN8");
        }
        if(PlayerPrefs.GetInt("currentWeapon10") == 1)
        {
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievement("ACHIEVEMENT_ID_GUN10");
           
        }
        if(PlayerPrefs.GetInt("currentWeapon11") == 1)
        {
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievement("ACHIEVEMENT_ID_GUN11");
           
        }
        if (PlayerPrefs.GetInt("currentWeapon12") == 1)
        {
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievement("ACHIEVEMENT_ID_GUN12");
        }

    }
}
