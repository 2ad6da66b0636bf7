/*
 * Keeps the camera easing toward the spawner's top ring every frame, and picks an orthographic
 * size from the screen's height-to-width ratio at startup.
 */
using Core.Utils;
using UnityEngine;

public class CameraTracker : BaseBehaviour
{
	#region private

	private const float NORMAL_RATIO_ORTHOSIZE = 2.1f;
	private const float TALL_RATIO_ORTHOSIZE = 2.45f;
	private Vector3 m_offset = Vector3.zero;

	[SerializeField]
	private RingSpawner m_spawner;

	#endregion

	#region overrides

	protected override void Awake()
	{
		base.Awake();

		// The starting position, lowered by 0.7, becomes a fixed offset kept from the ring.
		m_offset = this.transform.position;
		m_offset.y -= 0.7f;

		Camera camera = this.GetComponent<Camera>();
		float ratio = (float)Screen.height / Screen.width;

		// A 1080x1920 portrait screen gives 1.78, so the normal size; ratios of 1.4 or less keep
		// the camera's own size.
		if (ratio > 1.8f)
		{
			camera.orthographicSize = TALL_RATIO_ORTHOSIZE;
		}
		else if (ratio > 1.4f)
		{
			camera.orthographicSize = NORMAL_RATIO_ORTHOSIZE;
		}
	}

	protected override void Update()
	{
		base.Update();

		Ring ring = m_spawner.GetTopRing();
		this.transform.position = Vector3.Lerp(this.transform.position, ring.transform.position + m_offset, 0.1f);
	}

	#endregion
}
