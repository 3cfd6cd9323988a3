/*
 * Stores positions in ten slots per second of time and tracks the x and y bounds of the recorded
 * samples. This lets a path be replayed by time and normalized by its middle and extent.
 */
using UnityEngine;

public class MovementRecorder 
{
	public MovementRecorder ()
	{
	}

	private float[] _x;
	private float[] _y;
	private float[] _z;

	private float _minX;
	private float _maxX;

	private float _minY;
	private float _maxY;


	private bool _firstValuesSet;

	public void Initialize(float recordTime)
	{
		// Ten slots per second plus ten spare, so a recordTime of 4 gives 50 slots.
		_x = new float[(int)(recordTime*10)+10];
		_y = new float[(int)(recordTime*10)+10];
		_z = new float[(int)(recordTime*10)+10];

		_minX = -0.1f;
		_maxX = 0.1f;

		_minY = -0.1f;
		_maxY = 0.1f;

		_firstValuesSet = false;
	}

	public void RecordValue(float time, Vector3 pos)
	{
		_x[(int)(time*10)] = pos.x;
		_y[(int)(time*10)] = pos.y;
		_z[(int)(time*10)] = pos.z;

		if (_firstValuesSet)
		{
			_minX = (pos.x < _minX) ? pos.x : _minX;
			_maxX = (pos.x > _maxX) ? pos.x : _maxX;

			_minY = (pos.y < _minY) ? pos.y : _minY;
			_maxY = (pos.y > _maxY) ? pos.y : _maxY;
		}
		else
		{
			// The first sample sets bounds 0.1 on either side of it, so each extent is at least
			// 0.2 and is never zero as a divisor.
			_minX = pos.x - 0.1f;
			_maxX = pos.x + 0.1f;

			_minY = pos.y - 0.1f;
			_maxY = pos.y + 0.1f;
			_firstValuesSet = true;
		}
	}

	public Vector3 GetValue(float time)
	{
		Vector3 result = new Vector3();
		result.x = _x[(int)(time*10)];
		result.y = _y[(int)(time*10)];
		result.z = _z[(int)(time*10)];

		return result;
	}

	public float GetMinX()
	{
		return _minX;
	}

	public float GetMaxX()
	{
		// Returns the larger magnitude of the two bounds: a min of -3 and a max of 2 give 3.
		return Mathf.Max(Mathf.Abs(_minX), _maxX);
	}

	public float GetMinY()
	{
		return _minY;
	}

	public float GetMaxY()
	{
		return Mathf.Max(Mathf.Abs(_minY), _maxY);
	}

	public float GetExtentX()
	{
		return _maxX - _minX;
	}

	public float GetExtentY()
	{
		return _maxY - _minY;
	}

	public float GetMiddleX()
	{
		return (_maxX + _minX) / 2.0f;
	}

	public float GetMiddleY()
	{
		return (_maxY + _minY) / 2.0f;
	}
}
