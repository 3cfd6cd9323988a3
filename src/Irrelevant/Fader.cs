/*
 * Moves one float toward a target at a constant rate per second and stops exactly on it. Callers
 * start a fade with FadeTo, advance it each frame with Update, and read either the linear value or
 * a cosine-eased one.
 */
using UnityEngine;

namespace Irrelevant
{
public class Fader
{
	private float _value;
	private float _deltaSpeed;
	private float _target;
	private float _fromLastValue;

	public Fader ()
	{
		_fromLastValue = 0;
	}

	public void Update(float deltaTime)
	{
		if (_target != _value)
		{
			_value += _deltaSpeed * deltaTime;

			// Speed is zeroed once the target is reached or passed, so a large deltaTime clamps to
			// the target and ends IsFading.
			if (_deltaSpeed > 0 && _value >= _target)
			{
				_deltaSpeed = 0;
				_value = _target;
			}
			else if (_deltaSpeed < 0 && _value <= _target)
			{
				_deltaSpeed = 0;
				_value = _target;
			}
		}
	}

	public void FadeTo(float target, float time)
	{
		_fromLastValue = _value;
		_target = target;
		_deltaSpeed = (_target - _value) / time;
	}

	public void SetTo(float target)
	{
		_fromLastValue = target;
		_value = target;
		_target = target;
		_deltaSpeed = 0;
	}

	public float GetValue()
	{
		return _value;
	}

	public float GetValueSin()
	{
		if (!IsFading())
			return _value;

		// Progress from 0 to 1 is eased by (cos(tπ+π)+1)/2, so t=0.25 gives about 0.15 and t=0.5
		// gives 0.5.
		float value = (_value - _fromLastValue) / (_target - _fromLastValue);		
		value = (Mathf.Cos(value*Mathf.PI + Mathf.PI) + 1) / 2;		
		value = _fromLastValue + value * (_target - _fromLastValue);
		return value;
	}

	public float GetTargetValue()
	{
		return _target;
	}

	public bool IsFading()
	{
		return Mathf.Abs(_deltaSpeed) > 0;
	}
}
}
