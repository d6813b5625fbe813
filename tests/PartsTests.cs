/*
 * Checks the small interactive scripts one at a time: DrapItem's tap and drag actions, Conlan, the
 * table and TV, effctrl, TweenManager, TweenPress2, SortingLayer and Timelife, and then how they
 * behave with time paused. Part gives each object an Animator and a collider, then adds the script
 * under test last and returns it. Tests drive the pointer with Click, Press, Move and Release and
 * advance time with Host.Run. They read Animator "state" integers, active flags, positions, scales
 * and printed sound lines.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;

public class PartsTests : Scene
{
	static T Part<T>(string name, float x, float y) where T : Component
	{
		GameObject go = Make(name, x, y);
		go.AddComponent<Animator>();
		Box(go);
		return go.AddComponent<T>();
	}

	static DrapItem Tap(string name, float x, DrapItem.TypeAction kind)
	{
		DrapItem item = Part<DrapItem>(name, x, 0);
		item.typeAction = kind;
		return item;
	}

	[Fact]
	public void DrapItemPlaysItsAnimationMakesItsItemOrIsDraggedBack()
	{
		DrapItem play = null, make = null, drag = null;
		Host.LoadScene(() =>
		{
			new GameObject("Main Camera").AddComponent<Camera>();
			play = Tap("Play", -3, DrapItem.TypeAction.PlayAnimation);
			play.stateActionToPlayAnimation = 3;
			make = Tap("Make", 0, DrapItem.TypeAction.CreatItemToPlay);
			make.ItemToPlay = Make("Toy", active: false);
			make.DisableWhenCreatItem = true;
			drag = Tap("Drag", 3, DrapItem.TypeAction.Drap);
			drag.ShowHelp = true;
			drag.Help1 = Make("Help1");
			drag.Help2 = Make("Help2", active: false);
			drag.positionDefaultToUse = new Vector3(1, -3, 0);
		});
		Click(play.gameObject);
		// PlayAnimation writes stateActionToPlayAnimation into the Animator's "state" integer.
		Assert.Equal(3, play.GetComponent<Animator>().GetInteger("state"));
		Click(make.gameObject);
		// CreatItemToPlay turns ItemToPlay on and, with DisableWhenCreatItem set, turns its own
		// object off.
		Assert.True(make.ItemToPlay.activeSelf);
		Assert.False(make.gameObject.activeSelf);

		// Pressing at (3,0) grabs Drag. While it is held it follows the pointer, with Help2 shown
		// instead of Help1.
		Press(new Vector3(3, 0, 0));
		Move(new Vector3(2, 2, 0));
		Assert.Equal(new Vector3(2, 2, 0), drag.transform.position);
		Assert.True(drag.Help2.activeSelf && !drag.Help1.activeSelf);
		// Released away from any target, the item goes to positionDefaultToUse (1,-3) rather than
		// its start (3,0), and the helps swap back.
		Release(new Vector3(2, 2, 0));
		Assert.Equal(new Vector3(1, -3, 0), drag.transform.position);
		Assert.True(drag.Help1.activeSelf && !drag.Help2.activeSelf);
	}

	[Fact]
	public void ConlanOpensOnATapThenBecomesADraggableTool()
	{
		Conlan conlan = null;
		Host.LoadScene(() =>
		{
			new GameObject("Main Camera").AddComponent<Camera>();
			conlan = Part<Conlan>("Conlan", 0, 0);
			conlan.gameObject.AddComponent<DrapItem>().enabled = false;
			conlan.gameObject.AddComponent<TweenManager>().enabled = false;
			conlan.son = Make("Son");
			conlan.Help1 = Make("Help");
		});
		// A tap hides the help, disables the collider and sets state 1. After 3 s, Son is
		// destroyed, DrapItem and TweenManager are on, help and collider are back, and state is 2.
		Click(conlan.gameObject);
		Assert.False(conlan.Help1.activeSelf || conlan.collider2D.enabled);
		Assert.Equal(1, conlan.GetComponent<Animator>().GetInteger("state"));
		Host.Run(3);
		Assert.True(conlan.son == null);
		Assert.True(conlan.GetComponent<DrapItem>().enabled && conlan.GetComponent<TweenManager>().enabled);
		Assert.True(conlan.Help1.activeSelf && conlan.collider2D.enabled);
		Assert.Equal(2, conlan.GetComponent<Animator>().GetInteger("state"));
	}

	[Fact]
	public void TableGoesHomeShowingTheClothAndTheTvFinishesTheScreenOnce()
	{
		Banchai table = null;
		TV tv = null;
		Host.LoadScene(() =>
		{
			Stage();
			table = Part<Banchai>("Banchai", -3, 3);
			table.gameObject.AddComponent<TweenManager>();
			table.khanlau = Make("Khanlau", active: false);
			tv = Part<TV>("TV", 0, 0);
			tv.btNext = Make("Next").AddComponent<Animator>();
			tv.btNext.enabled = false;
			tv.particles = Make("Particles", active: false);
		});
		table.transform.position = new Vector3(5, 5, 0);
		// RequireReceiver makes Unity report an error if no script on the table has
		// ActiveCleanBontam. The cloth shows at once, and the table is destroyed within 1.6 s.
		table.gameObject.SendMessage("ActiveCleanBontam", SendMessageOptions.RequireReceiver);
		Assert.True(table.khanlau.activeSelf);
		Host.Run(1.6f);
		Assert.True(table == null);

		Click(tv.gameObject);
		Click(tv.gameObject);
		// Two taps print done, then finish. They leave the TV in state 2 with the Next button's
		// Animator enabled.
		Assert.Equal("sound: done\nsound: finish", Output.Trim().Replace("\r", ""));
		Assert.Equal(2, tv.GetComponent<Animator>().GetInteger("state"));
		Assert.True(tv.btNext.enabled);
	}

	[Fact]
	public void EffectControlVibratesPlaysItsSoundLaterAndStartsEachEffect()
	{
		effctrl effects = null;
		Host.LoadScene(() =>
		{
			Stage();
			effects = Make("Effects").AddComponent<effctrl>();
			effects.eff1 = Make("Eff1");
			effects.eff2 = Make("Eff2");
			effects.eff3 = Make("Eff3");
			foreach (GameObject eff in new[] { effects.eff1, effects.eff2, effects.eff3 }) eff.AddComponent<Animator>().enabled = false;
			effects.audio1 = Clip("boom");
		});
		Host.Frame();
		// Vibrate is printed on the first frame and the boom clip by 3.5 s. Begin1 to Begin3 each
		// enable one effect's Animator.
		Assert.Equal("Vibrate", Output.Trim());
		Host.Run(3.5f);
		Assert.EndsWith("sound: boom", Output.Trim());
		foreach (string begin in new[] { "Begin1", "Begin2", "Begin3" }) effects.gameObject.SendMessage(begin, SendMessageOptions.RequireReceiver);
		Assert.True(effects.eff1.GetComponent<Animator>().enabled && effects.eff3.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void TweenManagerMovesOutAndBackAndDestroysOnlyWhenAsked()
	{
		TweenManager tween = null;
		Host.LoadScene(() => (tween = Make("Mover", 1, 1).AddComponent<TweenManager>()).posNew = new Vector3(5, 1, 0));
		tween.MoveToNewPosition();
		Host.Run(0.5f);
		// The move from (1,1) to (5,1) is halfway (x = 3) at 0.5 s and complete at 1 s.
		Assert.Equal(3, tween.transform.position.x, 3);
		Host.Run(0.5f);
		Assert.Equal(new Vector3(5, 1, 0), tween.transform.position);
		tween.MoveToPositionDefault(false);
		Host.Run(1.5f);
		Assert.Equal(new Vector3(1, 1, 0), tween.transform.position);
		tween.transform.position = new Vector3(9, 9, 0);
		// SetPositionDefault snaps back to (1,1), the starting point, whatever the current
		// position is.
		tween.SetPositionDefault();
		Assert.Equal(new Vector3(1, 1, 0), tween.transform.position);
		// With true, the tween destroys its object once it is back home.
		tween.MoveToPositionDefault(true);
		Host.Run(1.5f);
		Assert.True(tween == null);
	}

	[Fact]
	public void PressedButtonSquashesSpringsBackThenSendsItsMessageOnce()
	{
		TweenPress2 press = null;
		Host.LoadScene(() =>
		{
			new GameObject("Main Camera").AddComponent<Camera>();
			press = Part<TweenPress2>("Button", 0, 0);
			press.EnableCallback = press.DisableAnimator = true;
			press.OJCallback = Make("Terms");
			press.OJCallback.AddComponent<TermOfUse>();
			press.MessageCallback = "OpenLinkHome";
			press.timeEff = 0.2f;
		});
		// The scale starts at 1.2. The first tap disables the Animator, and the second squashes
		// the button to 0.8–0.9. After 0.4 s the scale is back at 1, and Output holds exactly one
		// OpenURL line from OpenLinkHome.
		press.transform.localScale = new Vector3(1.2f, 1.2f, 1);
		Click(press.gameObject);
		Assert.False(press.GetComponent<Animator>().enabled);
		Click(press.gameObject);
		Assert.InRange(press.transform.localScale.x, 0.8f, 0.9f);
		Host.Run(0.4f);
		Assert.Equal(new Vector3(1, 1, 1), press.transform.localScale);
		Assert.Equal("OpenURL: http://www.zalratia.com/privacy/", Output.Trim());
	}

	[Fact]
	public void SortingLayerSetsTheOrderAndTimelifeEndsTheObject()
	{
		SortingLayer layer = null;
		Timelife life = null;
		Host.LoadScene(() =>
		{
			(layer = Make("Layered").AddComponent<SortingLayer>()).Layer = 7;
			layer.gameObject.AddComponent<SpriteRenderer>();
			(life = Make("Spark").AddComponent<Timelife>()).Time = 2;
		});
		Host.Run(1.95f);
		// SortingLayer copies Layer into the renderer's sortingOrder.
		Assert.Equal(7, layer.renderer.sortingOrder);
		// With Time = 2, the object is still alive at 1.95 s and destroyed one frame later.
		Assert.True(life != null);
		Host.Frame();
		Assert.True(life == null);
	}

	[Fact]
	public void PausedGameIgnoresTapsDragsAndContactsAndStopsItsTimers()
	{
		GameObject fire = null, item = null;
		DrapItem drag = null;
		TweenManager tween = null;
		Host.LoadScene(() =>
		{
			Stage();
			fire = Make("TurnOff", -3, 2);
			Box(fire);
			TurnoffFire turnOff = fire.AddComponent<TurnoffFire>();
			turnOff.btHelp = Make("HelpFire");
			turnOff.fires = new Animator[0];
			(drag = Tap("Drag", 3, DrapItem.TypeAction.Drap)).positionDefaultToUse = new Vector3(3, 0, 0);
			Box(Make("Napthungrac", 0, -3));
			item = Make("ItemClean", 0, -3);
			Box(item, 0.5f);
			item.AddComponent<Man1_ItemClean>();
			tween = Make("Mover").AddComponent<TweenManager>();
			tween.posNew = new Vector3(5, 0, 0);
		});
		// With timeScale 0, a tap leaves the fire's collider on and a drag leaves the tool at
		// (3,0). The item is not cleaned though it overlaps Napthungrac's collider, and the tween
		// stays at the origin because deltaTime is 0.
		Time.timeScale = 0;
		Click(fire);
		Assert.True(fire.collider2D.enabled);
		Press(new Vector3(3, 0, 0));
		Move(new Vector3(2, 2, 0));
		Assert.Equal(new Vector3(3, 0, 0), drag.transform.position);
		Assert.False(item.GetComponent<Man1_ItemClean>().Cleaned);
		tween.MoveToNewPosition();
		Host.Run(1);
		Assert.Equal(Vector3.zero, tween.transform.position);

		// Restoring timeScale lets the same pending tween reach (5,0) within one second.
		Time.timeScale = 1;
		Host.Run(1);
		Assert.Equal(new Vector3(5, 0, 0), tween.transform.position);
	}
}
