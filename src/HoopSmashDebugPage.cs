/*
 * Debug page with a title label, a button that toggles a static shield flag exposed through
 * HasShield, and an integer field that sends a level number to the level manager.
 */
using Core.Utils;
using UnityEngine;
using UnityEngine.UI;

public class HoopSmashDebugPage : EllavioDebugPage
{
	/// <summary>
	/// Being static, the flag outlives this page and can be read without an instance.
	/// </summary>
	private static bool m_shield = false;
	private EllavioDebugButton m_shieldButton;

	public static bool HasShield
	{
		get { return HoopSmashDebugPage.m_shield; }
	}

	protected override void AddTextStringsToList()
	{
		m_debugText.Add(new EllavioDebugMenu.DebugTextConfig("Hoop Smash Debug Page", Color.black, 14, TextAnchor.MiddleCenter));
	}

	protected override void AddFunctionButtonsToList()
	{
		AddShieldButton();
	}

	private void AddShieldButton()
	{
		m_shieldButton = CreateButton(new EllavioDebugMenu.DebugButtonConfig("Doesn't Have Shield",
			() => { this.SetShield(); },
			Color.white,
			Color.black));
	}

	protected override void AddInputFieldsToList()
	{
		m_inputFields.Add(new EllavioDebugMenu.DebugInputFieldConfig("Go To Level", InputField.ContentType.IntegerNumber, (val) =>
		{
			int newValue = 0;
			// Text that fails to parse leaves newValue at 0, so level 0 is sent.
			int.TryParse(val, out newValue);
			MonoSingleton<LevelManager>.Instance.SetLevelComplete(newValue);
		}));
	}

	private void SetShield()
	{
		HoopSmashDebugPage.m_shield = !HoopSmashDebugPage.m_shield;
		m_shieldButton.SetButtonText(HoopSmashDebugPage.HasShield ? "Has Shield" : "Doesn't Have Shield");
	}
}
