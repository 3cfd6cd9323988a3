/*
 * Drives the whole scanner through the example's Program host, feeding it the same text commands
 * it reads from standard input and checking what it prints and where objects end up. Each test
 * gets a new host, whose constructor resets the static scene, input and quit flag. Console output
 * is captured from before construction, so the Awake and Start calls are visible. Run clears the
 * capture first, so its result holds only the output of its own commands.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs, run through MainBehaviour in the example's scene; each test loads a fresh one.
/// </summary>
public class ScanTests : IDisposable
{
	private TextWriter _console = Console.Out;
	private StringWriter _out = new StringWriter();
	private Program _host;

	public ScanTests()
	{
		// Redirected before the host is built, so the ad calls made during Start land in the
		// capture.
		Console.SetOut(_out);
		_host = new Program();
	}

	public void Dispose()
	{
		// Puts the real console back so later tests and the runner write to it again.
		Console.SetOut(_console);
	}

	private string Run(params string[] commands)
	{
		_out.GetStringBuilder().Clear();
		foreach (string command in commands)
			_host.Run(command);
		return _out.ToString();
	}

	private GameObject Find(string name)
	{
		return _host.Objects.Find(o => o.name == name);
	}

	private float GlowAlpha()
	{
		return Find("Glow").GetComponent<Renderer>().material.GetColor("_TintColor").a;
	}

	/// <summary>
	/// Touch, a move of the finger up and right, 4 s in all, and the pan: ends in ANALIZING.
	/// </summary>
	private string Scan()
	{
		// Each wait is rounded to whole 0.05 s frames, so this holds 1 + 20 + 1 + 70 frames. On
		// the 320 by 480 screen with half height 5, pixel (160, 240) maps to world (0, 0), inside
		// the fingerprint's radius of 1.5, and (220, 300) maps to (1.25, 1.25).
		return Run("touch 160 240", "wait 1", "touch 220 300", "wait 3.5", "release");
	}

	[Fact]
	public void StartShowsIdleAndCreatesTheBannerAndRequestsAnInterstitial()
	{
		string loaded = _out.ToString();
		Assert.Contains("AdMob: smartBanner banner created at TopCenter", loaded);
		Assert.Contains("AdMob: interstitial requested", loaded);
		Assert.Contains("Scanner Ready - Touch to Start", Run("wait 0.1"));
		Assert.False(Find("Bar up").active);
		Assert.False(Find("Measure bar 1").GetComponent<Renderer>().enabled);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}

	[Fact]
	public void TouchOnTheFingerprintStartsCollectingAndBesideItStaysIdle()
	{
		// Pixel (20, 40) maps to about (-2.92, -4.17), outside the fingerprint, so nothing starts.
		Assert.Contains("Scanner Ready", Run("touch 20 40", "wait 0.5"));
		Assert.False(Find("Bar up").active);
		Assert.Equal(0f, GlowAlpha());

		Assert.Contains("Collecting Data", Run("release", "touch 160 240", "wait 0.2", "touch 220 300"));
		Assert.True(Find("Bar up").active && Find("Bar down").active);
		Assert.InRange(GlowAlpha(), 0.1f, 0.3f);
		GameObject particles = Find("Particles");
		Assert.True(particles.GetComponent<ParticleEmitter>().emit);
		// The particles sit on the world point of the second touch.
		Assert.Equal(1.25f, particles.transform.position.x, 3);
		Assert.Equal(1.25f, particles.transform.position.y, 3);
	}

	[Fact]
	public void LiftingEarlyReturnsToIdleAndTheSecondReturnShowsTheInterstitial()
	{
		string first = Run("touch 160 240", "wait 1", "release");
		Assert.Contains("Scanner Ready", first);
		Assert.DoesNotContain("interstitial shown", first);
		Assert.False(Find("Bar up").active);
		Assert.False(Find("Particles").GetComponent<ParticleEmitter>().emit);

		// Touch and release each run one frame, so this is a second short hold.
		Assert.Contains("AdMob: interstitial shown", Run("touch 160 240", "release"));
	}

	[Fact]
	public void HoldingFourSecondsAnalyzesThePathThenShowsAResult()
	{
		Scan();
		// The camera has panned to x = -20, where the analysis particles and measure bars sit.
		Assert.Equal(-20f, Camera.main.transform.position.x);
		Assert.Contains("Analyzing Individual Characteristics", Run("wait 1"));
		GameObject bar = Find("Measure bar 2");
		Assert.True(bar.GetComponent<Renderer>().enabled);
		float height = bar.transform.localScale.y;
		GameObject particles = Find("Particles analysis");
		Vector3 early = particles.transform.position;
		Run("wait 1.5");
		Vector3 late = particles.transform.position;
		Assert.NotEqual(height, bar.transform.localScale.y);
		Assert.True(particles.GetComponent<ParticleEmitter>().emit);
		// The path (0, 0) then (1.25, 1.25), centred on 0.575 and scaled by 4 / 1.35, beside x = -20.
		Assert.Equal(-20 - 0.575f * 4 / 1.35f, early.x, 3);
		Assert.Equal(-0.575f * 4 / 1.35f, early.y, 3);
		Assert.Equal(-18f, late.x, 3);
		Assert.Equal(2f, late.y, 3);

		Run("wait 4");
		// Later the camera moves on to x = -40 for the result.
		Assert.Equal(-40f, Camera.main.transform.position.x);
		string result = Run("wait 0.5");
		// A headline label in the upper rectangle, then the description label below it.
		Assert.Matches(@"\(0, 150, 320, 80\): \w+\n.*\(0, 250, 320, 200\): .*\w", result);
		Color[] colours = { TextResources.black, TextResources.blue, TextResources.green, TextResources.cyan,
			TextResources.red, TextResources.gray, TextResources.purple, TextResources.darkGreen,
			TextResources.darkBlue, TextResources.darkRed };
		// The background is drawn in one of the entries' colours, its alpha rising.
		string[] rgb = Array.ConvertAll(colours, c => c.ToString().Substring(1, 16));
		// The first 16 characters inside the parentheses are r, g and b as Color.ToString prints
		// them, and the second group is the alpha.
		Match first = Regex.Match(result, @"color \((.{16}), (.*)\)");
		Match later = Regex.Match(Run("wait 1"), @"color \((.{16}), (.*)\)");
		Assert.Contains(first.Groups[1].Value, rgb);
		Assert.Equal(first.Groups[1].Value, later.Groups[1].Value);
		Assert.True(double.Parse(later.Groups[2].Value, CultureInfo.InvariantCulture) > double.Parse(first.Groups[2].Value, CultureInfo.InvariantCulture));
	}

	[Fact]
	public void EscapeReturnsToIdleWithTheCameraBackAndQuitsFromIdle()
	{
		Scan();
		// Escape from a finished scan returns to idle and brings the camera back to 0, but does
		// not quit.
		Assert.Contains("Scanner Ready", Run("escape"));
		Assert.Equal(0f, Camera.main.transform.position.x);
		Assert.False(Application.quitRequested);

		// From idle, Escape quits, and Run prints quit instead of drawing.
		Assert.Contains("quit", Run("escape"));
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void ASecondFullScanGlowsAndPansFromTheStart()
	{
		Scan();
		// Another 7 s runs through the result, Escape returns to idle, and 1 s more lets the glow
		// fade out.
		Run("wait 7", "escape", "wait 1");
		Assert.Equal(0f, GlowAlpha());
		Run("touch 160 240", "wait 1");
		Assert.True(Find("Glow").active);
		Assert.Equal(0.3019608f, GlowAlpha(), 3);

		Run("wait 2.9");
		// Stepping frame by frame through the pan checks that the camera stays between 0 and -20
		// throughout and ends at -20. It must restart from 0, not jump or overshoot.
		for (int i = 0; i < 30; i++)
		{
			_host.Frame();
			Assert.InRange(Camera.main.transform.position.x, -20f, 0f);
		}
		Assert.Equal(-20f, Camera.main.transform.position.x);
	}
}
