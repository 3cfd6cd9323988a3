/*
 * Scrolls the object along x from _minX down to _maxX at _speed and then wraps back, while y
 * wobbles by a sum of three sines with random frequencies.
 */
using UnityEngine;

public class SinGraph : MonoBehaviour 
{
	private float _timer;
	public float _minX=5;
	public float _maxX=-5;
	public float _speed=-3;
	private float _amplitude=0.5f;
	private float _speed1=2;
	private float _speed2=3;
	private float _speed3=4;
	
	private float _currentPosition;
	
	private Vector3 _startPosition;
	
	private void Awake()
	{
		_speed1 = Random.Range(5f, 10f);
		_speed2 = Random.Range(2f, 14f);
		_speed3 = Random.Range(8f, 20f);
		_currentPosition = _maxX;
		_startPosition = transform.position;
	}
	
	private void Update () 
	{
		_timer += Time.deltaTime;
		_currentPosition += Time.deltaTime * _speed;
		// Awake starts at _maxX, so the first frame already wraps to _minX. With the defaults, a
		// pass of 10 units takes about 3.3 seconds.
		if (_currentPosition < _maxX)
			_currentPosition = _minX;
		
		float value = Mathf.Sin(_speed1*_timer)+Mathf.Sin(_speed2*_timer+2)+Mathf.Sin(_speed3*_timer+1);
		value*=_amplitude;
		
		Vector3 newPos = _startPosition;
		newPos.x += _currentPosition;
		newPos.y += value;
		
		transform.position = newPos;
	} 
}
