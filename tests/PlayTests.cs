/*
 * Plays through the cleaning screens: rubbish into the bin, rubbing a stain, wiping four kitchen
 * stains in turn, and vacuuming a stain whose sprite pixels are erased. Item, Bin and Stain build
 * the tagged objects with colliders that the scripts look for. Each test wires fields in
 * Host.LoadScene, then drags or rubs and advances time. It checks active flags, alphas, positions,
 * Animator states and printed sound lines.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;

public class PlayTests : Scene
{
	/// <summary>
	/// The item is tagged with its own name, so FindGameObjectsWithTag("ItemClean") finds every
	/// rubbish item.
	/// </summary>
	static GameObject Item(string name, float x, float y, GameObject parent = null)
	{
		GameObject item = Make(name, x, y, parent);
		item.tag = name;
		item.AddComponent<SpriteRenderer>().sortingOrder = 4;
		Box(item, 0.5f);
		return item;
	}

	/// <summary>
	/// The bin sits at (4,-2), with its lid collider Napthungrac as a child at (4,-1), the drop
	/// point. Its tween target is (10,-2).
	/// </summary>
	static GameObject Bin()
	{
		GameObject bin = Make("Thungrac", 4, -2);
		bin.AddComponent<Animator>();
		bin.AddComponent<TweenManager>().posNew = new Vector3(10, -2, 0);
		Box(Make("Napthungrac", 4, -1, bin));
		return bin;
	}

	[Fact]
	public void FirstPlayScreenPutsTheRubbishInTheBinThenShowsTheMop()
	{
		GameObject bin = null, mop = null, control = null, mouth = null;
		var items = new GameObject[2];
		Host.LoadScene(() =>
		{
			Stage();
			bin = Bin();
			GameObject help1 = Make("Help1", active: false), help2 = Make("Help2", active: false);
			GameObject particles = Make("Particles", active: false);
			mop = Make("Choilau", active: false);
			for (int i = 0; i < items.Length; i++)
			{
				// Items are placed at x = -4 + 2i, that is -4 and -2.
				items[i] = Item("ItemClean", -4 + 2 * i, -2);
				Man1_ItemClean item = items[i].AddComponent<Man1_ItemClean>();
				item.TargetOJ = item.thungrac = bin;
				item.TargetOJLeft = item.TargetOJRight = bin.transform;
				item.ParticlesEff = particles;
				item.help1 = help1;
				item.help2 = help2;
			}
			control = Make("Control", active: false);
			DragItemToClean drag = control.AddComponent<DragItemToClean>();
			drag.help1 = help1;
			drag.help2 = help2;
			drag.Choilau = mop;
			GameObject mom = Make("Mom", 6, -1);
			MomMove_Play1 move = mom.AddComponent<MomMove_Play1>();
			move.Thungrac = bin;
			move.MyControl = control;
			move.Mieng = mouth = Make("Mieng", 6, 0, mom, false);
		});
		// By 1.6 s the mouth shows and the start sound has played. By 6.2 s the mouth is hidden,
		// Control is on, the bin is in state 1 and Help1 shows.
		Host.Run(1.6f);
		Assert.True(mouth.activeSelf);
		Assert.Contains("sound: start", Output);
		Host.Run(4.6f);
		Assert.False(mouth.activeSelf);
		Assert.True(control.activeSelf);
		Assert.Equal(1, bin.GetComponent<Animator>().GetInteger("state"));
		Assert.True(GameObject.Find("Help1").activeSelf);

		Vector3 home = items[0].transform.position;
		// Dropped at (1,-2), away from the lid, the item returns to its start.
		Drag(home, new Vector3(1, -2, 0));
		Assert.Equal(home, items[0].transform.position);
		foreach (GameObject item in items) Drag(item.transform.position, new Vector3(4, -1, 0));
		// After 2.8 s, items[1] is at y = -2.2, no ItemClean tag remains, the bin is in state 2
		// and done has played. A further 4.5 s sees the bin at (10,-2) and the mop shown.
		Host.Run(2.8f);
		Assert.Equal(-2.2f, items[1].transform.position.y, 3);
		Assert.Empty(GameObject.FindGameObjectsWithTag("ItemClean"));
		Assert.Equal(2, bin.GetComponent<Animator>().GetInteger("state"));
		Assert.Contains("sound: done", Output);
		Host.Run(4.5f);
		Assert.Equal(new Vector3(10, -2, 0), bin.transform.position);
		Assert.True(mop.activeSelf);
	}

	static GameObject Stain(string name, float x, float size = 1)
	{
		GameObject stain = Make(name, x, 0);
		stain.AddComponent<SpriteRenderer>();
		Box(stain, size);
		return stain;
	}

	[Fact]
	public void RubbingToolFadesItsStainThenShowsTheNextGoesHomeAndSendsItsMessage()
	{
		GameObject tool = null, stain = null, next = null, help = null, receiver = null;
		Host.LoadScene(() =>
		{
			Stage();
			stain = Stain("Vet", 2, 2);
			next = Make("Next", active: false);
			help = Make("Help");
			receiver = Make("Receiver");
			receiver.AddComponent<TermOfUse>();
			tool = Make("Tool", -2, 0);
			Box(tool, 0.5f);
			Man1_DrapItemToTarget drag = tool.AddComponent<Man1_DrapItemToTarget>();
			drag.typeAction = Man1_DrapItemToTarget.TypeAction.Drap;
			drag.positionDefaultToUse = new Vector3(-2, 0, 0);
			tool.AddComponent<TweenManager>();
			Cleanvetban3 clean = tool.AddComponent<Cleanvetban3>();
			clean.targetClean = stain;
			clean.NextControl = next;
			clean.particles = Make("Particles", active: false);
			clean.SendMess = true;
			clean.ObjectSend = receiver;
			clean.Mess = "ClosePopup";
			clean.delayTimeToSend = 1;
			clean.help = help;
		});
		// ++frames > 40 first holds on the 41st check. That rub hides the help and only partly
		// fades the stain, and the tool ends back at (-2,0).
		int frames = 0;
		Rub(tool, new Vector3(2, 0, 0), () => ++frames > 40);
		Assert.False(help.activeSelf);
		Assert.InRange(stain.GetComponent<SpriteRenderer>().color.a, 0.2f, 0.99f);
		Assert.Equal(new Vector3(-2, 0, 0), tool.transform.position);

		// Once the stain is destroyed, Next shows and done plays. ClosePopup goes out after
		// delayTimeToSend (1 s), so the receiver is still on at 0.9 s and off at 1.1 s, and the
		// tool is destroyed by 1.6 s.
		Rub(tool, new Vector3(2, 0, 0), () => stain == null);
		Assert.True(stain == null);
		Assert.True(next.activeSelf);
		Assert.Contains("sound: done", Output);
		Host.Run(0.9f);
		Assert.True(receiver.activeSelf);
		Host.Run(0.2f);
		Assert.False(receiver.activeSelf);
		Assert.True(tool != null);
		Host.Run(0.5f);
		Assert.True(tool == null);
	}

	[Fact]
	public void DraggedToolFadesItsTargetWithItsStepSoundThenMovesOnAndSendsItsMessage()
	{
		GameObject tool = null, stain = null, receiver = null;
		Host.LoadScene(() =>
		{
			Stage();
			stain = Stain("TargetClean", 2);
			receiver = Make("Receiver");
			receiver.AddComponent<TermOfUse>();
			tool = Make("Tool", -2, 0);
			Box(tool, 0.5f);
			DrapItem drag = tool.AddComponent<DrapItem>();
			drag.typeAction = DrapItem.TypeAction.Drap;
			drag.positionDefaultToUse = new Vector3(-2, 0, 0);
			tool.AddComponent<TweenManager>().posNew = new Vector3(5, 5, 0);
			FadeOutTarget fade = tool.AddComponent<FadeOutTarget>();
			fade.TargetClean = stain;
			fade.particles = Make("Particles", active: false);
			fade.ObjectSendMess = receiver;
			fade.SendMess = "ClosePopup";
			fade.timeDelayToSendMess = 0.5f;
			fade.audioStep = Clip("step");
		});
		Host.Frame();
		// The step clip plays on the first frame, and BG's source must not loop.
		Assert.Equal("sound: step", Output.Trim());
		Assert.False(GameObject.Find("BG").GetComponent<AudioSource>().loop);
		Rub(tool, new Vector3(2, 0, 0), () => stain == null);
		Assert.True(stain == null);
		// ClosePopup arrives after its 0.5 s delay. By 1.1 s the tool has tweened to posNew (5,5).
		Host.Run(0.6f);
		Assert.False(receiver.activeSelf);
		Host.Run(0.5f);
		Assert.Equal(new Vector3(5, 5, 0), tool.transform.position);
	}

	[Fact]
	public void KitchenClothFadesEachOfItsFourStainsAndShowsHelpWhilePressed()
	{
		GameObject tool = null, next = null;
		var stains = new GameObject[4];
		var helps = new GameObject[4];
		Host.LoadScene(() =>
		{
			Stage();
			tool = Make("Khan", -3, 0);
			Box(tool, 0.5f);
			tool.AddComponent<Man1_DrapItemToTarget>().typeAction = Man1_DrapItemToTarget.TypeAction.Drap;
			tool.GetComponent<Man1_DrapItemToTarget>().positionDefaultToUse = new Vector3(-3, 0, 0);
			tool.AddComponent<TweenManager>();
			CleanVetbanbep clean = tool.AddComponent<CleanVetbanbep>();
			for (int i = 0; i < 4; i++)
			{
				// The stains sit at x = 0, 1.5, 3 and 4.5, each of size 0.5, and share the
				// vetbanbep tag.
				stains[i] = Stain("vetbanbep" + (i + 1), 1.5f * i, 0.5f);
				stains[i].tag = "vetbanbep";
				helps[i] = Make("Help" + i, active: false);
			}
			clean.Help1 = helps[0];
			clean.Help2 = helps[1];
			clean.Help3 = helps[2];
			clean.Help4 = helps[3];
			clean.NextControl = next = Make("Next", active: false);
			clean.particles = Make("Particles", active: false);
			clean.audio1 = Clip("wipe");
		});
		Host.Frame();
		Assert.Equal("sound: wipe", Output.Trim());
		for (int i = 0; i < 4; i++)
		{
			// Pressing the cloth shows the current stain's help. One pass onto and off the stain
			// hides the help and leaves the stain's alpha at 0.98.
			Press(tool.transform.position);
			Assert.True(helps[i].activeSelf);
			Vector3 at = stains[i].transform.position;
			Move(at);
			Move(at + new Vector3(0, 1.5f, 0));
			Assert.False(helps[i].activeSelf);
			Assert.Equal(0.98f, stains[i].GetComponent<SpriteRenderer>().color.a, 3);
			for (int n = 0; n < 40 && stains[i] != null; n++)
			{
				Move(at);
				Move(at + new Vector3(0, 1.5f, 0));
			}
			Assert.True(stains[i] == null);
			Release(tool.transform.position);
		}
		// One frame after the fourth stain, Next is on and CleanVetbanbep is off. The tool is
		// destroyed within 1.6 s.
		Host.Frame();
		Assert.True(next.activeSelf);
		Assert.False(tool.GetComponent<CleanVetbanbep>().enabled);
		Host.Run(1.6f);
		Assert.True(tool == null);
	}

	[Theory]
	[InlineData("Mayhutbui")]
	[InlineData("Mayhutmini")]
	public void VacuumClearsTheStainUnderThePointerAndFinishesAtNineTenths(string name)
	{
		GameObject tool = null, next = null;
		Texture2D texture = new Texture2D(20, 20);
		for (int x = 0; x < 20; x++)
			for (int y = 0; y < 20; y++) texture.SetPixel(x, y, new Color(0.5f, 0.5f, 0.5f, 1));
		Host.LoadScene(() =>
		{
			Stage();
			GameObject stain = Make("Vetban");
			stain.AddComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0, 0, 20, 20), new Vector2(0.5f, 0.5f));
			// Next starts active only for Mayhutbui, with its collider disabled.
			next = Make("Next", active: name == "Mayhutbui");
			next.AddComponent<Animator>();
			Box(next).enabled = false;
			tool = Make(name, -3, 0);
			tool.AddComponent<TweenManager>();
			Cleanvetban clean = tool.AddComponent<Cleanvetban>();
			clean.rectWidth = clean.rectHeight = 10;
			clean.vetban = stain;
			clean.NextControl = next;
		});
		// A tap at screen (635,355) erases pixel (0,0) but not (10,10). The source texture keeps
		// alpha 1 there, so the erasing works on a copy.
		Host.Press(635, 355);
		Host.Release(635, 355);
		Texture2D shown = GameObject.Find("Vetban").GetComponent<SpriteRenderer>().sprite.texture;
		Assert.Equal(0, shown.GetPixel(0, 0).a);
		Assert.Equal(1, shown.GetPixel(10, 10).a);
		Assert.Equal(1, texture.GetPixel(0, 0).a);
		Host.Run(1.5f);
		Assert.True(tool != null && next.activeSelf == (name == "Mayhutbui"));

		// More strokes finish the stain, and done must be printed exactly once.
		Host.Press(645, 355);
		Host.Move(635, 365);
		Host.Release(645, 365);
		Host.Press(640, 360);
		Host.Release(640, 360);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Output, "sound: done"));
		// 1.35 s later Next is on, with its collider enabled and state 1 only for Mayhutbui. 0.2 s
		// after that the tool is destroyed.
		Host.Run(1.35f);
		Assert.True(next.activeSelf);
		Assert.Equal(name == "Mayhutbui", next.GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(name == "Mayhutbui" ? 1 : 0, next.GetComponent<Animator>().GetInteger("state"));
		Host.Run(0.2f);
		Assert.True(tool == null);
	}
}
