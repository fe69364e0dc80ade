/*
 * Adds nothing to sGUIButtonMulti, whose ExecuteButton is empty.
 */
using UnityEngine;

public class sGUIButtoniPadControlPos : sGUIButtonMulti {


}
