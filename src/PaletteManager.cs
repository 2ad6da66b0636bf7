using Core.Utils;
using UnityEngine;

public class PaletteManager : MonoSingleton<PaletteManager>
{
	public enum ColourLocation
	{
		Background,
		Ring,
		Pole
	}

	// One colour for each location, in the enum's order.
	[SerializeField]
	private Color[] m_palette;

	public Color GetColourForLocation(ColourLocation location)
	{
		return m_palette[(int)location];
	}
}
