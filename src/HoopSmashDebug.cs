/*
 * Adds one project page to the debug menu by cloning the page template under the page holder and
 * configuring it.
 */
using Core.Utils;
using UnityEngine;
using UnityEngine.UI;

public class HoopSmashDebug : EllavioDebugMenu
{
	protected override void Start()
	{
		base.Start();
	}

	protected override void AddProjectPages()
	{
		GameObject obj = GameObject.Instantiate(m_debugPage, m_pageHolder.transform);
		HoopSmashDebugPage page = obj.AddComponent<HoopSmashDebugPage>();
		page.Config("Hoop Smash");

		m_pages.Add(page);
	}
}
