/*
 * Unit tests for three rules that need no scene: Fader timing and easing, MovementRecorder
 * sampling and bounds, and TextResources random picks. Parallel runs are switched off for the
 * whole assembly because ScanTests rebuilds a scene through static state (the scene list, Input,
 * Application and console output), which concurrent tests would share.
 */
using System.Collections.Generic;
using Irrelevant;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FaderTests
{
	[Fact]
	public void FadeLandsExactlyOnItsTargetInBothDirections()
	{
		Fader fader = new Fader();
		fader.FadeTo(0.3f, 0.5f);
		fader.Update(0.1f);
		Assert.True(fader.IsFading());
		// A fader starts at 0, so a 0.5 s fade to 0.3 has reached 0.3 * 0.1 / 0.5 = 0.06 after 0.1
		// s. The 10 s update runs far past the duration, and the value must land exactly on 0.3,
		// not beyond it.
		Assert.Equal(0.06f, fader.GetValue(), 4);
		fader.Update(10);
		Assert.Equal(0.3f, fader.GetValue());
		Assert.False(fader.IsFading());

		// A fade downward must also stop exactly on its target, here -20.
		fader.FadeTo(-20, 0.5f);
		fader.Update(10);
		Assert.Equal(-20f, fader.GetValue());
		Assert.False(fader.IsFading());
	}

	[Fact]
	public void GetValueSinEasesBetweenStartAndTarget()
	{
		Fader fader = new Fader();
		fader.SetTo(10);
		fader.FadeTo(20, 1);
		fader.Update(0.25f);
		Assert.Equal(12.5f, fader.GetValue(), 4);
		// A quarter of the way through a fade from 10 to 20, the linear value is 12.5 and the
		// eased value must lag behind it. At half time both values are 15.
		Assert.InRange(fader.GetValueSin(), 10.1f, 12.4f);
		fader.Update(0.25f);
		Assert.Equal(15f, fader.GetValueSin(), 4);
		fader.Update(1);
		Assert.Equal(20f, fader.GetValueSin());
	}

	[Fact]
	public void SetToStopsAFade()
	{
		Fader fader = new Fader();
		fader.FadeTo(1, 2);
		fader.SetTo(-40);
		fader.Update(1);
		Assert.False(fader.IsFading());
		Assert.Equal(-40f, fader.GetValue());
		Assert.Equal(-40f, fader.GetValueSin());
	}
}

public class MovementRecorderTests
{
	[Fact]
	public void SampleLandsInItsTenthOfASecondSlotAndOthersReadZero()
	{
		MovementRecorder recorder = new MovementRecorder();
		recorder.Initialize(4);
		// Sample times go into tenth-of-a-second slots. Time 0.25 lands in slot 2, so reads at 0.2
		// and 0.29 both return it, and 3.99 lands in the slot read at 3.9.
		recorder.RecordValue(0.25f, new Vector3(1, 2, 3));
		recorder.RecordValue(3.99f, new Vector3(4, 5, 6));

		Assert.Equal(2f, recorder.GetValue(0.2f).y);
		Assert.Equal(3f, recorder.GetValue(0.29f).z);
		Assert.Equal(4f, recorder.GetValue(3.9f).x);
		Vector3 unrecorded = recorder.GetValue(1);
		// Slots never written, and times past the recorded span, read as zero.
		Assert.Equal(new Vector3(0, 0, 0), unrecorded);
		Assert.Equal(0f, recorder.GetValue(4.5f).x);
	}

	[Fact]
	public void BoundsStartAroundTheFirstSampleAndGrow()
	{
		MovementRecorder recorder = new MovementRecorder();
		recorder.Initialize(4);
		recorder.RecordValue(0, new Vector3(1, -2, 0));
		// The first sample opens a box 0.2 wide and high around itself.
		Assert.Equal(0.2f, recorder.GetExtentX(), 4);
		Assert.Equal(0.2f, recorder.GetExtentY(), 4);
		Assert.Equal(1f, recorder.GetMiddleX(), 4);
		Assert.Equal(-2f, recorder.GetMiddleY(), 4);

		recorder.RecordValue(0.1f, new Vector3(3, -4, 0));
		// Adding (3, -4) stretches x to 0.9..3 (extent 2.1, middle 1.95) and y to -4..-1.9 (extent
		// 2.1, middle -2.95).
		Assert.Equal(2.1f, recorder.GetExtentX(), 4);
		Assert.Equal(2.1f, recorder.GetExtentY(), 4);
		Assert.Equal(1.95f, recorder.GetMiddleX(), 4);
		Assert.Equal(-2.95f, recorder.GetMiddleY(), 4);

		// Initialize again resets the bounds, so the middle follows only the new sample.
		recorder.Initialize(4);
		recorder.RecordValue(0, new Vector3(-5, 0, 0));
		Assert.Equal(-5f, recorder.GetMiddleX(), 4);
	}
}

public class TextResourcesTests
{
	[Fact]
	public void RandomEntryIsAlwaysOneOfItsEntriesUpToTheLast()
	{
		TextResources texts = new TextResources();
		HashSet<string> seen = new HashSet<string>();
		// 3000 draws make it all but certain that every entry turns up, so a pick range that never
		// reaches the last entry would fail.
		for (int i = 0; i < 3000; i++)
		{
			TextResources.Entry entry = texts.GetRandomEntry();
			Assert.False(string.IsNullOrEmpty(entry.Description));
			seen.Add(entry.Headline);
		}
		Assert.Contains("Accepted", seen);
		Assert.Contains("Impatient", seen);
	}
}
