/*
 * Each test runs one script by hand: Script puts it on a new GameObject at a given position, the
 * test calls its messages directly and steps coroutines with MoveNext, then reads the results from
 * shared static state, namely transforms, GUI.calls, Input, Application.loadedLevel and the ad
 * classes' records. The constructor resets timing, screen size, keys and the GUI record before
 * every test, so layouts measure against 1024 by 768 and no key carries over.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the tests run one at a time over static state.
public class ScriptTests
{
	public ScriptTests()
	{
		Time.deltaTime = 0.1f;
		Screen.width = 1024;
		Screen.height = 768;
		// Called twice so both the held and the previous set are empty, and no key from an earlier
		// test reads as released.
		Input.SetHeld();
		Input.SetHeld();
		GUI.calls.Clear();
	}

	static T Script<T>(Vector3 position) where T : MonoBehaviour, new()
	{
		GameObject added = new GameObject(typeof(T).Name);
		added.transform.position = position;
		return added.AddComponent<T>();
	}

	[Fact]
	public void FollowEasesHeightAndYawTheShortWayAndLooksAtTarget()
	{
		SmoothFollow idle = Script<SmoothFollow>(new Vector3(1f, 2f, 3f));
		idle.LateUpdate();
		Assert.Equal(new Vector3(1f, 2f, 3f), idle.transform.position);
		SmoothFollow follow = Script<SmoothFollow>(new Vector3(0f, 0f, 0f));
		follow.transform.rotation = Quaternion.Euler(0f, 350f, 0f);
		follow.target = Script<SmoothFollow>(new Vector3(5f, 7f, 20f)).transform;
		follow.target.rotation = Quaternion.Euler(0f, 10f, 0f);
		follow.LateUpdate();
		// Yaw 350 + 0.3 * 20 = 356; height 0 + 0.2 * 12 = 2.4.
		Vector3 at = follow.transform.position;
		Assert.Equal(-10f + 10f * MathF.Sin(4f * Mathf.Deg2Rad), at.x, 3);
		Assert.Equal(2.4f, at.y, 3);
		Assert.Equal(20f - 10f * MathF.Cos(4f * Mathf.Deg2Rad), at.z, 3);
		// The follower ends facing the target, compared through Quaternion.LookRotation.
		Assert.Equal(Quaternion.LookRotation(follow.target.position - at).eulerAngles, follow.transform.eulerAngles);
	}

	[Fact]
	public void LookAtTurnsSmoothlyOrAtOnceAndFreezesRigidbody()
	{
		LooksAt(Script<SmoothLookAt>(default));
		LooksAt(Script<SmoothLookAtVariant>(default));
	}

	/// <summary>
	/// dynamic lets one check serve both script types, whose members are found at run time by name.
	/// </summary>
	static void LooksAt(dynamic look)
	{
		GameObject added = look.gameObject;
		added.rigidbody = new Rigidbody();
		look.target = Script<Splash>(new Vector3(10f, 0f, 0f)).transform;
		look.Start();
		look.LateUpdate();
		Transform turned = look.transform;
		// From the origin the target at (10, 0, 0) lies at yaw 90; the smooth step reaches 54, 0.6
		// of the turn, and the direct turn the full 90.
		Assert.Equal(54f, turned.eulerAngles.y, 2);
		look.smooth = false;
		look.LateUpdate();
		Assert.Equal(90f, turned.eulerAngles.y, 2);
		Assert.True(added.rigidbody.freezeRotation);
	}

	[Fact]
	public void SplashCoversScreenThenLoadsLevelOneAfterTwoSeconds()
	{
		Splash splash = Script<Splash>(default);
		splash.OnGUI();
		Assert.Equal(("DrawTexture", new Rect(0f, 0f, 1024f, 768f), ""), GUI.calls.Single());
		// Start is stepped by hand: it first yields a two-second wait and loads level 1 only when
		// resumed.
		IEnumerator start = splash.Start();
		start.MoveNext();
		Assert.Equal(2f, ((WaitForSeconds)start.Current).seconds);
		Assert.Equal(0, Application.loadedLevel);
		start.MoveNext();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MapDrawsIconCentredOnScaledFlippedPosition()
	{
		map minimap = Script<map>(new Vector3(290f, 0f, 725f));
		minimap.Update();
		minimap.OnGUI();
		// Index 1 because OnGUI records one call before the box; at size 11 the box keeps its
		// centre (10, 25), so its corner moves from (5, 20) to (4.5, 19.5), and since calls
		// accumulate it sits at index 3.
		Assert.Equal(("Box", new Rect(5f, 20f, 10f, 10f), ""), GUI.calls[1]);
		minimap.iconSize = 11;
		minimap.Update();
		minimap.OnGUI();
		Assert.Equal(new Rect(4.5f, 19.5f, 11f, 11f), GUI.calls[3].rect);
	}

	[Fact]
	public void ShowcaseSpaceOrNextShowsNextModelWrappingAndApplyShowsItAgain()
	{
		showcaseControl showcase = Script<showcaseControl>(default);
		GameObject[] models = { new GameObject("a"), new GameObject("b") };
		showcase.meshrenders = models;
		Input.SetHeld(KeyCode.Space);
		showcase.Update();
		Assert.Equal(new[] { false, true }, models.Select(m => m.active));
		// After Space showed the second model, a click at the bottom centre moves on and wraps to
		// the first.
		GUI.click = (512f, 750f);
		showcase.OnGUI();
		Assert.Equal(new[] { true, false }, models.Select(m => m.active));
		models[0].active = false;
		GUI.click = (512f, -8000f);
		showcase.OnGUI();
		Assert.True(models[0].active);
	}

	[Fact]
	public void ShowcaseSpinFollowsArrowsAndLeftPressFlipsIt()
	{
		showcaseControl showcase = Script<showcaseControl>(default);
		Input.SetHeld(KeyCode.RightArrow);
		showcase.Update();
		showcase.Update();
		Assert.Equal(2f, showcase.rotationSpeed);
		Input.SetHeld(KeyCode.LeftArrow);
		showcase.Update();
		Assert.Equal(-3f, showcase.rotationSpeed);
		Input.SetHeld();
		showcase.Update();
		Assert.Equal(4f, showcase.rotationSpeed);
		// Turned by (0 + 1 - 2 - 3) * 0.1 degrees.
		Assert.Equal(359.6f, showcase.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void AdmobRequestsOnAwakeAndDisplaysOnceOnly()
	{
		AdmobInterstitial admob = Script<AdmobInterstitial>(default);
		admob.Awake();
		Assert.Equal(AdmobInterstitial.InterUnit_Id, AndroidJavaObject.unitId);
		admob.Update();
		admob.Update();
		Assert.Equal(1, AndroidJavaObject.displays);
	}

	[Fact]
	public void ChartboostShowsAtStartAndAgainWhenEscapeIsReleased()
	{
		ChartBoost chartboost = Script<ChartBoost>(default);
		chartboost.Start();
		Assert.Equal("YOUR_CHARTBOOST_APP_SIGNATURE", Chartboost.CBBinding.appSignature);
		Input.SetHeld(KeyCode.Escape);
		chartboost.Update();
		// Holding Escape adds nothing to the show from Start; releasing it shows Default again.
		Assert.Single(Chartboost.CBBinding.shown);
		Input.SetHeld();
		chartboost.Update();
		Assert.Equal(new[] { "Default", "Default" }, Chartboost.CBBinding.shown);
	}

	[Fact]
	public void HeyzapStartsAndShowsInterstitial()
	{
		Script<HeyZap>(default).Start();
		Assert.Equal("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.publisherId);
		Assert.Single(HZInterstitialAd.shown);
	}
}
