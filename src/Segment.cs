using UnityEngine;

/// <summary>
/// Turns a chained segment so its local up points at the body its joint connects to.
/// </summary>
public class Segment : MonoBehaviour
{
	DistanceJoint2D _dj;

	/// <summary>
	/// Degrees per radian, 180/π.
	/// </summary>
	private static float _radToDeg = 180 / Mathf.PI;

	// Start is called before the first frame update
	void Awake()
	{
		_dj = GetComponent<DistanceJoint2D>();
	}

	// Update is called once per frame
	void Update()
	{
		if(_dj.connectedBody != null)
		{
			var b = _dj.connectedBody.transform.position;

			var dif = b - transform.position;

			// Atan2 gives the angle from the x axis; subtracting 90 aligns the sprite's up axis
			// instead.
			transform.eulerAngles = new Vector3(0, 0, _radToDeg * Mathf.Atan2(dif.y, dif.x) - 90);
		}
	}
}
