/*
 * Empty base component that icon types such as GUIButtonIconStars derive from.
 */
using UnityEngine;

public class GUIButtonIcon : MonoBehaviour {
}
