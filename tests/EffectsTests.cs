/*
 * Builds small scenes of one effect or sound component each through Wire and Runtime.Build, then
 * runs frames with Wait and checks transforms, material alpha, destruction and audio clips at set
 * times. With and Player create a named object carrying one component. Player first writes array
 * sizes into Wire.Sizes under "Type.field" keys, and these sizes must be in place before the
 * component is added. Inside each test, every check depends on the total time of all the Wait
 * calls made before it, so the order of the waits matters.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Effect scripts run frame by frame on the engine.</summary>
public class EffectsTests : GameTest
{
	/// <summary>
	/// Creates an object with the given name and adds T through Wire.Add. When set is given, the
	/// caller can change the component right after it is added; with set null the component is
	/// returned unchanged.
	/// </summary>
	static T With<T>(string name, System.Action<T> set = null) where T : Component
	{
		T c = Wire.Add<T>(Wire.Obj(name));
		if (set != null) set(c);
		return c;
	}

	static RPlayer Player()
	{
		// RPlayer gets four sound clips and one clip each for sources 4 and 5. The audio test
		// relies on these counts when it plays sound index 4 and source-5 index 1, both past the
		// end of their arrays.
		Wire.Sizes["RPlayer.soundclips"] = 4;
		Wire.Sizes["RPlayer.source4clips"] = 1;
		Wire.Sizes["RPlayer.source5clips"] = 1;
		return With<RPlayer>("RPlayer");
	}

	[Fact]
	public void TweensMoveScaleFadeAndCallBack()
	{
		// As with the player, the bar and zipzap_power arrays are sized before the build creates
		// the components.
		Wire.Sizes["bar.Stars"] = 3;
		Wire.Sizes["zipzap_power.allItems"] = 4;
		bar stars = null; GameObject zip = null, falling = null; Doors_dallelix doors = null; ArrowAnim arrow = null;
		Runtime.Build(() =>
		{
			Player();
			Wire.Obj("Barscale");
			stars = With<bar>("bar");
			zip = With<zipzap_power>("zipzap").gameObject;
			falling = With<testtween>("falling").gameObject;
			doors = With<Doors_dallelix>("Doors");
			arrow = With<ArrowAnim>("arrow");
			arrow.gameObject.AddComponent<MeshRenderer>();
		});
		// The arrow's alpha is first read 1.5 s after the build (0.3 + 1.2). It is read again 1.5
		// s later (0.3 + 1.2), when it must be back near 1.
		Wait(0.3f);
		stars.ShowOneStar();
		doors.CloseDoors();
		GameObject thrown = Wire.Obj("thrown");
		// After the later 1.2 s and 0.3 s waits, the thrown object must sit exactly on the target
		// (4, 2, 0).
		PerabolicPath.FollowTarget(thrown, MovePath.Perabolic, new Vector3(4, 2, 0), 1);
		Wait(1.2f);
		Assert.InRange(arrow.GetComponent<Renderer>().material.color.a, 0f, 0.15f);
		Wait(0.3f);

		Assert.Equal(-1f, falling.transform.position.y, 2);
		Assert.Equal(new Vector3(4, 2, 0), thrown.transform.position);
		// A destroyed Unity object compares equal to null, so this checks that zipzap_power has
		// removed its own object.
		Assert.True(zip == null);
		Assert.Equal(4.87f, doors.doorUp.transform.position.y, 2);
		Assert.Equal(1, bar.StarCount);
		Assert.Equal(6.097f, stars.Stars[0].transform.localPosition.x, 2);
		Assert.Equal(0.3f, stars.Stars[0].transform.localScale.x, 2);
		Wait(1.2f);
		Assert.InRange(arrow.GetComponent<Renderer>().material.color.a, 0.85f, 1f);

		// The "add Type name" command is used to put a component on a new object, which Find then
		// finds by that name. Pulse is read after 0.3 s and jelly after 0.6 s.
		Do("add Tweens jelly");
		Do("add TransformEffects pulse");
		Wait(0.3f);
		Assert.InRange(Find("pulse").transform.localScale.x, 0.85f, 0.95f);
		Wait(0.3f);
		Assert.InRange(Find("jelly").transform.localScale.y, 0.85f, 0.95f);
	}

	[Fact]
	public void EffectsComeBackResetOnEnableAndGoOnToTheNextPoint()
	{
		Wire.Sizes["rotateInARect.poses"] = 2;
		GameObject ring = null, bob = null, rect = null; Animator anim = null;
		Runtime.Build(() =>
		{
			ring = With<verticalAnimScript>("ring").gameObject;
			ring.AddComponent<MeshRenderer>();
			// bob only changes position: after 0.35 s its x must lie between 2 and 2.4, while its
			// scale stays at 1.
			bob = With<TransformEffects>("bob", t => { t.CustomTransform = TransformType.POSITION; t.IsDefault = true; t.TotalTime = 0.2f; t.ChangeAmount = 0.25f; }).gameObject;
			bob.transform.localPosition = new Vector3(2, 0, 0);
			rect = With<rotateInARect>("rect", r => { r.transform.localPosition = new Vector3(0.3f, 0, 0); r.poses[1].localPosition = new Vector3(1.9f, 0, 0); r.timeToTake = 1; }).gameObject;
			anim = Wire.Obj("char").AddComponent<Animator>();
			CharAnims walker = Wire.Add<CharAnims>(anim.gameObject);
			// The Animator's char_anim parameter is sampled later, and exactly the two values
			// listed here must appear.
			walker.animToplay = new[] { 4, 9 };
			walker.AnimNewDelay = 1;
		});
		Wait(0.35f);
		Assert.InRange(bob.transform.localPosition.x, 2f, 2.4f);
		Assert.Equal(1f, bob.transform.localScale.x);
		Wait(0.15f);
		// Turning ring off and back on must restart its effect: 0.15 s later its alpha is back
		// between 0.9 and 1.
		ring.SetActive(false);
		ring.SetActive(true);
		Wait(0.15f);
		Assert.InRange(ring.GetComponent<Renderer>().material.color.a, 0.9f, 1f);
		Wait(0.55f);
		// At this point 1.2 s have passed (0.35 + 0.15 + 0.15 + 0.55), longer than the one-second
		// timeToTake. An x below 1.8 therefore shows that rect has left pose 1 (x = 1.9) for the
		// next point.
		Assert.InRange(rect.transform.localPosition.x, 0f, 1.8f);

		var picked = new System.Collections.Generic.HashSet<object>();
		// The Animator's private parameters dictionary is read through reflection to get the raw
		// char_anim values. The field name must match the Animator type in use.
		var parameters = (System.Collections.IDictionary)typeof(Animator).GetField("parameters", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(anim);
		// After a 2.4 s lead-in, 20 one-second samples collect the distinct values in a set.
		// Sorting that set lets the comparison with {4, 9} ignore the order the values were picked
		// in.
		Wait(2.4f);
		for (int i = 0; i < 20; i++) { Wait(1); picked.Add(parameters["char_anim"]); }
		Assert.Equal(new object[] { 4, 9 }, picked.OrderBy(v => v));
	}

	[Fact]
	public void MotionAndParticleScriptsTurnTimeAndDestroy()
	{
		RotateObject spinner = null; Rayenabler ray = null; MouseLook look = null; GameObject effect = null, empty = null, sparks = null, kept = null;
		// An empty scene named next is registered so that the LoadLevel call at the end has a
		// scene to load.
		Runtime.Scenes["next"] = () => { };
		Runtime.Build(() =>
		{
			spinner = With<RotateObject>("spinner", r => r.speed = 90);
			ray = With<Rayenabler>("ray");
			GameObject fx = Wire.Obj("effect");
			// With SR_LifeSpan attached, this object must still exist after 1.18 s of waits and be
			// gone after 1.68 s.
			fx.AddComponent<Animator>().states = new[] { "Start", "Complete" };
			fx.AddComponent<SR_LifeSpan>();
			effect = fx;
			empty = With<CFX_AutodestructWhenNoChildren>("empty").gameObject;
			sparks = Wire.Obj("sparks");
			sparks.AddComponent<ParticleSystem>().Play();
			sparks.AddComponent<CFX_AutoDestructShuriken>();
			kept = With<DontDestroy>("kept").gameObject;
			look = With<MouseLook>("look");
		});
		// The expected angles are 1.5 times the command's two numbers: 10 gives a yaw of 15, and 2
		// gives a pitch of -3, stored as 357.
		Do("move 10 2");
		Assert.Equal(15f, look.transform.localEulerAngles.y, 1);
		Assert.Equal(360f - 3f, look.transform.localEulerAngles.x, 1);
		ray.enableIt();
		Wait(1.08f);
		Assert.Equal(99f, spinner.transform.eulerAngles.z, 0);
		Do("add rotateComponent wheel");
		Do("add CFX_AutoRotate fan");
		Wait(0.1f);
		Assert.NotEqual(0f, Find("wheel").transform.eulerAngles.z, 1);
		// The fan must have turned exactly 9 degrees in the 0.1 s wait, while the wheel only has
		// to have moved from zero.
		Assert.Equal(9f, Find("fan").transform.eulerAngles.z, 0);
		// After enableIt, Ray_rot is still on at about 1.18 s and off by 1.68 s. By the earlier
		// point, the childless object and the particle object have already destroyed themselves.
		Assert.True(ray.Ray_rot.activeSelf);
		Assert.True(empty == null);
		Assert.True(sparks == null);
		Wait(0.5f);
		Assert.False(ray.Ray_rot.activeSelf);
		Assert.True(effect == null);

		// Loading another scene removes spinner, but kept survives because of its DontDestroy
		// component.
		Application.LoadLevel("next");
		Wait(0.1f);
		Assert.True(spinner == null);
		Assert.True(kept != null);
	}

	[Fact]
	public void FindAndFitScalesAButtonToTheScreenWidth()
	{
		GUITexture button = null;
		Runtime.Build(() =>
		{
			button = Wire.Obj("PlayButton").AddComponent<GUITexture>();
			button.pixelInset = new Rect(0, 0, 100, 50);
		});
		GUIItils.FindAndFit("PlayButton");
		// Both sides of the inset are scaled by Screen.width / 1280; on a 1920-wide screen, for
		// example, 100 × 50 becomes 150 × 75.
		Assert.Equal(100f * Screen.width / 1280, button.pixelInset.width, 3);
		Assert.Equal(50f * Screen.width / 1280, button.pixelInset.height, 3);
	}

	[Fact]
	public void AudioFollowsTheSwitchesAndChecksClipIndexes()
	{
		// Music is switched off before the build, so the player starts silent until EnableMusic is
		// called.
		PlayerPrefs.SetInt(StoreManager.MusicOn, 0);
		RPlayer player = null;
		Runtime.Build(() => player = Player());
		Assert.False(player.MUSICSOURCE.isPlaying);
		player.EnableMusic();
		Assert.True(player.MUSICSOURCE.isPlaying);

		player.PlayClip(2, 0);
		Assert.Equal(player.soundclips[2], player.SOUNDSOURCE.clip);
		// While sounds are disabled, PlayClip(3, 0) must leave clip 2 on the source.
		player.DisableSounds();
		player.PlayClip(3, 0);
		Assert.Equal(player.soundclips[2], player.SOUNDSOURCE.clip);
		player.EnableSounds();

		// Both indexes are past their arrays (4 of 4 sound clips, 1 of 1 source-5 clip). Even so,
		// the log must hold exactly one NOT ENOUGH CLIPS line, and SOURCE5 must get no clip.
		player.PlayClip(4, 0);
		player.PlaySource5Clip(1, 0);
		Assert.Single(Log.FindAll(l => l == "NOT ENOUGH CLIPS IN ARRAY.."));
		Assert.Null(player.SOURCE5.clip);

		player.PlaySource4Clip(0, 0);
		AudioClip first = player.SOURCE4.clip;
		// Replacing source4clips[0] after a play must not change what the next PlaySource4Clip(0,
		// 0) gives: the same clip object is expected.
		player.source4clips[0] = new AudioClip();
		player.PlaySource4Clip(0, 0);
		Assert.Same(first, player.SOURCE4.clip);
	}
}
