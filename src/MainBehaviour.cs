/*
 * Runs a touch-and-result sequence as a state machine. Holding a finger on the fingerprint
 * collider for _touchTime records the pointer path. The camera then slides along x to -20, where a
 * particle emitter replays the path, and then to -40, where a random TextResources entry is shown
 * over a background that fades in. Update advances both faders and then dispatches on _state, and
 * OnGUI draws the text for the same state. Every return to idle goes through StartIdleState, which
 * resets the recorder, camera, glow, emitters and bars.
 */
using UnityEngine;
using Irrelevant;

public class MainBehaviour : MonoBehaviour 
{
	public GameObject _bar1;
	public GameObject _bar2;
	public GameObject _fingerprint;
	public GameObject _glow;

	public GameObject _particleObject;
	public GameObject _particleObjectAnalize;

	public float _touchTime = 4;
	public float _fadeTime = 0.5f;
	public float _analizingTime = 4;

	/// <summary>
	/// Decremented on each StartIdleState call: the first call takes it from 2 to 1 and the second
	/// to 0, which shows or requests an interstitial and restores 2.
	/// </summary>
	private int _idleStateCounter = 2;

	private GlowBehaviour _glowBehaviour;
	private ParticleEmitter _particleEmitter;
	private ParticleEmitter _particleEmitterAnalyze;

	private Vector3 _cameraStartPosition;

	private MovementRecorder _movementRecorder = new MovementRecorder();

	public GUISkin _skin;

	private Fader _cameraFader = new Fader();

	private State _state = State.IDLE;
	private float _timer;

	private TextResources _texts = new TextResources();

	private TextResources.Entry _resultingEntry;
	private Fader _colorFader = new Fader();

	private string _points = string.Empty;
	private float _guiHelpTimer = 0;
	private int _numPoints = 0;
	
	public Texture _guiBackground;	
	public GUIStyle _header;
	
	private enum State
	{
		IDLE,
		TOUCH,
		FADE_TO_ANALZE,
		ANALIZING,
		FADE_TO_RESULT,
		RESULT
	}

	#region MonoBehaviour Messages

	private void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;		
		
		_glowBehaviour = _glow.GetComponent<GlowBehaviour>();
		_particleEmitter = _particleObject.GetComponent<ParticleEmitter>();
		_particleEmitter.emit = false;
		
		_particleEmitterAnalyze = _particleObjectAnalize.GetComponent<ParticleEmitter>();
		_particleEmitterAnalyze.emit = false;
		_cameraStartPosition = Camera.main.transform.position;

		_movementRecorder.Initialize(_touchTime);

		_bar1.active = false;
		_bar2.active = false;
		
		AdMobAndroid.createBanner("ca-app-pub-0000000000000000/0000000001", AdMobAndroidAd.smartBanner, AdMobAdPlacement.TopCenter);
		AdMobAndroid.requestInterstital("ca-app-pub-0000000000000000/0000000002");
	}

	private void Start () 
	{
	}
	
	private void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			if (_state == State.IDLE)
				Application.Quit();
			else
				StartIdleState();
		}

		// Both faders advance before the state handlers read them, so the values used this frame
		// are already current.
		_cameraFader.Update(Time.deltaTime);
		_colorFader.Update(Time.deltaTime);

		switch(_state)
		{
			case State.IDLE: UpdateIdle(); break;
			case State.TOUCH: UpdateTouch(); break;
			case State.FADE_TO_ANALZE: UpdateFadeToAnalize(); break;
			case State.ANALIZING: UpdateAnalizing(); break;
			case State.FADE_TO_RESULT: UpdateFadeToResult(); break;
			case State.RESULT: UpdateResult(); break;
		}

		UpdateGuiHelpTimer();
	}
	
	private void StartIdleState()
	{
		_idleStateCounter--;
		if (_idleStateCounter <= 0)
		{
			if (AdMobAndroid.isInterstitalReady())
				AdMobAndroid.displayInterstital();
			else
				AdMobAndroid.requestInterstital("ca-app-pub-0000000000000000/0000000002");

			_idleStateCounter = 2;
		}

		_movementRecorder.Initialize(_touchTime);
		_state = State.IDLE;
		Camera.main.transform.position = _cameraStartPosition;
		_cameraFader.SetTo(_cameraStartPosition.x);
		// The glow was deactivated when the touch phase ended, so it is reactivated here before
		// fading out.
		_glow.active = true;
		_glowBehaviour.FadeOut();
		
		_particleEmitter.emit = false;
		_particleEmitterAnalyze.emit = false;
		
		_bar1.active = false;
		_bar2.active = false;
	}

	private void StartTouchState()
	{
		_state = State.TOUCH;
		_timer = 0;
		_glowBehaviour.FadeIn();

		_particleEmitter.emit = true;

		_bar1.active = true;
		_bar2.active = true;
	}

	private void UpdateIdle()
	{		
		if (Input.GetMouseButton (0)) 
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit))
			{
				if (hit.collider.gameObject == _fingerprint)
				{
					StartTouchState();
				}
			}
		}
	}

	private void UpdateTouch()
	{
		_timer += Time.deltaTime;

		// Reaching _touchTime with the finger still down starts the camera move to x=-20. Lifting
		// the finger earlier returns to idle.
		if (_timer >= _touchTime)
		{
			_cameraFader.FadeTo(-20, _fadeTime);
			_state = State.FADE_TO_ANALZE;
			_timer = 0;
			_glow.active = false;
			_particleEmitter.emit = false;
			_bar1.active = false;
			_bar2.active = false;
		}
		else
		{
			if (!Input.GetMouseButton(0))
			{
				StartIdleState();
			}
			else
			
			{
				Vector3 mousePos = Input.mousePosition;
				Ray ray = Camera.main.ScreenPointToRay (mousePos);
				// Takes the point on the pointer ray at a distance of the camera's z plus 1 and
				// records it under the current timer. Because _timer stays below _touchTime here,
				// the recorder index stays inside its buffer.
				Vector3 position = ray.GetPoint(Camera.main.transform.position.z+1);
				_movementRecorder.RecordValue(_timer, position);
				
				_particleEmitter.transform.position = position;
			}
		}


	}

	private void UpdateFadeToAnalize()
	{
		_timer += Time.deltaTime;
		Vector3 newPos = (Camera.main.transform.position);
		// The eased fader value gives the slide a slow start and stop. The state ends on the same
		// _fadeTime, so the fade and the state finish together, to within a frame.
		newPos.x = _cameraFader.GetValueSin();
		Camera.main.transform.position = newPos;
		
		if (_timer >= _fadeTime)
		{
			_timer = 0;
			_state = State.ANALIZING;
			
			_particleEmitterAnalyze.emit = true;
			
		}
	}

	private void UpdateAnalizing()
	{
		_timer += Time.deltaTime;
		
		// Replay runs at two thirds of real speed. _timer/1.5 reaches _analizingTime when _timer
		// hits _analizingTime*1.5, so with the defaults of 4 the last index read is 40 in a
		// 50-slot buffer. Reads stay in range only while _analizingTime is no more than about one
		// second above _touchTime.
		Vector3 pos = _movementRecorder.GetValue(_timer/1.5f);
		Vector3 middle = new Vector3(_movementRecorder.GetMiddleX(), _movementRecorder.GetMiddleY(), 0);
		pos-=middle;
		// Centres the path on its bounds and scales each axis so the full extent spans 4 units.
		// For example, minX 1, maxX 3 and x 3 give (3-2)*4/2 = 2.
		pos.x = pos.x*4/_movementRecorder.GetExtentX();
		pos.y = pos.y*4/_movementRecorder.GetExtentY();
		
		// Sent every frame of this state, it reaches components on this object and its children,
		// such as MeasureBar, which starts its animation.
		BroadcastMessage("StartAnalyzing");

		_particleEmitterAnalyze.transform.position = pos + new Vector3(-20, 0, 0);
		
		if (_timer >= _analizingTime*1.5f)
		{
			_state = State.FADE_TO_RESULT;
			_timer = 0;
			_cameraFader.FadeTo(-40, _fadeTime);
			
			_particleEmitterAnalyze.emit = false;
		}
	}

	private void UpdateFadeToResult()
	{
		_timer += Time.deltaTime;
		Vector3 newPos = (Camera.main.transform.position);
		newPos.x = _cameraFader.GetValueSin();
		Camera.main.transform.position = newPos;
		
		if (_timer >= _fadeTime)
		{
			_timer = 0;
			_state = State.RESULT;
			
			_resultingEntry = _texts.GetRandomEntry();
			Debug.Log("Settings resultingEntry");
			
			// SetTo comes first so the fade always starts from 0 and runs to 1 over 2 seconds;
			// OnGUIResult reads the value as background alpha.
			_colorFader.SetTo(0);
			_colorFader.FadeTo(1, 2.0f);
		}
	}

	private void UpdateResult ()
	{

	}
	#endregion
	
	#region GUI
	private void OnGUI()
	{
		// Calculate Matrix
		Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, 
			Quaternion.identity, 
			new Vector3(Screen.width / 320.0f, Screen.height / 480.0f, 1));
		// Scales a 320x480 layout to the screen: on a 640x960 screen, every GUI rect is drawn at
		// twice its size.
		GUI.matrix = matrix;
		
		switch(_state)
		{
			case State.IDLE: OnGUIIdle(); break;
			case State.TOUCH: OnGUITouch(); break;
			case State.ANALIZING: OnGUIAnalizing(); break;
			case State.RESULT: OnGUIResult(); break;
		}
	}

	private void UpdateGuiHelpTimer()
	{
		_guiHelpTimer += Time.deltaTime;
		
		// Every half second the counter cycles 1, 2, 3, 0, and the string gets one more dot than
		// the counter, so it shows 2, 3, 4, then 1 dots.
		if (_guiHelpTimer > 0.5f)
		{
			_points = string.Empty;
			_guiHelpTimer = 0;				
			_numPoints++;
			_numPoints %= 4;

			for (int i = 0; i <= _numPoints; i++)
			{
				_points += ".";
			}
		}
	}
	
	private void OnGUIIdle()
	{
		string s = "Scanner Ready - Touch to Start";
		GUI.Label(new Rect(0, 400, 320, 80), s, _skin.label);
	}
	
	private void OnGUITouch()
	{
		string s = "Collecting Data " + _points;
		GUI.Label(new Rect(0, 400, 320, 80), s, _skin.label);
	}
	
	private void OnGUIAnalizing()
	{
		string s = "Analyzing Individual Characteristics " + _points;
		GUI.Label(new Rect(0, 400, 320, 80), s, _skin.label);
	}
	

	private void OnGUIResult()
	{
		// GUI.color is restored after the background is drawn so the labels are not tinted by the
		// entry colour.
		Color storedColor = GUI.color;
		
		// _resultingEntry is set in the same step that enters RESULT, so it is present whenever
		// this runs.
		Color fadecolor = _resultingEntry.color;
		fadecolor.a = _colorFader.GetValue();
		GUI.color = fadecolor;
		GUI.DrawTexture(new Rect(0, 0, 320, 480), _guiBackground);
		GUI.color = storedColor;

		GUI.Label(new Rect(0, 150, 320, 80), _resultingEntry.Headline, _header);
		GUI.Label(new Rect(0, 250, 320, 200), _resultingEntry.Description, _skin.label);
		GUI.Label(new Rect(0, 450, 320, 30), "Texts originating thefreedictionary.com", _skin.textArea);
	}
	#endregion
}
