// Stand-in for the HOTween tweening library: moves a Transform's position along a path, driven by the engine's frame loop.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
	/// <summary>
	/// HOTween.To builds a Tween from the path's waypoints and plays it from a coroutine on one
	/// shared host object, one Step per frame.
	/// </summary>
	public enum PathType { Curved }
	public enum EaseType { Linear }

	public static class HOTween
	{
		// p_duration is a speed in units per second when the parameters are speed based.
		public static void To(Transform target, float p_duration, TweenParms p_parms)
		{
			if (runner == null)
			{
				GameObject host = new GameObject("HOTween");
				Object.DontDestroyOnLoad(host);
				runner = host.AddComponent<Runner>();
			}
			runner.StartCoroutine(Play(new Tween(target, p_duration, p_parms)));
		}

		static Runner runner;

		// The tween's clock: one step per frame, from the frame after the call.
		static IEnumerator Play(Tween tween)
		{
			do yield return null; while (tween.Step(Time.deltaTime));
		}

		internal class Runner : MonoBehaviour { }

		// Constant speed (linear ease) along a Catmull-Rom curve through the waypoints, sampled into short chords.
		internal class Tween
		{
			readonly Transform target;
			readonly List<Vector3> points = new List<Vector3>();
			readonly List<float> at = new List<float>();
			readonly float duration, total;
			readonly bool orient;
			float elapsed;

			internal Tween(Transform target, float p_duration, TweenParms p)
			{
				this.target = target;
				orient = p.path.orient;
				Vector3[] w = p.path.waypoints;
				const int steps = 16;
				points.Add(w[0]);
				at.Add(0);
				for (int i = 0; i + 1 < w.Length; i++)
					for (int s = 1; s <= steps; s++)
					{
						Vector3 q = CatmullRom(i == 0 ? w[0] + (w[0] - w[1]) : w[i - 1], w[i], w[i + 1], i + 2 < w.Length ? w[i + 2] : w[i + 1] + (w[i + 1] - w[i]), s / (float)steps);
						at.Add(at[at.Count - 1] + Vector3.Distance(points[points.Count - 1], q));
						points.Add(q);
					}
				total = at[at.Count - 1] * p.loops;
				duration = p.speedBased ? total / p_duration : p_duration * p.loops;
			}

			static Vector3 CatmullRom(Vector3 a, Vector3 b, Vector3 c, Vector3 d, float t)
			{
				return new Vector3(CatmullRom(a.x, b.x, c.x, d.x, t), CatmullRom(a.y, b.y, c.y, d.y, t), CatmullRom(a.z, b.z, c.z, d.z, t));
			}

			static float CatmullRom(float a, float b, float c, float d, float t)
			{
				return 0.5f * (2 * b + (c - a) * t + (2 * a - 5 * b + 4 * c - d) * t * t + (3 * b - a - 3 * c + d) * t * t * t);
			}

			// Moves the target; false once done or once the target is destroyed.
			internal bool Step(float dt)
			{
				if (target == null) return false;
				elapsed += dt;
				float length = at[at.Count - 1];
				float d = duration <= 0 || elapsed >= duration ? total : total * elapsed / duration;
				if (length > 0 && d < total) d %= length; else d = length;
				int i = 1;
				while (i < at.Count - 1 && at[i] < d) i++;
				float seg = at[i] - at[i - 1];
				Vector3 pos = Vector3.Lerp(points[i - 1], points[i], seg > 0 ? (d - at[i - 1]) / seg : 1);
				if (orient && points[i] != points[i - 1]) target.rotation = Quaternion.LookRotation(points[i] - points[i - 1]);
				target.position = pos;
				return elapsed < duration;
			}
		}
	}

	public class TweenParms
	{
		internal Plugins.PlugVector3Path path;
		internal int loops = 1;
		internal bool speedBased;

		public TweenParms Prop(string p_propName, Plugins.PlugVector3Path p_plugin)
		{
			if (p_propName != "position") throw new System.NotSupportedException(p_propName);
			path = p_plugin;
			return this;
		}

		/// <summary>
		/// A count below 1, including -1, gives one pass here, whereas HOTween plays -1 as endless
		/// loops.
		/// </summary>
		public TweenParms Loops(int p_loops) { loops = System.Math.Max(1, p_loops); return this; }
		/// <summary>
		/// The ease is ignored, so every tween here moves at constant speed, unlike HOTween, which
		/// applies the chosen ease.
		/// </summary>
		public TweenParms Ease(EaseType p_easeType) { return this; }
		public TweenParms SpeedBased(bool p_speedBased) { speedBased = p_speedBased; return this; }
	}
}

namespace Holoville.HOTween.Plugins
{
	public class PlugVector3Path
	{
		internal readonly Vector3[] waypoints;
		internal bool orient;

		public PlugVector3Path(Vector3[] p_path, PathType p_type) { waypoints = p_path; }

		public PlugVector3Path OrientToPath() { orient = true; return this; }
	}
}
