/*
 * Holds two UI Button references, kick and punch, with no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimButton : MonoBehaviour {
    public Button kick;
    public Button punch;

}
