using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class FrameworkTests
{
	public class Listener : MonoBehaviour
	{
		public List<string> Heard = new List<string>();
		public object Data;

		void plain() { Heard.Add("plain"); }
		void with_data(Notification e) { Heard.Add("with_data"); Data = e.data; }
		IEnumerator later(Notification e)
		{
			Heard.Add("later 1");
			yield return null;
			Heard.Add("later 2");
		}
		void on_press(Notification e) { Heard.Add("press " + ((GameObject)e.data).name); }
		void on_release(Notification e) { Heard.Add("release " + ((GameObject)e.data).name); }
		void on_release_outside(Notification e) { Heard.Add("outside " + ((GameObject)e.data).name); }
	}

	// A plain script on a GuiButton's object, as in the scenes.
	public class Script : MonoBehaviour
	{
		public List<string> Heard = new List<string>();
		void on_press() { Heard.Add("press"); }
		void on_release() { Heard.Add("release"); }
	}

	static Listener NewListener(string name)
	{
		return (Listener)new GameObject(name).AddComponent(typeof(Listener));
	}

	static GameObject NewButtonObject(string name)
	{
		GameObject obj = new GameObject(name);
		obj.layer = 8;
		obj.AddComponent(typeof(BoxCollider));
		return obj;
	}

	static void Click(GameObject pressed, GameObject released)
	{
		Host.Press(pressed);
		Host.Frame();
		Host.Release(released);
		Host.Frame();
	}

	[Fact]
	public void TheHubCallsEachObserversMethodOfThatName()
	{
		Host.Reset();
		NotificationCenter hub = NotificationCenter.DefaultCenter();
		Listener one = NewListener("one");
		Listener gone = NewListener("gone");
		foreach (string name in new[] { "plain", "with_data", "later", "missing" })
		{
			hub.AddObserver(one, name);
			hub.AddObserver(gone, name);
		}
		Object.Destroy(gone.gameObject);
		Host.Frame();

		// Private methods, with the Notification or without; a missing one and a destroyed observer are skipped.
		hub.PostNotification(null, "plain");
		hub.PostNotification(this, "with_data", 7);
		hub.PostNotification(this, "missing", null);
		Assert.Equal(new[] { "plain", "with_data" }, one.Heard);
		Assert.Equal(7, (int)one.Data);
		Assert.Empty(gone.Heard);

		// An IEnumerator handler runs as a coroutine.
		hub.PostNotification(this, "later", null);
		Assert.Equal("later 1", one.Heard[2]);
		Host.Frame();
		Assert.Equal("later 2", one.Heard[3]);

		// The asynchronous post arrives one frame later.
		one.StartCoroutine(hub.AsynPostNotification(this, "plain", null));
		Assert.Equal(4, one.Heard.Count);
		Host.Frame();
		Assert.Equal(new[] { "plain", "with_data", "later 1", "later 2", "plain" }, one.Heard);
	}

	[Fact]
	public void AButtonReactsToThePlayerOnlyOnItsClickLayer()
	{
		Host.Reset();
		ClickLayer.NowClickLayer = 0;
		GuiButtonWithEvent.IsLoading = false;
		GameObject cam = new GameObject("MainCamera");
		cam.tag = "MainCamera";
		cam.AddComponent(typeof(Camera));
		GameObject ok = NewButtonObject("Ok");
		GuiButtonWithEvent button = (GuiButtonWithEvent)ok.AddComponent(typeof(GuiButtonWithEvent));
		button.MyClickLayer = 1;
		Listener model = NewListener("model");
		button.AddObserver(model, "on_press");
		button.AddObserver(model, "on_release");
		button.AddObserver(model, "on_release_outside");
		GameObject elsewhere = NewButtonObject("Elsewhere");
		Host.Frame();

		// On layer 0 a popup's button does nothing.
		Click(ok, ok);
		Assert.Empty(model.Heard);

		// On its layer it posts with its own GameObject, over it or let go outside.
		ClickLayer.NowClickLayer = 1;
		Click(ok, ok);
		Click(ok, elsewhere);
		Assert.Equal(new[] { "press Ok", "release Ok", "press Ok", "outside Ok" }, model.Heard);

		// A GuiButton tells the scripts on its object; an object with no button is told directly.
		GameObject sign = NewButtonObject("Sign");
		GuiButton plainButton = (GuiButton)sign.AddComponent(typeof(GuiButton));
		plainButton.MyClickLayer = 1;
		Script signScript = (Script)sign.AddComponent(typeof(Script));
		Script bareScript = (Script)NewButtonObject("Bare").AddComponent(typeof(Script));
		Host.Frame();
		Click(sign, sign);
		Click(bareScript.gameObject, bareScript.gameObject);
		ClickLayer.NowClickLayer = 0;
		Click(sign, sign);
		Assert.Equal(new[] { "press", "release" }, signScript.Heard);
		Assert.Equal(new[] { "press", "release" }, bareScript.Heard);
	}
}
