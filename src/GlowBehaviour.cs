using UnityEngine;
using Irrelevant;

/// <summary>
/// Fades the red tint alpha of this renderer between zero and _maxAlpha.
/// </summary>
public class GlowBehaviour : MonoBehaviour 
{
	public float _fadeTime = 0.5f;
	public float _maxAlpha = 0.3019608f;

	private Fader _fader = new Fader();

	private void Awake()
	{
		Color c = new Color(1, 0, 0, 0);
		renderer.material.SetColor("_TintColor", c);
	}

	private void Update () 
	{
		// The material is only written while a fade is running, its last step included.
		if (_fader.IsFading())
		{
			_fader.Update(Time.deltaTime);
			Color c = new Color(1, 0, 0, _fader.GetValue());
			renderer.material.SetColor("_TintColor", c);
		}
	} 
	
	public void FadeIn()
	{
		_fader.FadeTo(_maxAlpha, _fadeTime);
	}

	public void FadeOut()
	{
		_fader.FadeTo(0, _fadeTime);
	}
}
