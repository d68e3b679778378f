using UnityEngine;

/// <summary>
/// Looked up by MaleHandControl on the hand it sits on; it holds nothing of its own.
/// </summary>
public class pizzaMaleFightControl : MonoBehaviour {
}
