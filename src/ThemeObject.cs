/*
 * A theme button whose click applies its themeId. The click also toggles the themes panel, so an
 * open panel slides shut.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ThemeObject : MonoBehaviour
{
	public Inventory inventoryRef;
	public ThemesList themeListRef;
	public MainView mainViewRef;
	public int themeId;

	public void changeTheme ()
	{
		ThemesList.CurrentTheme = themeId;
		themeListRef.ShowThemesList();
		themeListRef.ChangeThemeTo(themeId);
	}
}
