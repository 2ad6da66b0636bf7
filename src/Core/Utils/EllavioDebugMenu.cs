/*
 * Base for a debug menu. It declares the config records that pages and buttons are built from and
 * holds two objects set in the scene, m_debugPage and m_pageHolder. In Start, after the base
 * Start, it has the subclass build its pages through AddProjectPages into m_pages, which starts
 * empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Core.Utils
{
	public abstract class EllavioDebugMenu : BaseBehaviour
	{
		public record DebugTextConfig(string Text, Color Color, int FontSize, TextAnchor Anchor);
		public record DebugButtonConfig(string Label, Action Action, Color ButtonColor, Color TextColor);
		public record DebugInputFieldConfig(string Label, InputField.ContentType ContentType, Action<string> Action);

		#region private

		[SerializeField]
		protected GameObject m_debugPage;

		[SerializeField]
		protected GameObject m_pageHolder;

		protected List<EllavioDebugPage> m_pages = new List<EllavioDebugPage>();

		#endregion

		protected abstract void AddProjectPages();

		#region overrides

		protected override void Start()
		{
			base.Start();

			this.AddProjectPages();
		}

		#endregion
	}
}
