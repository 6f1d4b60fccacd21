// A stand-in for the Unity engine, which can't be had here: only the members that the game scripts call.
// It renders and plays nothing. It keeps what the scripts set, prints a line for each thing they draw or
// play, and calls a component's methods by name for SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public class Object {
	static readonly List<Object> all = new List<Object>();
	public string name;

	public Object() {
		all.Add(this);
	}

	public static Object FindObjectOfType(Type type) {
		return all.Find(type.IsInstanceOfType);
	}

	public static Object[] FindObjectsOfType(Type type) {
		return all.FindAll(type.IsInstanceOfType).ToArray();
	}
}

public class GameObject : Object {
	readonly List<Component> components = new List<Component>();
	public bool activeSelf { get; private set; } = true;

	public GameObject(string name) {
		this.name = name;
	}

	public void SetActive(bool value) {
		activeSelf = value;
	}

	public T AddComponent<T>() where T : Component, new() {
		T component = new T();
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	// Calls the method of that name, public or not and without arguments, on each component that has one.
	public void SendMessage(string methodName) {
		if (!activeSelf)
			return;
		foreach (Component component in components) {
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (method != null)
				method.Invoke(component, null);
		}
	}
}

public class Component : Object {
	public GameObject gameObject;

	public void SendMessage(string methodName) {
		gameObject.SendMessage(methodName);
	}
}

public class MonoBehaviour : Component {
	// The routine runs to its end at once: a WaitForSeconds does not wait.
	public void StartCoroutine(IEnumerator routine) {
		while (routine.MoveNext()) {
		}
	}
}

public class WaitForSeconds {
	public WaitForSeconds(float seconds) {
	}
}

public class Texture : Object {
}

public class Texture2D : Texture {
}

public class AudioClip : Object {
}

public class GUIText : Component {
}

public class GUITexture : Component {
	public Texture texture;
}

public class AudioSource : Component {
	public void Play() {
		Console.WriteLine("Play " + gameObject.name);
	}

	public void Pause() {
		Console.WriteLine("Pause " + gameObject.name);
	}

	public void Stop() {
		Console.WriteLine("Stop " + gameObject.name);
	}
}

public struct Vector3 {
	public float x, y, z;
	public static readonly Vector3 zero;
}

public struct Quaternion {
	public static readonly Quaternion identity;
}

public struct Rect {
	public float x, y, width, height;

	public Rect(float x, float y, float width, float height) {
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}
}

// Only the scale is kept: the GUI draws nothing that is moved or turned.
public struct Matrix4x4 {
	public Vector3 scale;

	public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) {
		return new Matrix4x4 { scale = scale };
	}
}

public class GUIStyle {
	public string name;
	public int fontSize;
}

public class GUISkin : Object {
	public GUIStyle button = new GUIStyle();
	public GUIStyle[] customStyles;

	public GUIStyle GetStyle(string styleName) {
		return Array.Find(customStyles, style => style.name == styleName);
	}
}

// Each call prints "KIND X,Y WxH WHAT", its rect scaled by the matrix.
public static class GUI {
	public static GUISkin skin;
	public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3 { x = 1, y = 1, z = 1 });

	public static void Box(Rect position, string text) {
		Draw("Box", position, text);
	}

	public static void Box(Rect position, string text, GUIStyle style) {
		Draw("Box", position, text == "" ? style.name : text);
	}

	public static void Label(Rect position, string text) {
		Draw("Label", position, text);
	}

	public static void DrawTexture(Rect position, Texture image) {
		Draw("Texture", position, image.name);
	}

	// True when this frame's click lies inside the scaled rect.
	public static bool Button(Rect position, string text, GUIStyle style) {
		Rect drawn = Draw("Button", position, text == "" ? style.name : text);
		if (Input.click == null)
			return false;
		Vector3 click = Input.click.Value;
		return click.x >= drawn.x && click.x < drawn.x + drawn.width && click.y >= drawn.y && click.y < drawn.y + drawn.height;
	}

	static Rect Draw(string kind, Rect position, string what) {
		Vector3 scale = matrix.scale;
		Rect drawn = new Rect(position.x * scale.x, position.y * scale.y, position.width * scale.x, position.height * scale.y);
		Console.WriteLine(kind + " " + drawn.x + "," + drawn.y + " " + drawn.width + "x" + drawn.height + " " + what);
		return drawn;
	}
}

public static class Screen {
	public static int width = 1024;
	public static int height = 768;

	public static void SetResolution(int width, int height, bool fullscreen) {
		Screen.width = width;
		Screen.height = height;
	}
}

public static class Time {
	public static float timeScale = 1;
}

// Kept in memory for the run.
public static class PlayerPrefs {
	static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

	public static int GetInt(string key) {
		return ints.GetValueOrDefault(key);
	}

	public static void SetInt(string key, int value) {
		ints[key] = value;
	}
}

public enum RuntimePlatform {
	LinuxPlayer,
	Android,
	IPhonePlayer
}

// Scenes are not part of the project: loading one only sets loadedLevelName.
public static class Application {
	public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	public static string loadedLevelName = "";

	public static void LoadLevel(string name) {
		loadedLevelName = name;
	}

	public static void LoadLevelAsync(string name) {
		LoadLevel(name);
	}
}

public enum KeyCode {
	None,
	Escape
}

// The host sets keyUp and click for one frame; click is in screen pixels from the top left.
public static class Input {
	public static KeyCode keyUp;
	public static Vector3? click;

	public static bool GetKeyUp(KeyCode key) {
		return keyUp == key;
	}
}

public static class Debug {
	public static void Log(object message) {
		Console.WriteLine(message);
	}
}

}
