/*
 * Declares AdsManager, an empty MonoBehaviour component with no fields or methods.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AdsManager : MonoBehaviour {
}
