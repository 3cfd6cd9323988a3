/*
 * Animates the object's y scale with the product of two sines at random speeds. The object starts
 * hidden and idle until a StartAnalyzing message arrives.
 */
using UnityEngine;

public class MeasureBar : MonoBehaviour 
{
	private float _startTime;
	private float _speed;
	private float _speed2;
	private float _timer;
	private Vector3 _startScale;
	
	private bool _analyze = false;
	
	private void Awake()
	{
		_startTime = Random.Range(0.0f, 5.0f);
		_speed = Random.Range(3.0f, 8.0f);
		_speed2 = Random.Range(3.0f, 8.0f);
		_startScale = transform.localScale;
		_timer = _startTime;
		
		renderer.enabled = false;
	}
	
	private void Update () 
	{
		if (!_analyze)
			return;
		
		_timer += Time.deltaTime;
		float value = (Mathf.Sin(_speed*_timer) * Mathf.Sin(_speed2*_timer + _startTime));
		// Maps the product from -1..1 to 0..1, so the bar ranges from flat to its starting height.
		value = (value / 2 + 0.5f);
		Vector3 newScale = _startScale;
		newScale.y *= value;
		transform.localScale = newScale;
	} 
	
	private void StartAnalyzing()
	{
		_analyze = true;
		renderer.enabled = true;
	}
}
