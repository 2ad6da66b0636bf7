/*
 * Applies palette colours to every material of a mesh renderer at start and again on each restart
 * or game over. Each entry pairs a shader property name with a palette location.
 */
using Core.Utils;
using System.Collections.Generic;
using UnityEngine;

public class ColourController : BaseBehaviour
{
	#region private

	[System.Serializable]
	public class ColourData
	{
		public string m_shaderProp;
		public PaletteManager.ColourLocation m_location;
	}

	[SerializeField]
	protected List<ColourData> m_colourData;

	[SerializeField]
	private MeshRenderer m_mesh;

	#endregion

	#region overrides

	protected override void Start()
	{
		base.Start();

		GameEvents.Restart += this.HandleRestart;
		GameEvents.GameOver += this.TryChangeColour;

		this.TryChangeColour();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		GameEvents.Restart -= this.HandleRestart;
		GameEvents.GameOver -= this.TryChangeColour;
	}

	protected virtual void TryChangeColour()
	{
		if (m_mesh == null)
		{
			// Falls back to this object's own renderer when none is set in the inspector.
			m_mesh = this.GetComponent<MeshRenderer>();
		}

		foreach (var data in m_colourData)
		{
			// Renderer.materials returns this renderer's own material instances, so shared
			// materials are left unchanged.
			foreach (var mat in m_mesh.materials)
			{
				mat.SetColor(data.m_shaderProp, MonoSingleton<PaletteManager>.Instance.GetColourForLocation(data.m_location));
			}
		}
	}

	void HandleRestart(bool playerDied)
	{
		this.TryChangeColour();
	}

	#endregion
}
