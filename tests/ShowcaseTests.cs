/*
 * Loads the Showcase scene and drives its buoyancy, gravity, lighting, particle, rotation,
 * image-effect and share scripts through the frame loop. Buoyancy tests wait until the crate
 * reaches the water, then set its position or velocity directly and take one Engine.Step to see
 * the response. Gravity tests add Probe bodies at chosen points and layers and compare one frame's
 * velocity change with the expected force.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ShowcaseTests : Play
{
	static BuoyancyObject Crate => Get<BuoyancyObject>("Crate");

	/// <summary>
	/// A 2 kg box body without gravity at y 0, so any velocity it gains in a step comes from the
	/// scene's attractors.
	/// </summary>
	static Rigidbody Probe(float x, float z, int layer)
	{
		GameObject probe = new GameObject("Probe") { layer = layer };
		probe.transform.position = new Vector3(x, 0, z);
		probe.AddComponent<BoxCollider>();
		Rigidbody body = probe.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.mass = 2;
		return body;
	}

	[Fact]
	public void A_crate_dropped_into_the_fluid_gets_drag_and_lift_and_floats()
	{
		Host.Load("Showcase");
		// Four seconds after reaching the water the crate rests between y -1 and 0.5 and moves
		// slowly.
		RunUntil(() => Crate.isFluid, 3);
		Engine.Run(4);
		Assert.InRange(Crate.transform.position.y, -1f, 0.5f);
		Assert.InRange(Crate.rigidbody.velocity.y, -1.5f, 1.5f);
	}

	[Fact]
	public void Volume_of_a_closed_mesh_scales_with_the_object()
	{
		Host.Load("Showcase");
		Crate.transform.localScale = new Vector3(2, 1, 3);
		// A scale of 2 × 1 × 3 gives 6, so the unscaled mesh encloses a volume of 1.
		Assert.Equal(6f, Crate.VolumeOfMesh(Get<MeshFilter>("Crate").sharedMesh), 4);
	}

	[Fact]
	public void Lift_acts_below_the_water_level_only()
	{
		Host.Load("Showcase");
		RunUntil(() => Crate.isFluid, 3);
		Rigidbody body = Crate.rigidbody;
		// Gravity and velocity are cleared so only lift can move the body. At y 0.3 nothing
		// changes, and at y -1 it gains upward speed.
		body.useGravity = false;
		body.velocity = Vector3.zero;
		Crate.transform.position = new Vector3(0, 0.3f, 20);
		Engine.Step();
		Assert.Equal(0f, body.velocity.y);
		Crate.transform.position = new Vector3(0, -1, 20);
		Engine.Step();
		Assert.True(body.velocity.y > 0.1f);
	}

	[Fact]
	public void Entering_the_fluid_multiplies_drag_and_leaving_restores_it()
	{
		Host.Load("Showcase");
		RunUntil(() => Crate.isFluid, 3);
		// In the fluid, drag is 2 and angular drag 0.1, twice the 1 and 0.05 restored once the
		// crate is lifted to y 5.
		Assert.Equal(2f, Crate.rigidbody.drag);
		Assert.Equal(0.1f, Crate.rigidbody.angularDrag, 4);
		Crate.transform.position = new Vector3(0, 5, 20);
		Engine.Step();
		Assert.False(Crate.isFluid);
		Assert.Equal(1f, Crate.rigidbody.drag);
		Assert.Equal(0.05f, Crate.rigidbody.angularDrag, 4);
	}

	[Fact]
	public void A_Fluid_tagged_box_without_BuoyancyFluid_leaves_the_body_out_of_fluid()
	{
		Host.Load("Showcase");
		// Without BuoyancyFluid the water box no longer counts, so the crate sinks below 0 with
		// drag still 1.
		Object.Destroy(Get<BuoyancyFluid>("Water"));
		Engine.Run(2);
		Assert.True(Crate.transform.position.y < 0);
		Assert.False(Crate.isFluid);
		Assert.Equal(1f, Crate.rigidbody.drag);
	}

	[Fact]
	public void The_crate_has_physics_only_while_the_main_camera_sees_it()
	{
		Host.Load("Showcase");
		Assert.False(Crate.rigidbody.isKinematic);
		// Facing the camera away hides the crate, which turns kinematic with its collider off.
		Find("Main Camera").transform.rotation = Quaternion.Euler(0, 180, 0);
		Engine.Step();
		Assert.True(Crate.rigidbody.isKinematic);
		Assert.False(Crate.collider.enabled);
	}

	[Fact]
	public void A_crate_that_keeps_physics_when_unseen_has_it_from_the_start()
	{
		Host.Load("Showcase");
		// The copy is made while unseen, and its flag is cleared before its first frame, so it
		// keeps a dynamic body and an enabled collider.
		Find("Main Camera").transform.rotation = Quaternion.Euler(0, 180, 0);
		GameObject copy = (GameObject)Object.Instantiate(Find("Crate"));
		copy.GetComponent<BuoyancyObject>().DeactiveUponInvisibiltiy = false;
		Engine.Step();
		Assert.False(copy.rigidbody.isKinematic);
		Assert.True(copy.collider.enabled);
	}

	[Fact]
	public void Planet_pulls_with_G_m_M_over_d_and_the_repeller_pushes_away()
	{
		Host.Load("Showcase");
		// Both probes are on layer 8. By G m M over d, the pull is 1 × 2 × 10 / 4 = 5, which is
		// 2.5 acceleration on 2 kg. The push from a mass of 1 is -0.5, which is -0.25
		// acceleration. One frame adds that times FrameTime to velocity z.
		Rigidbody pulled = Probe(30, 16, 8), pushed = Probe(60, 16, 8);
		Engine.Step();
		Assert.Equal(1f * 2 * 10 / 4 / 2 * Engine.FrameTime, pulled.velocity.z, 5);
		Assert.Equal(-1f * 2 * 1 / 4 / 2 * Engine.FrameTime, pushed.velocity.z, 5);
		Assert.True(Get<Rigidbody>("Moon").velocity.x < 0);
	}

	[Fact]
	public void Bodies_off_the_layer_mask_or_out_of_range_are_untouched()
	{
		Host.Load("Showcase");
		// A probe on layer 0 is off the mask and one at z 8 is out of range, so neither gains
		// velocity.
		Rigidbody offMask = Probe(30, 16, 0), outOfRange = Probe(30, 8, 8);
		Engine.Step();
		Assert.Equal(Vector3.zero, offMask.velocity);
		Assert.Equal(Vector3.zero, outOfRange.velocity);
	}

	[Fact]
	public void A_planet_with_its_own_body_on_the_mask_does_not_pull_itself()
	{
		Host.Load("Showcase");
		GameObject planet = Find("Planet");
		// The planet's own body on the attracted layer stays still, while the Moon is still
		// pulled.
		planet.layer = 8;
		planet.AddComponent<BoxCollider>();
		planet.AddComponent<Rigidbody>().useGravity = false;
		Engine.Step();
		Assert.Equal(Vector3.zero, planet.rigidbody.velocity);
		Assert.True(Get<Rigidbody>("Moon").velocity.x < 0);
	}

	[Fact]
	public void Candle_flickers_its_green_and_cookies_cycle_round()
	{
		Host.Load("Showcase");
		Light lamp = Get<Light>("CookieLight");
		Assert.Equal("cookie0", lamp.cookie.name);
		var greens = new HashSet<float>();
		// Over 60 frames each green value stays within 0.7 to 1, with 10 to 25 distinct values, so
		// the colour changes on some frames only. The cookie reaches cookie1 in that second and
		// wraps back to cookie0 2.1 seconds later.
		for (int i = 0; i < 60; i++)
		{
			Engine.Step();
			Assert.InRange(Get<Light>("Candle").color.g, 0.7f, 1f);
			greens.Add(Get<Light>("Candle").color.g);
		}
		Assert.InRange(greens.Count, 10, 25);
		Assert.Equal("cookie1", lamp.cookie.name);
		Engine.Run(2.1f);
		Assert.Equal("cookie0", lamp.cookie.name);
	}

	[Fact]
	public void Fountain_bursts_on_its_timer_and_taps_set_off_the_sparks_and_the_bell()
	{
		Host.Load("Showcase");
		ParticleSystem fountain = Get<ParticleSystem>("Fountain");
		// The first burst with its splash falls between 0.9 and 1.1 seconds, and the next comes
		// within 2 more seconds. Taps fire the sparks once with a crackle and ring the bell.
		Engine.Run(0.9f);
		Assert.Equal(0, fountain.bursts);
		Engine.Run(0.2f);
		Assert.Equal(1, fountain.bursts);
		Assert.Equal("splash", Get<AudioSource>("Fountain").lastPlayed.name);
		Engine.Run(2);
		Assert.Equal(2, fountain.bursts);
		TapOn("Sparks");
		Assert.Equal(1, Get<ParticleSystem>("Sparks").bursts);
		Assert.Equal("crackle", Get<AudioSource>("Sparks").lastPlayed.name);
		TapOn("Bell");
		Assert.Equal("ding", Get<AudioSource>("Bell").lastPlayed.name);
	}

	[Fact]
	public void Spinners_turn_by_time_and_by_frame()
	{
		Host.Load("Showcase");
		// Half a second here is 31 frames: Spinner turns 90 degrees per second at 1/60 s a frame,
		// CircleLoop 0.03 and Turner 2 degrees per frame.
		Engine.Run(0.5f);
		Assert.Equal(90 * 31 / 60f, Find("Spinner").transform.localEulerAngles.y, 2);
		Assert.Equal(0.03f * 31, Find("CircleLoop").transform.localEulerAngles.z, 2);
		Assert.Equal(2f * 31, Find("Turner").transform.localEulerAngles.y, 2);
	}

	[Fact]
	public void Each_frame_passes_through_sepia_twirl_and_vortex_with_their_values()
	{
		Host.Load("Showcase");
		// lastFrame holds the final pass, and following source walks back through Vortex, then
		// Twirl, then Sepia, checking each shader's values.
		RenderTexture frame = Get<Camera>("Main Camera").lastFrame;
		Assert.Equal("Vortex", frame.drawnWith.name);
		Assert.Equal(0.4f, frame.drawnWith.GetVector("_Radius").x, 4);
		Assert.Equal(50f, frame.drawnWith.GetFloat("_Angle"));
		Assert.Equal("Twirl", frame.source.drawnWith.name);
		Assert.Equal(0.3f, frame.source.drawnWith.GetVector("_Radius").y, 4);
		Assert.Equal(0.5f, frame.source.drawnWith.GetVector("_Center").x, 4);
		Assert.Equal("Sepia", frame.source.source.drawnWith.name);
	}

	[Fact]
	public void Share_buttons_share_through_the_ads_sdk()
	{
		Host.Load("Showcase");
		// Each tap logs a call into the Ads SDK, and only the start of each line is matched.
		TapOn("Whatsapp");
		TapOn("twitter");
		TapOn("messenger");
		Assert.Contains("Ads SDK: WhatsappShare(", Log);
		Assert.Contains("Ads SDK: TwitterShare(", Log);
		Assert.Contains("Ads SDK: FBMessangerShare(", Log);
	}
}
