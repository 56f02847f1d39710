// Stand-in for the Realistic FPS Prefab asset: plain components with the fields the game's
// scripts read and set.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100;
}

public class CharacterDamage : MonoBehaviour
{
    public float hitPoints = 100;
}

public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
}

public class PlayerWeapons : MonoBehaviour
{
    public int firstWeapon;
}

public class InputControl : MonoBehaviour
{
}
