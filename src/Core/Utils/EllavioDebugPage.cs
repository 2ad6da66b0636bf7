/*
 * Base for one debug page. Config names the page's object and then calls the subclass's three Add
 * methods, which fill the text and input-field lists. It then builds one child object per entry,
 * with a Text for each text and an InputField for each field. Buttons are not kept in a list. A
 * subclass makes each one with CreateButton, which returns it so its label can be changed later
 * with SetButtonText.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Core.Utils.EllavioDebugMenu;

namespace Core.Utils
{
	public abstract class EllavioDebugPage : BaseBehaviour
	{
		protected List<DebugTextConfig> m_debugText = new List<DebugTextConfig>();
		protected List<DebugInputFieldConfig> m_inputFields = new List<DebugInputFieldConfig>();

		protected abstract void AddTextStringsToList();
		protected abstract void AddFunctionButtonsToList();
		protected abstract void AddInputFieldsToList();

		/// <summary>
		/// Names the page and builds its texts, buttons and input fields as child objects.
		/// </summary>
		public void Config(string title)
		{
			this.gameObject.name = title;

			this.AddTextStringsToList();
			this.AddFunctionButtonsToList();
			this.AddInputFieldsToList();

			foreach (var config in m_debugText)
			{
				Text text = this.CreateChild(config.Text).AddComponent<Text>();
				text.text = config.Text;
				text.color = config.Color;
				text.fontSize = config.FontSize;
				text.alignment = config.Anchor;
			}

			foreach (var config in m_inputFields)
			{
				InputField field = this.CreateChild(config.Label).AddComponent<InputField>();
				field.contentType = config.ContentType;
				// When editing ends, the config's action receives the field's text; the action is
				// added to any handlers already on the field.
				field.onEndEdit += config.Action;
			}
		}

		protected EllavioDebugButton CreateButton(DebugButtonConfig config)
		{
			// The child object takes the label as its name, and Config then adds the Image, Text
			// and Button to it.
			EllavioDebugButton button = this.CreateChild(config.Label).AddComponent<EllavioDebugButton>();
			button.Config(config);
			return button;
		}

		#region private

		private GameObject CreateChild(string name)
		{
			GameObject child = new GameObject(name);
			child.transform.parent = this.transform;
			return child;
		}

		#endregion
	}
}
