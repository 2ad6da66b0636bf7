/*
 * Builds a debug button on its own object: Config adds an Image, a Text and a Button that calls
 * the config's action, and SetButtonText relabels it, so it needs Config first.
 */
using UnityEngine.UI;
using static Core.Utils.EllavioDebugMenu;

namespace Core.Utils
{
	public class EllavioDebugButton : BaseBehaviour
	{
		private Text m_label;

		public void Config(DebugButtonConfig config)
		{
			this.gameObject.AddComponent<Image>().color = config.ButtonColor;

			m_label = this.gameObject.AddComponent<Text>();
			m_label.text = config.Label;
			m_label.color = config.TextColor;

			this.gameObject.AddComponent<Button>().onClick += config.Action;
		}

		public void SetButtonText(string text)
		{
			m_label.text = text;
		}
	}
}
