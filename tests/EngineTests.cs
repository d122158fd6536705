using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's rules that the game's scripts rest on and that would break quietly.
[Collection("Engine")]
public class EngineTests
{
	public class EngineBase : MonoBehaviour
	{
		public List<string> Heard = new List<string>();
		void hidden() { Heard.Add("hidden"); }
	}

	public class EngineScript : EngineBase
	{
		public GameObject Target;
		public Item[] Items;
		public string AwakeSaw;
		void Awake() { AwakeSaw = Target == null ? "none" : Target.name; }
		void OnDestroy() { Heard.Add("destroyed"); }
		void take(int n) { Heard.Add("take " + n); }
		public IEnumerator Wait(float s)
		{
			Heard.Add("before");
			yield return new WaitForSeconds(s);
			Heard.Add("after " + Time.time.ToString("0.00"));
		}
		public IEnumerator Outer()
		{
			yield return StartCoroutine_Auto(Wait(0.1f));
			Heard.Add("outer done");
		}
	}

	[System.Serializable]
	public class Item
	{
		public string Name;
		public GameObject GameObj;
	}

	static EngineScript NewScript(string name) => (EngineScript)new GameObject(name).AddComponent("EngineScript");

	[Fact]
	public void MessagesReachPrivateAndInheritedMethods()
	{
		Host.Reset();
		EngineScript s = NewScript("a");
		GameObject child = new GameObject("child");
		child.transform.parent = s.transform;
		EngineScript c = (EngineScript)child.AddComponent(typeof(EngineScript));

		s.SendMessage("hidden");
		s.gameObject.SendMessage("take", 3);
		s.BroadcastMessage("take", 4);

		Assert.Equal(new[] { "hidden", "take 3", "take 4" }, s.Heard);
		Assert.Equal(new[] { "take 4" }, c.Heard);
	}

	[Fact]
	public void CoroutinesWaitOnTheFrameClock()
	{
		Host.Reset();
		EngineScript s = NewScript("a");
		s.StartCoroutine(s.Wait(0.5f));
		Assert.Equal(new[] { "before" }, s.Heard);
		for (int i = 0; i < 24; i++) Host.Frame();
		Assert.Single(s.Heard);
		Host.Frame();
		Assert.Equal("after 0.50", s.Heard[1]);

		s.Heard.Clear();
		s.StartCoroutine(s.Outer());
		Host.Run(0.1f);
		Assert.DoesNotContain("outer done", s.Heard);
		Host.Frame();
		Assert.Equal("outer done", s.Heard[2]);
	}

	[Fact]
	public void DestroyTakesEffectAtTheEndOfTheFrame()
	{
		Host.Reset();
		EngineScript s = NewScript("a");
		Object.Destroy(s.gameObject);
		Assert.True(s.gameObject != null);
		Assert.NotNull(GameObject.Find("a"));
		Host.Frame();
		Assert.True(s.gameObject == null);
		Assert.False(s);
		Assert.Null(GameObject.Find("a"));
		Assert.Equal(new[] { "destroyed" }, s.Heard);
	}

	[Fact]
	public void FindFollowsPathsAndSkipsInactiveObjects()
	{
		Host.Reset();
		GameObject a = new GameObject("a"), b = new GameObject("b"), c = new GameObject("c");
		b.transform.parent = a.transform;
		c.transform.parent = b.transform;

		Assert.Same(c, GameObject.Find("a/b/c"));
		Assert.Same(c, GameObject.Find("b/c"));
		Assert.Same(c.transform, a.transform.Find("b/c"));
		Assert.Null(a.transform.Find("c"));
		b.SetActive(false);
		Assert.Null(GameObject.Find("c"));
		Assert.Same(c.transform, a.transform.FindChild("b/c"));
	}

	[Fact]
	public void InstantiateCopiesAViewAndRemapsReferencesInsideIt()
	{
		Host.Reset();
		string saved = Host.ResourcesPath;
		string dir = Directory.CreateTempSubdirectory().FullName;
		try
		{
			File.WriteAllText(Path.Combine(dir, "Box.json"), @"{ ""name"": ""Box"", ""components"": [
				{ ""type"": ""EngineScript"", ""fields"": { ""Target"": ""Lid"", ""Items"": [ { ""Name"": ""lid"", ""GameObj"": ""Lid"" } ] } } ],
				""children"": [ { ""name"": ""Lid"", ""components"": [ { ""type"": ""TextMesh"", ""text"": ""hi"" } ] } ] }");
			Host.ResourcesPath = dir;
			GameObject outside = new GameObject("outside");
			GameObject template = (GameObject)Resources.Load("Box");
			Assert.DoesNotContain(template, Host.Objects);

			GameObject copy = (GameObject)Object.Instantiate(template);
			EngineScript s = copy.GetComponent<EngineScript>();
			Transform lid = copy.transform.Find("Lid");
			Assert.Equal("Box(Clone)", copy.name);
			Assert.Same(lid.gameObject, s.Target);
			Assert.Same(lid.gameObject, s.Items[0].GameObj);
			Assert.Equal("Lid", s.AwakeSaw);
			Assert.Equal("hi", ((TextMesh)lid.GetComponent("TextMesh")).text);

			s.Target = outside;
			EngineScript again = ((GameObject)Object.Instantiate(copy)).GetComponent<EngineScript>();
			Assert.Same(outside, again.Target);
			Assert.NotSame(s.Items[0], again.Items[0]);
		}
		finally
		{
			Host.ResourcesPath = saved;
			Directory.Delete(dir, true);
		}
	}
}
