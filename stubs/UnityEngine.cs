// Stand-in for UnityEngine, the host engine, which is not rebuilt here: only the members that the
// scripts call, and the few pieces of Unity's own work that the example's loop needs. It renders
// and plays nothing: GUI and AudioSource keep what they were given, for the host to print.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		// Every object of the scene, in the order made; the host clears it for a new scene.
		public static List<GameObject> all=new List<GameObject>();
		public bool activeSelf=true;
		public Transform transform=new Transform();
		List<Component> components=new List<Component>();

		public GameObject(string name)
		{
			this.name=name;
			all.Add(this);
		}

		public static GameObject Find(string name)
		{
			return all.Find(o=>o.activeSelf&&o.name==name);
		}

		public void SetActive(bool value)
		{
			activeSelf=value;
		}

		// As in Unity, Awake is called when the script is added.
		public T AddComponent<T>() where T:Component,new()
		{
			T component=new T();
			component.gameObject=this;
			components.Add(component);
			Call(component,"Awake");
			return component;
		}

		public Component GetComponent(string type)
		{
			return components.Find(c=>c.GetType().Name==type);
		}

		// Calls the named method, private ones too, on each script of the object that has it.
		public void SendMessage(string methodName)
		{
			foreach(Component component in components)
				Call(component,methodName);
		}

		static void Call(Component component,string methodName)
		{
			MethodInfo method=component.GetType().GetMethod(methodName,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
			if(method!=null)
				method.Invoke(component,BindingFlags.DoNotWrapExceptions,null,null,null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent("AudioSource") as AudioSource; } }
	}

	public class MonoBehaviour : Component
	{
	}

	public class AudioSource : Component
	{
		// The clips played this frame, for the host to print.
		public static List<string> played=new List<string>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip.name);
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture2D : Object
	{
		public int width, height;
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal=new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle button=new GUIStyle(), label=new GUIStyle();
	}

	public enum FontStyle { Normal }
	public enum ScreenOrientation { Portrait, LandscapeLeft }
	public enum KeyCode { Escape }

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x,float y,float width,float height)
		{
			this.x=x; this.y=y; this.width=width; this.height=height;
		}

		public bool Contains(Vector3 point)
		{
			return point.x>=x&&point.x<x+width&&point.y>=y&&point.y<y+height;
		}

		public override string ToString()
		{
			return string.Format("({0:F1}, {1:F1}, {2:F1}, {3:F1})",x,y,width,height);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x,float y,float z)
		{
			this.x=x; this.y=y; this.z=z;
		}

		public float magnitude { get { return (float)Math.Sqrt(x*x+y*y+z*z); } }

		public static Vector3 operator+(Vector3 a,Vector3 b) { return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z); }
		public static Vector3 operator-(Vector3 a,Vector3 b) { return new Vector3(a.x-b.x,a.y-b.y,a.z-b.z); }
		public static Vector3 operator*(Vector3 a,float d) { return new Vector3(a.x*d,a.y*d,a.z*d); }

		public static float Distance(Vector3 a,Vector3 b)
		{
			return (a-b).magnitude;
		}

		public static Vector3 MoveTowards(Vector3 current,Vector3 target,float maxDistanceDelta)
		{
			Vector3 toTarget=target-current;
			float distance=toTarget.magnitude;
			return distance<=maxDistanceDelta?target:current+toTarget*(maxDistanceDelta/distance);
		}

		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})",x,y,z);
		}
	}

	public class Transform
	{
		public Vector3 position;
		// The way the object faces.
		public Vector3 forward=new Vector3(0,0,1);

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 toPoint=worldPosition-position;
			if(toPoint.magnitude>0)
				forward=toPoint*(1/toPoint.magnitude);
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a,float b,float t)
		{
			return a+(b-a)*Math.Clamp(t,0,1);
		}
	}

	// The host sets these: the screen's size and each frame's time.
	public static class Screen
	{
		public static int width, height;
		public static ScreenOrientation orientation;
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	public static class Application
	{
		// The level last loaded by a script; the host sets -1 for a new scene.
		public static int loadedLevel=-1;

		public static void LoadLevel(int index)
		{
			loadedLevel=index;
		}
	}

	public static class Input
	{
		// The key pressed in this frame, if any, given by the host.
		public static KeyCode? keyDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return keyDown==key;
		}
	}

	public static class GUI
	{
		public static bool enabled=true;
		public static GUISkin skin;
		// The host's tap for this frame, in screen pixels: the first enabled button that holds it
		// takes it.
		public static Vector3? tap;
		// What was drawn this frame, a line each, for the host to print.
		public static List<string> drawn=new List<string>();

		public static void DrawTexture(Rect position,Texture2D image)
		{
			drawn.Add("texture "+image.name+" "+position);
		}

		public static void Label(Rect position,string text)
		{
			drawn.Add("label "+position+" \""+text+"\"");
		}

		public static bool Button(Rect position,string text)
		{
			drawn.Add("button "+skin.button.normal.background.name+" "+position+" \""+text+"\""+(enabled?"":" disabled"));
			if(!enabled||tap==null||!position.Contains(tap.Value))
				return false;
			tap=null;
			return true;
		}
	}

	// Keeps one value per key, an int or a string. Save writes them all to the file that the host
	// names, from which Open reads them back at the next start.
	public static class PlayerPrefs
	{
		static Dictionary<string,object> values=new Dictionary<string,object>();
		static string file;

		public static void Open(string path)
		{
			file=path;
			values.Clear();
			if(File.Exists(path))
				foreach(string line in File.ReadAllLines(path))
				{
					int at=line.IndexOf('=');
					string value=line.Substring(at+1);
					values[line.Substring(0,at)]=value.StartsWith("\"")?value.Trim('"'):(object)int.Parse(value);
				}
		}

		public static void SetInt(string key,int value)
		{
			values[key]=value;
		}

		public static void SetString(string key,string value)
		{
			values[key]=value;
		}

		public static int GetInt(string key,int defaultValue=0)
		{
			object value;
			return values.TryGetValue(key,out value)&&value is int?(int)value:defaultValue;
		}

		public static string GetString(string key)
		{
			object value;
			return values.TryGetValue(key,out value)?value as string:null;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		public static void Save()
		{
			if(file!=null)
				File.WriteAllLines(file,values.Select(p=>p.Key+"="+(p.Value is string?"\""+p.Value+"\"":p.Value)));
		}
	}
}
