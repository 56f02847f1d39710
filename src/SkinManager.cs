/*
 * Declares the level-of-detail choices, where Auto is -1 and Lod_0 to Lod_2 follow, and three skin
 * choices.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public enum lodselect
{
    Auto = -1,
    Lod_0 = 0,
    Lod_1 = 1,
    Lod_2 = 2,
}

public enum skinselect
{
    SkinA,
    SkinB,
    SkinC
}
