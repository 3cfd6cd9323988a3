/*
 * Moves the object along y from its start at _speed units per second, in the direction of
 * _moveDistance's sign, and restarts once the offset passes _moveDistance. With 10 and 4, it loops
 * every 2.5 seconds.
 */
using UnityEngine;

public class MoveBarBehaviour : MonoBehaviour 
{
	private float _timer;
	private Vector3 _startPosition;
	public float _moveDistance = 10.0f;
	public float _speed = 4.0f;
	
	private void Awake()
	{
		_startPosition = transform.position;
	}

	private void Start () 
	{
	}
	
	private void Update () 
	{
		_timer += Time.deltaTime;
		
		float currentOffset = _timer*_speed*Mathf.Sign(_moveDistance);
		
		if (_moveDistance > 0)
		{
			if (currentOffset > _moveDistance)
				_timer = 0;
		}
		else if (currentOffset < _moveDistance)
			_timer = 0;
		
		Vector3 newPos = _startPosition;
		newPos.y += currentOffset;
		
		transform.position = newPos;
	} 
}
