// The start: loads the first play screen, built in code on the engine stand-in, and plays it with
// the pointer as a person would. The stand-in prints what the device would show or sound.
using System;
using UnityEngine;
using UnityStandIn;

GameObject bin = null, mop = null;
var items = new GameObject[3];

Host.LoadScene(() =>
{
	new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
	GameObject bg = new GameObject("BG");
	bg.AddComponent<AudioSource>();
	SoundEffect sound = bg.AddComponent<SoundEffect>();
	sound.audio_start = new AudioClip { name = "start" };
	sound.audio_ItemClean = new AudioClip { name = "item" };
	sound.audio_DoneAction = new[] { new AudioClip { name = "finish" } };

	bin = Make("Thungrac", 4, -2);
	bin.AddComponent<Animator>();
	bin.AddComponent<TweenManager>().posNew = new Vector3(10, -2, 0);
	Make("Napthungrac", 4, -1, bin).AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 0.4f);
	GameObject left = Make("Left", 3.6f, -2, bin), right = Make("Right", 4.4f, -2, bin);
	GameObject help1 = Make("Help1", 0, 0), help2 = Make("Help2", 0, 0);
	help1.SetActive(false);
	help2.SetActive(false);
	GameObject particles = Make("Particles", 0, 0);
	particles.SetActive(false);
	mop = Make("Choilau", -3, 1);
	mop.SetActive(false);

	for (int i = 0; i < items.Length; i++)
	{
		items[i] = Make("ItemClean", -4 + 1.5f * i, -2);
		items[i].tag = "ItemClean";
		items[i].AddComponent<SpriteRenderer>().sortingOrder = 4;
		items[i].AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
		Man1_ItemClean item = items[i].AddComponent<Man1_ItemClean>();
		item.TargetOJ = bin;
		item.TargetOJLeft = left.transform;
		item.TargetOJRight = right.transform;
		item.ParticlesEff = particles;
		item.help1 = help1;
		item.help2 = help2;
		item.thungrac = bin;
	}

	GameObject control = Make("Control", 0, 0);
	control.SetActive(false);
	DragItemToClean drag = control.AddComponent<DragItemToClean>();
	drag.help1 = help1;
	drag.help2 = help2;
	drag.Choilau = mop;

	GameObject mom = Make("Mom", 6, -1);
	GameObject mouth = Make("Mieng", 6, 0, mom);
	mouth.SetActive(false);
	MomMove_Play1 move = mom.AddComponent<MomMove_Play1>();
	move.Thungrac = bin;
	move.MyControl = control;
	move.Mieng = mouth;
});

Host.Run(7);
Drag(items[0].transform.position, new Vector3(1, -2, 0));
foreach (GameObject item in items) Drag(item.transform.position, new Vector3(4, -1, 0));
Host.Run(8);

Console.WriteLine("items outside the bin: " + GameObject.FindGameObjectsWithTag("ItemClean").Length
	+ ", bin state: " + bin.GetComponent<Animator>().GetInteger("state") + ", mop shown: " + mop.activeInHierarchy);

static GameObject Make(string name, float x, float y, GameObject parent = null)
{
	var go = new GameObject(name);
	go.transform.position = new Vector3(x, y, 0);
	if (parent != null) go.transform.parent = parent.transform;
	return go;
}

// Presses at one world point, moves there to the other in ten steps and lets go.
static void Drag(Vector3 from, Vector3 to)
{
	Host.Press(640 + 100 * from.x, 360 + 100 * from.y);
	for (int i = 1; i <= 10; i++)
	{
		Vector3 at = Vector3.Lerp(from, to, i / 10f);
		Host.Move(640 + 100 * at.x, 360 + 100 * at.y);
	}
	Host.Release(640 + 100 * to.x, 360 + 100 * to.y);
}
