using UnityEngine;
using UnityStandIn;
using Xunit;

public class ScreenTests : Scene
{
	/// <summary>
	/// Static so that the scene builders and the asserts can share them; each scene's Helps call
	/// replaces the previous world's objects.
	/// </summary>
	static GameObject help1, help2, particles;

	static void Helps()
	{
		help1 = Make("Help1", active: false);
		help2 = Make("Help2", active: false);
		particles = Make("Particles", active: false);
	}

	/// <summary>
	/// Items take their name as tag unless one is passed; the targets below are passed Untagged.
	/// The box sets how close the pointer must press.
	/// </summary>
	static GameObject Thing(string name, float x, float y, float size = 0.5f, string tag = null)
	{
		GameObject go = Make(name, x, y);
		go.tag = tag ?? name;
		go.AddComponent<SpriteRenderer>().sortingOrder = 4;
		Box(go, size);
		return go;
	}

	/// <summary>
	/// posNew is the place the screen later tweens this object to; tests check for that exact
	/// vector after the screen finishes.
	/// </summary>
	static GameObject Mover(string name, float x, float y, Vector3 posNew, bool active = true)
	{
		GameObject go = Make(name, x, y, active: active);
		go.AddComponent<TweenManager>().posNew = posNew;
		return go;
	}

	[Fact]
	public void SecondPlayScreenPutsAwayCupboardToysAndRubbishThenTheClickedItemsThenShowsTheVacuum()
	{
		Control2 control = null;
		GameObject tu = null, door = null, box = null, bin = null, vacuum = null;
		var items = new GameObject[3];
		var clicks = new GameObject[2];
		Host.LoadScene(() =>
		{
			Stage();
			Helps();
			control = Make("Control").AddComponent<Control2>();
			control.help1_a = help1;
			control.help2_a = help2;
			control.thungrac = bin = Mover("Thungrac", 4, -2, new Vector3(10, -2, 0));
			bin.AddComponent<Animator>();
			GameObject mouth = Thing("Napthungrac", 4, -1, 1, "Untagged");
			box = Mover("Hopgiay", 4, 2, new Vector3(10, 2, 0));
			Box(box);
			tu = Thing("Tu", -4, 2, 1, "Untagged");
			TuControl doors = tu.AddComponent<TuControl>();
			doors.Canhtu1 = door = Make("Canhtu1");
			doors.Canhtu2 = Make("Canhtu2");
			doors.GrClean = Make("GrClean");
			control.mayhutbui = vacuum = Make("Mayhutbui", active: false);
			control.cap1 = Make("Cap1");
			control.cap2 = Make("Cap2", active: false);
			control.CharMom = Mover("Mom", 0, -1, new Vector3(-8, -1, 0));
			control.btNext = Make("Next").AddComponent<Animator>();
			control.Mieng = Make("Mieng");
			// Items pair with targets by index: TuClean with Tu, DoChoi with Hopgiay, RacClean
			// with Napthungrac. They sit at x = -3 + 2i, which gives -3, -1 and 1, on y = -2.
			GameObject[] targets = { tu, box, mouth };
			string[] kinds = { "TuClean", "DoChoi", "RacClean" };
			for (int i = 0; i < 3; i++)
			{
				items[i] = Thing(kinds[i], -3 + 2 * i, -2);
				DrapItemClean drag = items[i].AddComponent<DrapItemClean>();
				drag.help1 = help1;
				drag.help2 = help2;
				drag.ControlScreen = control;
				CheckOverlapTargetClean check = items[i].AddComponent<CheckOverlapTargetClean>();
				check.ControlScreen = control;
				check.TargetOJ = targets[i];
				check.TargetOJLeft = check.TargetOJRight = targets[i].transform;
				check.ParticlesEff = particles;
				check.help1 = help1;
				check.help2 = help2;
				check.TagTarget = targets[i].name;
				check.Tu = tu;
				check.Hopgiay = box;
				check.Thungrac = bin;
			}
			// The two click items start with colliders off at x = -1 and 1, and the first is the
			// book. The asserts expect only the drag phase's end to enable them.
			for (int i = 0; i < 2; i++)
			{
				clicks[i] = Thing("ItemClean2", -1 + 2 * i, 1);
				clicks[i].GetComponent<BoxCollider2D>().enabled = false;
				clicks[i].AddComponent<TweenManager>().posNew = new Vector3(0, 5, 0);
				CleanItem2 click = clicks[i].AddComponent<CleanItem2>();
				click.IsBook = i == 0;
				click.Help = help1;
				click.ControlScreen = control;
			}
		});
		control.gameObject.SendMessage("Begin", SendMessageOptions.RequireReceiver);
		// After 6.1 s dragging is on, cap2 shows and the bin's state is 1. help1 sits at (-2.85,
		// -1.4), which is (0.15, 0.6) from the first item at (-3, -2).
		Host.Run(6.1f);
		Assert.True(control.EnableDrap_a);
		Assert.True(control.cap2.activeSelf);
		Assert.Equal(1, bin.GetComponent<Animator>().GetInteger("state"));
		Assert.Equal(new Vector3(-2.85f, -1.4f, 0), help1.transform.position);

		// Each item is dragged to its target's position. 2.2 s later all three finish flags are
		// set, Canhtu1 is destroyed, the bin's state is 2 and the book's collider is on.
		for (int i = 0; i < 3; i++) Drag(items[i].transform.position, items[i].GetComponent<CheckOverlapTargetClean>().TargetOJ.transform.position);
		Host.Run(2.2f);
		Assert.True(control.FinishAction1 && control.FinishAction2 && control.FinishAction3);
		Assert.True(door == null);
		Assert.Equal(2, bin.GetComponent<Animator>().GetInteger("state"));
		Assert.True(clicks[0].GetComponent<BoxCollider2D>().enabled);
		// Three more seconds let Hopgiay and Thungrac reach their posNew at x = 10.
		Host.Run(3);
		Assert.Equal(new Vector3(10, 2, 0), box.transform.position);
		Assert.Equal(new Vector3(10, -2, 0), bin.transform.position);

		// Clicking both items does not show Mayhutbui yet; the next pointer move does. After a
		// second the book is back at its start (-1, 1), while the other item has reached (0, 5).
		Click(clicks[0]);
		Click(clicks[1]);
		Assert.False(vacuum.activeSelf);
		Move(new Vector3(-6, -3, 0));
		Assert.True(vacuum.activeSelf);
		Host.Run(1);
		Assert.Equal(new Vector3(-1, 1, 0), clicks[0].transform.position);
		Assert.Equal(new Vector3(0, 5, 0), clicks[1].transform.position);
	}

	[Fact]
	public void ThirdPlayScreenPutsOutTheFireBinsTheRubbishAndShelvesTheDish()
	{
		Control3 control = null;
		GameObject bin = null, button = null, dish = null, next = null, spot = null;
		var fires = new Animator[2];
		Host.LoadScene(() =>
		{
			Stage();
			Helps();
			control = Make("Control").AddComponent<Control3>();
			control.help1_a = help1;
			control.help2_a = help2;
			control.thungrac = bin = Mover("Thungrac", 4, -2, new Vector3(10, -2, 0));
			// The bin's animator starts disabled; putting out the fire has to enable it along with
			// dragging.
			bin.AddComponent<Animator>().enabled = false;
			Thing("Napthungrac", 4, -1, 1, "Untagged");
			control.CharMom = Mover("Mom", 0, -1, new Vector3(-8, -1, 0));
			control.Mieng = Make("Mieng", active: false);
			control.btNext = Make("Next").AddComponent<Animator>();
			// Two fires are placed at (0, 3) and (1, 3). After Begin and 6.1 s, TurnOff and
			// HelpFire appear. A click sets the second fire's state to 1, and 2 s later the first
			// fire and the button are destroyed.
			for (int i = 0; i < 2; i++) fires[i] = Make("Fire" + i, i, 3).AddComponent<Animator>();
			button = Thing("TurnOff", -5, 3);
			button.SetActive(false);
			button.AddComponent<Animator>();
			TurnoffFire turnOff = button.AddComponent<TurnoffFire>();
			turnOff.fires = fires;
			turnOff.control = control;
			turnOff.btHelp = Make("HelpFire", active: false);
			control.btTurnoffFire = button;

			GameObject rubbish = Thing("RacClean", -2, -2);
			DrapToClean3 drag = rubbish.AddComponent<DrapToClean3>();
			drag.help1 = help1;
			drag.help2 = help2;
			drag.ControlScreen = control;
			CheckOverlapwithTarget3 check = rubbish.AddComponent<CheckOverlapwithTarget3>();
			check.ControlScreen = control;
			check.TargetOJ = check.Thungrac = bin;
			check.TargetOJLeft = check.TargetOJRight = bin.transform;
			check.help1 = help1;
			check.help2 = help2;
			check.TagTarget = "Napthungrac";
			check.ScaleInTarget = check.ScaleOutTarget = 1;
			check.particles = particles;

			Thing("TuDia", -4, 3, 1, "Untagged");
			// Spot, half a unit above TuDia, is the point where the shelved dish must end up.
			spot = Make("Spot", -4, 3.5f);
			// Dia2 waits hidden with its collider off. Shelving the dish turns the collider on at
			// once and shows Dia2 later.
			next = Thing("Dia2", 2, 0);
			next.SetActive(false);
			next.GetComponent<BoxCollider2D>().enabled = false;
			dish = Thing("DiaClean", -3, 0);
			dish.GetComponent<BoxCollider2D>().enabled = false;
			DrapDia move = dish.AddComponent<DrapDia>();
			move.help1 = help1;
			move.help2 = help2;
			move.ControlScreen = control;
			CheckOverLapDiaWithTu shelf = dish.AddComponent<CheckOverLapDiaWithTu>();
			shelf.ControlScreen = control;
			shelf.NextControl = next;
			shelf.TargetTransform = spot.transform;
			shelf.ScaleInTarget = 1;
			shelf.help1 = help1;
			shelf.help2 = help2;
			shelf.TagTarget = "TuDia";
			control.DiaFirst = dish;
		});
		control.gameObject.SendMessage("Begin", SendMessageOptions.RequireReceiver);
		Assert.True(control.Mieng.activeSelf);
		Host.Run(6.1f);
		Assert.True(button.activeSelf);
		Assert.True(GameObject.Find("HelpFire").activeSelf);
		Click(button);
		Assert.Equal(1, fires[1].GetInteger("state"));
		Host.Run(2);
		Assert.True(fires[0] == null && button == null);
		Assert.True(bin.GetComponent<Animator>().enabled && control.EnableDrap_a);

		// Drags the rubbish to Napthungrac at (4, -1). The bin then reports state 1, and 2 s later
		// dragging the dish is allowed and its collider is on.
		Drag(new Vector3(-2, -2, 0), new Vector3(4, -1, 0));
		Host.Run(2.3f);
		Assert.Equal(1, bin.GetComponent<Animator>().GetInteger("state"));
		Host.Run(2);
		Assert.True(control.EnableDrap_b && dish.GetComponent<BoxCollider2D>().enabled);

		// The dish is dropped on TuDia at (-4, 3). After 2.6 s it has settled onto Spot, Dia2 is
		// active and the bin has gone to its posNew.
		Drag(dish.transform.position, new Vector3(-4, 3, 0));
		Assert.True(next.GetComponent<BoxCollider2D>().enabled);
		Host.Run(2.6f);
		Assert.Equal(spot.transform.position, dish.transform.position);
		Assert.True(next.activeSelf);
		Assert.Equal(new Vector3(10, -2, 0), bin.transform.position);
	}

	/// <summary>
	/// isEnd marks the last screen, and online becomes TestConnect's fixed answer. The camera's
	/// FullScreen starts with its banner on, and Thungson starts inactive with an inactive Brush as
	/// its next control.
	/// </summary>
	static Control4 FourthScreen(bool isEnd, bool online)
	{
		Stage();
		Helps();
		Make("Ads").AddComponent<MyAdsManager>();
		GameObject.Find("Main Camera").AddComponent<FullScreen>().EnableBanner = true;
		LoadAdsApp(online);
		Control4 control = Make("Control").AddComponent<Control4>();
		control.help1_a = help1;
		control.help2_a = help2;
		control.isEnd = isEnd;
		control.thungchua = Thing("Thungchua", 0, 3, 1, "Untagged");
		control.thungchua.AddComponent<TweenManager>();
		control.ItemGr = Make("Item");
		control.thungson = Mover("Thungson", 3, 3, Vector3.zero, false);
		control.thungson.AddComponent<Thungson>().NextControl = Make("Brush", active: false);
		control.Nhanvat = Mover("Mom", 0, -1, new Vector3(-8, -1, 0));
		control.btNext = Make("Next").AddComponent<Animator>();
		control.btNext.enabled = false;
		control.Mieng = Make("Mieng", active: false);
		control.menu1 = Make("Menu1", active: false);
		control.menu2 = Make("Menu2", active: false);
		return control;
	}

	/// <summary>
	/// message names what the control object receives when this item is put away. TargetOJ and both
	/// side transforms all point at the one target.
	/// </summary>
	static GameObject Plugin(Control4 control, string name, float x, GameObject target, string message, GameObject parent = null)
	{
		GameObject item = Thing(name, x, -2, tag: "Untagged");
		if (parent != null) item.transform.parent = parent.transform;
		DrapItemToCleanPlugin plugin = item.AddComponent<DrapItemToCleanPlugin>();
		plugin.ControlScreen = control;
		plugin.NameObject = name;
		plugin.help1 = help1;
		plugin.help2 = help2;
		plugin.TargetOJ = target;
		plugin.TargetOJLeft = plugin.TargetOJRight = target.transform;
		plugin.ScaleInTarget = plugin.ScaleOutTarget = 1;
		plugin.ParticlesEff = particles;
		plugin.ObjectSendmess = control.gameObject;
		plugin.SendMessWhenCleanFinish = message;
		return item;
	}

	[Fact]
	public void FourthPlayScreenPutsAwayBothGroupsThenShowsThePaintTinAndItsNextStep()
	{
		Control4 control = null;
		GameObject spot = null;
		var items = new GameObject[3];
		Host.LoadScene(() =>
		{
			control = FourthScreen(false, false);
			// The two Item1 pieces go into Thungchua under ItemGr and report FinishAction1. Item2
			// goes on Gia, reports FinishAction2 and is placed at Spot rather than where it is
			// dropped.
			items[0] = Plugin(control, "Item1", -3, control.thungchua, "FinishAction1", control.ItemGr);
			items[1] = Plugin(control, "Item1", -2, control.thungchua, "FinishAction1", control.ItemGr);
			GameObject shelf = Thing("Gia", 4, 2, 1, "Untagged");
			items[2] = Plugin(control, "Item2", 2, shelf, "FinishAction2");
			DrapItemToCleanPlugin onShelf = items[2].GetComponent<DrapItemToCleanPlugin>();
			onShelf.FixPosInTarget = true;
			onShelf.PosInTarget = (spot = Make("Spot", 4, 2.5f)).transform;
		});
		control.Begin();
		Assert.True(control.Mieng.activeSelf);
		// 4.6 s after Begin dragging is on. Once the first item is stored, help1 moves to (-1.85,
		// -1.4), offset (0.15, 0.6) from the second item at (-2, -2).
		Host.Run(4.6f);
		Assert.True(control.EnableDrap_a && help1.activeSelf);

		Drag(items[0].transform.position, new Vector3(0, 3, 0));
		Host.Run(2.3f);
		Assert.Equal(new Vector3(-1.85f, -1.4f, 0), help1.transform.position);
		Drag(items[1].transform.position, new Vector3(0, 3, 0));
		Drag(items[2].transform.position, new Vector3(4, 2, 0));
		// With both groups done, Item2 rests exactly on Spot and Thungson is shown.
		Host.Run(2.4f);
		Assert.Equal(spot.transform.position, items[2].transform.position);
		Assert.True(control.thungson.activeSelf);

		// NextControlClean shows Brush at once. 1.6 s later Thungson, the stored items and
		// Thungchua are all destroyed.
		control.thungson.SendMessage("NextControlClean", SendMessageOptions.RequireReceiver);
		Assert.True(GameObject.Find("Brush").activeSelf);
		Host.Run(1.6f);
		Assert.True(control.thungson == null);
		Assert.True(items[0] == null && control.thungchua == null);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void LastScreenOnlineHidesTheBannerAndShowsTheMenus(bool online)
	{
		Control4 control = null;
		Host.LoadScene(() => control = FourthScreen(true, online));
		Host.Frame();
		// On the end screen, ActiveNext shows both menus and turns the banner off only when
		// online. Online, the output shows the banner hidden, then the finish sound. btNext is
		// enabled either way.
		control.gameObject.SendMessage("ActiveNext", SendMessageOptions.RequireReceiver);
		Assert.Equal(online, control.menu1.activeSelf && control.menu2.activeSelf);
		Assert.Equal(!online, GameObject.Find("Main Camera").GetComponent<FullScreen>().EnableBanner);
		Assert.Equal(online, Output.Trim().Contains("banner hidden: ca-app-pub-0000000000000000/0000000000\nsound: finish"));
		Assert.True(control.btNext.enabled);
	}
}
