/*
 * Declares demo as a FeatureTab subclass that adds no members of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class demo : FeatureTab {
}
