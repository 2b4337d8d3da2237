using UnityEngine;

/// <summary>
/// Spins the object about its local axes at rotationSpeed degrees per second.
/// </summary>
public class vRotateObject : MonoBehaviour
{
	public Vector3 rotationSpeed;
	Transform myTransform;

	void Start()
	{
		myTransform = transform;
	}

	void Update()
	{
		myTransform.Rotate(rotationSpeed * Time.deltaTime, Space.Self);
	}
}
