/*
 * A level tile's data: a Text for its number and an integer isLock.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSObject : MonoBehaviour
{
	public Text lvlNumber;
	public int isLock;
}
