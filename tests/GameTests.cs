// One test a job, through the example's scene and input lines, then the rules those jobs rest on.
// The engine stand-in is one static scene, so these run one after another in this one class.
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	// Builds the example's scene and plays the lines; what is shown after each.
	static string[] play(params string[] lines)
	{
		// Build resets the scene first, so no state carries over from an earlier test.
		Example.Build();
		// Each line is one frame, and entry i is what show printed after line i.
		return lines.Select(Example.Play).ToArray();
	}

	static string[] repeat(int times, string line) => Enumerable.Repeat(line, times).ToArray();

	[Fact]
	public void ChoosingAModeTurnsTheOthersOff()
	{
		// The empty first frame shows that no mode is on before any press.
		var shown = play("", "Exposure", "Focal Range", "Focal Length", "Focal Distance");
		Assert.Contains("mode none", shown[0]);
		Assert.Contains("mode exposure", shown[1]);
		Assert.Contains("mode focalRange", shown[2]);
		Assert.Contains("mode focalLength", shown[3]);
		Assert.Contains("mode focalDistance", shown[4]);
	}

	[Fact]
	public void ExposureRaisesTheLightLevelAndTheGlow()
	{
		// This traces Lighting.setLights: level 1 gives sun 1 × 1.1^1 = 1.1.
		Assert.Contains("light 1 sun 1.1 | glow 1", play("Exposure", "Camera Value=1")[1]);
	}

	[Fact]
	public void ZoomNarrowsAndWidensTheView()
	{
		// The expected values fit 6 degrees a press: 60 - 6 = 54, then two presses back give 54 +
		// 12 = 66.
		var shown = play("Focal Length", "Camera Value=1", "Camera Value=-1", "Camera Value=-1");
		Assert.Contains("fov 54", shown[1]);
		Assert.Contains("fov 66", shown[3]);
	}

	[Fact]
	public void FocalDistanceScalesByItsStep()
	{
		// The expected values fit a factor of 1.1: 10 × 1.1 = 11, then 11 / 1.1 = 10 and 10 / 1.1
		// = 9.09.
		var shown = play("Focal Distance", "Camera Value=1", "Camera Value=-1", "Camera Value=-1");
		Assert.Contains("focus 11 range 15", shown[1]);
		Assert.Contains("focus 9.09 range 15", shown[3]);
	}

	[Fact]
	public void FocalRangeScalesByItsStep()
	{
		// Likewise, 15 × 1.1 = 16.5, then 16.5 / 1.1 / 1.1 = 13.64.
		var shown = play("Focal Range", "Camera Value=1", "Camera Value=-1", "Camera Value=-1");
		Assert.Contains("focus 10 range 16.5", shown[1]);
		Assert.Contains("focus 10 range 13.64", shown[3]);
	}

	[Fact]
	public void AutofocusFocusesOnWhatThePointerIsOver()
	{
		// Traced through Physics.Raycast: offset (0,0,-20), b = -20, d = 400 - 400 + 1 = 1, t = 20
		// - 1 = 19.
		Assert.Contains("autofocus 19 range 28.5", play("")[0]);
	}

	[Fact]
	public void FlashBlinksWhileHeld()
	{
		var shown = play("Camera Flash", "Camera Flash", "Camera Flash", "");
		// Field 7 of the " | "-separated output is the flash intensity, which alternates on each
		// held frame.
		Assert.Equal(new[] { "flash 1", "flash 0", "flash 1", "flash 0" }, shown.Select(s => s.Split(" | ")[7]));
	}

	[Fact]
	public void MouseButtonOneSteadiesTheAim()
	{
		// The first frame shows the aim while mouse 1 is held, and the second shows it after
		// release.
		var shown = play("mouse 1", "");
		Assert.Contains("look 0.8 on", shown[0]);
		Assert.Contains("look 15 on", shown[1]);
	}

	[Fact]
	public void SwitchCameraEntersTheOrbitView()
	{
		var shown = play("Switch Camera")[0];
		Assert.Contains("view orbit", shown);
		Assert.Contains("look 15 off | walk False | turn 135 | terrain Pixel", shown);
	}

	[Fact]
	public void ControllersAreIdleOutsideTheirMode()
	{
		// Without a mode, Camera Value changes nothing. In exposure mode it raises only the light.
		var shown = play("Camera Value=1", "Exposure", "Camera Value=1");
		Assert.Contains("fov 60 | focus 10 range 15 | autofocus 19 range 28.5 | light 0", shown[0]);
		Assert.Contains("fov 60 | focus 10 range 15 | autofocus 19 range 28.5 | light 1", shown[2]);
	}

	[Fact]
	public void GlowNeverFallsBelowZeroNorRisesWhileTheLevelIsNegative()
	{
		var shown = play("Exposure", "Camera Value=-1", "Camera Value=-1", "Camera Value=1", "Camera Value=1");
		// 1.1^-1 = 0.909 rounds to 0.91. The glow stays 0 after the second press down and after
		// the first press up.
		Assert.Contains("light -1 sun 0.91 | glow 0", shown[1]);
		Assert.Contains("light -1 sun 0.91 | glow 0", shown[3]);
		Assert.Contains("light 0 sun 1 | glow 1", shown[4]);
	}

	[Fact]
	public void ZoomStopsOnceItsLimitIsPassed()
	{
		Assert.Contains("fov 90", play(new[] { "Focal Length" }.Concat(repeat(10, "Camera Value=-1")).ToArray()).Last());
		// The limit is checked before the step, so 12 still narrows to 6.
		Assert.Contains("fov 6", play(new[] { "Focal Length" }.Concat(repeat(20, "Camera Value=1")).ToArray()).Last());
	}

	[Fact]
	public void FocusShrinksOnlyWhileAboveTwo()
	{
		// Thirty presses are more than enough, so the values show where shrinking stops.
		Assert.Contains("focus 1.98 range 15", play(new[] { "Focal Distance" }.Concat(repeat(30, "Camera Value=-1")).ToArray()).Last());
		Assert.Contains("focus 10 range 1.84", play(new[] { "Focal Range" }.Concat(repeat(30, "Camera Value=-1")).ToArray()).Last());
	}

	[Fact]
	public void AutofocusOnNothingUsesFixedValues()
	{
		// From (0,1,0) the bottom-left ray reaches x ≈ -15 at z = 20, far outside the rock's
		// radius of 1.
		Assert.Contains("autofocus 650 range 2500", play("pointer=0 0")[0]);
		// A stone at the world's origin does not count when the pointer is over the sky
		new GameObject("Stone").AddComponent<SphereCollider>().radius = 0.5f;
		// This ray tilts up and right, so d = b² - 1 + 0.25 is negative and the stone below is
		// missed.
		Assert.Contains("autofocus 650 range 2500", Example.Play("pointer=600 470"));
	}

	[Fact]
	public void FlashStaysOffWhileTheMainCameraIsOff()
	{
		Assert.All(play("Switch Camera", "Camera Flash", "Camera Flash"), s => Assert.Contains("flash 0", s));
	}

	[Fact]
	public void SwitchingBackRestoresTheFirstPersonViewAndOrbitResetsTheLight()
	{
		// The light is raised to 1 first, so its return to 0 can be seen after entering orbit.
		var shown = play("Exposure", "Camera Value=1", "Switch Camera", "", "Switch Camera");
		Assert.Contains("light 0 sun 1", shown[2]);
		Assert.Contains("view first-person", shown[4]);
		Assert.Contains("look 15 on | walk True | turn 13 | terrain Lightmap", shown[4]);
	}

	static Texture picture() => Example.Find<Renderer>("GUI 3D Panel").material.mainTexture;

	[Fact]
	public void ShutterPutsAPictureOnThePanel()
	{
		// One frame shows both the film count drop and the new texture on the panel.
		Assert.Contains("film 9 |", play("Shutter")[0]);
		var first = picture();
		Assert.NotNull(first);
		// An empty frame releases Shutter, because GetButtonDown needs the name to be unheld in
		// the frame before.
		Example.Play("");
		Assert.Contains("film 8 |", Example.Play("Shutter"));
		// GUI3D makes a new RenderTexture for each picture.
		Assert.NotSame(first, picture());
	}

	[Fact]
	public void ShutterTakesNothingWithNoFilmLeft()
	{
		// Ten press-and-release pairs use up all ten pictures.
		var shots = Enumerable.Range(0, 10).SelectMany(i => new[] { "Shutter", "" }).ToArray();
		Assert.Contains("film 0 |", play(shots).Last());
		var last = picture();
		Assert.Contains("film 0 |", Example.Play("Shutter"));
		Assert.Same(last, picture());
	}

	[Fact]
	public void TutorialLeadsThroughItsStagesToTheClosingNotice()
	{
		// Held names such as "1" share a frame with an axis. Each "wait=" item sets that frame's
		// length in seconds.
		var shown = play("1,Camera Value=1", "2,Camera Value=1", "3,Camera Value=-1", "4,Camera Value=1", "Shutter",
			"Pictures", "", "Pictures", "wait=2", "Switch Camera", "Camera Orbit", "Camera Orbit,Horizontal", "Vertical", "wait=9.9", "wait=0.1");
		// The first frame ends at stage two, before any picture is taken.
		Assert.EndsWith("step 2 | hints step2-1 step2-2 | picture no", shown[0]);
		Assert.Contains("step 6 | hints step6-1 step6-2 step6-3 |", shown[4]);
		// The first "Pictures" press only arms stage six.
		Assert.Contains("step 6 |", shown[5]);
		// The web-player hints of stage seven come two seconds after full screen.
		Assert.Contains("full screen True | step 7 | hints  |", shown[7]);
		// The "wait=2" frame advances the clock two seconds, and the hints are shown after it.
		Assert.Contains("step 7 | hints step7-1 step7-2 step7-3 step7-4 step7-5 |", shown[8]);
		Assert.Contains("step 8 | hints step8-1 step8-2 step8-3 |", shown[9]);
		Assert.Contains("step 9 | hints step9-1 step9-2 step9-3 |", shown[11]);
		// step10 is still shown after a 9.9-second frame.
		Assert.Contains("hints step10 |", shown[13]);
		// After another 0.1 seconds no hint is shown.
		Assert.Contains("hints  |", shown[14]);
	}
}
