// A small working replacement for the HOTween tween library, written from the scripts' calls:
// HOTween.To moves a Transform's position, localScale or rotation (Euler angles) from where it
// stands to the end values over the duration, advanced once a frame by Time.deltaTime, with
// linear easing, then calls its OnComplete callbacks once. A tween whose target was destroyed
// stops without its callbacks.
using System;
using System.Collections.Generic;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum CallbackType { OnComplete }

	public class TweenParms
	{
		internal readonly List<(string property, object end, bool relative)> props = new List<(string, object, bool)>();

		public TweenParms Prop(string property, object endValue) { return Prop(property, endValue, false); }

		public TweenParms Prop(string property, object endValue, bool isRelative)
		{
			props.Add((property, endValue, isRelative));
			return this;
		}
	}

	public class Tweener
	{
		readonly Transform target;
		readonly float duration;
		readonly List<(string property, Vector3 from, Vector3 to)> props = new List<(string, Vector3, Vector3)>();
		readonly List<TweenDelegate.TweenCallback> onComplete = new List<TweenDelegate.TweenCallback>();
		float elapsed;

		internal Tweener(Transform target, float duration, TweenParms parms)
		{
			this.target = target;
			this.duration = duration;
			foreach (var (property, end, relative) in parms.props)
			{
				Vector3 from = Get(property), to = (Vector3)end;
				props.Add((property, from, relative ? from + to : to));
			}
		}

		public Tweener ApplyCallback(CallbackType callbackType, TweenDelegate.TweenCallback callback)
		{
			onComplete.Add(callback);
			return this;
		}

		Vector3 Get(string property)
		{
			switch (property)
			{
				case "position": return target.position;
				case "localScale": return target.localScale;
				case "rotation": return EulerAngles(target.rotation);
				default: throw new ArgumentException("No tweenable property " + property + " on Transform");
			}
		}

		void Set(string property, Vector3 value)
		{
			if (property == "position") target.position = value;
			else if (property == "localScale") target.localScale = value;
			else target.rotation = Quaternion.Euler(value);
		}

		// The Euler angles (z, then x, then y) of a rotation, in degrees.
		static Vector3 EulerAngles(Quaternion q)
		{
			double m12 = 2 * (q.y * q.z - q.w * q.x), m02 = 2 * (q.x * q.z + q.w * q.y), m22 = 1 - 2 * (q.x * q.x + q.y * q.y);
			double m10 = 2 * (q.x * q.y + q.w * q.z), m11 = 1 - 2 * (q.x * q.x + q.z * q.z);
			const double deg = 180 / Math.PI;
			return new Vector3((float)(Math.Asin(Math.Clamp(-m12, -1, 1)) * deg), (float)(Math.Atan2(m02, m22) * deg), (float)(Math.Atan2(m10, m11) * deg));
		}

		// Moves the tween on; false once it has ended.
		internal bool Advance(float dt)
		{
			if (target == null) return false;
			elapsed += dt;
			float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
			foreach (var (property, from, to) in props) Set(property, Vector3.Lerp(from, to, t));
			if (t < 1) return true;
			foreach (TweenDelegate.TweenCallback callback in onComplete) callback();
			return false;
		}
	}

	public class HOTween
	{
		static readonly List<Tweener> tweens = new List<Tweener>();
		static Updater updater;

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			if (updater == null)
			{
				tweens.Clear();
				var go = new GameObject("HOTween");
				GameObject.DontDestroyOnLoad(go);
				updater = go.AddComponent<Updater>();
			}
			var tween = new Tweener((Transform)target, duration, parms);
			tweens.Add(tween);
			return tween;
		}

		// The one object that runs every tween, once a frame.
		class Updater : MonoBehaviour
		{
			void Update()
			{
				foreach (Tweener tween in tweens.ToArray())
					if (!tween.Advance(Time.deltaTime)) tweens.Remove(tween);
			}
		}
	}
}

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}
